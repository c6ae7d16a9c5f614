/*
 * Fills the two lookup tables for the English tutor, with the same tutorMessageCnt sizing and the
 * same TutorMessage-to-int indexing as the German subclass. The text table gets an English string
 * for each slot it sets. The sound table gets a zero-length array of part names for every slot it
 * sets, so no English entry carries any part name. Each Build override allocates a new array, so a
 * repeat call discards what was there before.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// English table set for the tutor. It fills the same TutorMessage slots as the German subclass.
/// </summary>
public class TutorMessageListEN : TutorMessageList
{
	/// <summary>
	/// Has no body and does not itself call either Build override below.
	/// </summary>
	public TutorMessageListEN(){
				
	}

	/// <summary>
	/// Builds the English text table with one assignment per TutorMessage value. Several slots that
	/// are empty in German carry text here: FASTEN, LEFTBLINKEROFF, LIGHTOFF and E_LIGHTOFF.
	/// Statement order does not matter, but a slot written twice keeps only the last value, and an
	/// unwritten slot stays null.
	/// </summary>
	protected override void BuildTutorMessageList(){

		// A fresh array of nulls, sized by tutorMessageCnt; any enum value whose int is that count
		// or more would throw IndexOutOfRangeException when assigned.
		tutorMessageList = new string[TutorMessageList.tutorMessageCnt];

		// Key names are wrapped in the characters “ and ” rather than ASCII double quotes, so they
		// sit inside the C# string without escaping. Literal pieces are joined with + and no
		// separator, so the trailing spaces keep the words apart.
		tutorMessageList[(int)TutorMessage.HELLO] =	"Hello, I am Martina. As this is your first time in the driving simulator, we " +
			                    "will start slowly. I will give you a few tips before and during the journey. " +
			                    "Beofre we set off, you should know that driving actually begins  before you " +
			                    "start the motor. The first thing to do is put your seatbelt on. (button “G”)";
		
		// FASTEN and E_FASTEN hold the same sentence.
		tutorMessageList[(int)TutorMessage.FASTEN] = "Fasten seatbelt with the “G” button.";
		
		tutorMessageList[(int)TutorMessage.E_FASTEN] = "Fasten seatbelt with the “G” button.";
		
		tutorMessageList[(int)TutorMessage.STARTENGINE] = "So, now start the motor. (button “S”)";
		
		tutorMessageList[(int)TutorMessage.RELEASEHANDBRAKE] = "Good, now release the handbrake (button “H”) and step on the brake pedal. (button “down”)";

		tutorMessageList[(int)TutorMessage.E_RELEASEHANDBRAKE] = "Release the handbrake with the “H” button.";

		tutorMessageList[(int)TutorMessage.PRESSBRAKE] = "Brake using the “down” button!";
		
		tutorMessageList[(int)TutorMessage.E_PRESSBRAKE] = "Use the “Down” button to brake.";

		tutorMessageList[(int)TutorMessage.REARMIRROR] = "Look in the rear view mirror! (button “Home”)";
		
		tutorMessageList[(int)TutorMessage.E_REARMIRROR] = "Look in the rear view mirror! (button “Home”)";
		
		tutorMessageList[(int)TutorMessage.LEFTMIRROR] = "Look in the left mirror with the “Insert” button.";
		
		tutorMessageList[(int)TutorMessage.E_LEFTMIRROR] = "Look in the left wingmirror with the “Insert” button.";
		
		tutorMessageList[(int)TutorMessage.LEFTWINDOW] = "Look left! (button “Del”)";
		
		tutorMessageList[(int)TutorMessage.E_LEFTWINDOW] = "Look left! (button “Del”)";
		
		tutorMessageList[(int)TutorMessage.DRIVE] = "Hey! Where did you learn to do that? Now you can shift into drive. (button “D”)";
		
		tutorMessageList[(int)TutorMessage.E_DRIVE] = "Shift into drive! (button “D”)";

		// The continuation pieces are indented differently from one another; only the literal
		// contents end up in the string.
		tutorMessageList[(int)TutorMessage.GO] =	"Is this really your first hour in the simulator? We will stay in the right-hand " +
                                "lane and turn right at the traffic light. Try to always keep an eye on the " +
			                    "traffic around you.";
		
		tutorMessageList[(int)TutorMessage.E_STARTENGINE] = "Start the engine with the “S” button.";

		// Ends with "Turn on the right indicator!" with no key hint, unlike RIGHTBLINKERON below,
		// which names “Alt”.
		tutorMessageList[(int)TutorMessage.BEFORE1TL]	= "When the traffic light changes to green, look briefly to the right (“PageDown” " +
                              "button) to see if any bicycles have pulled up alongside you. If it is clear, " +
			                  "you may continue. Turn on the right indicator!";
		
		tutorMessageList[(int)TutorMessage.GREENLIGHT] = "Please wait until the light turns to green!";
		
		tutorMessageList[(int)TutorMessage.E_GREENLIGHT] = "Please wait for a green light!";
		
		tutorMessageList[(int)TutorMessage.RIGHTWINDOW] = "Look right! (button “PageDown”)";
		
		tutorMessageList[(int)TutorMessage.E_RIGHTWINDOW] = "Look right! (button “PageDown”)";

		// RELEASEBRAKE and E_RELEASEBRAKE stay empty strings in English too.
		tutorMessageList[(int)TutorMessage.RELEASEBRAKE] = string.Empty;
		
		tutorMessageList[(int)TutorMessage.E_RELEASEBRAKE] = string.Empty;

		// AFTER1TL is four joined pieces, each ending in a space except the last.
		tutorMessageList[(int)TutorMessage.AFTER1TL] =	"Keep an eye on the side road ahead! " +
                                "With side roads it always advisable to pay extra attention " +
			                    "as someone could misjudge priority. By paying attention you " +
                                "could prevent an accident!";

		tutorMessageList[(int)TutorMessage.BEFORE2CROSSROAD] =	"At a road with a stop sign, you must stop, regardless of whether cars are " +
			                    "coming from the other direction or not. Oh, you already knew that? Great! " +
			                    "At the stop sign we will turn right. Turn on the right indicator!";

		// BEFORE3CROSSROAD is empty; the roundabout text sits in BEFORE3CROSSROAD1 and
		// BEFORE3CROSSROAD2.
		tutorMessageList[(int)TutorMessage.BEFORE3CROSSROAD] = string.Empty;

		tutorMessageList[(int)TutorMessage.PEDESTRIANPASS] = "Please let the pedestrians pass.";
		
		tutorMessageList[(int)TutorMessage.E_PEDESTRIANPASS] = "Please let the pedestrians pass!";
		
		tutorMessageList[(int)TutorMessage.PARK] = "Use the “P” button to park.";
		
		tutorMessageList[(int)TutorMessage.STOPENGINE] = "Turn the motor off with the “S” button.";
		
		tutorMessageList[(int)TutorMessage.APPLYHANDBRAKE]	= "Apply the handbrake with the “H” button.";
		
		tutorMessageList[(int)TutorMessage.E_PARK] = "Use the “P” button to park.";
		
		tutorMessageList[(int)TutorMessage.E_STOPENGINE] = "Turn off the motor with the “S” button.";
		
		tutorMessageList[(int)TutorMessage.E_APPLYHANDBRAKE] = "Apply the handbrake with the “H” button.";

		// IMKREIS is empty here as in German.
		tutorMessageList[(int)TutorMessage.IMKREIS] = string.Empty;
		
		// The only long text in this table that ends with the indicator sentence plus the “Alt”
		// key hint.
		tutorMessageList[(int)TutorMessage.FOURTHCROSSROAD] =	"We will turn right at the junction and then into the car park from where we " +
			                    "started. Can you see pedestrians? He has priority even if the traffic light " +
			                    "changes to green. Do you know why? If not, you will learn why in the next chapter. " +
			                    "Turn on the right indicator! (button “Alt”)";
		
		tutorMessageList[(int)TutorMessage.PARKPLATZ] = "Congratulations, you have done fantastically! We will see each other at the next " +
			                   "simulation!";
		
		tutorMessageList[(int)TutorMessage.KONTROLBLICK] = "When you see a big enough gap, we will set off. Finally you will take a look through " +
			                   "the left window. (button “Del”)";
		
		tutorMessageList[(int)TutorMessage.E_KONTROLBLICK] = string.Empty;
		
		// ACCEL_TURN_SWITCH gives no key here, while the German text names Alt.
		tutorMessageList[(int)TutorMessage.ACCEL_TURN_SWITCH] = "Turn right and turn off the indicator!";
		
		tutorMessageList[(int)TutorMessage.E_REDLIGHT] = "The traffic light was red!";
		
		tutorMessageList[(int)TutorMessage.E_KILLPEDESTRIAN] = "Caution! Please brake!";
		
		tutorMessageList[(int)TutorMessage.E_ACCIDENT] = "You collided with another vehicle!";
		
		tutorMessageList[(int)TutorMessage.E_SPEEDING] = "Caution, please reduce your speed!";
		
		tutorMessageList[(int)TutorMessage.E_CURVESPEEDING] = "Reduce speed!";
		
		tutorMessageList[(int)TutorMessage.E_NOPASSAGE] = "Caution, entry is not allowed!";
		
		tutorMessageList[(int)TutorMessage.E_KREISVORTRITT] = "Please observe right of way on a roundabout!";
		
		tutorMessageList[(int)TutorMessage.START_PRESSBRAKE] = "Step on the brake pedal. (button “down”)";
		
		// START_REARMIRROR and START_LEFTMIRROR differ only in word order ("Look first" versus
		// "First look").
		tutorMessageList[(int)TutorMessage.START_REARMIRROR] = "Look first in the rear view mirror (“Home” button), then in the left wingmirror. " +
                               "(button “Insert”)";
		
		tutorMessageList[(int)TutorMessage.START_LEFTMIRROR] = "First look in the rear view mirror (button “Home”), then in the left wingmirror. " +
                               "(button “Insert”)";
		
		tutorMessageList[(int)TutorMessage.BEFOREPARKING] = "Now park on the right. Turn on the right indicator!";
		
		tutorMessageList[(int)TutorMessage.RIGHTBLINKERON] = "Turn on the right indicator! (button “Alt”)";
		
		tutorMessageList[(int)TutorMessage.RIGHTBLINKEROFF] = "Turn off the right indicator! (button “Alt”)";
		
		tutorMessageList[(int)TutorMessage.LEFTBLINKERON] = "Please turn on the left indicator. (button “Ctrl”)";
		
		// LEFTBLINKEROFF has text here but is empty in German.
		tutorMessageList[(int)TutorMessage.LEFTBLINKEROFF] = "Please turn off the left indicator. (button “Ctrl”)";
		
		tutorMessageList[(int)TutorMessage.E_LEFTBLINKER] =	"You are in a car park. Please turn on the left indicator! (button “Ctrl”)";
		
		tutorMessageList[(int)TutorMessage.E_RIGHTBLINKERON] = "Turn on the right indicator! (button “Alt”)";
		
		tutorMessageList[(int)TutorMessage.E_RIGHTBLINKEROFF] = "Turn off the right indicator! (button “Alt”)";
		
		tutorMessageList[(int)TutorMessage.VERGISSNICHTBLINKER] = string.Empty;

		// LIGHTON is two pieces; E_LIGHTON below is its short form.
		tutorMessageList[(int)TutorMessage.LIGHTON] =	"Turn the light on! Daytime running lights or dimmed headlights. " +
                                "Not the parking lights. (button “L”)";
		
		// LIGHTOFF and E_LIGHTOFF hold the same sentence; both are empty in German.
		tutorMessageList[(int)TutorMessage.LIGHTOFF] = "Turn off lights! (button “L”)";
		
		tutorMessageList[(int)TutorMessage.E_LIGHTON] = "Turn on lights! (button “L”)";
		
		tutorMessageList[(int)TutorMessage.E_LIGHTOFF] = "Turn off lights! (button “L”)";

		tutorMessageList[(int)TutorMessage.RIGHTMIRROR] = "Look in the right mirror with the “PageUp” button.";
		
		tutorMessageList[(int)TutorMessage.E_RIGHTMIRROR] = "Look in the right wingmirror with the “PageUp” button!";

		// Leading spaces before the literal are only indentation and do not enter the string.
		tutorMessageList[(int)TutorMessage.BEFORE3CROSSROAD1] =   "At roundabouts, those already on the roundabout have priority and priority is given " +
			                    "to the left. If there are no vehicles on the roundabout, you do not need to stop.";

		tutorMessageList[(int)TutorMessage.BEFORE3CROSSROAD2]	= "We will turn right at the first road. Turn on the right indicator!";
		
		// NONE is the empty string, as in German.
		tutorMessageList[(int)TutorMessage.NONE]	= string.Empty;

	}
	
	/// <summary>
	/// Builds the jagged sound table, setting every listed slot to new string[0]. Such an array has
	/// Length 0 rather than being null, so a foreach over it runs no iterations, while indexing
	/// element 0 would throw IndexOutOfRangeException. This differs from the German table, where
	/// empty-text slots hold one empty name.
	/// </summary>
	protected override void BuildSoundMsgPartNameListList(){
		
		// The outer array starts all null; only the slots assigned below become zero-length
		// arrays.
		soundMsgPartNameListList = new string[TutorMessageList.tutorMessageCnt][];

		// HELLO is empty here, while the German table lists five names for it.
		soundMsgPartNameListList[(int)TutorMessage.HELLO] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.FASTEN] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_FASTEN] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.STARTENGINE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.RELEASEHANDBRAKE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_RELEASEHANDBRAKE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.PRESSBRAKE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_PRESSBRAKE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.REARMIRROR] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_REARMIRROR] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.LEFTMIRROR] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_LEFTMIRROR] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.LEFTWINDOW] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_LEFTWINDOW] = new string[0];
		
		// DRIVE has no names here, against two in German.
		soundMsgPartNameListList[(int)TutorMessage.DRIVE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_DRIVE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.GO] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_STARTENGINE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.BEFORE1TL] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.GREENLIGHT] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_GREENLIGHT] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.RIGHTWINDOW] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTWINDOW] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.RELEASEBRAKE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_RELEASEBRAKE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.AFTER1TL] = new string[0];
		
		// BEFORE2CROSSROAD is empty, while German lists six names, ending with "msg13".
		soundMsgPartNameListList[(int)TutorMessage.BEFORE2CROSSROAD] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.BEFORE3CROSSROAD] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.PEDESTRIANPASS] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_PEDESTRIANPASS] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.PARK] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.STOPENGINE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.APPLYHANDBRAKE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_PARK] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_STOPENGINE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_APPLYHANDBRAKE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.IMKREIS] = new string[0];
		
		// FOURTHCROSSROAD is also empty, against six names in German.
		soundMsgPartNameListList[(int)TutorMessage.FOURTHCROSSROAD] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.PARKPLATZ] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.KONTROLBLICK] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_KONTROLBLICK] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.ACCEL_TURN_SWITCH] = new string[0];

		soundMsgPartNameListList[(int)TutorMessage.E_REDLIGHT] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_KILLPEDESTRIAN] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_ACCIDENT] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_SPEEDING] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_CURVESPEEDING] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_NOPASSAGE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_KREISVORTRITT] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.START_PRESSBRAKE] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.START_REARMIRROR] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.START_LEFTMIRROR] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.BEFOREPARKING] = new string[0];
		
		// RIGHTBLINKERON gets no names; in German it holds the single shared name "msg13".
		soundMsgPartNameListList[(int)TutorMessage.RIGHTBLINKERON] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.RIGHTBLINKEROFF] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.LEFTBLINKERON] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.LEFTBLINKEROFF] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_LEFTBLINKER] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTBLINKERON] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTBLINKEROFF] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.VERGISSNICHTBLINKER] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.LIGHTON] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.LIGHTOFF] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_LIGHTON] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_LIGHTOFF] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.RIGHTMIRROR] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTMIRROR] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.BEFORE3CROSSROAD1] = new string[0];
		
		soundMsgPartNameListList[(int)TutorMessage.BEFORE3CROSSROAD2] = new string[0];

		// NONE ends the table with the same zero-length array as every other slot here.
		soundMsgPartNameListList[(int)TutorMessage.NONE] = new string[0];

	}

}
