/*
 * Tells the car to stop for an assigned light that is red, or yellow straight after green.
 */
using UnityEngine;

// Decision: there is red or yellow (after green) traffic light ahead
[CreateAssetMenu (menuName = "Driver 3D/Car AI/Decisions/Red Traffic Light Ahead")]
public class AICarStateTransitionDecision_RedTrafficLightAhead : AICarStateTransitionDecision {
	public override bool Decide (AICarStateController controller) {
		bool haveLight = controller.trafficLightNumber != -1;
		// A yellow whose previous color was not green, for example one following red, does not
		// count as a stop signal.
		bool colorOk = controller.currentTrafficLightColor == TLColor.RED
			|| (controller.currentTrafficLightColor == TLColor.YELLOW 
			    && controller.previousTrafficLightColor == TLColor.GREEN);
		return haveLight && colorOk;
	}
}
