/*
 * Scores driving actions against section scripts stored as assets. Each ScoreEventSequence asset
 * supplies one section's ordered ScoreEvents, and ScoreEventLogger, itself an asset, indexes them
 * by section type on enable and keeps parallel done-flags and warned-flags per section. Sensors
 * switch the current section and call Log, which scores within a window bounded by critical
 * entries, auto-solves blinker entries the blinker state already satisfies, and plays tutor error
 * or hint messages. GetDisplayedScoreList and CheckScoreList read the results.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One expected action in a section. displayed decides whether it appears in GetDisplayedScoreList,
/// and critical makes it a window boundary in Log, as every PASS_BY_CRITICAL_POINT entry already
/// is.
/// </summary>
[Serializable]
public class ScoreEvent {
	public ScoreEventType type;
	public bool critical;
	public TutorMessage missedEventMessage;
	public TutorMessage onEventMessage;
	public bool displayed;
}


[CreateAssetMenu(menuName = "Driver 3D/Score Event Sequence")]
public class ScoreEventSequence: ScriptableObject {
    public ScoreEventSequenceType type;
	public ScoreEvent[] eventList;
}


[CreateAssetMenu(menuName = "Driver 3D/Score Event Logger")]
public class ScoreEventLogger: ScriptableObject {
	private ScoreEventSequenceType _currentEventSequenceType = ScoreEventSequenceType.Start;
	private TutorController _tutor;
	[SerializeField] protected ScoreEventSequence[] scoreEventSequenceList;
	private Dictionary<ScoreEventSequenceType, ScoreEvent[]> _scoreEventSet;
	/// <summary>
	/// Done-flags and warned-flags per section, with the same length and order as that section's
	/// events; warned entries are not reported as missed again.
	/// </summary>
	private Dictionary<ScoreEventSequenceType, bool[]> _scoreList;
	private Dictionary<ScoreEventSequenceType, bool[]> _warningsList;
	
	public ScoreEventSequenceType currentEventSequenceType {
		get {return _currentEventSequenceType;}
		set { _currentEventSequenceType = value; }
	}

	private TutorController tutor {
		get {
			if (_tutor == null)
				_tutor = GameObject.FindWithTag("Tutor").GetComponent<TutorController>();
			return _tutor;
		}
	}
	

	/// <summary>
	/// The order matters, because the score arrays are sized from the event set loaded just before.
	/// </summary>
	private void OnEnable() {
		_Reset();
		_LoadScoreEveneSequenceSet();
		_InitScoreList();
	}
	
	/// <summary>
	/// Returns true when every entry is done, and also for an empty section; a section type with no
	/// loaded asset throws from the dictionary lookup.
	/// </summary>
	public bool CheckScoreList(ScoreEventSequenceType eventSequence) {
		List<bool> scoreList = new List<bool>(_scoreList[eventSequence]);
		bool isAllSolved = true;
		for (int i = 0; i < scoreList.Count; i++)
			isAllSolved &= scoreList[i];
		return isAllSolved;
	}

	public bool[] GetDisplayedScoreList(ScoreEventSequenceType eventSequenceType) {
		List<bool> scoreList = new List<bool>(_scoreList[eventSequenceType]);
		ScoreEvent[] eventSequence = _scoreEventSet[eventSequenceType];
		// Removes hidden entries from the end backwards so the earlier indices stay valid while
		// deleting. Example: flags [T,F,T] with displayed [yes,no,yes] give [T,T].
		for (int i = eventSequence.Length - 1; i >= 0; i--)
			if (!eventSequence[i].displayed)
				scoreList.RemoveAt(i);
		return scoreList.ToArray();
	}


	private void _InitScoreList() {
		_scoreList = new Dictionary<ScoreEventSequenceType, bool[]>();
		_warningsList = new Dictionary<ScoreEventSequenceType, bool[]>();
		foreach (ScoreEventSequenceType eventSequenceType in Enum.GetValues(typeof(ScoreEventSequenceType))) {
			if (_scoreEventSet.ContainsKey(eventSequenceType)) {
				_scoreList[eventSequenceType] = new bool[_scoreEventSet[eventSequenceType].Length];
				_warningsList[eventSequenceType] = new bool[_scoreEventSet[eventSequenceType].Length];
			}
        }
	}


	public void _LoadScoreEveneSequenceSet() {
		_scoreEventSet = new Dictionary<ScoreEventSequenceType, ScoreEvent[]>();
		// Keyed by section type; a later asset with the same type replaces an earlier one.
		foreach(ScoreEventSequence eventSequence in scoreEventSequenceList)
			_scoreEventSet[eventSequence.type] = eventSequence.eventList;
	}

	/// <summary>
	/// Returns at the first earlier undone entry, after reporting it, or at the first undone entry
	/// after the match, after hinting, so each call marks at most one entry by matching.
	/// </summary>
	public void Log(ScoreEventType scoreEventType) {
		if (_currentEventSequenceType == ScoreEventSequenceType.None)
			return;
		
		bool[] scores = _scoreList[currentEventSequenceType];
		ScoreEvent[] sequence = _scoreEventSet[currentEventSequenceType];
		bool[] warnings = _warningsList[currentEventSequenceType];
		
		int afterLastSolvedCriticalEventIdx = -1;
		// The rightmost unsolved critical entry bounds the loop, while the first one bounds which
		// entries may match, so nothing after the first unsolved critical entry is scored yet.
		int rightMostUnsolvedCriticalEventIdx = scores.Length + 1;
		int firstUnsolvedCriticalEventIdx = scores.Length + 1;
		for (int i = 0; i < sequence.Length; i++) {
			if (sequence[i].type == ScoreEventType.PASS_BY_CRITICAL_POINT || sequence[i].critical)
				if (scores[i])
					afterLastSolvedCriticalEventIdx = i + 1;
			// If we solve all critical events we can solve non critical events from Event1 to Event4 exclude
			if (sequence[i].type == ScoreEventType.PASS_BY_CRITICAL_POINT || sequence[i].critical)
				if (!scores[i]) {
					rightMostUnsolvedCriticalEventIdx = i;
					firstUnsolvedCriticalEventIdx = Mathf.Min(firstUnsolvedCriticalEventIdx, i);
				}
		}

		int leftIdx = Mathf.Max(0, afterLastSolvedCriticalEventIdx);
		int rightIdx = Mathf.Min(scores.Length - 1, rightMostUnsolvedCriticalEventIdx);

		for (int i = leftIdx; i <= rightIdx; i++) {
			// an event after an unsolved critical event is not scored yet
			if (sequence[i].type == scoreEventType && !scores[i] && i <= firstUnsolvedCriticalEventIdx) {
				scores[i] = true;
				if (sequence[i].type != ScoreEventType.PASS_BY_CRITICAL_POINT) {
					// process missed events
					for (int j = leftIdx; j < i; j++) {
						if (!scores[j] && !warnings[j]) {
							// Blinker entries count as done when the blinker state already
							// satisfies them: an on-entry when that side is lit, an off-entry when
							// that side is not.
							BlinkerMode mode = BlinkerIndicatorController.instance.mode;
							// Lässt den Blinker zu, bevor er fest gestellt wurde auf OFF.
							if ((sequence[j].type == ScoreEventType.SWITCH_LEFT_BLINKER_ON && mode == BlinkerMode.LEFT)
							    || (sequence[j].type == ScoreEventType.SWITCH_RIGHT_BLINKER_ON && mode == BlinkerMode.RIGHT)
							    || (sequence[j].type == ScoreEventType.SWITCH_LEFT_BLINKER_OFF && mode != BlinkerMode.LEFT)
							    || (sequence[j].type == ScoreEventType.SWITCH_RIGHT_BLINKER_OFF && mode != BlinkerMode.RIGHT)) {
								scores[j] = true;
							} else {
								// Only entries that have a missed message get a warning flag; the
								// others block again on each later call without any message.
								if (_scoreEventSet[_currentEventSequenceType][j].missedEventMessage != TutorMessage.NONE) {
									tutor.PlayErrorMessage(_scoreEventSet[_currentEventSequenceType][j].missedEventMessage);
									warnings[j] = true;
								}
								return;
							}
						}
					}
				} else {
					i = i + 1;
					leftIdx = i;
					// search for the next unsolved critical event
					rightIdx = scores.Length - 1;
					for (int j = i; j < scores.Length; j++) {
						if (sequence[j].type == ScoreEventType.PASS_BY_CRITICAL_POINT && !scores[j]) {
							rightIdx = j;
							break;
						}
					}
				}
				
				for (; i <= rightIdx; i++) {
					if (!scores[i]) {
						BlinkerMode mode = BlinkerIndicatorController.instance.mode;
						if ((sequence[i].type == ScoreEventType.SWITCH_LEFT_BLINKER_ON && mode == BlinkerMode.LEFT)
							|| (sequence [i].type == ScoreEventType.SWITCH_RIGHT_BLINKER_ON && mode == BlinkerMode.RIGHT)
							|| (sequence[i].type == ScoreEventType.SWITCH_LEFT_BLINKER_OFF && mode != BlinkerMode.LEFT)
							|| (sequence[i].type == ScoreEventType.SWITCH_RIGHT_BLINKER_OFF && mode != BlinkerMode.RIGHT)) 
						{
							scores[i] = true;
						} else {
							// Hints with the onEventMessage of the entry just before the first
							// undone one; i - 1 is at least the just-solved entry, so it is never
							// negative.
							tutor.PlayMessage(_scoreEventSet[_currentEventSequenceType][i - 1].onEventMessage, false);
							return;
						}
					}
				}
			}
		}
	}

	private void _Reset() {
		_currentEventSequenceType = ScoreEventSequenceType.Start;
	}
}
