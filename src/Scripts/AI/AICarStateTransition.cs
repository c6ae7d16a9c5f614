/*
 * Pairs a decision asset with the state to enter when it returns true and when it returns false.
 */
using UnityEngine;

[System.Serializable]
public class AICarStateTransition {
	public AICarStateTransitionDecision decision;
	public AICarState trueState;
	public AICarState falseState;
}
