using UnityEngine;
using UnityEngine.UI;

public delegate  void  TutorEndMsgEventHandler (Sprite image);

/// <summary>
/// Shows tutor messages and plays their sound parts one after another, pausing the audio together
/// with the game.
/// </summary>
public class TutorController : MonoBehaviour {
  // ATERIBUTES ================================
  [SerializeField]
  protected  AudioSource          audioSource;
  [SerializeField] protected TutorMessagePanelController    messagePanel;
  [SerializeField] protected TutorMessageList               messageList;
  protected  bool                 isPaused;
  protected  bool                 isPlaying;
  protected  int                  currentMsgPartIdx;
  protected  string[]             msgPartNameList;
  protected  TutorMessage         currentMessage;
  protected  TutorMessage         nextMessage;
  protected  GameController        gameController;

  // METHODS ===================================
  //  unity methods ---------------------------
  private void Start () {
    gameController  = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
  }
  // Update is called once per frame
  void Update () {
    // check pause state
    if (gameController.IsGamePaused ()) {
      // isPaused records that this component paused the audio, so Pause and UnPause are each
      // called once per transition.
      if (!isPaused) {
        isPaused = true;
        audioSource.Pause();
      }
    } else {
      if (isPaused) {
        isPaused = false;
        audioSource.UnPause ();
      }
      // check if we must play a message
      if (isPlaying && ! audioSource.isPlaying) {
        // get the next message part
        if (currentMsgPartIdx < msgPartNameList.Length - 1) {
          currentMsgPartIdx++;
          audioSource.clip = Resources.Load (Config.tutorMsgPath + msgPartNameList [currentMsgPartIdx])
            as AudioClip;
          audioSource.Play ();
        }
        else {
          isPlaying = false;
          // The end of PARKPLATZ finishes the game.
          if (currentMessage == TutorMessage.PARKPLATZ) {
            gameController.FinishGame ();
          }
          
          // play next message if any
          if (nextMessage != TutorMessage.NONE) {
            // PlayMessage does not queue here because waitForPreviousMessageEnd is false.
            PlayMessage (nextMessage, false);
            nextMessage = TutorMessage.NONE;
          }
        }
      }
    }
  }
  //  public methods --------------------------
  public TutorMessage GetCurrentMessage () {
    return currentMessage;
  }
  public void PlayErrorMessage (TutorMessage message) {
    messagePanel.DisplayWarningMessage (messageList.GetList ().GetTextMessage (message));
    msgPartNameList = messageList.GetList ().GetSoundMsgPartNameList (message);
    StartPlaying ();
  }

  public void PlayMessage (TutorMessage message, bool waitForPreviousMessageEnd) {
    // check if we must wait for the end of the current message
    if (isPlaying && waitForPreviousMessageEnd) {
      // Only one message waits. A later call replaces one already waiting.
      nextMessage = message;
      return;
    }
    // play the message
    currentMessage  = message;
    if (message == TutorMessage.NONE) {
      messagePanel.Hide ();
    }
    else {
      messagePanel.DisplayMessage (messageList.GetList ().GetTextMessage (message));
      msgPartNameList = messageList.GetList ().GetSoundMsgPartNameList (message);
      StartPlaying ();
    }
  }

  public void  ReplayCurrentMessage () {
    PlayMessage (currentMessage, false);
  }

  //  private methods -------------------------
  // plays a tutor message
  protected void StartPlaying () {
    // A message without sound parts plays nothing and leaves isPlaying unchanged.
    if (msgPartNameList.Length == 0)
      return;

    // play all parts of the message one after the other
    isPlaying          = true;
    currentMsgPartIdx  = 0;
    audioSource.clip   = Resources.Load (Config.tutorMsgPath + msgPartNameList[0]) as AudioClip;
    audioSource.Play ();
    // don't play if the game is paused
    if (gameController.IsGamePaused ()) {
      // Playback is started and then paused at once, so Update's UnPause resumes it when the game
      // continues.
      audioSource.Pause ();
    }
  }
}
