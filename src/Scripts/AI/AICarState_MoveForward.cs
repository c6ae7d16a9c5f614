/*
 * On entry, runs the base state setup and then tells the car to drive straight.
 */
using UnityEngine;

// Move forward state
[CreateAssetMenu (menuName = "Driver 3D/Car AI/States/Move Forward")]
public class AICarState_MoveForward : AICarState
{
	public override void EnterState (AICarStateController controller)
	{
		base.EnterState (controller);

		controller.car.StartMovingStraight ();
	}
}
