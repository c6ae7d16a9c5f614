// The `show` command: a snapshot of what the player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Snapshot
{
  /// <summary>
  /// Prints two decimals in the invariant culture, and treats magnitudes below 0.005 as zero so
  /// that, for example, -0.003 prints as 0.00 rather than -0.00.
  /// </summary>
  private static string F(float v) { return (Math.Abs(v) < 0.005f ? 0f : v).ToString("F2", CultureInfo.InvariantCulture); }

  /// <summary>
  /// Reports only the ground-plane x and z and the yaw; a car at (0, 12.5) facing east prints
  /// "(0.00, 12.50) heading 90.00".
  /// </summary>
  private static string Pos(Transform t) { return "(" + F(t.position.x) + ", " + F(t.position.z) + ") heading " + F(t.eulerAngles.y); }

  private static string Emission(Renderer r)
  {
    Color c = r.sharedMaterial.GetColor("_EmissionColor");
    // A lamp counts as lit only when its brightest emission channel is above 0.5: (0.6, 0, 0) is
    // lit, while (0.5, 0.5, 0.5) is dark because the test is strict.
    return Math.Max(c.r, Math.Max(c.g, c.b)) > 0.5f ? "lit" : "dark";
  }

  /// <summary>
  /// Serves both the scene loader and the help screen, so each must expose every one of these label
  /// fields plus languageDropdown, backgroundImage and loadingImage.
  /// </summary>
  private static string Labels(UnityEngine.Object screen)
  {
    string[] names = { "germanLabel", "frenchLabel", "italianLabel", "englishLabel", "languageLabel" };
    Dropdown dropdown = screen.Get<Dropdown>("languageDropdown");
    return string.Join(" | ", names.Select(n => screen.Get<Text>(n).text)) + "; dropdown " + dropdown.value + " ["
      + string.Join(", ", dropdown.options.Select(o => o.text)) + "]; background " + screen.Get<Image>("backgroundImage").sprite.name
      + "; loading " + screen.Get<Image>("loadingImage").sprite.name;
  }

  /// <summary>
  /// Each section is written only when its object is found, so the output holds just the parts
  /// present in the loaded scenes; each line is indented two spaces and the final newline is
  /// trimmed.
  /// </summary>
  public static string Take()
  {
    StringBuilder s = new StringBuilder();
    Action<string> line = text => s.Append("  ").Append(text).Append('\n');
    line("scenes: " + string.Join(", ", Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name))
      + "; language " + Config.language + "; paused " + (Time.timeScale == 0f ? "yes" : "no"));

    SceneLoader loader = Game.Find<SceneLoader>();
    if (loader != null)
      line("loading screen: " + Labels(loader));

    GameController gc = Game.Find<GameController>();
    if (gc != null)
      line("progress panel " + (gc.Get<Canvas>("sceneLoadMessagePanel").enabled ? "shown" : "hidden")
        + " " + F(gc.Get<Slider>("progressSlider").value) + "; fps " + F(gc.RenderingSpeed));

    HelpScreenController help = Game.Find<HelpScreenController>();
    if (help != null)
    {
      bool shown = help.Get<GameObject>("helpScreenPanel").activeSelf;
      Image button = help.Get<PanelButtonAnimationController>("continueButtonController").Get<Image>("buttonImage");
      line("help screen " + (shown ? "shown" : "hidden") + "; loading sign " + (help.Get<GameObject>("loadingSignImage").activeSelf ? "on" : "off")
        + "; weiter " + (help.Get<GameObject>("weiterButton").activeSelf ? "on" : "off") + " (" + button.sprite?.name + ")");
      if (shown)
        line("help labels: " + Labels(help));
    }

    ScorePanelController score = Game.Find<ScorePanelController>();
    if (score != null)
    {
      GameObject ui = score.transform.Find("UI").gameObject;
      line("score panel " + (ui.activeSelf ? "shown" : "hidden"));
      if (ui.activeSelf)
        foreach (string group in Scenes.scoreSequences.Select(seq => seq.group))
          line("  " + group.Replace("CheckGroup", "") + " " + string.Concat(score.Get<Image[]>(group).Select(i => i.sprite == null ? "?" : i.sprite.name == "check" ? "v" : "x"))
            + " at x " + ui.transform.Find(group).GetComponent<RectTransform>().anchoredPosition3D.x);
    }

    PlayerCar player = Game.Find<PlayerCar>();
    if (player != null)
      PlayerCarLines(player, line);
    Extra(line);
    return s.ToString().TrimEnd('\n');
  }

  private static void PlayerCarLines(PlayerCar player, Action<string> line)
  {
    PlayerCarEngine engine = player.Get<PlayerCarEngine>("engine");
    // The static instance may be missing, in which case the blinker shows as "?".
    BlinkerIndicatorController blinker = BlinkerIndicatorController.instance;
    // The speed is read from the engine's private _speed field and cast to float.
    line("player car " + Pos(player.transform) + " speed " + F((float)engine.Get("_speed")) + " motion " + engine.motion
      + " movement " + player.movement + " engine " + engine.state + " mode " + engine.mode + " handbrake " + engine.handbrakeState
      + " blinker " + (blinker == null ? "?" : blinker.mode.ToString()));
    Transform t = player.transform;
    // The names must match the children that Scenes builds under the car; for a missing name, Find
    // gives null and GetComponent on it throws NullReferenceException.
    Func<string, Renderer> r = name => t.Find(name).GetComponent<Renderer>();
    Transform gauges = t.Find("Gauges");
    line("dashboard: engine lamp " + Emission(r("EngineStateLamp")) + ", mode " + Emission(r("EngineModeDisplay")) + " "
      + r("EngineModeDisplay").sharedMaterial.mainTexture?.name + ", gauges " + Emission(r("Gauges"))
      + ", speedometer needle " + F(gauges.Find("SpeedometerIndex").eulerAngles.z) + ", tachometer needle " + F(gauges.Find("TachometerIndex").eulerAngles.z)
      + ", handbrake " + Emission(r("HandbrakeLamp")) + ", headlight " + Emission(r("HeadlightLamp")) + ", seatbelt " + Emission(r("SeatbeltLamp"))
      + ", blinkers " + r("LeftBlinker").sharedMaterial.name + "/" + r("RightBlinker").sharedMaterial.name
      + ", arrow " + (r("Arrow").enabled ? r("Arrow").sharedMaterial.name + " " + F(t.Find("Arrow").eulerAngles.y) : "off")
      + ", steering wheel " + F(t.Find("SteeringWheel").localRotation.eulerAngles.y));
    Animator animator = t.Find("MainCamera").GetComponent<Animator>();
    string[] flags = { "ToLeftMirror", "ToLeftWindow", "ToRear", "ToRightMirror", "ToRightWindow" };
    // Lists every Animator flag that is set, or prints "forward" when none is.
    line("camera: " + (flags.Any(animator.GetBool) ? string.Join(" ", flags.Where(animator.GetBool)) : "forward")
      + "; mirrors " + string.Join(", ", new[] { "LeftMirror", "RearViewMirror", "RightMirror" }.Select(m => m + " " + r(m).sharedMaterial.name))
      + "; mirror cameras " + string.Join(", ", new[] { "LeftMirrorCamera", "RearMirrorCamera" }.Select(m => m + " " + (t.Find(m).gameObject.activeSelf ? "on" : "off"))));
  }

  // lines of the other jobs' objects
  private static void Extra(Action<string> line)
  {
    TrafficLightController[] lights = UnityEngine.Object.FindObjectsOfType<TrafficLightController>();
    if (lights.Length > 0)
      line("traffic lights: " + string.Join(", ", lights.Select(l => l.name + " " + l.GetCurrentColor(1)
        + (l.isDouble ? "/" + l.GetCurrentColor(2) : "") + (l.blinkingTL != null ? " blinking " + Emission(l.blinkingTL.lenseRenderer) : ""))));
    foreach (AICarStateController car in UnityEngine.Object.FindObjectsOfType<AICarStateController>())
      line("car " + car.GetInstanceID() + " " + Pos(car.transform) + " motion " + car.motion + " state " + car.Get<AICarState>("currentState").name
        + (car.waitForCrossroadPermission ? " waiting for permission" : ""));
    foreach (CarController car in UnityEngine.Object.FindObjectsOfType<CarController>())
      line("classic car " + car.name + " " + Pos(car.transform) + " motion " + car.motion + " movement " + car.GetMovement()
        + " turning " + car.GetTurnDirection() + " " + car.Get("roadSituation"));
    PlayerController classic = Game.Find<PlayerController>();
    if (classic != null)
      line("classic player car " + Pos(classic.transform) + " motion " + classic.GetMotion() + " movement " + classic.GetMovement()
        + " engine " + classic.Get("engineState") + " mode " + classic.Get("engineMode") + " handbrake " + classic.Get("handbrakeState")
        + "; info " + classic.infoPanel.text.Replace("\n", " "));
    foreach (PedestrianController p in UnityEngine.Object.FindObjectsOfType<PedestrianController>())
      line("pedestrian " + p.name + " " + Pos(p.transform) + " " + (p.GetComponent<Animation>().IsPlaying("walk") ? "walk" : "idle"));
  }
}
