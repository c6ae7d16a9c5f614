// The example does Unity's part: it registers the game's scenes, steps the player loop at a
// fixed frame rate and plays the game on a typed input script.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game without the editor by stepping `PlayerLoop` in fixed 0.02 s frames and reading an
/// input script one line at a time. The constructor resets the shared loop, input and random state,
/// registers the scenes and loads scene 0 with one step. `Command` parses each line into key, axis,
/// UI or wait actions, and every step goes through `Step`. `Step` reports the tutor panel's text
/// whenever it changes. Output lines carry the simulated time, not the wall-clock time.
/// </summary>
public class Game
{
  /// <summary>
  /// Fifty frames make one simulated second; `time` and `Wait` both derive from this value.
  /// </summary>
  public const float FRAME_STEP = 0.02f;

  // Input Manager: the buttons that the tutor's texts name
  public static readonly Dictionary<string, KeyCode> inputManager = new Dictionary<string, KeyCode>
  {
    { "Accelerate (Keyboard)", KeyCode.UpArrow }, { "Brake (Keyboard)", KeyCode.DownArrow },
    { "Turn Left (Keyboard)", KeyCode.LeftArrow }, { "Turn Rigtht (Keyboard)", KeyCode.RightArrow },
    { "Start/Stop Engine", KeyCode.S }, { "Hand Brake", KeyCode.H }, { "Fasten/Unfasten Seat Belt", KeyCode.G },
    { "Turn Headlights On/Off", KeyCode.L }, { "Engine Mode Drive", KeyCode.D }, { "Engine Mode Park", KeyCode.P },
    { "Engine Mode Backwards", KeyCode.R }, { "Toggle Left Turn Signal", KeyCode.LeftControl },
    { "Toggle Right Turn Signal", KeyCode.LeftAlt }, { "Inside Mirror", KeyCode.Home }, { "Left Mirror", KeyCode.Insert },
    { "Left Window", KeyCode.Delete }, { "Right Mirror", KeyCode.PageUp }, { "Right Window", KeyCode.PageDown }
  };

  private readonly TextWriter output;
  /// <summary>
  /// Starts as the hidden state, so a panel that is hidden at first prints nothing.
  /// </summary>
  private string tutorState = "tutor: hidden";

  public Game(bool classic, TextWriter output)
  {
    this.output = output;
    // Makes "t=1.50" and parsed numbers use a dot whatever the machine's culture is.
    CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    PlayerLoop.Reset();
    PlayerLoop.stepSeconds = FRAME_STEP;
    Application.quitRequested = false;
    // A fixed seed makes random spawn delays and car colours repeat from run to run.
    UnityEngine.Random.InitState(3);
    // Clears before filling, so a second `Game` in the same process starts without the previous
    // run's buttons.
    Input.buttons.Clear();
    foreach (var button in inputManager)
      Input.buttons[button.Key] = button.Value;
    foreach (string axis in new[] { "Accelerate (Steering Wheel)", "Brake (Steering Wheel)", "Turn (Steering Wheel)" })
      Input.SetAxis(axis, 0f);
    Debug.logHandler = message => Print("log: " + message);
    Scenes.Register(classic);
    // Loads the Loading scene; the single step that follows lets it start before the first command
    // runs.
    SceneManager.LoadSceneAsync(0);
    PlayerLoop.Step();
  }

  /// <summary>
  /// Derived from frames, not the clock: after 150 frames `time` is 3.00.
  /// </summary>
  public static float time { get { return PlayerLoop.frameCount * FRAME_STEP; } }

  private void Print(string line)
  {
    output.WriteLine(string.Format(CultureInfo.InvariantCulture, "t={0:F2} {1}", time, line));
  }

  public void Wait(float seconds)
  {
    // `Wait(0.5)` gives 25 steps; anything under half a frame rounds to 0 steps.
    int steps = (int)Math.Round(seconds / FRAME_STEP);
    for (int i = 0; i < steps && !Application.quitRequested; i++)
      Step();
  }

  private void Step()
  {
    PlayerLoop.Step();
    // Scenes without a tutor panel, such as Loading, leave `tutorState` untouched.
    TutorMessagePanelController panel = Find<TutorMessagePanelController>();
    if (panel == null)
      return;
    // The message text takes precedence over the warning when both are enabled.
    string state = panel.messageText.enabled ? "tutor: " + panel.messageText.text
      : panel.warningMessageText.enabled ? "tutor warning: " + panel.warningMessageText.text : "tutor: hidden";
    // Prints only on change, so a message that stays up for many frames appears once.
    if (state != tutorState)
      Print(state);
    tutorState = state;
  }

  public static T Find<T>() where T : class
  {
    T[] all = UnityEngine.Object.FindObjectsOfType<T>();
    // Returns the first object the search yields, or null when none exists.
    return all.Length > 0 ? all[0] : null;
  }

  // Runs the script's commands; false once the application has quit.
  public bool Command(string line)
  {
    // Anything after '#' is a comment; words split on spaces and tabs, so "press UpArrow # go"
    // gives the words "press" and "UpArrow".
    string[] words = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
    // Blank or comment-only lines don't advance time but still report a quit that has already
    // happened.
    if (words.Length == 0)
      return !Application.quitRequested;
    string arg = words.Length > 1 ? words[1] : null;
    switch (words[0])
    {
      case "wait":
        Wait(float.Parse(arg, CultureInfo.InvariantCulture));
        break;
      case "press":
        // The key is held for exactly one frame.
        Input.Hold(Key(arg));
        Step();
        Input.Release(Key(arg));
        break;
      case "hold":
        Input.Hold(Key(arg));
        break;
      case "release":
        Input.Release(Key(arg));
        break;
      case "axis":
        // The axis name is every word between the command and the last one: "axis Turn (Steering
        // Wheel) -1" sets "Turn (Steering Wheel)" to −1.
        Input.SetAxis(string.Join(" ", words.Skip(1).Take(words.Length - 2)), float.Parse(words[words.Length - 1], CultureInfo.InvariantCulture));
        break;
      case "choose-language":
        HelpScreenController help = Find<HelpScreenController>();
        Dropdown dropdown = (Dropdown)help.Get("languageDropdown");
        dropdown.value = int.Parse(arg);
        // The handler is called directly after the value is set, so the language change takes
        // effect within this command.
        help.LanguageDropdownValueChangedHandler(dropdown);
        break;
      case "hover":
        PanelButtonAnimationController button = (PanelButtonAnimationController)Button(arg);
        // Expects a third word; any word other than "on" counts as leaving the button.
        if (words[2] == "on")
          button.OnMouseEnter();
        else
          button.OnMouseExit();
        break;
      case "click":
        if (arg == "weiter")
          Find<HelpScreenController>().Hide();
        else if (arg == "score-weiter")
          Find<ScorePanelController>().Hide();
        else
          Find<ScorePanelController>().Quit();
        break;
      case "show":
        Print("show\n" + Snapshot.Take());
        break;
      default:
        throw new ArgumentException("unknown command: " + line);
    }
    return !Application.quitRequested;
  }

  /// <summary>
  /// Takes `KeyCode` member names, such as "LeftControl", and is case-sensitive.
  /// </summary>
  private static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name); }

  private static object Button(string name)
  {
    if (name == "weiter")
      return Find<HelpScreenController>().Get("continueButtonController");
    return Find<ScorePanelController>().Get(name == "score-weiter" ? "continueButtonController" : "exitButtonController");
  }

  public static int Main(string[] args)
  {
    CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
    // `&&` binds tighter than `||`, so "classic" counts as either the first or the second
    // argument.
    bool classic = args.Length > 0 && args[0] == "classic" || args.Length > 1 && args[1] == "classic";
    Game game = new Game(classic, Console.Out);
    string line;
    // Stops at the end of input or after the command during which the application quit.
    while ((line = Console.In.ReadLine()) != null)
      if (!game.Command(line))
        break;
    return 0;
  }
}
