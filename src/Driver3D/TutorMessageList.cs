/*
 * Base asset for localized tutor messages. GetList returns one shared instance of the subclass for
 * Config.language and creates a new one whenever the language changes. Each instance maps every
 * TutorMessage value to a text and to an ordered list of sound part names, filled by the
 * overridable builders when the instance wakes.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu (menuName = "Driver 3D/Tutor Message List")]
public class TutorMessageList : ScriptableObject {
  // constants
  [SerializeField] private    Config          config;

  // attributes
  protected static Language   currentLanguage = Language.GERMAN;
  /// <summary>
  /// Number of names in TutorMessage, computed once when the class is first used.
  /// </summary>
  protected static int        tutorMessageCnt = Enum.GetNames (typeof(TutorMessage)).Length;
  protected string[]          tutorMessageList;
  protected string[][]        soundMsgPartNameListList;
  /// <summary>
  /// Static cache shared by every instance, so all callers of GetList get the same language object.
  /// </summary>
  protected static TutorMessageList tutorMessages = null;

  // METHODS
  // Unity methods -------------------------------------------------
  private void Awake () {
    // Unity calls Awake during CreateInstance, so the arrays are filled before GetList hands the
    // instance out.
    BuildTutorMessageList ();
    BuildSoundMsgPartNameListList ();
  }

  // public methods ------------------------------------------------
  public TutorMessageList GetList () {
    // Example: with German cached and the language switched to FRENCH, a new French instance
    // replaces the cache.
    if (tutorMessages == null || currentLanguage != Config.language ) {
      currentLanguage = Config.language;
      // A language with no case leaves the cache unchanged; on the very first call that means null
      // is returned.
      switch (currentLanguage) {
      case Language.GERMAN:
        tutorMessages = CreateInstance<TutorMessageListDE> ();
        break;
      case Language.FRENCH:
        tutorMessages = CreateInstance<TutorMessageListFR> ();
        break;
      case Language.ITALIAN:
        tutorMessages = CreateInstance<TutorMessageListIT> ();
        break;
      case Language.ENGLISH:
        tutorMessages = CreateInstance<TutorMessageListEN> ();
        break;
      }
    }
    return  tutorMessages;
  }

  public string  GetTextMessage (TutorMessage msgID) {
    // Indexed by the enum's integer value, so the arrays must follow the enum's order and length;
    // otherwise this throws.
    return tutorMessageList[(int)msgID];
  }

  public string[]  GetSoundMsgPartNameList (TutorMessage msgID) {
    return soundMsgPartNameListList[(int)msgID];
  }

  // private methods -----------------------------------------------
  protected virtual void BuildTutorMessageList () {
  }

  // Each tutor message is composed of several parts which are contained in different wav files
  protected virtual void BuildSoundMsgPartNameListList () {
  }
}
