/*
 * Starts the chosen turn on entry and remembers it as currentTurn; on exit it clears the sensor
 * and the chosen turn.
 */
using UnityEngine;

// Turn state
[CreateAssetMenu (menuName = "Driver 3D/Car AI/States/Turn")]
public class AICarState_Turn : AICarState {
	public override void EnterState (AICarStateController controller)
	{
		base.EnterState (controller);

		if (controller.nextTurn != null) {
			controller.currentTurn = controller.nextTurn;
			
			controller.car.StartTurning (controller.nextTurn);
		}
	}

	public override void ExitState (AICarStateController controller)
	{
		base.ExitState (controller);

		// If a new sensor chose a different nextTurn during this turn, that choice is kept for
		// later.
		if (controller.currentTurn == controller.nextTurn) {
			controller.turnSensor = null;
			controller.nextTurn = null;
		}
	}
}
