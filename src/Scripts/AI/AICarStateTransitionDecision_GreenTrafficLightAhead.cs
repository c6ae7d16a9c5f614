/*
 * Reports a green light only when the car has been given a traffic light to wait for.
 */
using UnityEngine;

// Decision: there is green traffic light ahead
[CreateAssetMenu (menuName = "Driver 3D/Car AI/Decisions/Green Traffic Light Ahead")]
public class AICarStateTransitionDecision_GreenTrafficLightAhead : AICarStateTransitionDecision {
	public override bool Decide (AICarStateController controller) {
		// -1 is the controller's initial number and means no light has been assigned.
		bool haveLight = controller.trafficLightNumber != -1;
		bool isGreen = controller.currentTrafficLightColor == TLColor.GREEN;
		return haveLight && isGreen;
	}
}
