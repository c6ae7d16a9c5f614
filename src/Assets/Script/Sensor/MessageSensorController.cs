/*
 * Plays a configured tutor message when the player enters, passing the wait flag through; the
 * tutor is found by tag at start.
 */
using UnityEngine;

public class MessageSensorController : MonoBehaviour {
	[SerializeField] protected TutorMessage message;
	[SerializeField] protected bool waitForPreviousMessageEnd;
	protected TutorController tutor;
	
	void Start () {
		tutor = GameObject.FindWithTag("Tutor").GetComponent<TutorController>();
	}
	
	private void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")) {
			tutor.PlayMessage(message, waitForPreviousMessageEnd);
		}
	}
}
