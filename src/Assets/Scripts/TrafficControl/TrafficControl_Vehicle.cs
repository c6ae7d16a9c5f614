/*
 * Contract for a traffic-controlled vehicle: front and rear links chain vehicles together, a stop
 * point and crossroad-permission flag can be set, and OnDirectionChange reports a new Direction.
 */
using UnityEngine;

public delegate void VehicleDirectionChange (TrafficControl_Vehicle vehicle, Direction direction);

public interface TrafficControl_Vehicle {
	event VehicleDirectionChange OnDirectionChange;

	TrafficControl_Vehicle frontVehicle{get; set;}
	TrafficControl_Vehicle rearVehicle{get; set;}

	Vector3 direction { get; }
	float length { get; }
	Motion motion { get; }
	Vector3 position { get; }
	Vector3 stopPoint { get; set; }
	bool waitForCrossroadPermission { get; set; }


}
