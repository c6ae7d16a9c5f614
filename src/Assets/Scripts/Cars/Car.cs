/*
 * Contract for a car: read its heading, length, position, engine force limit and movement; pass it
 * news of the car in front accelerating, decelerating or stopping; link neighbouring cars and road
 * direction; command it to start or stop at a point.
 */
using UnityEngine;

public interface Car {
	// data read-only
	Vector3 GetForward ();
	float GetLength();
	string GetName ();
	Vector3 GetPosition ();
	float GetCurrentEngineForceLimit();
	Movement GetMovement ();
	Direction GetTurnDirection ();

	// data write
	void OnFrontCarAccelerate();
	void OnFrontCarDecelerate();
	void OnFrontCarStop (Vector3 stopPoint, float carLength);
	void SetAdjacentLaneCarList (CarList adjacentLaneCarList);
	void SetFrontCar (Car car);
	void SetRearCar (Car car);
	void SetRoadDirection (RoadDirection roadDirection);

	// action commands
	void StartMoving ();
	void StopByPoint (Vector3 stopPoint);
}
