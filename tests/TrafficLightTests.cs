// Jobs 10 and 11: traffic lights and pedestrians.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficLightTests
{
  private static TrafficLightController Light(string name) { return Sim.Named<TrafficLightController>(name); }

  /// <summary>
  /// A lamp counts as lit when any channel of its emission colour exceeds 0.3.
  /// </summary>
  private static bool Lit(TrafficLightController light, string lamp)
  {
    Color c = light.transform.Find(lamp).GetComponent<Renderer>().sharedMaterial.GetColor("_EmissionColor");
    return Math.Max(c.r, Math.Max(c.g, c.b)) > 0.3f;
  }

  private static Sim DriveUntil(Sim sim, float z)
  {
    // Polls for up to 100 s until the car passes z, then brakes for 2 s so it stands.
    return sim.Until(() => sim.Position().z >= z, 100f).Run("release UpArrow\nhold DownArrow\nwait 2\nrelease DownArrow");
  }

  // a car-tagged box on the player's road
  private static GameObject OtherCar(float z)
  {
    // The Car tag, a Rigidbody and a collider let the light's area notice this box as a car.
    GameObject car = new GameObject("OtherCar");
    car.tag = "Car";
    car.AddComponent<Rigidbody>();
    car.AddComponent<BoxCollider>();
    car.transform.position = new Vector3(0f, 0f, z);
    return car;
  }

  /// <summary>
  /// Records each switch as "new&lt;previous ", so the order of calls can be compared as one
  /// string.
  /// </summary>
  private class Recorder : TrafficLigtSwitchEventHandler
  {
    public int trafficLightNumber { get; set; }
    public Vector3 trafficLightStopPoint { get; set; }
    public string heard = "";
    public void OnTrafficLightSwitch(TLColor newColor, TLColor prevColor) { heard += newColor + "<" + prevColor + " "; }
  }

  [Fact]
  public void LightsCycleOnceThePlayerEntersTheirAreaAndTellTheCarsInIt()
  {
    // With the player outside its area, the light is still red after 10 s.
    Sim sim = new Sim().Drive().Run("wait 10");
    TrafficLightController light = Light("C1P3");
    Assert.Equal(TLColor.RED, light.GetCurrentColor(1));
    Assert.True(Lit(light, "red1") && !Lit(light, "green1"));

    DriveUntil(sim.Place(0f, 35f).Run("hold UpArrow"), 125f);
    // Driving to z ≥ 125 puts the player in the area and hands it the stop point at z = 148.
    Assert.Equal(new Vector3(0f, 0f, 148f), sim.Player().trafficLightStopPoint);
    ScoreEventLogger logger = (ScoreEventLogger)sim.Player().Get("logger");
    // Waits up to 10 s for green. Mark 4 of ErsteAmpel must then be ticked.
    sim.Until(() => light.GetCurrentColor(1) == TLColor.GREEN, 10f);
    Assert.True(Lit(light, "green1") && !Lit(light, "red1") && !Lit(light, "yellow1"));
    Assert.True(logger.GetDisplayedScoreList(ScoreEventSequenceType.ErsteAmpel)[4]);

    // a car entering the area after the player keeps the lights cycling
    OtherCar(100f);
    sim.Run("wait 0.1");
    // While paused with F1 for 10 s, the countdown must not move and the light stays green.
    float timeTillSwitch = Sim.Find<TrafficLightSwitchController>().timeTillSwitch;
    sim.Run("press F1\nwait 10");
    Assert.Equal(timeTillSwitch, Sim.Find<TrafficLightSwitchController>().timeTillSwitch);
    Assert.Equal(TLColor.GREEN, light.GetCurrentColor(1));
    // After resuming, the light turns red and the arrow lamp must blink, lit and then dark 0.5 s
    // later.
    sim.Run("press Return\nwait 7");
    Assert.Equal(TLColor.RED, light.GetCurrentColor(1));
    Assert.True(Lit(light, "BlinkingArrow"));
    sim.Run("wait 0.5");
    Assert.False(Lit(light, "BlinkingArrow"));
  }

  [Fact]
  public void SwitchLightsTheLampsAndTellsOnlyHandlersOfThatLight()
  {
    new Sim().Run("wait 0.1");
    TrafficLightController light = Light("C2C3");
    // The handlers carry light numbers 1 and 2. Switching light 1 must reach only the first.
    Recorder one = new Recorder { trafficLightNumber = 1 }, two = new Recorder { trafficLightNumber = 2 };
    light.AddTrafficLigtSwitchEventHandler(one);
    light.AddTrafficLigtSwitchEventHandler(two);
    light.Switch(1, TLColor.RED);
    // Red followed by yellow lights red and yellow together, with RED kept as the previous colour.
    light.Switch(1, TLColor.YELLOW);
    Assert.True(Lit(light, "red1") && Lit(light, "yellow1") && !Lit(light, "green1"));
    Assert.Equal(TLColor.RED, light.GetPreviousColor(1));
    light.Switch(1, TLColor.GREEN);
    light.Switch(1, TLColor.YELLOW);
    Assert.True(!Lit(light, "red1") && Lit(light, "yellow1"));
    // The first entry shows that light 1 was yellow before the first switch.
    Assert.Equal("RED<YELLOW YELLOW<RED GREEN<YELLOW YELLOW<GREEN ", one.heard);
    Assert.Equal("", two.heard);
    // After removal, the first handler hears nothing more, and light 2's switch reaches only the
    // second.
    light.RemoveTrafficLigtSwitchEventHandler(one);
    light.Switch(2, TLColor.GREEN);
    Assert.Equal("GREEN<YELLOW ", two.heard);
    Assert.True(Lit(light, "green2"));
  }

  [Fact]
  public void LeavingTheAreaOnRedWarnsThePlayerOnly()
  {
    // Driving from z = 146 through the red light must warn the player.
    Sim sim = new Sim().Drive().Place(0f, 146f).Run("hold UpArrow\nwait 4");
    Assert.Contains("tutor warning: Die Ampel stand auf Rot!", sim.Output);
    // Split yields one more piece than there are warnings, so an equal count later means no new
    // warning.
    int warnings = sim.Output.Split("tutor warning").Length;

    // Another car crossing the same red light adds no warning.
    GameObject car = OtherCar(140f);
    sim.Run("wait 0.1");
    car.transform.position = new Vector3(0f, 0f, 170f);
    sim.Run("wait 0.1");
    Assert.Equal(warnings, sim.Output.Split("tutor warning").Length);

    // With light 1 green, the player crossing adds no warning either.
    Light("C1P3").Switch(1, TLColor.GREEN);
    sim.Place(0f, 140f).Run("wait 0.1").Place(0f, 155f).Run("wait 0.1");
    Assert.Equal(warnings, sim.Output.Split("tutor warning").Length);
  }

  [Fact]
  public void PedestrianWaitsAtItsOwnLightUntilGreenThenWalksOn()
  {
    // Eight seconds in, the pedestrian stands idle near x = −8.
    Sim sim = new Sim().Drive().Run("wait 8");
    PedestrianController walker = Sim.Named<PedestrianController>("Pedestrian1");
    Assert.InRange(walker.transform.position.x, -8.5f, -7.5f);
    Assert.True(walker.GetComponent<Animation>().IsPlaying("idle"));

    // Put back on the crossing at its first waypoint, it must return to the same waiting spot
    // within 7 s.
    walker.transform.position = new Vector3(3f, 0f, 151f);
    walker.Set("wayPointIdx", 0);
    sim.Run("wait 7");
    Assert.InRange(walker.transform.position.x, -8.5f, -7.5f);

    // Bringing the player to z ≥ 105 starts the lights. Once P1 is green, the pedestrian walks
    // past x = −4 with its walk animation.
    DriveUntil(sim.Place(0f, 95f).Run("hold UpArrow"), 105f);
    sim.Until(() => Light("P1").GetCurrentColor(1) == TLColor.GREEN, 20f);
    sim.Run("wait 3");
    Assert.True(walker.transform.position.x > -4f);
    Assert.True(walker.GetComponent<Animation>().IsPlaying("walk"));
  }
}
