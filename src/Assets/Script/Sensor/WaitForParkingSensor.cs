/*
 * When the player enters, starts one polling coroutine, guarded by the waiting flag against
 * duplicates, that checks the logger's displayed Parkieren score list once a second while that
 * section is active. When every entry from index 6 on is solved, it plays the parking message,
 * waits ten seconds and finishes the game.
 */
using System.Collections;
using UnityEngine;

public class WaitForParkingSensor: MonoBehaviour {
	[SerializeField] private ScoreEventLogger logger;
	private GameController gameController;
	private TutorController tutor;
	private bool waiting;
	
	// Use this for initialization
	void Start () {
		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		tutor = GameObject.FindGameObjectWithTag("Tutor").GetComponent<TutorController>();
	}
	
	private void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player") && !waiting) {
			StartCoroutine(_WaitForParking());
		}
	}

	private IEnumerator _WaitForParking() {
		waiting = true;
		// This index is into the displayed list, which omits entries whose displayed flag is off,
		// so it depends on the sequence asset.
		int firstParkingEventIdx = 6;
		WaitForSeconds waitFor1Second = new WaitForSeconds(1);
		yield return waitFor1Second;
		while (logger.currentEventSequenceType == ScoreEventSequenceType.Parkieren) {
			bool[] currentScoreList = logger.GetDisplayedScoreList(ScoreEventSequenceType.Parkieren);
			if (_IsParked(firstParkingEventIdx, currentScoreList)) {
				tutor.PlayMessage(TutorMessage.PARKPLATZ, false);
				yield return  new WaitForSeconds(10);
				gameController.FinishGame();
				break;
			} 
			yield return waitFor1Second;
		}
		waiting = false;
	}

	/// <summary>
	/// A start index at or past the end gives an empty range and returns true.
	/// </summary>
	protected bool _IsParked(int firstParkingEventIdx, bool[] scoreList) {
		bool isParkEventSolved = true;
		for (int i = firstParkingEventIdx; i < scoreList.Length; i++)
			isParkEventSolved &= scoreList[i];
		return isParkEventSolved;
	}
}
