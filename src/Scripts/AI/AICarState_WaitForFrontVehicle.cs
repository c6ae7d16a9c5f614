using UnityEngine;

// Wait for front vehicle state
[CreateAssetMenu (menuName = "Driver 3D/Car AI/States/Wait For Front Vehicle")]
public class AICarState_WaitForFrontVehicle : AICarState {
	public override void EnterState (AICarStateController controller)
	{
		base.EnterState (controller);

		// Requires a front vehicle; with none, the stop-point math below throws.
		TrafficControl_Vehicle veh = controller.frontVehicle;
		// Set the stop point to the current stop point of the front vehicle then
		// shift the stop point by the length of front vehicle minus this car distance
		Vector3 stopPoint = veh.stopPoint - veh.direction * (veh.length + controller.standingDistance);

		Debug.Log("frontVehicle.stopPoint = " + veh.stopPoint);
		Debug.Log("frontVehicle.direction = " + veh.direction);
		Debug.Log("frontVehicle.length = " + veh.length);
		Debug.Log("controller.standingDistance = " + controller.standingDistance);
		Debug.Log ("stopPoint = " + stopPoint);

		// Goes through the setter, which starts braking when the point is beyond half a car
		// length.
		controller.stopPoint = stopPoint;
	}	
}
