// Job 15: terrain streaming in GameController.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TerrainTests
{
  /// <summary>
  /// Looked up by scene name. A scene that was never loaded reports false.
  /// </summary>
  private static bool Loaded(string scene) { return SceneManager.GetSceneByName(scene).isLoaded; }

  private static Canvas Panel() { return Sim.Find<GameController>().Get<Canvas>("sceneLoadMessagePanel"); }

  [Fact]
  public void InitialTerrainsLoadThenEachPlacesScenesLoadAndUnload()
  {
    // After 0.06 s the load panel is up and the progress slider is only partly filled.
    Sim sim = new Sim().Run("wait 0.06");
    Assert.True(Panel().enabled);
    Assert.InRange(Sim.Find<GameController>().Get<Slider>("progressSlider").value, 0.01f, 0.5f);
    // After the initial load, 23 scenes are open, and Sim1_H3V6 is not among them yet.
    sim.Run("wait 1");
    Assert.False(Panel().enabled);
    Assert.Equal(23, SceneManager.sceneCount);
    Assert.False(Loaded("Sim1_H3V6"));

    // Driving from z = 61 reaches a load place. The loop polls in 0.02 s steps for up to 2 s until
    // the panel appears.
    sim.Drive().Place(0f, 61f).Run("hold UpArrow");
    for (int i = 0; i < 100 && !Panel().enabled; i++)
      sim.Run("wait 0.02");
    Assert.True(Panel().enabled);
    sim.Run("wait 0.5");
    Assert.False(Panel().enabled);
    // The place swaps scenes: Sim1_H3V6 loads, Sim1_H1V1 unloads, and the slider ends full.
    Assert.True(Loaded("Sim1_H3V6"));
    Assert.False(Loaded("Sim1_H1V1"));
    Assert.Equal(1f, Sim.Find<GameController>().Get<Slider>("progressSlider").value);

    // With false as the second argument, no panel is shown.
    Sim.Find<GameController>().LoadScene(SceneLoadPlace.STOP_SIGN, false);
    Assert.False(Panel().enabled);
  }

  [Fact]
  public void ForcedStopStopsTheMovingCarLoadsAndLetsItDriveOn()
  {
    Sim sim = new Sim().Drive().Place(0f, 61f).Run("hold UpArrow\nwait 2");
    Assert.False(Loaded("Sim1_H1V1"));
    // Moving the still-accelerating car to another load place forces a stop. Engine force drops to
    // 0 while the panel shows.
    sim.Place(105f, 410f, 90f).Run("wait 2.5\nrelease UpArrow\nwait 0.3");
    Assert.Equal(0f, sim.Engine().maxEngineForce);
    Assert.True(Panel().enabled);
    Assert.False(Loaded("Sim1_H1V1"));
    // Once loading ends, the car is standing, the scenes are swapped, and throttle moves it east
    // again.
    sim.Run("wait 3");
    Assert.Equal(Motion.STANDING, sim.Engine().motion);
    Assert.True(Loaded("Sim1_H1V1"));
    Assert.False(Loaded("Sim1_H3V6"));
    Assert.False(Panel().enabled);
    float x = sim.Position().x;
    sim.Run("hold UpArrow\nwait 2");
    Assert.True(sim.Position().x > x + 1f);
  }

  [Fact]
  public void StandingCarIsNotForcedToStopAndUnloadingPassesOverScenesNotLoaded()
  {
    Sim sim = new Sim().Drive().Place(0f, 61f).Run("hold UpArrow\nwait 2\nrelease UpArrow");
    GameController gc = Sim.Find<GameController>();
    sim.Run("hold DownArrow\nwait 3\nrelease DownArrow");
    // The car was braked to a stop first, so this load leaves the engine force at 5 instead of
    // forcing a stop.
    gc.LoadScene(SceneLoadPlace.CROSSROAD_H1V1, true);
    Assert.Equal(5f, sim.Engine().maxEngineForce);
    sim.Run("wait 0.2");
    Assert.True(Loaded("Sim1_H1V1"));

    // ROUNDABOUT is unloaded twice and H3V6 once, and none of these calls may fail. Sim1_H4 must
    // stay loaded.
    gc.UnloadScene(SceneLoadPlace.ROUNDABOUT);
    gc.UnloadScene(SceneLoadPlace.CROSSROAD_H3V6);
    gc.UnloadScene(SceneLoadPlace.ROUNDABOUT);
    sim.Run("wait 0.3");
    Assert.False(Loaded("Sim1_H2V5") || Loaded("Sim1_H3V5") || Loaded("Sim1_V5") || Loaded("Sim1_H3V6"));
    Assert.True(Loaded("Sim1_H4"));
  }
}
