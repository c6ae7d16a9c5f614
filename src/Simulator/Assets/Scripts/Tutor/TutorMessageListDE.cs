/*
 * Fills two lookup tables for the German tutor. One holds the text for each TutorMessage value.
 * The other holds, for the same value, the list of sound part names that goes with that text. Both
 * tables are arrays sized by TutorMessageList.tutorMessageCnt and indexed by casting a
 * TutorMessage value to int, so the enum's numbering is the only link between a message, its text
 * and its parts. Each Build override replaces its table with a new array. In this file, a slot's
 * text is empty exactly when its part list is a single empty name.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// German table set for the tutor. It fills the same TutorMessage slots as the English subclass,
/// with the same indexing; only the strings and the part lists differ.
/// </summary>
public class TutorMessageListDE : TutorMessageList
{
	/// <summary>
	/// Has no body and does not itself call either Build override below; the tables stay as the
	/// base class leaves them until those overrides run.
	/// </summary>
	public TutorMessageListDE(){
				
	}

	/// <summary>
	/// Builds the German text table: a new array of tutorMessageCnt strings, then one assignment
	/// per TutorMessage value. The order of the statements does not matter, because each one writes
	/// the slot named by its own enum value. A second write to the same slot would silently replace
	/// the first, and a slot never written stays null rather than empty.
	/// </summary>
	protected override void BuildTutorMessageList(){
		
		// Allocating here means a repeat call starts from a fresh array of nulls, not from the
		// earlier contents. An enum value whose int is tutorMessageCnt or more would throw
		// IndexOutOfRangeException at its assignment.
		tutorMessageList = new string[TutorMessageList.tutorMessageCnt];
		
		// Long texts are split into literals joined with +, which inserts no separator, so every
		// piece except the last ends in a space to keep the words apart. This text closes by
		// naming key G, the same key that E_FASTEN states on its own.
		tutorMessageList[(int)TutorMessage.HELLO] =	"Hallo, ich bin Martina. Da dies deine erste Stunde im Fahrsimulator ist, fangen " +
			                    "wir schön langsam an. Ich gebe dir vor und während der Fahrt noch einige Tipps. " +
			                    "Bevor wir losfahren, solltest du wissen, dass das Fahren eigentlich schon vor dem " +
			                    "Starten des Motors beginnt. Zuerst musst du dich angurten. (Taste 'G')";

		// FASTEN holds an empty string, not null. Its part list below is likewise a single empty
		// name.
		tutorMessageList[(int)TutorMessage.FASTEN] = string.Empty;
		
		// E_ entries in this table are short one-line counterparts of the prompts with the same
		// name, each naming the key to press.
		tutorMessageList[(int)TutorMessage.E_FASTEN] = "Mit Taste 'G' den Gurt anlengen.";
		tutorMessageList[(int)TutorMessage.STARTENGINE] = "So, jetzt starte den Motor. (Taste 'S')";
		
		tutorMessageList[(int)TutorMessage.RELEASEHANDBRAKE] = "Gut, jetzt die Handbremse lösen (Taste 'H') und mit dem Fuss auf die Bremse " +
			                   "treten. (Taste Pfeil nach unten)";

		tutorMessageList[(int)TutorMessage.E_RELEASEHANDBRAKE] = "Mit Taste 'H' die Handbremse lösen.";
		
		tutorMessageList[(int)TutorMessage.PRESSBRAKE] =	"Bremse mit der Taste 'Pfeil nach unten'!";
		
		tutorMessageList[(int)TutorMessage.E_PRESSBRAKE] = "Mit der Taste 'Pfeil nach unten'bremsen.";
		
		tutorMessageList[(int)TutorMessage.REARMIRROR] = "Schaue in den Innenspiegel! (Taste 'Home')";
		
		tutorMessageList[(int)TutorMessage.E_REARMIRROR] = "Schau in den Innenspiegel! (Taste 'Home')";
		
		tutorMessageList[(int)TutorMessage.LEFTMIRROR] = "Blick in den linken Spiegel mit der Taste 'Insert'.";
		
		tutorMessageList[(int)TutorMessage.E_LEFTMIRROR] = "Blick in den linken Spiegel mit der Taste 'Insert'";
		
		tutorMessageList[(int)TutorMessage.LEFTWINDOW] =	"Schau nach links! (Taste 'Del')";
		
		tutorMessageList[(int)TutorMessage.E_LEFTWINDOW] = "Schaue nach links! (Taste 'Del')";
		
		// DRIVE is one of the few single-step prompts with more than one sound part (two) in
		// BuildSoundMsgPartNameListList.
		tutorMessageList[(int)TutorMessage.DRIVE] = "He! Wo hast du das gelernt? Jetzt kannst du auf Drive schalten. (Taste 'D')";
		
		tutorMessageList[(int)TutorMessage.E_DRIVE] = "Schalte in den Fahrmodus! (Taste 'D')";
		
		tutorMessageList[(int)TutorMessage.GO] =	"Ist das wirklich deine erste Stunde im Simulator? Wir bleiben auf der rechten Spur " +
			                    "und biegen beim Lichtsignal rechts ab. Versuche, den Verkehr um dich herum " +
 			                    "ständig im Auge zu behalten.";

		// E_STARTENGINE sits after GO rather than next to STARTENGINE. Placement has no effect,
		// since the slot comes only from the enum value.
		tutorMessageList[(int)TutorMessage.E_STARTENGINE] = "Mit Taste 'S' den Motor starten.";
		
		// Its last sentence is the same one RIGHTBLINKERON holds, and its part list below ends
		// with that entry's single part name.
		tutorMessageList[(int)TutorMessage.BEFORE1TL]	= "Wenn das Lichtsignal auf Grün wechselt, schaust du kurz nach rechts (Taste 'PageDown'), " +
			                  "ob sich kein Fahrradfahrer neben dich geschlichen hat. Wenn die Luft rein ist, geht's " +
			                  "weiter. Setze den rechten Blinker! (Taste 'Alt')";
		
		tutorMessageList[(int)TutorMessage.GREENLIGHT] = "Bitte warte, bis die Ampel auf Grün schaltet!";

		tutorMessageList[(int)TutorMessage.E_GREENLIGHT] = "Bitte warte auf grünes Licht!";
		
		tutorMessageList[(int)TutorMessage.RIGHTWINDOW] = "Schau nach rechts! (Taste 'PageDown')";

		tutorMessageList[(int)TutorMessage.E_RIGHTWINDOW] = "Schau nach rechts! (Taste 'PageDown')";

		// RELEASEBRAKE and E_RELEASEBRAKE are both empty in German, each paired with a
		// one-empty-name part list.
		tutorMessageList[(int)TutorMessage.RELEASEBRAKE] = string.Empty;

		tutorMessageList[(int)TutorMessage.E_RELEASEBRAKE] = string.Empty;
		
		tutorMessageList[(int)TutorMessage.AFTER1TL] =	"Beachte bitte die Seitenstrasse weiter vorne! Bei Seitenstrassen lohnt es " +
			                    "sich immer, besonders aufmerksam zu sein, denn schliesslich könnte jemand " +
			                    "den Vortritt missachten. So kannst du einen möglichen Unfall verhindern!";
		
		// Ends with the same right-indicator sentence as BEFORE1TL, and its part list likewise
		// ends with "msg13".
		tutorMessageList[(int)TutorMessage.BEFORE2CROSSROAD] =	"Bei einer Stoppstrasse musst du anhalten, egal ob aus den anderen Richtungen " +
			                    "Autos kommen oder nicht. Ach, das hast du schon gewusst? Bestens! Bei " +
			                    " der Stoppstrasse biegen wir rechts ab. Setze den rechten Blinker! (Taste 'Alt')";
		
		// BEFORE3CROSSROAD is empty. The roundabout texts live in BEFORE3CROSSROAD1 and
		// BEFORE3CROSSROAD2 further down.
		tutorMessageList[(int)TutorMessage.BEFORE3CROSSROAD] = string.Empty;
		
		tutorMessageList[(int)TutorMessage.PEDESTRIANPASS] = "Bitte den Fussgänger passieren lassen.";

		tutorMessageList[(int)TutorMessage.E_PEDESTRIANPASS] = "Bitte den Fussganger passieren lassen!";
		
		tutorMessageList[(int)TutorMessage.PARK] = "Mit Taste 'P' auf Parken stellen.";
		
		tutorMessageList[(int)TutorMessage.STOPENGINE] = "Den Motor mit Taste 'S' abstellen.";
		
		tutorMessageList[(int)TutorMessage.APPLYHANDBRAKE]	= "Mit der Taste 'H' die Handbremse ziehen.";

		tutorMessageList[(int)TutorMessage.E_PARK] = "Mit Taste 'P' auf Parken stellen.";

		tutorMessageList[(int)TutorMessage.E_STOPENGINE] = "Den Motor mit Taste 'S' abstellen";

		tutorMessageList[(int)TutorMessage.E_APPLYHANDBRAKE] = "Die Handbremse mit der Taste 'H' ziehen.";

		tutorMessageList[(int)TutorMessage.IMKREIS] = string.Empty;
		
		// Four pieces ending in the right-indicator sentence; the six-name part list for this slot
		// also ends with "msg13".
		tutorMessageList[(int)TutorMessage.FOURTHCROSSROAD] =	"Wir biegen bei der Kreuzung rechts ab und fahren danach wieder auf den Parkplatz, " +
			                    "von dem wir gestartet sind. Siehst du den Fussgänger? Auch wenn das Lichtsignal " +
			                    "jetzt auf Grün schaltet, hat er Vortritt. Weisst du warum? Wenn nicht, wirst du es in " +
			                    "einem der nächsten Kapitel der Theorie lernen. Setze den rechten Blinker! (Taste 'Alt')";
		
		tutorMessageList[(int)TutorMessage.PARKPLATZ] = "Gratuliere, du hast dich meisterhaft geschlagen! Wir sehen uns dann wieder bei der " +
			                   "nächsten Simulation!";
		
		tutorMessageList[(int)TutorMessage.KONTROLBLICK] = "Wenn du eine Lücke siehst, die gross genug ist, fahren wir los. Zum Schluss wirfst du " +
			                   "einen Blick durch das linke Fenster. (Taste 'Del')";
		
		tutorMessageList[(int)TutorMessage.E_KONTROLBLICK] = string.Empty;
		
		// ACCEL_TURN_SWITCH names key Alt for switching the indicator off, the same key the
		// blinker-on prompts use.
		tutorMessageList[(int)TutorMessage.ACCEL_TURN_SWITCH] = "Nach rechts schwenken und den Blinker abstellen! (Taste 'Alt')";

		tutorMessageList[(int)TutorMessage.E_REDLIGHT] = "Die Ampel stand auf Rot!";

		tutorMessageList[(int)TutorMessage.E_KILLPEDESTRIAN] = "Achtung, bitte bremsen!";

		tutorMessageList[(int)TutorMessage.E_ACCIDENT] = "Du bist mit einem anderen Fahrzeug zusammengestossen!";

		tutorMessageList[(int)TutorMessage.E_SPEEDING] = "Vorsicht,bitte Geschwindigkeit anpassen!";

		tutorMessageList[(int)TutorMessage.E_CURVESPEEDING] = "Geschwindigkeit zurücknehmen!";

		tutorMessageList[(int)TutorMessage.E_NOPASSAGE] = "Vorsicht, Durchfahrt nicht erlaubt!";

		tutorMessageList[(int)TutorMessage.E_KREISVORTRITT] = "Bitte Kreisvortritt beachten!";

		tutorMessageList[(int)TutorMessage.START_PRESSBRAKE] = "Mit dem Fuss auf die Bremse treten. (Taste Pfeil nach unten)";

		// START_REARMIRROR and START_LEFTMIRROR hold identical German text, but their part lists
		// differ ("msg06d" and "msg06e"), so the two slots stay distinct.
		tutorMessageList[(int)TutorMessage.START_REARMIRROR] = "Zuerst schaust du in den Innenspiegel (Taste 'Home'), dann in den linken Aussenspiegel. (Taste 'Insert')";

		tutorMessageList[(int)TutorMessage.START_LEFTMIRROR] = "Zuerst schaust du in den Innenspiegel (Taste 'Home'), dann in den linken Aussenspiegel. (Taste 'Insert')";
		
		tutorMessageList[(int)TutorMessage.BEFOREPARKING]	= "Jetzt wieder rechts einparkieren.  Setze den rechten Blinker! (Taste 'Alt')";
		
		tutorMessageList[(int)TutorMessage.RIGHTBLINKERON] = "Setze den rechten Blinker! (Taste 'Alt')";
		
		tutorMessageList[(int)TutorMessage.RIGHTBLINKEROFF] = "Setze den rechten Blinker zurück! (Taste 'Alt')";
		
		tutorMessageList[(int)TutorMessage.LEFTBLINKERON] = "Setze bitte den linken Blinker. (Taste 'Ctrl')";
		
		tutorMessageList[(int)TutorMessage.LEFTBLINKEROFF] = string.Empty;
		
		tutorMessageList[(int)TutorMessage.E_LEFTBLINKER] =	"Du befindest dich auf einem Parkplatz. Setze bitte den linken Blinker! (Taste 'Ctrl')";
		
		tutorMessageList[(int)TutorMessage.E_RIGHTBLINKERON] = "Setze den rechten Blinker! (Taste 'Alt')";
		
		tutorMessageList[(int)TutorMessage.E_RIGHTBLINKEROFF] = "Setze den rechten Blinker zurück! (Taste 'Alt')";
		
		tutorMessageList[(int)TutorMessage.VERGISSNICHTBLINKER] = string.Empty;
		
		tutorMessageList[(int)TutorMessage.LIGHTON] =	"Licht einschalten! Tagfahrlicht oder Abblendlicht. Nicht Standlicht. (Taste 'L')";
		
		tutorMessageList[(int)TutorMessage.LIGHTOFF] = string.Empty;
		
		tutorMessageList[(int)TutorMessage.E_LIGHTON] = "Licht einschalten! (Taste 'L')";
		
		tutorMessageList[(int)TutorMessage.E_LIGHTOFF] = string.Empty;
		
		tutorMessageList[(int)TutorMessage.RIGHTMIRROR] = "Blick in den rechten Spiegel mit der Taste 'PageUp'.";

		tutorMessageList[(int)TutorMessage.E_RIGHTMIRROR] = "Blick in den rechten Spiegel mit der Taste 'PageUp'!";

		// The roundabout explanation is split across two slots: BEFORE3CROSSROAD1 holds the rule,
		// and BEFORE3CROSSROAD2 holds the turn and indicator instruction.
		tutorMessageList[(int)TutorMessage.BEFORE3CROSSROAD1] = "Beim Kreisverkehr hat immer derjenige Vortritt, der sich  schon im Kreis befindet, " +
			                  "es herrscht also Linksvortritt. Befindet sich kein Fahrzeug im Kreis, brauchst du nicht " +
			                  " anzuhalten. ";
		
		tutorMessageList[(int)TutorMessage.BEFORE3CROSSROAD2]	= "Wir biegen bei der ersten Strasse rechts ab.  Setze den rechten Blinker! (Taste 'Alt')";
		
		// NONE is empty, like its one-empty-name part list.
		tutorMessageList[(int)TutorMessage.NONE]	= string.Empty;
		
	}
	
	/// <summary>
	/// Builds a jagged array: for each TutorMessage slot, an inner array of sound part names whose
	/// length varies with the message (one to six here). The outer array starts with every slot
	/// null, so a value left out of this method reads as null rather than as an empty list.
	/// </summary>
	protected override void BuildSoundMsgPartNameListList(){
		
		// Only the outer array is created here; each inner array is built by its own assignment
		// below.
		soundMsgPartNameListList = new string[TutorMessageList.tutorMessageCnt][];

		// The size in brackets must equal the number of names in the initializer, or the code does
		// not compile. HELLO gets Length 5, from index 0 "msg01a" to index 4 "msg02".
		soundMsgPartNameListList[(int)TutorMessage.HELLO] = new string[5] { "msg01a", "msg01b", "msg01c", "msg01e", "msg02"};

		// A one-element array holding an empty name, so its Length is 1, not 0. This differs from
		// the zero-length arrays the English subclass uses for every slot.
		soundMsgPartNameListList[(int)TutorMessage.FASTEN] = new string[1] { string.Empty};

		soundMsgPartNameListList[(int)TutorMessage.E_FASTEN] = new string[1] { "msg30" };

		soundMsgPartNameListList[(int)TutorMessage.STARTENGINE] = new string[1] { "msg04" };

		soundMsgPartNameListList[(int)TutorMessage.RELEASEHANDBRAKE] = new string[1] { "msg03" };

		soundMsgPartNameListList[(int)TutorMessage.E_RELEASEHANDBRAKE] = new string[1] { "msg32" };
		
		soundMsgPartNameListList[(int)TutorMessage.PRESSBRAKE] = new string[1] { "msg05"};

		soundMsgPartNameListList[(int)TutorMessage.E_PRESSBRAKE] = new string[1] { "msg33" };
		
		soundMsgPartNameListList[(int)TutorMessage.REARMIRROR] = new string[1] { "msg07"};

		soundMsgPartNameListList[(int)TutorMessage.E_REARMIRROR] = new string[1] { "msg35" };
		
		soundMsgPartNameListList[(int)TutorMessage.LEFTMIRROR] = new string[1] { "msg08"};

		soundMsgPartNameListList[(int)TutorMessage.E_LEFTMIRROR] = new string[1] { "msg36" };
		
		soundMsgPartNameListList[(int)TutorMessage.LEFTWINDOW] = new string[1] { "msg09"};

		soundMsgPartNameListList[(int)TutorMessage.E_LEFTWINDOW] = new string[1] { "msg37" };
		
		// DRIVE lists two names; the inner array keeps them in the order written.
		soundMsgPartNameListList[(int)TutorMessage.DRIVE] = new string[2] { "msg06a", "msg06b"};

		soundMsgPartNameListList[(int)TutorMessage.E_DRIVE] = new string[1] { "msg34" };
		
		// GO has three names for its three-piece text, all from the msg11 group.
		soundMsgPartNameListList[(int)TutorMessage.GO] = new string[3] { "msg11a", "msg11b", "msg11c"};

		soundMsgPartNameListList[(int)TutorMessage.E_STARTENGINE] = new string[1] { "msg31" };
		
		// Four names, the last being "msg13", which is also the whole part list of RIGHTBLINKERON,
		// whose text is this entry's closing sentence.
		soundMsgPartNameListList[(int)TutorMessage.BEFORE1TL] = new string[4] { "msg12a", "msg12b", "msg12c", "msg13"};
			
		soundMsgPartNameListList[(int)TutorMessage.GREENLIGHT] = new string[1] { "msg14"};

		soundMsgPartNameListList[(int)TutorMessage.E_GREENLIGHT] = new string[1] { "msg40" };
		
		soundMsgPartNameListList[(int)TutorMessage.RIGHTWINDOW] = new string[1] { "msg15"};

		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTWINDOW] = new string[1] { "msg41" };

		// The empty-text slots RELEASEBRAKE and E_RELEASEBRAKE each get a one-empty-name list.
		soundMsgPartNameListList[(int)TutorMessage.RELEASEBRAKE] = new string[1] { string.Empty};

		soundMsgPartNameListList[(int)TutorMessage.E_RELEASEBRAKE] = new string[1] { string.Empty};
		
		// AFTER1TL lists four names from the msg17 group.
		soundMsgPartNameListList[(int)TutorMessage.AFTER1TL] = new string[4] { "msg17a", "msg17b", "msg17c", "msg17d"};
		
		// Six names drawn from three groups: four from msg18, then "msg17e" and the shared
		// "msg13".
		soundMsgPartNameListList[(int)TutorMessage.BEFORE2CROSSROAD] = new string[6] { "msg18a", "msg18b", "msg18c", "msg18d", "msg17e", "msg13"};
		
		soundMsgPartNameListList[(int)TutorMessage.BEFORE3CROSSROAD] = new string[1] { string.Empty};
		
		soundMsgPartNameListList[(int)TutorMessage.PEDESTRIANPASS] = new string[1] { "msg20" };

		soundMsgPartNameListList[(int)TutorMessage.E_PEDESTRIANPASS] = new string[1] { "msg42" };
		
		soundMsgPartNameListList[(int)TutorMessage.PARK] = new string[1] { "msg21" };

		soundMsgPartNameListList[(int)TutorMessage.STOPENGINE] = new string[1] { "msg22" };
		
		soundMsgPartNameListList[(int)TutorMessage.APPLYHANDBRAKE] = new string[1] { "msg23" };

		soundMsgPartNameListList[(int)TutorMessage.E_PARK] = new string[1] { "msg43" };

		soundMsgPartNameListList[(int)TutorMessage.E_STOPENGINE] = new string[1] { "msg44" };

		soundMsgPartNameListList[(int)TutorMessage.E_APPLYHANDBRAKE] = new string[1] { "msg45" };

		soundMsgPartNameListList[(int)TutorMessage.IMKREIS] = new string[1] { string.Empty};
		
		// Six names, again ending with the shared "msg13" after five from the msg25 group.
		soundMsgPartNameListList[(int)TutorMessage.FOURTHCROSSROAD] = new string[6] { "msg25a", "msg25b", "msg25c", "msg25d", "msg25e", "msg13"};
		
		soundMsgPartNameListList[(int)TutorMessage.PARKPLATZ] = new string[1] { "msg26" };
		
		// KONTROLBLICK lists "msg28b" before "msg28a"; the array holds them in exactly that order.
		soundMsgPartNameListList[(int)TutorMessage.KONTROLBLICK] = new string[2] { "msg28b", "msg28a"};
		
		soundMsgPartNameListList[(int)TutorMessage.E_KONTROLBLICK] = new string[1] { string.Empty};
		
		soundMsgPartNameListList[(int)TutorMessage.ACCEL_TURN_SWITCH] = new string[1] { "msg29" };

		soundMsgPartNameListList[(int)TutorMessage.E_REDLIGHT] = new string[1] { "msg46" };

		soundMsgPartNameListList[(int)TutorMessage.E_KILLPEDESTRIAN] = new string[1] { "msg47" };

		soundMsgPartNameListList[(int)TutorMessage.E_ACCIDENT] = new string[1] { "msg48" };

		soundMsgPartNameListList[(int)TutorMessage.E_SPEEDING] = new string[1] { "msg51" };
		
		soundMsgPartNameListList[(int)TutorMessage.E_CURVESPEEDING] = new string[1] { "msg49" };

		soundMsgPartNameListList[(int)TutorMessage.E_NOPASSAGE] = new string[1] { "msg50" };

		soundMsgPartNameListList[(int)TutorMessage.E_KREISVORTRITT] = new string[1] { "msg55" };
	
		// The START_ slots use single names, some with a suffix such as "_2", that appear nowhere
		// else in this table.
		soundMsgPartNameListList[(int)TutorMessage.START_PRESSBRAKE] = new string[1] { "msg03_2" };

		soundMsgPartNameListList[(int)TutorMessage.START_REARMIRROR] = new string[1] { "msg06d" };

		soundMsgPartNameListList[(int)TutorMessage.START_LEFTMIRROR] = new string[1] { "msg06e" };

		// BEFOREPARKING, RIGHTBLINKERON and RIGHTBLINKEROFF use "msg13_2", "msg13" and "msg13_3",
		// one name each.
		soundMsgPartNameListList[(int)TutorMessage.BEFOREPARKING] = new string[1] { "msg13_2" };

		soundMsgPartNameListList[(int)TutorMessage.RIGHTBLINKERON] = new string[1] { "msg13" };

		soundMsgPartNameListList[(int)TutorMessage.RIGHTBLINKEROFF] = new string[1] { "msg13_3" };
		
		soundMsgPartNameListList[(int)TutorMessage.LEFTBLINKERON] = new string[1] { "msg10"};

		soundMsgPartNameListList[(int)TutorMessage.LEFTBLINKEROFF] = new string[1] { string.Empty};
		
		soundMsgPartNameListList[(int)TutorMessage.E_LEFTBLINKER] = new string[1] { "msg38" };

		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTBLINKERON] = new string[1] { "msg39" };

		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTBLINKEROFF] = new string[1] { "msg39_2" };

		// VERGISSNICHTBLINKER is another empty-text slot with a one-empty-name list.
		soundMsgPartNameListList[(int)TutorMessage.VERGISSNICHTBLINKER] = new string[1] { string.Empty};
		
		soundMsgPartNameListList[(int)TutorMessage.LIGHTON] = new string[1] { "msg27" };

		soundMsgPartNameListList[(int)TutorMessage.LIGHTOFF] = new string[1] { string.Empty};
		
		soundMsgPartNameListList[(int)TutorMessage.E_LIGHTON] = new string[1] { "msg27_1" };

		soundMsgPartNameListList[(int)TutorMessage.E_LIGHTOFF] = new string[1] { string.Empty};
		
		soundMsgPartNameListList[(int)TutorMessage.RIGHTMIRROR] = new string[1] { "msg27_2" };

		// E_RIGHTMIRROR reuses "msg27_2" from RIGHTMIRROR; the German texts of the two differ only
		// in their final punctuation.
		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTMIRROR] = new string[1] { "msg27_2" };
		
		soundMsgPartNameListList[(int)TutorMessage.BEFORE3CROSSROAD1] = new string[3] { "msg19a", "msg19b", "msg19c"};
		
		// Two names, the second being the shared "msg13" that matches this slot's closing
		// indicator sentence.
		soundMsgPartNameListList[(int)TutorMessage.BEFORE3CROSSROAD2] = new string[2] { "msg19d", "msg13"};

		// NONE follows the same one-empty-name pattern as the other empty-text slots.
		soundMsgPartNameListList[(int)TutorMessage.NONE] = new string[1] { string.Empty};

	}
	
}
