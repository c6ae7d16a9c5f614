// Test helper: plays the game through example/ as the program does, on a script.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Sim
{
  /// <summary>
  /// The process id keeps concurrent test runs from sharing Config.dat and the other saved files.
  /// </summary>
  public static readonly string dataPath = Path.Combine(Path.GetTempPath(), "driver3d-tests-" + Environment.ProcessId);

  static Sim()
  {
    // This is set in the static constructor so it is in place before the first Game is built.
    Application.persistentDataPath = dataPath;
  }

  public readonly StringWriter output = new StringWriter();
  public readonly Game game;
  // the exceptions that the scripts threw
  public readonly List<Exception> exceptions = new List<Exception>();

  public Sim(bool classic = false, Language language = Language.GERMAN)
  {
    Config.language = language;
    // Each new Sim replaces the handler, so later exceptions go only to the newest Sim's list.
    PlayerLoop.exceptionHandler = exceptions.Add;
    game = new Game(classic, output);
  }

  // runs the script's lines, as typed on standard input
  public Sim Run(string script)
  {
    // A command returning false stops the script, and the remaining lines are skipped.
    foreach (string line in script.Split('\n'))
      if (!game.Command(line))
        break;
    return this;
  }

  // the first start: help screen hidden, seat belt fastened, engine running in Drive, handbrake off
  public Sim Drive()
  {
    return Run("wait 0.2\npress Return\npress G\npress S\npress H\npress D");
  }

  // runs the game a tenth of a second at a time until the condition holds, at most `seconds`
  public Sim Until(Func<bool> condition, float seconds)
  {
    // There are at most seconds * 10 steps of 0.1 s; for example, 1 s gives up to 10 waits. The
    // condition is checked before each wait, so no time passes if it already holds. The caller
    // must check whether it held in the end.
    for (int i = 0; i < seconds * 10 && !condition(); i++)
      Run("wait 0.1");
    return this;
  }

  public string Output { get { return output.ToString(); } }

  public static T Find<T>() where T : class { return Game.Find<T>(); }

  public static T Named<T>(string name) where T : Component
  {
    // First throws if no object of that type has the name.
    return UnityEngine.Object.FindObjectsOfType<T>().First(c => c.name == name);
  }
}

public static class SimExtensions
{
  public static PlayerCar Player(this Sim sim) { return Sim.Find<PlayerCar>(); }

  public static PlayerCarEngine Engine(this Sim sim) { return (PlayerCarEngine)sim.Player().Get("engine"); }

  // puts the player car at (x, z) heading north, as if it had driven there
  public static Sim Place(this Sim sim, float x, float z, float heading = 0f)
  {
    // The height is always set to 0.
    sim.Player().transform.position = new Vector3(x, 0f, z);
    // The heading is in degrees about the vertical axis.
    sim.Player().transform.rotation = Quaternion.Euler(0f, heading, 0f);
    return sim;
  }

  public static Vector3 Position(this Sim sim) { return sim.Player().transform.position; }
}
