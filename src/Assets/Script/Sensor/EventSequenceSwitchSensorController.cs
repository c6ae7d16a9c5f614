/*
 * Switches the shared score logger to this sensor's section when the player enters, so later
 * events score against that section.
 */
using UnityEngine;

public class EventSequenceSwitchSensorController : MonoBehaviour {
	[SerializeField] private ScoreEventSequenceType eventSequenceType;
	[SerializeField] private ScoreEventLogger logger;
	// Use this for initialization
	void Start () {
		
	}
	private void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player"))
			logger.currentEventSequenceType = eventSequenceType;
	}
}
