/*
 * Reports whether the vehicle ahead is braking or already standing, so the car can queue behind
 * it.
 */
using UnityEngine;

// Decision: front vehicle stops
[CreateAssetMenu (menuName = "Driver 3D/Car AI/Decisions/Front Car Stops")]
public class AICarStateTransitionDecision_FrontCarStops : AICarStateTransitionDecision {
	public override bool Decide (AICarStateController controller) {
		// With no known front vehicle, the answer is always false.
		if (controller.frontVehicle == null) {
			return false;
		}

		bool r = controller.frontVehicle.motion == Motion.STOPPING
			|| controller.frontVehicle.motion == Motion.STANDING;
		return r;
	}
}
