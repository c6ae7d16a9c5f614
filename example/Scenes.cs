// The game's scenes, built from the project's classes as the Unity editor wired them.
// Scene 0 Loading, scene 1 Simulator (or Classic), and GameController's terrain scenes, which
// are registered empty (scenes are not written).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
  /// <summary>
  /// Build indices follow this order from 2: "Sim1_H1V1" is 2 and "Sim1Part8", the 24th entry, is
  /// 25.
  /// </summary>
  public static readonly string[] terrainScenes =
  {
    "Sim1_H1V1", "Sim1_H1V2_01", "Sim1_H1V6", "Sim1_H2", "Sim1_H2V3_01", "Sim1_H2V3_02", "Sim1_H2V5", "Sim1_H2V6",
    "Sim1_H3", "Sim1_H3V3_01", "Sim1_H3V3_02", "Sim1_H3V3_03", "Sim1_H3V5", "Sim1_H3V6", "Sim1_H4", "Sim1_H4V2",
    "Sim1_H4V3", "Sim1_H4V5", "Sim1_H5V1", "Sim1_RathausSquare", "Sim1_V3_01", "Sim1_V3_02", "Sim1_V5", "Sim1Part8"
  };

  public static void Register(bool classic)
  {
    // Index 1 is the Classic or the Simulator scene, never both; the choice is fixed for the
    // process.
    SceneManager.Register("Loading", 0, Loading);
    if (classic)
      SceneManager.Register("Classic", 1, Classic);
    else
      SceneManager.Register("Simulator", 1, Simulator);
    for (int i = 0; i < terrainScenes.Length; i++)
      SceneManager.Register(terrainScenes[i], i + 2, () => { });
  }

  /// <summary>
  /// Each call creates a new dropdown, labels, images and sprite lists under `parent`, so the
  /// Loading scene's loader and the help screen don't share objects.
  /// </summary>
  private static (string, object)[] LanguageUI(Transform parent)
  {
    return new (string, object)[]
    {
      ("languageDropdown", UI("LanguageDropdown", parent).AddComponent<Dropdown>()),
      ("frenchLabel", Text("FrenchLabel", parent)), ("germanLabel", Text("GermanLabel", parent)),
      ("italianLabel", Text("ItalianLabel", parent)), ("englishLabel", Text("EnglishLabel", parent)),
      ("languageLabel", Text("LanguageLabel", parent)),
      ("backgroundImage", Image("Background", parent)), ("backgroundImageSpriteList", Sprites("background")),
      ("loadingImage", Image("LoadingImage", parent)), ("loadingImageSpriteList", Sprites("loading")),
      ("internationalizationData", ScriptableObject.CreateInstance<InternationalizationData>())
    };
  }

  public static void Loading()
  {
    Transform canvas = UI("Canvas", null).transform;
    GameObject loader = UI("SceneLoader", canvas);
    SceneLoader sl = loader.Add<SceneLoader>(LanguageUI(loader.transform));
    sl.helpScreenPanel = UI("HelpScreenPanel", canvas);
    sl.loadingSignImage = UI("LoadingSign", canvas);
    // Starts inactive, like the help screen's own "Weiter".
    sl.weiterButton = UI("Weiter", canvas, false);
  }

  /// <summary>
  /// Both sprite lists have one entry per language; the image that shows them is added to the same
  /// object as the controller.
  /// </summary>
  private static PanelButtonAnimationController Button(GameObject go, string name)
  {
    return go.Add<PanelButtonAnimationController>(("mouseOverSprite", Sprites(name + "-over")),
      ("mouseOutsideSprite", Sprites(name)), ("buttonImage", go.AddComponent<Image>()));
  }

  // the parts of the Simulator and Classic scenes that every job needs
  private class Common
  {
    public PlayerInputEventDispatcher dispatcher;
    public ScoreEventLogger logger;
    public GameController gameController;
    public Transform canvas;
  }

  private static Common CommonObjects()
  {
    Common c = new Common();
    c.dispatcher = ScriptableObject.CreateInstance<PlayerInputEventDispatcher>();
    // Built first because the score panel gets this same logger, and the Classic scene's player is
    // given it as well.
    c.logger = ScoreLogger();
    c.canvas = UI("Canvas", null).transform;

    GameObject gc = Obj("GameController", null, 0f, 0f, 0f, "GameController");
    c.gameController = gc.Add<GameController>(
      ("progressSlider", UI("ProgressSlider", c.canvas).AddComponent<Slider>()),
      ("sceneLoadMessagePanel", UI("SceneLoadMessagePanel", c.canvas).AddComponent<Canvas>()));
    // The scene-load message panel starts hidden.
    c.gameController.Get<Canvas>("sceneLoadMessagePanel").enabled = false;
    gc.Add<FPSController>(("display", Text("FPS", c.canvas)), ("gameComtroller", c.gameController));

    GameObject tutor = Obj("Tutor", null, 0f, 0f, 0f, "Tutor");
    GameObject panel = UI("TutorMessagePanel", c.canvas);
    // All five tutor parts start disabled, which `Game.Step` reads as "tutor: hidden".
    TutorMessagePanelController messagePanel = panel.Add<TutorMessagePanelController>(
      ("backgroundImage", Image("Background", panel.transform, false)), ("warningImage", Image("WarningImage", panel.transform, false)),
      ("warningMessageText", Text("WarningMessage", panel.transform, false)), ("warningText", Text("Warning", panel.transform, false)),
      ("messageText", Text("Message", panel.transform, false)));
    messagePanel.warningText.text = "Warnung";
    tutor.Add<TutorController>(("audioSource", tutor.AddComponent<AudioSource>()), ("messagePanel", messagePanel),
      ("messageList", ScriptableObject.CreateInstance<TutorMessageList>()));

    GameObject help = UI("HelpScreen", c.canvas);
    GameObject weiter = UI("Weiter", help.transform, false);
    // Combines the shared language fields with the help screen's own panel, loading sign and
    // continue button.
    var helpFields = new List<(string, object)>(LanguageUI(help.transform))
    {
      ("helpScreenPanel", UI("Panel", help.transform)), ("loadingSignImage", UI("LoadingSign", help.transform)),
      ("weiterButton", weiter), ("continueButtonController", Button(weiter, "help-weiter"))
    };
    c.gameController.helpScreen = help.Add<HelpScreenController>(helpFields.ToArray());

    GameObject score = UI("ScorePanel", c.canvas);
    // The score panel's content starts inactive under a visible root.
    GameObject ui = UI("UI", score.transform, false);
    GameObject scoreWeiter = UI("Weiter", ui.transform);
    var scoreFields = new List<(string, object)>
    {
      ("logger", c.logger), ("weiterButton", scoreWeiter), ("checkMarkSprite", new Sprite("check")), ("crossMarkSprite", new Sprite("cross")),
      ("backgroundImage", Image("Background", ui.transform)), ("backgroundImageSpriteList", Sprites("score-background")),
      ("continueButtonController", Button(scoreWeiter, "score-weiter")), ("exitButtonController", Button(UI("Exit", ui.transform), "score-exit"))
    };
    var positions = new List<UIElementPositionController>();
    foreach (var seq in scoreSequences)
    {
      GameObject group = UI(seq.group, ui.transform);
      // Every group gets the same four local x positions (300, 340, 320, 290).
      positions.Add(group.Add<UIElementPositionController>(("transform", group.transform),
        ("loacalPositionList", new[] { new Vector3(300, 0, 0), new Vector3(340, 0, 0), new Vector3(320, 0, 0), new Vector3(290, 0, 0) })));
      // Must follow the same '-' rule that `ScoreLogger` uses for `displayed`. The start sequence
      // has 11 events, 3 of which carry '-', so it gets 8 check images.
      int displayed = Array.FindAll(seq.events.Split(';'), e => !e.Trim().Split(' ')[0].Contains("-")).Length;
      Image[] images = new Image[displayed];
      for (int i = 0; i < displayed; i++)
        images[i] = Image("Check" + i, group.transform);
      // The field that receives the images has the group's own name, such as "startCheckGroup".
      scoreFields.Add((seq.group, images));
    }
    scoreFields.Add(("checkboxPositionControllerList", positions.ToArray()));
    c.gameController.scoresScreen = score.Add<ScorePanelController>(scoreFields.ToArray());
    return c;
  }

  // Score sequences in route order: `!` critical, `-` not displayed; each event's missed
  // message, then the message that guides to the next event.
  public static readonly (ScoreEventSequenceType type, string group, string events)[] scoreSequences =
  {
    (ScoreEventSequenceType.Start, "startCheckGroup", "FASTEN E_FASTEN/STARTENGINE; START_ENGINE- E_STARTENGINE/LIGHTON; SWITCH_HEADLIGHT_ON E_LIGHTON/RELEASEHANDBRAKE; RELEASE_HANDBRAKE- E_RELEASEHANDBRAKE/START_PRESSBRAKE; PRESS_BRAKE E_PRESSBRAKE/DRIVE; ENGINE_MODE_DRIVE- E_DRIVE/LEFTBLINKERON; SWITCH_LEFT_BLINKER_ON E_LEFTBLINKER/START_REARMIRROR; LOOK_AT_REAR_MIRROR E_REARMIRROR/START_LEFTMIRROR; LOOK_AT_LEFT_MIRROR E_LEFTMIRROR/KONTROLBLICK; LOOK_AT_LEFT_WINDOW E_LEFTWINDOW/GO; PASS_BY_CRITICAL_POINT! NONE/NONE"),
    (ScoreEventSequenceType.ErsteAmpel, "ersteAmpelCheckGroup", "SWITCH_RIGHT_BLINKER_ON E_RIGHTBLINKERON/REARMIRROR; LOOK_AT_REAR_MIRROR E_REARMIRROR/RIGHTMIRROR; LOOK_AT_RIGHT_MIRROR E_RIGHTMIRROR/RIGHTWINDOW; LOOK_AT_RIGHT_WINDOW E_RIGHTWINDOW/GREENLIGHT; GREEN_TRAFFIC_LIGHT_ON! E_GREENLIGHT/LEFTWINDOW; LOOK_AT_LEFT_WINDOW E_LEFTWINDOW/ACCEL_TURN_SWITCH; PASS_BY_CRITICAL_POINT!- NONE/NONE; SWITCH_RIGHT_BLINKER_OFF E_RIGHTBLINKEROFF/NONE"),
    (ScoreEventSequenceType.Seitenstrasse1, "seitenstrasseCheckGroup", "LOOK_AT_RIGHT_WINDOW E_RIGHTWINDOW/NONE"),
    (ScoreEventSequenceType.StopSignal, "stopSignalCheckGroup", "SWITCH_RIGHT_BLINKER_ON E_RIGHTBLINKERON/REARMIRROR; LOOK_AT_REAR_MIRROR E_REARMIRROR/RIGHTMIRROR; LOOK_AT_RIGHT_MIRROR E_RIGHTMIRROR/RIGHTWINDOW; LOOK_AT_RIGHT_WINDOW E_RIGHTWINDOW/LEFTWINDOW; LOOK_AT_LEFT_WINDOW E_LEFTWINDOW/ACCEL_TURN_SWITCH; SPEED_BECAME_ZERO!- NONE/NONE; PASS_BY_CRITICAL_POINT!- NONE/NONE; SWITCH_RIGHT_BLINKER_OFF E_RIGHTBLINKEROFF/NONE"),
    (ScoreEventSequenceType.Kreuzung, "kreuzungCheckGroup", "LOOK_AT_LEFT_WINDOW E_LEFTWINDOW/RIGHTWINDOW; LOOK_AT_RIGHT_WINDOW E_RIGHTWINDOW/NONE"),
    (ScoreEventSequenceType.Kreisvortritt, "kreisvortrittCheckGroup", "SWITCH_RIGHT_BLINKER_ON E_RIGHTBLINKERON/LEFTWINDOW; LOOK_AT_LEFT_WINDOW E_LEFTWINDOW/REARMIRROR; LOOK_AT_REAR_MIRROR E_REARMIRROR/RIGHTMIRROR; LOOK_AT_RIGHT_MIRROR E_RIGHTMIRROR/RIGHTWINDOW; LOOK_AT_RIGHT_WINDOW E_RIGHTWINDOW/NONE; PASS_BY_CRITICAL_POINT!- NONE/NONE; PASS_BY_CRITICAL_POINT!- NONE/RIGHTBLINKEROFF; SWITCH_RIGHT_BLINKER_OFF E_RIGHTBLINKEROFF/NONE"),
    (ScoreEventSequenceType.Seitenstrasse2, "seitenstrasse2CheckGroup", "LOOK_AT_RIGHT_WINDOW E_RIGHTWINDOW/NONE"),
    (ScoreEventSequenceType.ZweiteAmpel, "zweiteAmpelCheckGroup", "SWITCH_RIGHT_BLINKER_ON E_RIGHTBLINKERON/REARMIRROR; LOOK_AT_REAR_MIRROR E_REARMIRROR/RIGHTMIRROR; LOOK_AT_RIGHT_MIRROR E_RIGHTMIRROR/RIGHTWINDOW; LOOK_AT_RIGHT_WINDOW E_RIGHTWINDOW/GREENLIGHT; GREEN_TRAFFIC_LIGHT_ON! E_GREENLIGHT/LEFTWINDOW; LOOK_AT_LEFT_WINDOW E_LEFTWINDOW/PEDESTRIANPASS; PEDESTRIAN_PASSED_BY E_PEDESTRIANPASS/NONE; PASS_BY_CRITICAL_POINT!- NONE/RIGHTBLINKEROFF; SWITCH_RIGHT_BLINKER_OFF E_RIGHTBLINKEROFF/NONE; ACCELERATE- NONE/NONE"),
    (ScoreEventSequenceType.Parkieren, "parkierenCheckGroup", "SWITCH_RIGHT_BLINKER_ON E_RIGHTBLINKERON/REARMIRROR; LOOK_AT_REAR_MIRROR E_REARMIRROR/RIGHTMIRROR; LOOK_AT_RIGHT_MIRROR E_RIGHTMIRROR/RIGHTWINDOW; LOOK_AT_RIGHT_WINDOW E_RIGHTWINDOW/NONE; PASS_BY_CRITICAL_POINT!- NONE/PRESSBRAKE; PRESS_BRAKE E_PRESSBRAKE/RIGHTBLINKEROFF; SWITCH_RIGHT_BLINKER_OFF E_RIGHTBLINKEROFF/PARK; ENGINE_MODE_PARK E_PARK/STOPENGINE; STOP_ENGINE E_STOPENGINE/APPLYHANDBRAKE; APPLY_HANDBRAKE E_APPLYHANDBRAKE/PARKPLATZ; WAIT_FOR_PARKING- NONE/NONE")
  };

  public static ScoreEventLogger ScoreLogger()
  {
    var list = new List<ScoreEventSequence>();
    foreach (var seq in scoreSequences)
    {
      var events = new List<ScoreEvent>();
      foreach (string text in seq.events.Split(';'))
      {
        // "PASS_BY_CRITICAL_POINT!- NONE/NONE" splits into three parts and yields the type
        // PASS_BY_CRITICAL_POINT with critical true and displayed false. A name that is not in the
        // enum makes `Enum.Parse` throw.
        string[] parts = text.Trim().Split(' ', '/');
        events.Add(new ScoreEvent
        {
          type = (ScoreEventType)Enum.Parse(typeof(ScoreEventType), parts[0].TrimEnd('!', '-')),
          critical = parts[0].Contains("!"),
          displayed = !parts[0].Contains("-"),
          missedEventMessage = (TutorMessage)Enum.Parse(typeof(TutorMessage), parts[1]),
          onEventMessage = (TutorMessage)Enum.Parse(typeof(TutorMessage), parts[2])
        });
      }
      // One sequence asset per entry, in route order, with its events in the written order.
      list.Add(ScriptableObject.CreateAsset<ScoreEventSequence>(("type", seq.type), ("eventList", events.ToArray())));
    }
    return ScriptableObject.CreateAsset<ScoreEventLogger>(("scoreEventSequenceList", list.ToArray()));
  }

  /// <summary>
  /// Casts the untyped field value, so asking for the wrong type throws `InvalidCastException`.
  /// </summary>
  public static T Get<T>(this UnityEngine.Object obj, string field) { return (T)obj.Get(field); }
}
