// Jobs 2 to 4: the loading screen, the help screen and its languages, the tutor.
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
  // runs the example program itself, with its own home folder
  private static string RunProgram(string home, string args, string script)
  {
    // Starts the test assembly's program through dotnet. The path is quoted so spaces in it
    // survive.
    var info = new ProcessStartInfo("dotnet", "\"" + typeof(Game).Assembly.Location + "\" " + args)
    {
      RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
    };
    // HOME is redirected so the program's saved config lands in the given folder, under
    // .config/unity3d/Driver3D.
    info.Environment["HOME"] = home;
    using (Process p = Process.Start(info))
    {
      // The whole script is written and stdin closed, so the program meets the end of its input.
      // Without that, ReadToEnd could wait forever.
      p.StandardInput.Write(script);
      p.StandardInput.Close();
      // Output is drained before WaitForExit, so a full output pipe cannot stall the child.
      string output = p.StandardOutput.ReadToEnd();
      p.WaitForExit();
      return output;
    }
  }

  [Fact]
  public void LoadingScreenTakesTheLanguageArgumentThenConfigDatAtTheNextStart()
  {
    // A fresh GUID folder keeps each run's Config.dat apart.
    string home = Path.Combine(Path.GetTempPath(), "driver3d-home-" + Guid.NewGuid());
    // The French argument selects dropdown entry 1. F7 then changes the language, and the file
    // written afterwards must hold ITALIAN.
    string first = RunProgram(home, "French", "show\nwait 0.1\nshow\npress F7\nwait 0.1\n");
    Assert.Contains("loading screen: Allemand | Français | Italien | Anglais | Langue; dropdown 1", first);
    Assert.Contains("help screen shown; loading sign off; weiter on", first);
    Assert.Equal("ITALIAN", File.ReadAllText(Path.Combine(home, ".config/unity3d/Driver3D/Config.dat")));

    // The second start gets the same French argument but shows Italian at entry 2, so the saved
    // file wins over the argument.
    string second = RunProgram(home, "French", "show\n");
    Assert.Contains("loading screen: Tedesco | Francese | Italiano | Inglese | Lingua; dropdown 2", second);
    Directory.Delete(home, true);
  }

  [Fact]
  public void HelpScreenPausesGreetsOnceAndSwitchesLanguages()
  {
    // After loading, the help screen is shown and time is paused.
    Sim sim = new Sim(language: Language.GERMAN).Run("wait 0.5");
    HelpScreenController help = Sim.Find<HelpScreenController>();
    GameObject panel = help.Get<GameObject>("helpScreenPanel");
    Assert.True(panel.activeSelf);
    Assert.Equal(0f, Time.timeScale);

    // The help screen is closed, reopened with F1 and closed again, yet the greeting may appear
    // only once.
    sim.Run("press Return\nwait 0.5\npress F1\nwait 0.2\npress Return\nwait 0.2");
    Assert.False(panel.activeSelf);
    Assert.Equal(1f, Time.timeScale);
    Assert.Single(System.Text.RegularExpressions.Regex.Matches(sim.Output, "tutor: Hallo, ich bin Martina"));

    // F6 on the open help screen switches to French. Label, loading image, Config.dat and a French
    // greeting must all follow.
    sim.Run("press F1\nwait 0.1\npress F6\nwait 0.1");
    Assert.True(panel.activeSelf);
    Assert.Equal(0f, Time.timeScale);
    Assert.Equal("Langue", help.Get<Text>("languageLabel").text);
    Assert.Equal("loading-French", help.Get<Image>("loadingImage").sprite.name);
    Assert.Equal(Language.FRENCH.ToString(), File.ReadAllText(Path.Combine(Sim.dataPath, "Config.dat")));
    Assert.Contains("tutor: Bonjour, je m’appelle Martin", sim.Output);

    // Entry 3 is English. Hovering the weiter button swaps to its "over" sprite, and leaving swaps
    // it back.
    sim.Run("choose-language 3\nhover weiter on");
    Assert.Equal("Language", help.Get<Text>("languageLabel").text);
    Assert.Equal("English", help.Get<Dropdown>("languageDropdown").options[3].text);
    Image button = help.Get<PanelButtonAnimationController>("continueButtonController").Get<Image>("buttonImage");
    Assert.Equal("help-weiter-over-English", button.sprite.name);
    sim.Run("hover weiter off");
    Assert.Equal("help-weiter-English", button.sprite.name);
  }

  [Fact]
  public void TutorPlaysVoicePartsInTurnQueuesWarnsAndHides()
  {
    // Five short WAV files are written into a temporary Resources folder, so the tutor has voice
    // parts to play.
    string voices = Path.Combine(Sim.dataPath, "Resources");
    Directory.CreateDirectory(Path.Combine(voices, "Sounds/Tutor/German"));
    foreach (string part in new[] { "msg01a", "msg01b", "msg01c", "msg01e", "msg02" })
    {
      // A 44-byte header, zero except for the int 8000 at offset 28, followed by 800 zero bytes.
      byte[] wav = new byte[44 + 800];
      BitConverter.GetBytes(8000).CopyTo(wav, 28);
      File.WriteAllBytes(Path.Combine(voices, "Sounds/Tutor/German", part + ".wav"), wav);
    }
    // The folder is added to the lookup list and removed in finally, so later tests do not find
    // these files.
    Resources.folders.Add(voices);
    try
    {
      Sim sim = new Sim(language: Language.GERMAN).Run("wait 0.1\npress Return");
      TutorController tutor = Sim.Find<TutorController>();
      AudioSource audio = tutor.GetComponent<AudioSource>();
      // The greeting plays part a first. The queued BEFORE1TL message must wait behind the
      // greeting's parts, with its text still unshown.
      Assert.Equal("msg01a", audio.clip.name);
      tutor.PlayMessage(TutorMessage.BEFORE1TL, true);
      sim.Run("wait 0.3");
      Assert.Equal("msg01c", audio.clip.name);
      Assert.DoesNotContain("tutor: Wenn das Lichtsignal", sim.Output);

      // F1 pauses. The current part must not change during 1 s, and the queued text stays held
      // until Return resumes play.
      sim.Run("press F1");
      string pausedPart = audio.clip.name;
      sim.Run("wait 1");
      Assert.Equal(pausedPart, audio.clip.name);
      Assert.DoesNotContain("tutor: Wenn das Lichtsignal", sim.Output);
      sim.Run("press Return\nwait 0.5");
      Assert.Contains("tutor: Wenn das Lichtsignal", sim.Output);

      TutorMessagePanelController panel = Sim.Find<TutorMessagePanelController>();
      // An error message fills the warning text, which must toggle its visibility within 0.5 s.
      tutor.PlayErrorMessage(TutorMessage.E_FASTEN);
      Assert.Equal("Mit Taste 'G' den Gurt anlengen.", panel.warningMessageText.text);
      bool blink = panel.warningText.enabled;
      sim.Run("wait 0.5");
      Assert.NotEqual(blink, panel.warningText.enabled);

      // NONE hides the tutor. The warning must then stop blinking, so waiting up to 1 s never sees
      // it enabled.
      tutor.PlayMessage(TutorMessage.NONE, false);
      sim.Run("wait 0.1");
      Assert.EndsWith("tutor: hidden", sim.Output.Trim());
      sim.Until(() => panel.warningText.enabled, 1f);
      Assert.False(panel.warningText.enabled);
    }
    finally
    {
      Resources.folders.Remove(voices);
    }
  }

  [Fact]
  public void MessageSensorPlaysItsMessageWhenThePlayerDrivesThrough()
  {
    // Six seconds of throttle from the start takes the car through the sensor that triggers this
    // message.
    Sim sim = new Sim().Drive().Run("hold UpArrow\nwait 6");
    Assert.Contains("tutor: Wenn das Lichtsignal auf Grün wechselt", sim.Output);
  }
}
