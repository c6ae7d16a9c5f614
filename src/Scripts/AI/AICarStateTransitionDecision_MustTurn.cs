using UnityEngine;

// Decision: vehicle must turn
[CreateAssetMenu (menuName = "Driver 3D/Car AI/Decisions/Must Turn")]
public class AICarStateTransitionDecision_MustTurn : AICarStateTransitionDecision {
	/// <summary>
	/// Distance in world units from the turn's first control point at which the turn may begin.
	/// </summary>
	[SerializeField]
	private float startTurnDistance = 0.25f;

	// Decision
	public override bool Decide (AICarStateController controller) {
		return _MustTurn (controller);
	}

	bool _MustTurn (AICarStateController controller) {
		// Some properties of the turn must be nice
		if (controller.nextTurn == null || !controller.nextTurn.possible || !controller.nextTurn.allowed) {
			return false;
		}

		// Immediate turn gets started immediately - if possible and allowed
		if (controller.nextTurn.immediateStart) {
			return true;
		}

		// Now check turn distance
		if (_CalcDistanceToTurnStart (controller) < startTurnDistance) {
			return true;
		}

		// Now try normal turn
		return _PassedStartPoint (controller);
	}

	float _CalcDistanceToTurnStart (AICarStateController controller) {
		// Current position of vehicle
		Vector3 pos = controller.transform.position;

		// Start point of turn - point (a_x, a_y, a_z)
		Vector3 target = controller.nextTurn.controlPointList[0];
		// Straight-line distance, so it ignores how the car is heading.
		float dist = Vector3.Distance (pos, target);
		return dist;
	}

	// Whether the vehicle has passed the start point of the turn
	bool _PassedStartPoint (AICarStateController controller) {
		// Vehicle's direction - vector v
		Vector3 v = controller.transform.forward;

		// Direction from vehicle to start point of Turn
		Vector3 w = controller.nextTurn.controlPointList[0] - controller.transform.position;

		// A negative dot means the start point is behind the car, so a missed start point still
		// starts the turn.
		bool behind = (Vector3.Dot (v, w) < 0.0f);
		return behind;
	}
}
