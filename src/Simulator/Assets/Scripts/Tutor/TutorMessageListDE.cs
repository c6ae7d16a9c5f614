using UnityEngine;
using UnityEngine.UI;

public class TutorMessageListDE : TutorMessageList
{
	public TutorMessageListDE(){
				
	}

	protected override void BuildTutorMessageList(){
		
		tutorMessageList = new string[TutorMessageList.tutorMessageCnt];
		
		tutorMessageList[11] =	"Hallo, ich bin Martina. Da dies deine erste Stunde im Fahrsimulator ist, fangen " +
			                    "wir schön langsam an. Ich gebe dir vor und während der Fahrt noch einige Tipps. " +
			                    "Bevor wir losfahren, solltest du wissen, dass das Fahren eigentlich schon vor dem " +
			                    "Starten des Motors beginnt. Zuerst musst du dich angurten. (Taste 'G')";

		tutorMessageList[12] = string.Empty;
		
		tutorMessageList[45] = "Mit Taste 'G' den Gurt anlengen.";
		tutorMessageList[38] = "So, jetzt starte den Motor. (Taste 'S')";
		
		tutorMessageList[30] = "Gut, jetzt die Handbremse lösen (Taste 'H') und mit dem Fuss auf die Bremse " +
			                   "treten. (Taste Pfeil nach unten)";

		tutorMessageList[62] = "Mit Taste 'H' die Handbremse lösen.";
		
		tutorMessageList[27] =	"Bremse mit der Taste 'Pfeil nach unten'!";
		
		tutorMessageList[58] = "Mit der Taste 'Pfeil nach unten'bremsen.";
		
		tutorMessageList[28] = "Schaue in den Innenspiegel! (Taste 'Home')";
		
		tutorMessageList[59] = "Schau in den Innenspiegel! (Taste 'Home')";
		
		tutorMessageList[20] = "Blick in den linken Spiegel mit der Taste 'Insert'.";
		
		tutorMessageList[51] = "Blick in den linken Spiegel mit der Taste 'Insert'";
		
		tutorMessageList[21] =	"Schau nach links! (Taste 'Del')";
		
		tutorMessageList[52] = "Schaue nach links! (Taste 'Del')";
		
		tutorMessageList[10] = "He! Wo hast du das gelernt? Jetzt kannst du auf Drive schalten. (Taste 'D')";
		
		tutorMessageList[44] = "Schalte in den Fahrmodus! (Taste 'D')";
		
		tutorMessageList[14] =	"Ist das wirklich deine erste Stunde im Simulator? Wir bleiben auf der rechten Spur " +
			                    "und biegen beim Lichtsignal rechts ab. Versuche, den Verkehr um dich herum " +
 			                    "ständig im Auge zu behalten.";

		tutorMessageList[68] = "Mit Taste 'S' den Motor starten.";
		
		tutorMessageList[4]	= "Wenn das Lichtsignal auf Grün wechselt, schaust du kurz nach rechts (Taste 'PageDown'), " +
			                  "ob sich kein Fahrradfahrer neben dich geschlichen hat. Wenn die Luft rein ist, geht's " +
			                  "weiter. Setze den rechten Blinker! (Taste 'Alt')";
		
		tutorMessageList[15] = "Bitte warte, bis die Ampel auf Grün schaltet!";

		tutorMessageList[46] = "Bitte warte auf grünes Licht!";
		
		tutorMessageList[34] = "Schau nach rechts! (Taste 'PageDown')";

		tutorMessageList[66] = "Schau nach rechts! (Taste 'PageDown')";

		tutorMessageList[29] = string.Empty;

		tutorMessageList[61] = string.Empty;
		
		tutorMessageList[2] =	"Beachte bitte die Seitenstrasse weiter vorne! Bei Seitenstrassen lohnt es " +
			                    "sich immer, besonders aufmerksam zu sein, denn schliesslich könnte jemand " +
			                    "den Vortritt missachten. So kannst du einen möglichen Unfall verhindern!";
		
		tutorMessageList[5] =	"Bei einer Stoppstrasse musst du anhalten, egal ob aus den anderen Richtungen " +
			                    "Autos kommen oder nicht. Ach, das hast du schon gewusst? Bestens! Bei " +
			                    " der Stoppstrasse biegen wir rechts ab. Setze den rechten Blinker! (Taste 'Alt')";
		
		tutorMessageList[6] = string.Empty;
		
		tutorMessageList[26] = "Bitte den Fussgänger passieren lassen.";

		tutorMessageList[57] = "Bitte den Fussganger passieren lassen!";
		
		tutorMessageList[24] = "Mit Taste 'P' auf Parken stellen.";
		
		tutorMessageList[39] = "Den Motor mit Taste 'S' abstellen.";
		
		tutorMessageList[3]	= "Mit der Taste 'H' die Handbremse ziehen.";

		tutorMessageList[56] = "Mit Taste 'P' auf Parken stellen.";

		tutorMessageList[69] = "Den Motor mit Taste 'S' abstellen";

		tutorMessageList[42] = "Die Handbremse mit der Taste 'H' ziehen.";

		tutorMessageList[16] = string.Empty;
		
		tutorMessageList[13] =	"Wir biegen bei der Kreuzung rechts ab und fahren danach wieder auf den Parkplatz, " +
			                    "von dem wir gestartet sind. Siehst du den Fussgänger? Auch wenn das Lichtsignal " +
			                    "jetzt auf Grün schaltet, hat er Vortritt. Weisst du warum? Wenn nicht, wirst du es in " +
			                    "einem der nächsten Kapitel der Theorie lernen. Setze den rechten Blinker! (Taste 'Alt')";
		
		tutorMessageList[25] = "Gratuliere, du hast dich meisterhaft geschlagen! Wir sehen uns dann wieder bei der " +
			                   "nächsten Simulation!";
		
		tutorMessageList[17] = "Wenn du eine Lücke siehst, die gross genug ist, fahren wir los. Zum Schluss wirfst du " +
			                   "einen Blick durch das linke Fenster. (Taste 'Del')";
		
		tutorMessageList[48] = string.Empty;
		
		tutorMessageList[1] = "Nach rechts schwenken und den Blinker abstellen! (Taste 'Alt')";

		tutorMessageList[60] = "Die Ampel stand auf Rot!";

		tutorMessageList[47] = "Achtung, bitte bremsen!";

		tutorMessageList[41] = "Du bist mit einem anderen Fahrzeug zusammengestossen!";

		tutorMessageList[67] = "Vorsicht,bitte Geschwindigkeit anpassen!";

		tutorMessageList[43] = "Geschwindigkeit zurücknehmen!";

		tutorMessageList[55] = "Vorsicht, Durchfahrt nicht erlaubt!";

		tutorMessageList[49] = "Bitte Kreisvortritt beachten!";

		tutorMessageList[36] = "Mit dem Fuss auf die Bremse treten. (Taste Pfeil nach unten)";

		tutorMessageList[37] = "Zuerst schaust du in den Innenspiegel (Taste 'Home'), dann in den linken Aussenspiegel. (Taste 'Insert')";

		tutorMessageList[35] = "Zuerst schaust du in den Innenspiegel (Taste 'Home'), dann in den linken Aussenspiegel. (Taste 'Insert')";
		
		tutorMessageList[9]	= "Jetzt wieder rechts einparkieren.  Setze den rechten Blinker! (Taste 'Alt')";
		
		tutorMessageList[32] = "Setze den rechten Blinker! (Taste 'Alt')";
		
		tutorMessageList[31] = "Setze den rechten Blinker zurück! (Taste 'Alt')";
		
		tutorMessageList[19] = "Setze bitte den linken Blinker. (Taste 'Ctrl')";
		
		tutorMessageList[18] = string.Empty;
		
		tutorMessageList[50] =	"Du befindest dich auf einem Parkplatz. Setze bitte den linken Blinker! (Taste 'Ctrl')";
		
		tutorMessageList[64] = "Setze den rechten Blinker! (Taste 'Alt')";
		
		tutorMessageList[63] = "Setze den rechten Blinker zurück! (Taste 'Alt')";
		
		tutorMessageList[40] = string.Empty;
		
		tutorMessageList[23] =	"Licht einschalten! Tagfahrlicht oder Abblendlicht. Nicht Standlicht. (Taste 'L')";
		
		tutorMessageList[22] = string.Empty;
		
		tutorMessageList[54] = "Licht einschalten! (Taste 'L')";
		
		tutorMessageList[53] = string.Empty;
		
		tutorMessageList[33] = "Blick in den rechten Spiegel mit der Taste 'PageUp'.";

		tutorMessageList[65] = "Blick in den rechten Spiegel mit der Taste 'PageUp'!";

		tutorMessageList[7] = "Beim Kreisverkehr hat immer derjenige Vortritt, der sich  schon im Kreis befindet, " +
			                  "es herrscht also Linksvortritt. Befindet sich kein Fahrzeug im Kreis, brauchst du nicht " +
			                  " anzuhalten. ";
		
		tutorMessageList[8]	= "Wir biegen bei der ersten Strasse rechts ab.  Setze den rechten Blinker! (Taste 'Alt')";
		
		tutorMessageList[0]	= string.Empty;
		
	}
	
	protected override void BuildSoundMsgPartNameListList(){
		
		soundMsgPartNameListList = new string[TutorMessageList.tutorMessageCnt][];

		soundMsgPartNameListList[11] = new string[5] { "msg01a", "msg01b", "msg01c", "msg01e", "msg02"};

		soundMsgPartNameListList[12] = new string[1] { string.Empty};

		soundMsgPartNameListList[45] = new string[1] { "msg30" };

		soundMsgPartNameListList[38] = new string[1] { "msg04" };

		soundMsgPartNameListList[30] = new string[1] { "msg03" };

		soundMsgPartNameListList[62] = new string[1] { "msg32" };
		
		soundMsgPartNameListList[27] = new string[1] { "msg05"};

		soundMsgPartNameListList[58] = new string[1] { "msg33" };
		
		soundMsgPartNameListList[28] = new string[1] { "msg07"};

		soundMsgPartNameListList[59] = new string[1] { "msg35" };
		
		soundMsgPartNameListList[20] = new string[1] { "msg08"};

		soundMsgPartNameListList[51] = new string[1] { "msg36" };
		
		soundMsgPartNameListList[21] = new string[1] { "msg09"};

		soundMsgPartNameListList[52] = new string[1] { "msg37" };
		
		soundMsgPartNameListList[10] = new string[2] { "msg06a", "msg06b"};

		soundMsgPartNameListList[44] = new string[1] { "msg34" };
		
		soundMsgPartNameListList[14] = new string[3] { "msg11a", "msg11b", "msg11c"};

		soundMsgPartNameListList[68] = new string[1] { "msg31" };
		
		soundMsgPartNameListList[4] = new string[4] { "msg12a", "msg12b", "msg12c", "msg13"};
			
		soundMsgPartNameListList[15] = new string[1] { "msg14"};

		soundMsgPartNameListList[46] = new string[1] { "msg40" };
		
		soundMsgPartNameListList[34] = new string[1] { "msg15"};

		soundMsgPartNameListList[66] = new string[1] { "msg41" };

		soundMsgPartNameListList[29] = new string[1] { string.Empty};

		soundMsgPartNameListList[61] = new string[1] { string.Empty};
		
		soundMsgPartNameListList[2] = new string[4] { "msg17a", "msg17b", "msg17c", "msg17d"};
		
		soundMsgPartNameListList[5] = new string[6] { "msg18a", "msg18b", "msg18c", "msg18d", "msg17e", "msg13"};
		
		soundMsgPartNameListList[6] = new string[1] { string.Empty};
		
		soundMsgPartNameListList[26] = new string[1] { "msg20" };

		soundMsgPartNameListList[57] = new string[1] { "msg42" };
		
		soundMsgPartNameListList[24] = new string[1] { "msg21" };

		soundMsgPartNameListList[39] = new string[1] { "msg22" };
		
		soundMsgPartNameListList[3] = new string[1] { "msg23" };

		soundMsgPartNameListList[56] = new string[1] { "msg43" };

		soundMsgPartNameListList[69] = new string[1] { "msg44" };

		soundMsgPartNameListList[42] = new string[1] { "msg45" };

		soundMsgPartNameListList[16] = new string[1] { string.Empty};
		
		soundMsgPartNameListList[13] = new string[6] { "msg25a", "msg25b", "msg25c", "msg25d", "msg25e", "msg13"};
		
		soundMsgPartNameListList[25] = new string[1] { "msg26" };
		
		soundMsgPartNameListList[17] = new string[2] { "msg28b", "msg28a"};
		
		soundMsgPartNameListList[48] = new string[1] { string.Empty};
		
		soundMsgPartNameListList[1] = new string[1] { "msg29" };

		soundMsgPartNameListList[60] = new string[1] { "msg46" };

		soundMsgPartNameListList[47] = new string[1] { "msg47" };

		soundMsgPartNameListList[41] = new string[1] { "msg48" };

		soundMsgPartNameListList[67] = new string[1] { "msg51" };
		
		soundMsgPartNameListList[43] = new string[1] { "msg49" };

		soundMsgPartNameListList[55] = new string[1] { "msg50" };

		soundMsgPartNameListList[49] = new string[1] { "msg55" };
	
		soundMsgPartNameListList[36] = new string[1] { "msg03_2" };

		soundMsgPartNameListList[37] = new string[1] { "msg06d" };

		soundMsgPartNameListList[35] = new string[1] { "msg06e" };

		soundMsgPartNameListList[9] = new string[1] { "msg13_2" };

		soundMsgPartNameListList[32] = new string[1] { "msg13" };

		soundMsgPartNameListList[31] = new string[1] { "msg13_3" };
		
		soundMsgPartNameListList[19] = new string[1] { "msg10"};

		soundMsgPartNameListList[18] = new string[1] { string.Empty};
		
		soundMsgPartNameListList[50] = new string[1] { "msg38" };

		soundMsgPartNameListList[64] = new string[1] { "msg39" };

		soundMsgPartNameListList[63] = new string[1] { "msg39_2" };

		soundMsgPartNameListList[40] = new string[1] { string.Empty};
		
		soundMsgPartNameListList[23] = new string[1] { "msg27" };

		soundMsgPartNameListList[22] = new string[1] { string.Empty};
		
		soundMsgPartNameListList[54] = new string[1] { "msg27_1" };

		soundMsgPartNameListList[53] = new string[1] { string.Empty};
		
		soundMsgPartNameListList[33] = new string[1] { "msg27_2" };

		soundMsgPartNameListList[65] = new string[1] { "msg27_2" };
		
		soundMsgPartNameListList[7] = new string[3] { "msg19a", "msg19b", "msg19c"};
		
		soundMsgPartNameListList[8] = new string[2] { "msg19d", "msg13"};

		soundMsgPartNameListList[0] = new string[1] { string.Empty};

	}
	
}
