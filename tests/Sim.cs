// Test helper: plays the game through example/ as the program does, on a script.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Sim
{
  public static readonly string dataPath = Path.Combine(Path.GetTempPath(), "driver3d-tests-" + Environment.ProcessId);

  static Sim()
  {
    Application.persistentDataPath = dataPath;
  }

  public readonly StringWriter output = new StringWriter();
  public readonly Game game;

  public Sim(bool classic = false, Language language = Language.GERMAN)
  {
    Config.language = language;
    game = new Game(classic, output);
  }

  // runs the script's lines, as typed on standard input
  public Sim Run(string script)
  {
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

  public string Output { get { return output.ToString(); } }

  public static T Find<T>() where T : class { return Game.Find<T>(); }
}
