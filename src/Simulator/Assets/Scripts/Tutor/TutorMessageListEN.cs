using UnityEngine;
using UnityEngine.UI;

public class TutorMessageListEN : TutorMessageList
{
	public TutorMessageListEN(){
				
	}

	protected override void BuildTutorMessageList(){

		tutorMessageList = new string[TutorMessageList.tutorMessageCnt];

		tutorMessageList[11] =	"Hello, I am Martina. As this is your first time in the driving simulator, we " +
			                    "will start slowly. I will give you a few tips before and during the journey. " +
			                    "Beofre we set off, you should know that driving actually begins  before you " +
			                    "start the motor. The first thing to do is put your seatbelt on. (button “G”)";
		
		tutorMessageList[12] = "Fasten seatbelt with the “G” button.";
		
		tutorMessageList[45] = "Fasten seatbelt with the “G” button.";
		
		tutorMessageList[38] = "So, now start the motor. (button “S”)";
		
		tutorMessageList[30] = "Good, now release the handbrake (button “H”) and step on the brake pedal. (button “down”)";

		tutorMessageList[62] = "Release the handbrake with the “H” button.";

		tutorMessageList[27] = "Brake using the “down” button!";
		
		tutorMessageList[58] = "Use the “Down” button to brake.";

		tutorMessageList[28] = "Look in the rear view mirror! (button “Home”)";
		
		tutorMessageList[59] = "Look in the rear view mirror! (button “Home”)";
		
		tutorMessageList[20] = "Look in the left mirror with the “Insert” button.";
		
		tutorMessageList[51] = "Look in the left wingmirror with the “Insert” button.";
		
		tutorMessageList[21] = "Look left! (button “Del”)";
		
		tutorMessageList[52] = "Look left! (button “Del”)";
		
		tutorMessageList[10] = "Hey! Where did you learn to do that? Now you can shift into drive. (button “D”)";
		
		tutorMessageList[44] = "Shift into drive! (button “D”)";

		tutorMessageList[14] =	"Is this really your first hour in the simulator? We will stay in the right-hand " +
                                "lane and turn right at the traffic light. Try to always keep an eye on the " +
			                    "traffic around you.";
		
		tutorMessageList[68] = "Start the engine with the “S” button.";

		tutorMessageList[4]	= "When the traffic light changes to green, look briefly to the right (“PageDown” " +
                              "button) to see if any bicycles have pulled up alongside you. If it is clear, " +
			                  "you may continue. Turn on the right indicator!";
		
		tutorMessageList[15] = "Please wait until the light turns to green!";
		
		tutorMessageList[46] = "Please wait for a green light!";
		
		tutorMessageList[34] = "Look right! (button “PageDown”)";
		
		tutorMessageList[66] = "Look right! (button “PageDown”)";

		tutorMessageList[29] = string.Empty;
		
		tutorMessageList[61] = string.Empty;

		tutorMessageList[2] =	"Keep an eye on the side road ahead! " +
                                "With side roads it always advisable to pay extra attention " +
			                    "as someone could misjudge priority. By paying attention you " +
                                "could prevent an accident!";

		tutorMessageList[5] =	"At a road with a stop sign, you must stop, regardless of whether cars are " +
			                    "coming from the other direction or not. Oh, you already knew that? Great! " +
			                    "At the stop sign we will turn right. Turn on the right indicator!";

		tutorMessageList[6] = string.Empty;

		tutorMessageList[26] = "Please let the pedestrians pass.";
		
		tutorMessageList[57] = "Please let the pedestrians pass!";
		
		tutorMessageList[24] = "Use the “P” button to park.";
		
		tutorMessageList[39] = "Turn the motor off with the “S” button.";
		
		tutorMessageList[3]	= "Apply the handbrake with the “H” button.";
		
		tutorMessageList[56] = "Use the “P” button to park.";
		
		tutorMessageList[69] = "Turn off the motor with the “S” button.";
		
		tutorMessageList[42] = "Apply the handbrake with the “H” button.";

		tutorMessageList[16] = string.Empty;
		
		tutorMessageList[13] =	"We will turn right at the junction and then into the car park from where we " +
			                    "started. Can you see pedestrians? He has priority even if the traffic light " +
			                    "changes to green. Do you know why? If not, you will learn why in the next chapter. " +
			                    "Turn on the right indicator! (button “Alt”)";
		
		tutorMessageList[25] = "Congratulations, you have done fantastically! We will see each other at the next " +
			                   "simulation!";
		
		tutorMessageList[17] = "When you see a big enough gap, we will set off. Finally you will take a look through " +
			                   "the left window. (button “Del”)";
		
		tutorMessageList[48] = string.Empty;
		
		tutorMessageList[1] = "Turn right and turn off the indicator!";
		
		tutorMessageList[60] = "The traffic light was red!";
		
		tutorMessageList[47] = "Caution! Please brake!";
		
		tutorMessageList[41] = "You collided with another vehicle!";
		
		tutorMessageList[67] = "Caution, please reduce your speed!";
		
		tutorMessageList[43] = "Reduce speed!";
		
		tutorMessageList[55] = "Caution, entry is not allowed!";
		
		tutorMessageList[49] = "Please observe right of way on a roundabout!";
		
		tutorMessageList[36] = "Step on the brake pedal. (button “down”)";
		
		tutorMessageList[37] = "Look first in the rear view mirror (“Home” button), then in the left wingmirror. " +
                               "(button “Insert”)";
		
		tutorMessageList[35] = "First look in the rear view mirror (button “Home”), then in the left wingmirror. " +
                               "(button “Insert”)";
		
		tutorMessageList[9] = "Now park on the right. Turn on the right indicator!";
		
		tutorMessageList[32] = "Turn on the right indicator! (button “Alt”)";
		
		tutorMessageList[31] = "Turn off the right indicator! (button “Alt”)";
		
		tutorMessageList[19] = "Please turn on the left indicator. (button “Ctrl”)";
		
		tutorMessageList[18] = "Please turn off the left indicator. (button “Ctrl”)";
		
		tutorMessageList[50] =	"You are in a car park. Please turn on the left indicator! (button “Ctrl”)";
		
		tutorMessageList[64] = "Turn on the right indicator! (button “Alt”)";
		
		tutorMessageList[63] = "Turn off the right indicator! (button “Alt”)";
		
		tutorMessageList[40] = string.Empty;

		tutorMessageList[23] =	"Turn the light on! Daytime running lights or dimmed headlights. " +
                                "Not the parking lights. (button “L”)";
		
		tutorMessageList[22] = "Turn off lights! (button “L”)";
		
		tutorMessageList[54] = "Turn on lights! (button “L”)";
		
		tutorMessageList[53] = "Turn off lights! (button “L”)";

		tutorMessageList[33] = "Look in the right mirror with the “PageUp” button.";
		
		tutorMessageList[65] = "Look in the right wingmirror with the “PageUp” button!";

		tutorMessageList[7] =   "At roundabouts, those already on the roundabout have priority and priority is given " +
			                    "to the left. If there are no vehicles on the roundabout, you do not need to stop.";

		tutorMessageList[8]	= "We will turn right at the first road. Turn on the right indicator!";
		
		tutorMessageList[0]	= string.Empty;

	}
	
	protected override void BuildSoundMsgPartNameListList(){
		
		soundMsgPartNameListList = new string[TutorMessageList.tutorMessageCnt][];

		soundMsgPartNameListList[11] = new string[0];
		
		soundMsgPartNameListList[12] = new string[0];
		
		soundMsgPartNameListList[45] = new string[0];
		
		soundMsgPartNameListList[38] = new string[0];
		
		soundMsgPartNameListList[30] = new string[0];
		
		soundMsgPartNameListList[62] = new string[0];
		
		soundMsgPartNameListList[27] = new string[0];
		
		soundMsgPartNameListList[58] = new string[0];
		
		soundMsgPartNameListList[28] = new string[0];
		
		soundMsgPartNameListList[59] = new string[0];
		
		soundMsgPartNameListList[20] = new string[0];
		
		soundMsgPartNameListList[51] = new string[0];
		
		soundMsgPartNameListList[21] = new string[0];
		
		soundMsgPartNameListList[52] = new string[0];
		
		soundMsgPartNameListList[10] = new string[0];
		
		soundMsgPartNameListList[44] = new string[0];
		
		soundMsgPartNameListList[14] = new string[0];
		
		soundMsgPartNameListList[68] = new string[0];
		
		soundMsgPartNameListList[4] = new string[0];
		
		soundMsgPartNameListList[15] = new string[0];
		
		soundMsgPartNameListList[46] = new string[0];
		
		soundMsgPartNameListList[34] = new string[0];
		
		soundMsgPartNameListList[66] = new string[0];
		
		soundMsgPartNameListList[29] = new string[0];
		
		soundMsgPartNameListList[61] = new string[0];
		
		soundMsgPartNameListList[2] = new string[0];
		
		soundMsgPartNameListList[5] = new string[0];
		
		soundMsgPartNameListList[6] = new string[0];
		
		soundMsgPartNameListList[26] = new string[0];
		
		soundMsgPartNameListList[57] = new string[0];
		
		soundMsgPartNameListList[24] = new string[0];
		
		soundMsgPartNameListList[39] = new string[0];
		
		soundMsgPartNameListList[3] = new string[0];
		
		soundMsgPartNameListList[56] = new string[0];
		
		soundMsgPartNameListList[69] = new string[0];
		
		soundMsgPartNameListList[42] = new string[0];
		
		soundMsgPartNameListList[16] = new string[0];
		
		soundMsgPartNameListList[13] = new string[0];
		
		soundMsgPartNameListList[25] = new string[0];
		
		soundMsgPartNameListList[17] = new string[0];
		
		soundMsgPartNameListList[48] = new string[0];
		
		soundMsgPartNameListList[1] = new string[0];

		soundMsgPartNameListList[60] = new string[0];
		
		soundMsgPartNameListList[47] = new string[0];
		
		soundMsgPartNameListList[41] = new string[0];
		
		soundMsgPartNameListList[67] = new string[0];
		
		soundMsgPartNameListList[43] = new string[0];
		
		soundMsgPartNameListList[55] = new string[0];
		
		soundMsgPartNameListList[49] = new string[0];
		
		soundMsgPartNameListList[36] = new string[0];
		
		soundMsgPartNameListList[37] = new string[0];
		
		soundMsgPartNameListList[35] = new string[0];
		
		soundMsgPartNameListList[9] = new string[0];
		
		soundMsgPartNameListList[32] = new string[0];
		
		soundMsgPartNameListList[31] = new string[0];
		
		soundMsgPartNameListList[19] = new string[0];
		
		soundMsgPartNameListList[18] = new string[0];
		
		soundMsgPartNameListList[50] = new string[0];
		
		soundMsgPartNameListList[64] = new string[0];
		
		soundMsgPartNameListList[63] = new string[0];
		
		soundMsgPartNameListList[40] = new string[0];
		
		soundMsgPartNameListList[23] = new string[0];
		
		soundMsgPartNameListList[22] = new string[0];
		
		soundMsgPartNameListList[54] = new string[0];
		
		soundMsgPartNameListList[53] = new string[0];
		
		soundMsgPartNameListList[33] = new string[0];
		
		soundMsgPartNameListList[65] = new string[0];
		
		soundMsgPartNameListList[7] = new string[0];
		
		soundMsgPartNameListList[8] = new string[0];

		soundMsgPartNameListList[0] = new string[0];

	}

}
