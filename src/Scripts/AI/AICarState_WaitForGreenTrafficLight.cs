/*
 * On entry, brakes toward the stop point given for the traffic light.
 */
using UnityEngine;

// Wait for green traffic light state
[CreateAssetMenu (menuName = "Driver 3D/Car AI/States/Wait For Green Traffic Light")]
public class AICarState_WaitForGreenTrafficLight : AICarState {
	public override void EnterState (AICarStateController controller)
	{
		base.EnterState (controller);

		// The stopPoint setter brakes only when this point is more than half a car length away.
		controller.stopPoint = controller.trafficLightStopPoint;
	}

	public override void ExitState (AICarStateController controller)
	{
		base.ExitState (controller);
	}
}
