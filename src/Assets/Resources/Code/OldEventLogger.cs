/*
 * Tracks the player's driving actions through nine fixed road sections, each a scripted list of
 * expected actions held in parallel jagged arrays: the expected event, whether it is critical,
 * whether it is done, and tutor messages per position. Log takes each action and scores it only
 * inside a window bounded by critical entries, and can also mark blinker-on entries from the live
 * blinker state. The caller picks the section with SetCurrentEventSequenceIdx before logging, and
 * the per-section getters copy selected done-flags for display. One shared instance is reached
 * through GetEventLogger.
 */
using UnityEngine;
using UnityEngine.UI;

public class OldEventLogger {
	/// <summary>
	/// Selects which row of every jagged array below Log works on; it starts at 0, and -1 makes Log
	/// ignore all events.
	/// </summary>
	protected int currentEventSequenceIdx;
	protected GameController gameController;
	/// <summary>
	/// Shared instance, created lazily by GetEventLogger.
	/// </summary>
	protected static OldEventLogger eventLogger = null;
	/// <summary>
	/// Expected actions per section in order; row r, position p lines up with the same row and
	/// position in isCriticalEvent and eventList.
	/// </summary>
	protected ScoreEventType[][] eventSeq = {
		new ScoreEventType[] {	// Start
			ScoreEventType.FASTEN, ScoreEventType.START_ENGINE, ScoreEventType.SWITCH_HEADLIGHT_ON, ScoreEventType.RELEASE_HANDBRAKE,
			ScoreEventType.PRESS_BRAKE, ScoreEventType.ENGINE_MODE_DRIVE, ScoreEventType.SWITCH_LEFT_BLINKER_ON, ScoreEventType.LOOK_AT_REAR_MIRROR,
			ScoreEventType.LOOK_AT_LEFT_MIRROR, ScoreEventType.LOOK_AT_LEFT_WINDOW, ScoreEventType.PASS_BY_CRITICAL_POINT
		},
		new ScoreEventType[] {	// Erste Ampel
			ScoreEventType.SWITCH_RIGHT_BLINKER_ON, ScoreEventType.LOOK_AT_REAR_MIRROR, ScoreEventType.LOOK_AT_RIGHT_MIRROR, ScoreEventType.LOOK_AT_RIGHT_WINDOW,
			ScoreEventType.GREEN_TRAFFIC_LIGHT_ON, ScoreEventType.LOOK_AT_LEFT_WINDOW, ScoreEventType.PASS_BY_CRITICAL_POINT, ScoreEventType.SWITCH_RIGHT_BLINKER_OFF
		},
		new ScoreEventType[] { ScoreEventType.LOOK_AT_RIGHT_WINDOW },	// Seitenstr. 1
		new ScoreEventType[] {	// Stop
			ScoreEventType.SWITCH_RIGHT_BLINKER_ON, ScoreEventType.LOOK_AT_REAR_MIRROR, ScoreEventType.LOOK_AT_RIGHT_MIRROR, ScoreEventType.LOOK_AT_RIGHT_WINDOW,
			ScoreEventType.LOOK_AT_LEFT_WINDOW, ScoreEventType.SPEED_BECAME_ZERO, ScoreEventType.PASS_BY_CRITICAL_POINT, ScoreEventType.SWITCH_RIGHT_BLINKER_OFF
		},
		new ScoreEventType[] { ScoreEventType.LOOK_AT_LEFT_WINDOW, ScoreEventType.LOOK_AT_RIGHT_WINDOW },	// KreG
		new ScoreEventType[] {	// KreisV
			ScoreEventType.SWITCH_RIGHT_BLINKER_ON, ScoreEventType.LOOK_AT_LEFT_WINDOW, ScoreEventType.LOOK_AT_REAR_MIRROR, ScoreEventType.LOOK_AT_RIGHT_MIRROR,
			ScoreEventType.LOOK_AT_RIGHT_WINDOW, ScoreEventType.PASS_BY_CRITICAL_POINT, ScoreEventType.PASS_BY_CRITICAL_POINT, ScoreEventType.SWITCH_RIGHT_BLINKER_OFF
		},
		new ScoreEventType[] { ScoreEventType.LOOK_AT_RIGHT_WINDOW },	// Seitenstr. 2
		new ScoreEventType[] {	// Zweite Ampel
			ScoreEventType.SWITCH_RIGHT_BLINKER_ON, ScoreEventType.LOOK_AT_REAR_MIRROR, ScoreEventType.LOOK_AT_RIGHT_MIRROR, ScoreEventType.LOOK_AT_RIGHT_WINDOW,
			ScoreEventType.GREEN_TRAFFIC_LIGHT_ON, ScoreEventType.LOOK_AT_LEFT_WINDOW, ScoreEventType.PEDESTRIAN_PASSED_BY, ScoreEventType.PASS_BY_CRITICAL_POINT,
			ScoreEventType.SWITCH_RIGHT_BLINKER_OFF, ScoreEventType.ACCELERATE
		},
		new ScoreEventType[] {	// Parkieren
			ScoreEventType.SWITCH_RIGHT_BLINKER_ON, ScoreEventType.LOOK_AT_REAR_MIRROR, ScoreEventType.LOOK_AT_RIGHT_MIRROR, ScoreEventType.LOOK_AT_RIGHT_WINDOW,
			ScoreEventType.PASS_BY_CRITICAL_POINT, ScoreEventType.PRESS_BRAKE, ScoreEventType.SWITCH_RIGHT_BLINKER_OFF, ScoreEventType.ENGINE_MODE_PARK,
			ScoreEventType.STOP_ENGINE, ScoreEventType.APPLY_HANDBRAKE, ScoreEventType.WAIT_FOR_PARKING
		}
	};

	/// <summary>
	/// Critical entries split a section into windows: Log scores nothing past the first unsolved
	/// critical entry and nothing before the last solved one. Rows written as new bool[n] have no
	/// critical entry.
	/// </summary>
	protected bool[][] isCriticalEvent = {
		new bool[] {false, false, false, false, false, false, false, false, false, false, true},					// Start
		new bool[] {false, false, false, false, true, false, true, false},	// Erste Ampel
		new bool[1],																																															// Seitenstr. 1
		new bool[] {false, false, false, false, false, true, true, false},			// Stop
		new bool[2],																																															// KreG
		new bool[] {false, false, false, false, false, true, true, false},										// KreisV
		new bool[1],																																															// Seitenstr. 2
		new bool[] {false, false, false, false, true, false, false, true, false, false},							// Zweite Ampel
		new bool[] {false, false, false, false, true, false, false, false, false, false, false}	// Parkieren
	};

	/// <summary>
	/// Done-flags, one per expected action, all false at start and set only by Log; row lengths
	/// match eventSeq (11, 8, 1, 8, 2, 8, 1, 10, 11).
	/// </summary>
	protected bool[][] eventList =
	{
		new bool[11],
		new bool[8],
		new bool[1],
		new bool[8],
		new bool[2],
		new bool[8],
		new bool[1],
		new bool[10],
		new bool[11]
	};

	/// <summary>
	/// Log reads this at the current row and at the position of an earlier entry that is still
	/// undone.
	/// </summary>
	protected TutorMessage[][] missedEventMsgList =
	{
		new TutorMessage[]  {// Start
			TutorMessage.E_FASTEN, TutorMessage.E_STARTENGINE, TutorMessage.E_LIGHTON, TutorMessage.E_RELEASEHANDBRAKE, 
			TutorMessage.E_PRESSBRAKE , TutorMessage.E_DRIVE, TutorMessage.E_LEFTBLINKER, TutorMessage.E_REARMIRROR, 
			TutorMessage.E_LEFTMIRROR, TutorMessage.E_LEFTWINDOW
		},
		new TutorMessage[] {  // Erste Ampel
			TutorMessage.E_RIGHTBLINKERON, TutorMessage.E_REARMIRROR,	TutorMessage.E_RIGHTMIRROR,  TutorMessage.E_RIGHTWINDOW, 
			TutorMessage.E_GREENLIGHT, TutorMessage.E_LEFTWINDOW, TutorMessage.E_RIGHTBLINKEROFF
		},
		new TutorMessage[] {  TutorMessage.E_RIGHTWINDOW },	// Seitenstr. 1
		new TutorMessage[] {  // Stop Signal
			TutorMessage.E_RIGHTBLINKERON, TutorMessage.E_REARMIRROR, TutorMessage.E_RIGHTMIRROR,  TutorMessage.E_RIGHTWINDOW, 
			TutorMessage.E_LEFTWINDOW, TutorMessage.E_RIGHTBLINKEROFF
		},	
		new TutorMessage[] {  TutorMessage.E_LEFTWINDOW,  TutorMessage.E_RIGHTWINDOW },						// Kreuzung
		new TutorMessage[] {  // Kreisvortritt
			TutorMessage.E_RIGHTBLINKERON,  TutorMessage.E_LEFTWINDOW, TutorMessage.E_REARMIRROR, 
			TutorMessage.E_RIGHTMIRROR,  TutorMessage.E_RIGHTWINDOW, TutorMessage.NONE, TutorMessage.NONE, TutorMessage.E_RIGHTBLINKEROFF
		},		
		new TutorMessage[] {  TutorMessage.E_RIGHTWINDOW },	// Seitenstr. 2
		new TutorMessage[] {  // Zweite Ampel
			TutorMessage.E_RIGHTBLINKERON, TutorMessage.E_REARMIRROR, TutorMessage.E_RIGHTMIRROR, TutorMessage.E_RIGHTWINDOW,
			TutorMessage.E_GREENLIGHT, TutorMessage.E_LEFTWINDOW, TutorMessage.E_PEDESTRIANPASS, TutorMessage.NONE, TutorMessage.E_RIGHTBLINKEROFF
		},
		new TutorMessage[] {  // Parkieren
			TutorMessage.E_RIGHTBLINKERON,  TutorMessage.E_REARMIRROR, TutorMessage.E_RIGHTMIRROR,  TutorMessage.E_RIGHTWINDOW,
			TutorMessage.NONE, TutorMessage.E_PRESSBRAKE, TutorMessage.NONE, TutorMessage.E_RIGHTBLINKEROFF, TutorMessage.E_PARK,
			TutorMessage.E_STOPENGINE, TutorMessage.E_APPLYHANDBRAKE, TutorMessage.NONE
		}
	};

	protected TutorMessage[][] onEventMsgList =
	{
		new TutorMessage[] {  // Start
			TutorMessage.STARTENGINE, TutorMessage.LIGHTON, TutorMessage.RELEASEHANDBRAKE, TutorMessage.START_PRESSBRAKE, 
			TutorMessage.DRIVE, TutorMessage.LEFTBLINKERON, TutorMessage.START_REARMIRROR, TutorMessage.START_LEFTMIRROR, 
			TutorMessage.KONTROLBLICK, TutorMessage.GO
		},
		new TutorMessage[] {  // Ampel 1
			TutorMessage.REARMIRROR, TutorMessage.RIGHTMIRROR, TutorMessage.RIGHTWINDOW, TutorMessage.GREENLIGHT,
			TutorMessage.LEFTWINDOW, TutorMessage.ACCEL_TURN_SWITCH, TutorMessage.NONE
		},
		new TutorMessage[1],	//  Seitenstraße 1
		new TutorMessage[] {  // Stop
			TutorMessage.REARMIRROR, TutorMessage.RIGHTMIRROR, TutorMessage.RIGHTWINDOW, TutorMessage.LEFTWINDOW,
			TutorMessage.ACCEL_TURN_SWITCH, TutorMessage.NONE, TutorMessage.NONE, TutorMessage.NONE
		},
		new TutorMessage[] {  // Kreuzung
			TutorMessage.RIGHTWINDOW, TutorMessage.NONE
		},
		new TutorMessage[] {  // Kreisvortritt
			TutorMessage.LEFTWINDOW, TutorMessage.REARMIRROR, TutorMessage.RIGHTMIRROR, TutorMessage.RIGHTWINDOW,
			TutorMessage.NONE, TutorMessage.NONE, TutorMessage.RIGHTBLINKEROFF, TutorMessage.NONE
		},
		new TutorMessage[1],	//  Seitenstraße 2
		new TutorMessage[] {  // Ampel 2
			TutorMessage.REARMIRROR, TutorMessage.RIGHTMIRROR, TutorMessage.RIGHTWINDOW, TutorMessage.GREENLIGHT,
			TutorMessage.LEFTWINDOW, TutorMessage.PEDESTRIANPASS, TutorMessage.NONE, TutorMessage.RIGHTBLINKEROFF, TutorMessage.NONE
		},
		new TutorMessage[] {  // Parkieren
			TutorMessage.REARMIRROR, TutorMessage.RIGHTMIRROR, TutorMessage.RIGHTWINDOW, TutorMessage.NONE, TutorMessage.PRESSBRAKE,
			TutorMessage.RIGHTBLINKEROFF, TutorMessage.PARK, TutorMessage.STOPENGINE, TutorMessage.APPLYHANDBRAKE,
			TutorMessage.PARKPLATZ, TutorMessage.NONE
		}
	};
	
	protected OldEventLogger(){
	}
	
	public int GetCurrentEventSequenceIdx(){
		return currentEventSequenceIdx;
	}
	
	/// <summary>
	/// The first call creates the instance; every later call returns that same object.
	/// </summary>
	public static OldEventLogger GetEventLogger(){
		if (eventLogger == null) {
				eventLogger = new OldEventLogger();
		}
		
		return eventLogger;
	}
	
	/// <summary>
	/// Copies a fixed subset of row 0 into a new array, so changing the result does not touch
	/// logger state: positions 0, 2, 4 and 6 to 10, leaving out 1, 3 and 5.
	/// </summary>
	public bool[] GetStartScoreList(){
		return new bool[] {eventList[0][0],  eventList[0][2], eventList[0][4], eventList[0][6], eventList[0][7], eventList[0][8], eventList[0][9], eventList[0][10]};
	}
	/// <summary>
	/// Leaves out position 6, the critical point entry.
	/// </summary>
	public bool[] GetErsteAmpelScoreList(){
		return new bool[] {eventList[1][0],  eventList[1][1], eventList[1][2], eventList[1][3], eventList[1][4], eventList[1][5], eventList[1][7]};
	}
	public bool[] GetSeitenstrasse1ScoreList(){
		return new bool[] {eventList[2][0]};
	}
	public bool[] GetStopSignalScoreList(){
		// Leaves out positions 5 and 6, the speed and critical point entries.
		return new bool[] {eventList[3][0],  eventList[3][1], eventList[3][2], eventList[3][3], eventList[3][4], eventList[3][7]};
	}
	public bool[] GetKrezungGeradeausScoreList(){
		return new bool[] {eventList[4][0],  eventList[4][1]};
	}
	public bool[] GetKreisvortrittScoreList(){
		// Leaves out the two critical point entries at 5 and 6.
		return new bool[] {eventList[5][0],  eventList[5][1], eventList[5][2], eventList[5][3], eventList[5][4], eventList[5][7]};
	}
	public bool[] GetSeitenstrasse2ScoreList(){
		return new bool[] {eventList[6][0]};
	}
	public bool[] GetZweiteAmpelScoreList(){
		// Leaves out 7 (critical point) and 9 (accelerate).
		return new bool[] {eventList[7][0],  eventList[7][1], eventList[7][2], eventList[7][3], eventList[7][4], eventList[7][5], eventList[7][6], eventList[7][8]};
	}
	public bool[] GetParkirenScoreList(){
		// Leaves out 4 (critical point) and 10 (wait for parking), giving 9 flags.
		return new bool[] {eventList[8][0],  eventList[8][1],  eventList[8][2], eventList[8][3],  eventList[8][5],  eventList[8][6],  eventList[8][7], eventList[8][8], eventList[8][9]};
	}
	
	/// <summary>
	/// Marks one expected action of the current section as done. Each call marks at most one entry
	/// by matching, the earliest undone match in the active window, apart from blinker entries set
	/// from the blinker state.
	/// </summary>
	public void Log(ScoreEventType scoreEvent) {
		if (currentEventSequenceIdx == -1) {
			return;
		}

		bool[] list = eventList [currentEventSequenceIdx];
		ScoreEventType[] sequence = eventSeq [currentEventSequenceIdx];
		bool[] isCriticalEvents = isCriticalEvent [currentEventSequenceIdx];
		
		// Scans for the window bounds: one past the last solved critical entry (-1 if there is
		// none) and the first unsolved critical entry (Length + 1 if there is none).
		int afterLastSolvedCriticalEventIdx = -1;
		int firstUnsolvedCriticalEventIdx = list.Length + 1;
		for (int i = 0; i < list.Length; i++) {
			if (isCriticalEvents[i] && list[i]) {
				afterLastSolvedCriticalEventIdx = i + 1;
			}
			if (isCriticalEvents[i] && !list[i] && firstUnsolvedCriticalEventIdx > list.Length) {
				firstUnsolvedCriticalEventIdx = i;
			}  
		}
		
		// The window [l, r] is clamped to the row. Example for Erste Ampel with nothing done:
		// criticals at 4 and 6 give l = 0, r = 4, so LEFT_WINDOW at 5 is ignored until
		// GREEN_TRAFFIC_LIGHT_ON at 4 is logged, after which l = 5, r = 6. Once the last critical
		// entry is solved, l passes r and no earlier entry can be scored any more.
		int l = Mathf.Max(0, afterLastSolvedCriticalEventIdx);
		int r = Mathf.Min(list.Length - 1, firstUnsolvedCriticalEventIdx);

		for (int i = l; i <= r; i++)
		{
			// Repeated events in a row are consumed one per call: for the two
			// PASS_BY_CRITICAL_POINT entries in KreisV, the first call's window ends at 5 and the
			// next one starts at 6.
			if (sequence[i] == scoreEvent && !list[i])
			{
				list[i] = true;

				if (!isCriticalEvents[i]) {
					// process missed events
					for (int j = l; j < i; j++) {
						if (!list[j]) {
							if (missedEventMsgList[currentEventSequenceIdx][j] != TutorMessage.NONE) {
							}
							return;
						}
					}
				}
				else {
					// critial event
					i = i+1;
					l = i;
					
					// search for the next unsolved critical event
					r = list.Length - 1;
					for (int j = i; j < list.Length; j++) {
						if (isCriticalEvents[j] && !list[j]) {
							r = j;
							break;
						}
					}
					
					// check blinkers
					BlinkerMode mode = BlinkerIndicatorController.instance.mode;
					if (mode != BlinkerMode.OFF) {
						for (int j = l; j < r; j++) {
							if ((sequence[j] == ScoreEventType.SWITCH_LEFT_BLINKER_ON && mode == BlinkerMode.LEFT) 
							    || (sequence[j] == ScoreEventType.SWITCH_RIGHT_BLINKER_ON && mode == BlinkerMode.RIGHT)) {
								list[j] = true;
							}
						}
					}
				}
				
				// Walks on to r and returns at the first undone entry; if all are done, i ends
				// past r and the outer loop ends too, which is what limits each call to one match.
				for (; i <= r; i++) {
					if (!list[i]) {
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Switches the section only; the done-flags of every section are kept, not reset.
	/// </summary>
	public void SetCurrentEventSequenceIdx(int eventSequenceIdx)
	{
		currentEventSequenceIdx = eventSequenceIdx;
	}

	public void SetGameController(GameController gameController)
	{
		this.gameController = gameController;
	}
}
