using UnityEngine;
using System.IO;
using System;

[Serializable]
class ConfigData
{
  public Language language;
}


/// <summary>
/// Static settings. Only the language is persisted, written as the enum name in Config.dat under
/// Application.persistentDataPath.
/// </summary>
public class Config
{
  public const KeyCode HIDE_HELP_PANEL_KEY = KeyCode.Return;
  public const KeyCode HIDE_SCORE_PANEL_KEY = KeyCode.Return;

  public const KeyCode QUIT_APPLICATION_KEY = KeyCode.Escape;

  public const KeyCode SHOW_HELP_PANEL_KEY = KeyCode.F1;
  public const KeyCode SHOW_SCORE_PANEL_KEY = KeyCode.Escape;

  // arrays below are sorted by Language enum
  public static readonly string[] languageNameList = new string[]
  {
    "German", "French", "Italian", "English"
  };

  /// <summary>
  /// Indexed by (int)Language, as is tutorMsgPathList, so the order must follow the Language enum.
  /// </summary>
  public static readonly KeyCode[] langSelectionKeyList = new KeyCode[] 
  {
    KeyCode.F5, KeyCode.F6, KeyCode.F7, KeyCode.F8
  };

  // in meters
  public const float CAR_AVERAGE_LENGTH = 4.6f;
  // in meters; no cars can be nearer than CARS_MIN_DIST
  public const int CARS_MIN_DIST = 3; // in meters
  // distances where cars must begin to slow down and stop (if there is no free space in front of)
  public const int CAR_BEGIN_STOP_DIST = 30;
  public const int CAR_BEGIN_SLOWDOWN_DIST = 22;
  // if car is far from crossroad then crossroad script makes it disabled 
  // to optimize performance
  public const int CAR_FAR_FROM_CROSSROAD = 100;

  private const string DATA_FILE_NAME = "Config.dat";

  private static readonly string[] tutorMsgPathList = new string[]
  {
    "Sounds/Tutor/German/", "Sounds/Tutor/French/", 
    "Sounds/Tutor/Italian/", "Sounds/Tutor/English/"
  };

  private static Language _language = Language.GERMAN;

  public static Language language
  {
    get { return _language; }
    // Every assignment writes the file, including the one Load makes at startup.
    set
    {
      _language = value;
      Save();
    }
  }

  public static string tutorMsgPath
  {
    get { return tutorMsgPathList[(int)language]; }
  }

  public static bool modified
  {
    // True once a language has ever been saved.
    get { return DataFileExist(); }
  }

  static Config()
  {
    Load();
  }

  private static bool DataFileExist()
  {
    return File.Exists(Application.persistentDataPath + "/" + DATA_FILE_NAME);
  }

  private static void Load()
  {
    if (DataFileExist())
    {
      string text = File.ReadAllText(Application.persistentDataPath + "/" + 
        DATA_FILE_NAME).Trim();

      // Empty or unknown text is ignored and GERMAN stays. The name match is case-sensitive.
      if (Enum.IsDefined(typeof(Language), text))
      {
        ConfigData data = new ConfigData();
        data.language = (Language)Enum.Parse(typeof(Language), text);

        language = data.language;
      }
    }
  }

  private static void Save()
  {
    ConfigData data = new ConfigData();
    data.language = language;

    File.WriteAllText(Application.persistentDataPath + "/" + 
      DATA_FILE_NAME, data.language.ToString());
  }
}
