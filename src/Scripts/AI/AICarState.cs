using UnityEngine;

// Base state; a plain instance is the controller's "remain in state" marker
[CreateAssetMenu (menuName = "Driver 3D/Car AI/States/Remain In State")]
public class AICarState : ScriptableObject {
	public AICarStateTransition[] transitions;

	public virtual void EnterState (AICarStateController controller)
	{
	}

	public virtual void ExitState (AICarStateController controller)
	{
	}

	// Check each transition in order
	public virtual void UpdateState (AICarStateController controller)
	{
		foreach (AICarStateTransition transition in transitions) {
			bool decision = transition.decision.Decide (controller);
			controller.TransitionToState (decision ? transition.trueState : transition.falseState);
		}
	}
}
