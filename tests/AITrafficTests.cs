// Jobs 12 and 13: AI traffic and crossroad priority.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class AITrafficTests
{
  /// <summary>
  /// Takes the first prefab in the carList member of the scene's CarSpawn, so every car that Car
  /// makes comes from that one prefab.
  /// </summary>
  private static GameObject Prefab() { return Sim.Find<CarSpawn>().Get<CarPrefabList>("carList").list[0]; }

  public static AICarStateController Car(float x, float z, float heading)
  {
    // The car has no parent and sits at height 0; heading is a yaw in degrees, so 0 faces +z, 90
    // faces +x, 180 faces −z and 270 faces −x.
    return UnityEngine.Object.Instantiate(Prefab(), new Vector3(x, 0f, z), Quaternion.Euler(0f, heading, 0f), null).GetComponent<AICarStateController>();
  }

  /// <summary>
  /// Compares against the name of the state object held in currentState, so expected strings must
  /// match those names exactly, prefix included.
  /// </summary>
  public static string State(AICarStateController car) { return car.Get<AICarState>("currentState").name; }

  // the Simulator scene without the cars that the west spawn sends
  public static Sim WithoutWestTraffic()
  {
    Sim sim = new Sim().Run("wait 0.2\npress Return");
    // Unity carries out Destroy at the end of the frame, so the spawn is gone only after the
    // caller's next Run step.
    UnityEngine.Object.Destroy(Sim.Named<CarSpawn>("CarSpawnWest").gameObject);
    return sim;
  }

  [Fact]
  public void SpawnedCarsDriveTurnWithBlinkersAndStopAtRed()
  {
    Sim sim = new Sim().Run("wait 0.2\npress Return\nwait 0.5");
    // At 0.7 s of game time no AI car exists yet; the next 0.6 s must bring exactly one, at (−120,
    // 0, 158).
    Assert.Empty(UnityEngine.Object.FindObjectsOfType<AICarStateController>());
    sim.Run("wait 0.6");
    AICarStateController first = UnityEngine.Object.FindObjectsOfType<AICarStateController>().Single();
    Assert.True(Vector3.Distance(new Vector3(-120f, 0f, 158f), first.transform.position) < 0.5f);
    sim.Run("wait 20");
    Assert.Equal(5, UnityEngine.Object.FindObjectsOfType<AICarStateController>().Length);

    foreach (AICarStateController spawned in UnityEngine.Object.FindObjectsOfType<AICarStateController>())
      UnityEngine.Object.Destroy(spawned.gameObject);
    // The short step lets the deferred Destroy calls finish, so the two cars placed next are the
    // only AI cars.
    sim.Run("wait 0.02");
    Sim.Named<TrafficLightController>("C2C3").Switch(1, TLColor.RED);
    // With ignoringPossible false this run expects the turn: after green the car heads 180 at x ≈
    // −6, and while it waits its right front blinker flashes and its left one stays off.
    Sim.Named<TurnSensor>("AITurnSensor").ignoringPossible = false;
    AICarStateController car = Car(-70f, 158f, 90f), next = Car(-90f, 158f, 90f);
    sim.Run("wait 0.02");
    sim.Until(() => car.motion == Motion.STANDING && next.motion == Motion.STANDING, 25f);
    Assert.Equal("AICarState_WaitForGreenTrafficLight", State(car));
    Assert.InRange(car.transform.position.x, -16f, -15.2f);
    Assert.Equal("AICarState_WaitForFrontVehicle", State(next));
    // Both values are rounded to whole units before comparing: a leader at x −15.6 gives −23.2, so
    // the follower must round to −23.
    Assert.Equal(car.transform.position.x - 4.6f - 3f, next.transform.position.x, 0);
    Assert.Equal("lights-on", car.transform.Find("LightStop").GetComponent<Renderer>().sharedMaterial.name);
    string blink = car.transform.Find("LightTurnRightFront").GetComponent<Renderer>().sharedMaterial.name;
    sim.Run("wait 0.5");
    // Two samples 0.5 s apart differ, which shows the blinker is flashing rather than steadily
    // lit.
    Assert.NotEqual(blink, car.transform.Find("LightTurnRightFront").GetComponent<Renderer>().sharedMaterial.name);
    Assert.Equal("lights-off", car.transform.Find("LightTurnLeftFront").GetComponent<Renderer>().sharedMaterial.name);

    Sim.Named<TrafficLightController>("C2C3").Switch(1, TLColor.GREEN);
    sim.Run("wait 5");
    Assert.Equal(180f, car.transform.eulerAngles.y, 1);
    Assert.Equal(-6f, car.transform.position.x, 1);
    Assert.True(car.transform.position.z < 150f);
    Assert.Equal("AICarState_Turn", State(next));
  }

  [Fact]
  public void PassingTheSpawnAgainReplacesItsEarlierSpawning()
  {
    Sim sim = WithoutWestTraffic();
    // the player passes the south spawn twice, 3 s apart
    foreach (float wait in new[] { 3f, 4f })
      sim.Place(0f, 20f).Run("wait 0.1").Place(0f, 0f).Run("wait " + wait);
    // Every AI car in the scene is counted, so a car from any other spawn during those 7.2 s would
    // also fail this.
    Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<AICarStateController>().Length);
  }

  [Fact]
  public void CarThatHitTheStandingPlayerTurnsAtTheLightsAndDrivesOnAtItsEnginesSpeed()
  {
    Sim sim = WithoutWestTraffic().Place(-19f, 158f, 90f);
    Sim.Named<TrafficLightController>("C2C3").Switch(1, TLColor.RED);
    Sim.Named<TurnSensor>("AITurnSensor").ignoringPossible = false;
    AICarStateController car = Car(-70f, 158f, 90f);
    sim.Run("wait 0.02").Until(() => car.motion == Motion.STANDING, 20f);
    // The player stands at x −19, so the car halts 4 to 5 units behind it instead of at the light,
    // where it would stop between −16 and −15.2.
    Assert.InRange(car.transform.position.x, -24f, -23f);
    Sim.Named<TrafficLightController>("C2C3").Switch(1, TLColor.GREEN);
    sim.Until(() => car.transform.position.z < 140f, 20f);
    float z = car.transform.position.z;
    sim.Run("wait 2");
    // 13 to 14.4 units in 2 s is 6.5 to 7.2 units per second, around the 7.0 to 7.15 top speed
    // that the CarEngine check in CrossroadTests expects.
    Assert.InRange(z - car.transform.position.z, 13f, 14.4f);
  }

  [Fact]
  public void CarStopsAfterAnAccidentUntilTheOtherCarHasMovedAway()
  {
    Sim sim = new Sim().Run("wait 0.2\npress Return");
    AICarStateController front = Car(150f, 158f, 90f), rear = Car(140f, 158f, 90f);
    sim.Run("wait 0.02");
    front.car.StopImmediately();
    sim.Run("wait 4");
    Assert.Equal(Motion.STANDING, rear.motion);
    float x = rear.transform.position.x;
    Assert.True(x > 143f);
    // The player is set 4 units ahead of the standing rear car for one 0.02 s step, then moved to
    // the origin, out of its way.
    sim.Place(x + 4f, 158f, 90f).Run("wait 0.02").Place(0f, 0f);
    front.car.StartMovingStraight();
    sim.Run("wait 6");
    Assert.True(rear.transform.position.x > x + 5f);
    Assert.Empty(sim.exceptions);
  }

  [Fact]
  public void CarRemoverDestroysACarSeenThenHiddenForTenSecondsOnlyWhenFarAway()
  {
    Sim sim = new Sim().Run("wait 0.2\npress Return").Place(0f, 300f);
    AICarStateController hidden = Car(61.75f, 110f, 0f), visible = Car(-100f, 140f, 270f);
    sim.Run("wait 25");
    // Unity's overloaded == makes a destroyed component compare equal to null, so this checks that
    // the remover has not taken the car yet.
    Assert.False(hidden == null);
    Assert.True(Vector3.Distance(hidden.transform.position, sim.Position()) < 120f);
    sim.Until(() => hidden == null, 40f);
    Assert.True(hidden == null);
    Assert.False(visible == null);
  }
}
