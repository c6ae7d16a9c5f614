/*
 * Grants the crossroad as soon as the controller's waitForCrossroadPermission flag is false, which
 * is also the flag's starting value.
 */
using UnityEngine;

// Decision: crossroad permission is granted
[CreateAssetMenu (menuName = "Driver 3D/Car AI/Decisions/Crossroad Permission Granted")]
public class AICarStateTransitionDecision_CrossroadPermissionGranted : AICarStateTransitionDecision {
	public override bool Decide (AICarStateController controller) {
		return !(controller.waitForCrossroadPermission);
	}
}
