// Job 14: the classic player car and classic traffic with its crossroads.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ClassicTests
{
  // the classic scene with none of its cars
  private static Sim Empty()
  {
    Sim sim = new Sim(classic: true).Run("wait 0.2\npress Return");
    CarController[] cars = UnityEngine.Object.FindObjectsOfType<CarController>();
    // Each car is first moved to its own spot, 10 units apart along x from (1000, −1000), so no
    // two overlap once moved.
    for (int i = 0; i < cars.Length; i++)
      cars[i].transform.position = new Vector3(1000f + 10f * i, 0f, -1000f);
    // One step lets the moves take effect before Destroy, which Unity only carries out at the end
    // of the frame.
    sim.Run("wait 0.02");
    foreach (CarController car in cars)
      UnityEngine.Object.Destroy(car.gameObject);
    // Another 2.1 s then runs with no cars, so each scenario starts from an empty road.
    return sim.Run("wait 2.1");
  }

  // runs the game until the car has made its next turn
  private static void UntilTurned(Sim sim, Car car)
  {
    // Waiting for TURN first keeps a car that is still STRAIGHT before its turn from passing the
    // second wait at once; each wait has its own 10 s limit.
    sim.Until(() => car.GetMovement() == Movement.TURN, 10f);
    sim.Until(() => car.GetMovement() == Movement.STRAIGHT, 10f);
  }

  [Fact]
  public void PlayerDrivesAndTurnsWhileClassicCarsStopAtTheirSignAndGiveWay()
  {
    Sim sim = new Sim(classic: true).Run("wait 0.2\npress Return\npress S\npress H\npress D\nhold UpArrow\nwait 9");
    PlayerController player = Sim.Find<PlayerController>();
    Assert.Contains("movement=STRAIGHT", player.infoPanel.text);
    CarController stopCar = Sim.Named<CarController>("StopRoadCar1");
    sim.Until(() => stopCar.motion == Motion.STANDING, 20f);
    // Both values are rounded to whole units, so the stop car must stand between about 267.5 and
    // 268.5.
    Assert.Equal(267.7f, stopCar.transform.position.z, 0);
    sim.Run("wait 6.5");
    // Still standing 6.5 s later and moving one second after that, which pins its wait at the sign
    // to that window.
    Assert.Equal(Motion.STANDING, stopCar.motion);
    sim.Run("wait 1");
    Assert.NotEqual(Motion.STANDING, stopCar.motion);
    UntilTurned(sim, player);
    Assert.Equal(90f, player.transform.eulerAngles.y, 1);
    // The player leaves its turn heading east (90) on the lane at z 200.
    Assert.Equal(200f, player.transform.position.z, 1);
    sim.Until(() => stopCar.motion == Motion.STANDING, 10f);
    // Later the same car stands again, now between z 290 and 291.
    Assert.InRange(stopCar.transform.position.z, 290f, 291f);
  }

  [Fact]
  public void ClassicPlayerTurnsWithTheArrowsAndChangesLane()
  {
    Sim sim = Empty().Run("press S\npress H\npress D\nhold UpArrow\nwait 11\npress LeftArrow\nwait 4");
    // The sensor is built only after the lane change, so it plays no part in it; the player's turn
    // onto the north lane is to end at x 45, which the last check expects.
    Build.Sensor("NorthTurnSensor", 25f, 120f, 1f, 10f, "TurnSensor").Add<TurnSensorController>(("obligatoryTurnPossible", true),
      ("obligatoryTurnAngle", 0f), ("obligatoryTurnX", 45f), ("obligatoryTurnY", 135f), ("startObligatoryTurnDist", 21.21f));
    PlayerController player = Sim.Find<PlayerController>();
    // LeftArrow moved the player to x −3.6 while it kept heading north (0).
    Assert.Equal(-3.6f, player.transform.position.x, 1);
    Assert.Equal(0f, player.transform.eulerAngles.y, 1);
    // This puts the player back on the x 0 lane short of z 120, where the right turn leaves it
    // heading east.
    player.transform.position = new Vector3(0f, 0f, 90f);
    sim.Run("wait 1.5\npress RightArrow");
    UntilTurned(sim, player);
    Assert.Equal(90f, player.transform.eulerAngles.y, 1);
    Assert.Equal(120f, player.transform.position.z, 1);
    // an obligatory turn to the north ends on the new lane
    UntilTurned(sim, player);
    Assert.Equal(0f, player.transform.eulerAngles.y, 1);
    Assert.Equal(45f, player.transform.position.x, 2);
  }

  [Fact]
  public void ClassicPlayerStopsWithTheEngineAndReversesInR()
  {
    Sim sim = Empty().Run("press S\npress H\npress D\nhold UpArrow\nwait 3\nrelease UpArrow\npress S\nwait 3");
    PlayerController player = Sim.Find<PlayerController>();
    Assert.Equal(Motion.STANDING, player.GetMotion());
    float z = player.transform.position.z;
    sim.Run("press P\npress S\npress R\nhold UpArrow\nwait 2");
    // With P, S and R pressed and UpArrow held for 2 s, the car ends more than 1 unit behind where
    // it stood.
    Assert.True(player.transform.position.z < z - 1f);
  }

  [Fact]
  public void CarStopsAtRedStartsOnGreenStopsForThePlayerAndSlowsBehindASlowerCar()
  {
    Sim sim = Empty();
    TrafficLightController light = Sim.Named<TrafficLightController>("C2C3");
    light.Switch(1, TLColor.RED);
    CarController car = Scenes.ClassicCar("Car", -120f, 300f, 90f);
    sim.Run("wait 0.1").Until(() => car.motion == Motion.STANDING, 30f);
    // The car must stand with x rounding to −54, the expected −54.3.
    Assert.Equal(-54.3f, car.transform.position.x, 0);
    light.Switch(1, TLColor.GREEN);
    sim.Run("wait 1");
    Assert.Equal(Motion.ACCELERATING, car.motion);
    // red again once the car is within half its length of the stop point: it stops at once
    sim.Until(() => car.transform.position.x > -53f, 5f);
    light.Switch(1, TLColor.RED);
    sim.Run("wait 1");
    Assert.Equal(Motion.STANDING, car.motion);
    // Red came once x passed −53, and a second later the car stands between −53 and −52, not back
    // at −54.3.
    Assert.InRange(car.transform.position.x, -53f, -52f);

    CarController behind = Scenes.ClassicCar("BehindThePlayer", 0f, -20f, 0f);
    sim.Run("wait 0.1").Until(() => behind.motion == Motion.STANDING, 10f);
    // Starting 20 units south and heading north, the car halts 3 to 6 units short of the origin.
    Assert.InRange(behind.transform.position.z, -6f, -3f);

    CarController slow = Scenes.ClassicCar("Slow", 0f, 300f, 90f, 2f), fast = Scenes.ClassicCar("Fast", -30f, 300f, 90f);
    sim.Run("wait 12");
    // The 2 given as the slow car's fifth argument shows up as the fast car's engine force limit,
    // and the gap between them stays above 4.6.
    Assert.Equal(2f, fast.GetCurrentEngineForceLimit());
    Assert.True(slow.transform.position.x - fast.transform.position.x > 4.6f);
  }

  [Fact]
  public void TCrossroadSecondaryRoadWaitsForTheMainRoadsAndMainRoadTwoLeftTurnsForMainRoadOne()
  {
    Sim sim = Empty();
    CarController main = Scenes.ClassicCar("Main1", 40f, 300f, 90f, 2f);
    CarController secondary = Scenes.ClassicCar("Secondary", 96f, 245f, 0f);
    // After RightArrow is held for 4 s the secondary car's turn direction reads RIGHT; its stop at
    // z 288.7 is checked to the nearest whole unit.
    sim.Run("hold RightArrow\nwait 4\nrelease RightArrow");
    Assert.Equal(Direction.RIGHT, secondary.GetTurnDirection());
    sim.Until(() => secondary.motion == Motion.STANDING, 10f);
    Assert.Equal(288.7f, secondary.transform.position.z, 0);
    sim.Until(() => main.transform.position.x > 97.5f, 40f);
    sim.Run("wait 1.6");
    // Main has passed x 97.5 and 1.6 s later the secondary car still waits; within 8 more s it has
    // turned right, heading east.
    Assert.Equal(Motion.STANDING, secondary.motion);
    sim.Run("wait 8");
    Assert.Equal(90f, secondary.transform.eulerAngles.y, 0);

    // Main2 drives west at z 307, the lane beside the eastbound one at z 300.
    CarController west = Scenes.ClassicCar("Main2", 160f, 307f, 270f, 2f);
    CarController left = Scenes.ClassicCar("SecondaryLeft", 96f, 245f, 0f);
    sim.Run("hold LeftArrow\nwait 4\nrelease LeftArrow");
    sim.Until(() => left.motion == Motion.STANDING, 10f);
    Assert.Equal(288.7f, left.transform.position.z, 0);
    sim.Until(() => west.transform.position.x < 102.6f, 60f);
    sim.Run("wait 2.5");
    // The left-turning car moves again within 2.5 s after Main2 passes x 102.6.
    Assert.NotEqual(Motion.STANDING, left.motion);

    CarController main1 = Scenes.ClassicCar("Main1Again", 20f, 300f, 90f, 1f);
    CarController turning = Scenes.ClassicCar("Main2Left", 132f, 307f, 270f);
    sim.Run("hold LeftArrow\nwait 4\nrelease LeftArrow");
    Assert.Equal(Direction.LEFT, turning.GetTurnDirection());
    sim.Until(() => turning.motion == Motion.STANDING, 10f);
    // Turning left from the westbound lane while Main1Again comes along the eastbound one,
    // Main2Left must stand with x rounding to 112.
    Assert.Equal(112.3f, turning.transform.position.x, 0);
  }

  [Fact]
  public void CarTurningToTheSouthEndsOnItsNewLane()
  {
    Sim sim = Empty();
    CarController turning = Scenes.ClassicCar("Main2Left", 132f, 307f, 270f);
    sim.Run("hold LeftArrow\nwait 4\nrelease LeftArrow");
    UntilTurned(sim, turning);
    Assert.Equal(180f, turning.transform.eulerAngles.y, 1);
    // The southbound lane it ends on lies at x 92, 4 units west of the secondary road's northbound
    // start at x 96.
    Assert.Equal(92f, turning.transform.position.x, 2);
  }

  [Fact]
  public void CarApproachingTheFirstCarOfItsLaneDrivesOnWhenThatCarLeavesTheLane()
  {
    Sim sim = Empty();
    CarController front = Scenes.ClassicCar("Front", 85f, 300f, 90f, 2f), follower = Scenes.ClassicCar("Follower", 45f, 300f, 90f);
    sim.Run("wait 0.1");
    // Starting at x 45 behind Front at x 85 on the same lane, the follower is already
    // APPROACHING_FRONT_CAR after 0.1 s.
    Assert.Equal(RoadSituation.APPROACHING_FRONT_CAR, follower.Get<RoadSituation>("roadSituation"));
    sim.Until(() => front.transform.position.x > 98f, 20f);
    float x = follower.transform.position.x;
    sim.Run("wait 1");
    // Once Front is past x 98, the follower is back to IDLE and gains more than 2 units within 1
    // s.
    Assert.Equal(RoadSituation.IDLE, follower.Get<RoadSituation>("roadSituation"));
    Assert.True(follower.transform.position.x > x + 2f);
    Assert.Empty(sim.exceptions);
  }

  [Fact]
  public void StopSignCrossroadReleasesTheWaitingSideRoadCarsAfterAPriorityCarLeaves()
  {
    Sim sim = Empty();
    CarController north = Scenes.ClassicCar("North", 246f, 275f, 0f), south = Scenes.ClassicCar("South", 254f, 330f, 180f);
    sim.Run("wait 0.1").Until(() => north.motion == Motion.STANDING && south.motion == Motion.STANDING, 10f);
    Assert.Equal(290.7f, north.transform.position.z, 0);
    // The expected stop points, 290.7 for the northbound car and 315.3 for the southbound one, lie
    // 12.3 either side of z 303; each is checked to the nearest whole unit.
    Assert.Equal(315.3f, south.transform.position.z, 0);
    sim.Run("wait 10");
    // With no cross traffic the northbound car still stands after 10 s.
    Assert.Equal(Motion.STANDING, north.motion);
    CarController priority = Scenes.ClassicCar("Priority", 200f, 300f, 90f);
    sim.Until(() => priority.transform.position.x > 244.5f, 20f);
    sim.Run("wait 1.9");
    Assert.Equal(Motion.STANDING, north.motion);
    sim.Run("wait 0.3");
    // Both cars leave between 1.9 and 2.2 s after the priority car passes x 244.5.
    Assert.NotEqual(Motion.STANDING, north.motion);
    Assert.NotEqual(Motion.STANDING, south.motion);
  }

  [Fact]
  public void RoundaboutCarsQueueAtTheirStopPointWhileTheRingIsBusy()
  {
    Sim sim = Empty();
    // This car is given 0 as its fifth argument and is started only by the StartMoving call below.
    CarController blocker = Scenes.ClassicCar("InTheRing", 396f, 299f, 90f, 0f);
    CarController first = Scenes.ClassicCar("First", 402f, 250f, 0f), second = Scenes.ClassicCar("Second", 402f, 235f, 0f);
    sim.Run("wait 0.1").Until(() => first.motion == Motion.STANDING && second.motion == Motion.STANDING, 20f);
    Assert.Equal(285.7f, first.transform.position.z, 0);
    // The expected 285.7 − 278.1 = 7.6, which is 4.6 plus 3, the same spacing the AI queue keeps
    // in AITrafficTests.
    Assert.Equal(278.1f, second.transform.position.z, 0);
    blocker.StartMoving();
    sim.Until(() => first.motion != Motion.STANDING, 10f);
    Assert.True(first.transform.position.z > 285f);
    // Once the blocker moves, the first car leaves its stop point while the second still stands.
    Assert.Equal(Motion.STANDING, second.motion);
  }

  /// <summary>
  /// Plays a car for CarList with a fixed length of 4.6 and a settable position, and keeps what the
  /// list passes to SetFrontCar, SetRearCar and SetRoadDirection so the links can be checked.
  /// </summary>
  private class FakeCar : Car
  {
    public Vector3 position;
    public Car front, rear;
    public RoadDirection direction;
    public Vector3 GetForward() { return Vector3.forward; }
    public float GetLength() { return 4.6f; }
    public string GetName() { return "fake"; }
    public Vector3 GetPosition() { return position; }
    public float GetCurrentEngineForceLimit() { return 5f; }
    public Movement GetMovement() { return Movement.STRAIGHT; }
    public Direction GetTurnDirection() { return Direction.FORWARD; }
    public void OnFrontCarAccelerate() { }
    public void OnFrontCarDecelerate() { }
    public void OnFrontCarStop(Vector3 stopPoint, float carLength) { }
    public void SetAdjacentLaneCarList(CarList adjacentLaneCarList) { }
    public void SetFrontCar(Car car) { front = car; }
    public void SetRearCar(Car car) { rear = car; }
    public void SetRoadDirection(RoadDirection roadDirection) { direction = roadDirection; }
    public void StartMoving() { }
    public void StopByPoint(Vector3 stopPoint) { }
  }

  [Theory]
  [InlineData(RoadDirection.UP, 0f, 1f)]
  [InlineData(RoadDirection.DOWN, 0f, -1f)]
  [InlineData(RoadDirection.RIGTH, 1f, 0f)]
  [InlineData(RoadDirection.LEFT, -1f, 0f)]
  public void CarListKeepsItsCarsInDrivingOrder(RoadDirection direction, float dx, float dz)
  {
    CarList list = new CarList(direction);
    // Places a fake car d units along the direction's unit vector (dx, dz), so the same distances
    // serve all four directions.
    Func<float, FakeCar> at = d => new FakeCar { position = new Vector3(dx * d, 0f, dz * d) };
    FakeCar lead = at(50f), last = at(10f), middle = at(30f);
    list.AddCar(lead);
    list.AddCar(last);
    // Cars are added out of order (50, 10, 30), so the list must sort them rather than just
    // append.
    list.AddCar(middle);
    Assert.Equal(direction, middle.direction);
    // Index 0 holds the car furthest along the direction, the one driving in front.
    Assert.Same(lead, list.GetCarAt(0));
    Assert.Same(middle, list.GetCarAt(1));
    Assert.Same(lead, middle.front);
    Assert.Same(last, middle.rear);
    Assert.Same(middle, last.front);
    // A point at 20 lies between the cars at 30 and 10, so these are its nearest front and rear
    // cars; at 60 nothing lies in front.
    Assert.Same(middle, list.GetNearestFrontCar(at(20f).position));
    Assert.Same(last, list.GetNearestRearCar(at(20f).position));
    Assert.Null(list.GetNearestFrontCar(at(60f).position));
    // Removing the middle car links its two neighbours directly to each other.
    list.RemoveCar(middle);
    Assert.Same(lead, last.front);
    Assert.Same(last, lead.rear);
    Assert.Equal(2, list.Count());
  }
}
