using UnityEngine;

// Base class for all transition decision classes
public abstract class AICarStateTransitionDecision : ScriptableObject {
	/// <summary>
	/// Decision assets are shared by all cars, so Decide must keep no per-car state.
	/// </summary>
	public abstract bool Decide (AICarStateController controller);
}
