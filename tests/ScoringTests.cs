// Job 9: scoring the learner's actions, the end of the route and the score panel.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoringTests
{
  /// <summary>
  /// Fetches the player car's member named "logger" by name and casts it.
  /// </summary>
  private static ScoreEventLogger Logger(Sim sim) { return (ScoreEventLogger)sim.Player().Get("logger"); }

  /// <summary>
  /// Counts literal occurrences. Regex.Escape keeps the quotes, dots and parentheses in the tutor
  /// texts from being read as pattern syntax.
  /// </summary>
  private static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }

  [Fact]
  public void StartSequenceGuidesEachStepAndTheScorePanelShowsItsMarks()
  {
    // After a short wait for loading, Return closes the help screen and G fastens the belt, so the
    // tutor should ask for the engine next.
    Sim sim = new Sim().Run("wait 0.2\npress Return\npress G");
    Assert.EndsWith("tutor: So, jetzt starte den Motor. (Taste 'S')", sim.Output.Trim());
    sim.Run("press S");
    Assert.EndsWith("tutor: Licht einschalten! Tagfahrlicht oder Abblendlicht. Nicht Standlicht. (Taste 'L')", sim.Output.Trim());
    sim.Run("press L\npress H");
    Assert.Contains("tutor: Mit dem Fuss auf die Bremse treten. (Taste Pfeil nach unten)", sim.Output);
    // The remaining start keys are pressed in order. The closing tutor remark with no warning
    // shows that each step was accepted.
    sim.Run("press DownArrow\npress D\npress LeftControl\npress Home\npress Insert\npress Delete");
    Assert.EndsWith("tutor: Ist das wirklich deine erste Stunde im Simulator? Wir bleiben auf der rechten Spur " +
      "und biegen beim Lichtsignal rechts ab. Versuche, den Verkehr um dich herum ständig im Auge zu behalten.", sim.Output.Trim());
    Assert.DoesNotContain("tutor warning", sim.Output);

    // Escape opens the score panel and pauses time.
    sim.Run("press Escape");
    Assert.Equal(0f, Time.timeScale);
    ScorePanelController panel = Sim.Find<ScorePanelController>();
    Assert.True(panel.transform.Find("UI").gameObject.activeSelf);
    Assert.Equal(8, Logger(sim).GetDisplayedScoreList(ScoreEventSequenceType.Start).Length);
    // Eight start marks are expected, all ticked except the last. The parking group shows a cross
    // because it was never reached.
    Assert.Equal("check check check check check check check cross",
      string.Join(" ", panel.Get<Image[]>("startCheckGroup").Select(i => i.sprite.name)));
    Assert.Equal("cross", panel.Get<Image[]>("parkierenCheckGroup")[0].sprite.name);

    // The split leaves just "UI", so this finds UI first and then its child startCheckGroup.
    RectTransform checkboxes = (RectTransform)panel.transform.Find("UI/startCheckGroup".Split('/')[0]).Find("startCheckGroup");
    Assert.Equal(300f, checkboxes.anchoredPosition3D.x);
    // F6 (which switches the language in StartTests) shifts the checkbox column from x 300 to 340.
    sim.Run("press F6");
    Assert.Equal(340f, checkboxes.anchoredPosition3D.x);
    // Return closes the panel and restores the normal time scale.
    sim.Run("press Return");
    Assert.False(panel.transform.Find("UI").gameObject.activeSelf);
    Assert.Equal(1f, Time.timeScale);
  }

  [Fact]
  public void MissedEventWarnsOnceAndABlinkerAlreadyOnCounts()
  {
    // G is skipped here. The belt warning must appear exactly once although two more keys follow,
    // and the tutor still moves on to the handbrake prompt.
    Sim sim = new Sim().Run("wait 0.2\npress Return\npress S\npress L");
    Assert.Equal(1, Count(sim.Output, "tutor warning: Mit Taste 'G' den Gurt anlengen."));
    Assert.EndsWith("tutor: Gut, jetzt die Handbremse lösen (Taste 'H') und mit dem Fuss auf die Bremse treten. (Taste Pfeil nach unten)", sim.Output.Trim());

    // Runs once with the right blinker (LeftAlt) set before the approach and once without, each on
    // a fresh Sim.
    foreach (bool blinkerOn in new[] { true, false })
    {
      sim = new Sim().Drive().Place(0f, 35f).Run((blinkerOn ? "press LeftAlt\n" : "") + "hold UpArrow\nwait 3\nrelease UpArrow\npress Home");
      Assert.Equal(ScoreEventSequenceType.ErsteAmpel, Logger(sim).currentEventSequenceType);
      // The blinker warning must appear only when the blinker was off. Mark 0 mirrors the blinker,
      // and mark 1 is ticked in both runs.
      Assert.Equal(blinkerOn, sim.Output.Contains("tutor warning: Setze den rechten Blinker!") == false);
      Assert.Equal(blinkerOn, Logger(sim).GetDisplayedScoreList(ScoreEventSequenceType.ErsteAmpel)[0]);
      Assert.True(Logger(sim).GetDisplayedScoreList(ScoreEventSequenceType.ErsteAmpel)[1]);
    }
    // the look to the left after the green light is not scored before the light is green
    sim.Run("press Delete");
    // Delete is pressed before the light turns green, so mark 5 stays unticked.
    Assert.False(Logger(sim).GetDisplayedScoreList(ScoreEventSequenceType.ErsteAmpel)[5]);
  }

  [Fact]
  public void PassingTheCriticalPointsOpensTheNextEvents()
  {
    // Driving on from z = 277.5 passes the critical point that switches the logger to the
    // Kreisvortritt sequence. Mark 5 is not yet scored there.
    Sim sim = new Sim().Drive().Place(0f, 277.5f).Run("hold UpArrow\nwait 1\npress LeftAlt\npress LeftAlt\nwait 1");
    ScoreEventLogger logger = Logger(sim);
    Assert.Equal(ScoreEventSequenceType.Kreisvortritt, logger.currentEventSequenceType);
    Assert.False(logger.GetDisplayedScoreList(ScoreEventSequenceType.Kreisvortritt)[5]);
    sim.Run("press LeftAlt");
    // The reset prompt comes only as the car moves on, so the test polls for it for up to 6 s.
    sim.Until(() => sim.Output.Trim().EndsWith("zurück! (Taste 'Alt')"), 6f);
    Assert.EndsWith("tutor: Setze den rechten Blinker zurück! (Taste 'Alt')", sim.Output.Trim());
    // Answering the prompt with LeftAlt ticks mark 5.
    sim.Run("press LeftAlt");
    Assert.True(logger.GetDisplayedScoreList(ScoreEventSequenceType.Kreisvortritt)[5]);
  }

  [Fact]
  public void ParkingWithEngineOffAndHandbrakeFinishesTheGame()
  {
    // Eighteen seconds of throttle from z = 355, then 3 s of braking. The brake prompt should
    // appear, and the car should end with x between 60 and 90.
    Sim sim = new Sim().Drive().Place(0f, 355f).Run("hold UpArrow\nwait 18\nrelease UpArrow\nhold DownArrow\nwait 3\nrelease DownArrow");
    Assert.Contains("tutor: Bremse mit der Taste 'Pfeil nach unten'!", sim.Output);
    Assert.InRange(sim.Position().x, 60f, 90f);
    // With the engine off but no handbrake, no congratulation may appear.
    sim.Run("press LeftAlt\npress LeftAlt\npress P\npress S\nwait 3");
    Assert.DoesNotContain("tutor: Gratuliere", sim.Output);
    // Setting the handbrake finishes the route within 1.5 s.
    sim.Run("press H\nwait 1.5");
    Assert.Contains("tutor: Gratuliere, du hast dich meisterhaft geschlagen!", sim.Output);
    ScorePanelController panel = Sim.Find<ScorePanelController>();
    Assert.True(panel.transform.Find("UI").gameObject.activeSelf);
    // At the end the weiter button is hidden, and the last three of the parking marks (after
    // skipping six) are ticks.
    Assert.False(panel.Get<GameObject>("weiterButton").activeSelf);
    Assert.Equal("check check check", string.Join(" ", panel.Get<Image[]>("parkierenCheckGroup").Skip(6).Select(i => i.sprite.name)));
    // Command returns false on this final Return, which would also stop Run's loop, and the
    // application has asked to quit.
    Assert.False(sim.game.Command("press Return"));
    Assert.True(Application.quitRequested);
  }

  [Fact]
  public void OldEventLoggerScoresTheSameSequences()
  {
    // A short run so the scene exists before the old logger is fetched.
    new Sim().Run("wait 0.1");
    OldEventLogger logger = OldEventLogger.GetEventLogger();
    // Sequence 1 is scored by the list read below. A look to the left before green must not count,
    // but the same look after green does.
    logger.SetCurrentEventSequenceIdx(1);
    logger.Log(ScoreEventType.LOOK_AT_LEFT_WINDOW);
    logger.Log(ScoreEventType.SWITCH_RIGHT_BLINKER_ON);
    logger.Log(ScoreEventType.GREEN_TRAFFIC_LIGHT_ON);
    Assert.False(logger.GetErsteAmpelScoreList()[5]);
    logger.Log(ScoreEventType.LOOK_AT_LEFT_WINDOW);
    // The full seven-entry result after those four events.
    Assert.Equal(new[] { true, false, false, false, true, true, false }, logger.GetErsteAmpelScoreList());
  }
}
