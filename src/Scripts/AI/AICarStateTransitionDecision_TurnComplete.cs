/*
 * Treats the turn as finished once the car's movement is anything other than TURN.
 */
using UnityEngine;

// Turn complete
[CreateAssetMenu (menuName = "Driver 3D/Car AI/Decisions/Turn Complete")]
public class AICarStateTransitionDecision_TurnComplete : AICarStateTransitionDecision {
  	public override bool Decide (AICarStateController controller) {
		return (controller.car.movement != Movement.TURN);
	}
}
