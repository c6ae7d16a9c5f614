/*
 * A trigger that logs one score event to the shared logger when an object with the configured tag
 * enters while the logger is in this sensor's section.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EventSensorController : MonoBehaviour {
	[SerializeField] private ScoreEventSequenceType eventSequenceType;
	[SerializeField] private ScoreEventType scoreEventType;
	[SerializeField] private ScoreEventLogger logger;
	[SerializeField] private string triggerEnityTag = string.Empty;



 	private void OnTriggerEnter(Collider other) {
		if (other.CompareTag(triggerEnityTag) && logger.currentEventSequenceType == eventSequenceType)
			logger.Log(scoreEventType);
		// The parking wait starts for any entering collider, whatever its tag or the logger's
		// current section, and the coroutine only waits five seconds.
		if (scoreEventType == ScoreEventType.WAIT_FOR_PARKING && eventSequenceType == ScoreEventSequenceType.Parkieren) {
			StartCoroutine(WaitForParking());
		}
	}

    private IEnumerator WaitForParking() {
        yield return new WaitForSeconds(5.0f);
    }

    protected bool _IsParked(int firstParkingEventIdx, bool[] scoreList) {
		bool isParkEventSolved = true;
		for (int i = firstParkingEventIdx; i < scoreList.Length - 1; i++)
			isParkEventSolved &= scoreList[i];
		return isParkEventSolved;
	}
}
