// Job 13: crossroad priority, and the AI's decisions, states and engine that the AI jobs rest on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CrossroadTests
{
  /// <summary>
  /// Vehicle with plain settable properties and a fixed length of 4.6, used where the crossroad and
  /// the decisions need a vehicle without a scene object.
  /// </summary>
  private class Vehicle : TrafficControl_Vehicle
  {
    public event VehicleDirectionChange OnDirectionChange;
    public TrafficControl_Vehicle frontVehicle { get; set; }
    public TrafficControl_Vehicle rearVehicle { get; set; }
    public Vector3 direction { get; set; }
    public float length { get { return 4.6f; } }
    public Motion motion { get; set; }
    public Vector3 position { get; set; }
    public Vector3 stopPoint { get; set; }
    public bool waitForCrossroadPermission { get; set; }
  }

  [Fact]
  public void CarWaitsForPermissionWhileAHigherPriorityCarPassesAndTheNextQueuesBehind()
  {
    Sim sim = AITrafficTests.WithoutWestTraffic();
    // The northbound car gets a 2 s lead, and by the checks below it has crossed z 158.
    AICarStateController north = AITrafficTests.Car(61.75f, 110f, 0f);
    sim.Run("wait 2");
    AICarStateController east1 = AITrafficTests.Car(20f, 158f, 90f), east2 = AITrafficTests.Car(10f, 158f, 90f);
    sim.Run("wait 9");
    // After 11 s the leading eastbound car waits for permission between x 45 and 54, and its
    // follower queues behind it, linked both ways.
    Assert.True(east1.waitForCrossroadPermission);
    Assert.Equal("WaitForCrossroadPermission", AITrafficTests.State(east1));
    Assert.Equal("AICarState_WaitForFrontVehicle", AITrafficTests.State(east2));
    Assert.Same(east2, east1.rearVehicle);
    Assert.Same(east1, east2.frontVehicle);
    Assert.True(north.transform.position.z > 158f);
    Assert.InRange(east1.transform.position.x, 45f, 54f);
    Assert.True(east2.transform.position.x < east1.transform.position.x - 4.6f);

    sim.Run("wait 7");
    // Seven seconds on, east1 has its permission and is past x 70.
    Assert.False(east1.waitForCrossroadPermission);
    Assert.True(east1.transform.position.x > 70f);
    // With east1 gone, east2 has no front vehicle, drives on, and holds a confirmed route of its
    // own.
    Assert.Null(east2.frontVehicle);
    Assert.Equal("AICarState_MoveForward", AITrafficTests.State(east2));
    Assert.Contains(Sim.Find<TrafficControl_Crossroad>().confirmedRouteRequestList, request => request.vehicle == east2);
  }

  [Fact]
  public void CrossroadRefusesWhileAHigherPriorityRouteIsPendingOrConfirmedNearAndCancelsLowerOnes()
  {
    Sim sim = new Sim().Run("wait 0.1\npress Return");
    TrafficControl_Crossroad crossroad = Sim.Find<TrafficControl_Crossroad>();
    TrafficControl_Agent eastAgent = Sim.Named<TrafficControl_Agent>("AgentEastbound"), northAgent = Sim.Named<TrafficControl_Agent>("AgentNorthbound");
    TrafficControl_Crossroad_Route east = Sim.Named<TrafficControl_Crossroad_Route>("RouteEastbound"), north = Sim.Named<TrafficControl_Crossroad_Route>("RouteNorthbound");
    Func<float, float, Vehicle> at = (x, z) => new Vehicle { position = new Vector3(x, 0f, z) };

    RouteRequest pendingNorth = new RouteRequest(northAgent, north, at(61.75f, 140f));
    // A pending northbound request is enough to refuse the eastbound one.
    crossroad.pendingRouteRequestList.Add(pendingNorth);
    Assert.False(crossroad.RequestRoute(new RouteRequest(eastAgent, east, at(0f, 158f))));
    crossroad.pendingRouteRequestList.Clear();

    // With the northbound route confirmed from z 142, an eastbound request from x 41 is refused
    // while one from x −4 is granted.
    Assert.True(crossroad.RequestRoute(new RouteRequest(northAgent, north, at(61.75f, 142f))));
    Assert.False(crossroad.RequestRoute(new RouteRequest(eastAgent, east, at(41f, 158f))));
    Assert.True(crossroad.RequestRoute(new RouteRequest(eastAgent, east, at(-4f, 158f))));
    // a second confirmed higher-priority request close by refuses it, though the first is far enough
    crossroad.confirmedRouteRequestList.Add(new RouteRequest(northAgent, north, at(61.75f, 100f)));
    Assert.False(crossroad.RequestRoute(new RouteRequest(eastAgent, east, at(-4f, 158f))));

    crossroad.pendingRouteRequestList.Clear();
    crossroad.confirmedRouteRequestList.Clear();
    Vehicle eastCar = at(40f, 158f);
    // The eastbound request from x 40 is granted first, and the later northbound one is granted
    // too.
    Assert.True(crossroad.RequestRoute(new RouteRequest(eastAgent, east, eastCar)));
    Assert.True(crossroad.RequestRoute(new RouteRequest(northAgent, north, at(61.75f, 140f))));
    // The eastbound car is told to wait and given the agent's stop point, and its request is the
    // single one in the pending list.
    Assert.True(eastCar.waitForCrossroadPermission);
    Assert.Equal(eastAgent.vehicleStopPoint, eastCar.stopPoint);
    Assert.Single(crossroad.pendingRouteRequestList);

    // Single here also shows that only the northbound request stayed confirmed.
    crossroad.RemoveRoadRequest(crossroad.confirmedRouteRequestList.Single());
    // After the northbound route is removed, the waiting car is released between 2.9 and 3.1 s
    // later and the pending list empties.
    sim.Run("wait 2.9");
    Assert.True(eastCar.waitForCrossroadPermission);
    sim.Run("wait 0.2");
    Assert.False(eastCar.waitForCrossroadPermission);
    Assert.Empty(crossroad.pendingRouteRequestList);
  }

  [Fact]
  public void DecisionsFollowTheLightsTheFrontCarAndTheTurn()
  {
    Sim sim = AITrafficTests.WithoutWestTraffic();
    AICarStateController car = AITrafficTests.Car(200f, 100f, 90f);
    sim.Run("wait 0.1");
    var red = ScriptableObject.CreateInstance<AICarStateTransitionDecision_RedTrafficLightAhead>();
    var green = ScriptableObject.CreateInstance<AICarStateTransitionDecision_GreenTrafficLightAhead>();
    car.OnTrafficLightSwitch(TLColor.RED, TLColor.YELLOW);
    // Before trafficLightNumber is set, a switch to RED is not read as a red light ahead.
    Assert.False(red.Decide(car));
    // With number 1 the pairs passed give: (RED, YELLOW) red, not green; (YELLOW, GREEN) red;
    // (YELLOW, RED) not red; (GREEN, YELLOW) green.
    car.trafficLightNumber = 1;
    Assert.True(red.Decide(car));
    Assert.False(green.Decide(car));
    car.OnTrafficLightSwitch(TLColor.YELLOW, TLColor.GREEN);
    Assert.True(red.Decide(car));
    car.OnTrafficLightSwitch(TLColor.YELLOW, TLColor.RED);
    Assert.False(red.Decide(car));
    car.OnTrafficLightSwitch(TLColor.GREEN, TLColor.YELLOW);
    Assert.True(green.Decide(car));

    var frontStops = ScriptableObject.CreateInstance<AICarStateTransitionDecision_FrontCarStops>();
    // With no front vehicle the decision is false; it becomes true only while the front vehicle is
    // STOPPING or STANDING, not MOVING.
    Assert.False(frontStops.Decide(car));
    Vehicle front = new Vehicle { motion = Motion.MOVING };
    car.frontVehicle = front;
    Assert.False(frontStops.Decide(car));
    front.motion = Motion.STOPPING;
    Assert.True(frontStops.Decide(car));
    front.motion = Motion.STANDING;
    Assert.True(frontStops.Decide(car));
    car.frontVehicle = null;

    var mustTurn = ScriptableObject.CreateInstance<AICarStateTransitionDecision_MustTurn>();
    Vector3 p = car.transform.position;
    Assert.False(mustTurn.Decide(car));
    // A turn 20 ahead is not yet due; it becomes due once immediateStart and allowed are both set,
    // and a fresh turn 0.1 ahead or 3 behind is due at once.
    car.nextTurn = Build.QuarterTurn(p.x + 20f, p.z, 90f, 1, 6f);
    Assert.False(mustTurn.Decide(car));
    // immediateStart alone does not make the turn due while allowed is false.
    car.nextTurn.allowed = false;
    car.nextTurn.immediateStart = true;
    Assert.False(mustTurn.Decide(car));
    car.nextTurn.allowed = true;
    Assert.True(mustTurn.Decide(car));
    car.nextTurn = Build.QuarterTurn(p.x + 0.1f, p.z, 90f, 1, 6f);
    Assert.True(mustTurn.Decide(car));
    car.nextTurn = Build.QuarterTurn(p.x - 3f, p.z, 90f, 1, 6f);
    Assert.True(mustTurn.Decide(car));

    var turnComplete = ScriptableObject.CreateInstance<AICarStateTransitionDecision_TurnComplete>();
    // A car that is not turning counts as having completed its turn; StartTurning makes this
    // false.
    Assert.True(turnComplete.Decide(car));
    car.car.StartTurning(Build.QuarterTurn(p.x, p.z, 90f, 1, 6f));
    Assert.False(turnComplete.Decide(car));
    var permission = ScriptableObject.CreateInstance<AICarStateTransitionDecision_CrossroadPermissionGranted>();
    car.waitForCrossroadPermission = true;
    // While waitForCrossroadPermission is set, permission counts as not granted.
    Assert.False(permission.Decide(car));
  }

  [Fact]
  public void StatesChangeByTheirTransitionsAndTheMarkerKeepsTheState()
  {
    Sim sim = AITrafficTests.WithoutWestTraffic();
    AICarStateController car = AITrafficTests.Car(200f, 100f, 90f);
    sim.Run("wait 3");
    Assert.Equal("AICarState_MoveForward", AITrafficTests.State(car));
    // The stop point lies 15 ahead on the car's own line at z 100.
    float stopX = car.transform.position.x + 15f;
    car.trafficLightStopPoint = new Vector3(stopX, 0f, 100f);
    car.trafficLightNumber = 1;
    car.OnTrafficLightSwitch(TLColor.RED, TLColor.YELLOW);
    sim.Run("wait 0.02");
    Assert.Equal("AICarState_WaitForGreenTrafficLight", AITrafficTests.State(car));
    Assert.Equal(Motion.STOPPING, car.motion);
    sim.Run("wait 8");
    Assert.Equal(Motion.STANDING, car.motion);
    // The car comes to stand 2.2 to 2.6 short of the stop point.
    Assert.InRange(car.transform.position.x, stopX - 2.6f, stopX - 2.2f);
    car.OnTrafficLightSwitch(TLColor.GREEN, TLColor.YELLOW);
    sim.Run("wait 0.02");
    Assert.Equal("AICarState_MoveForward", AITrafficTests.State(car));
    car.waitForCrossroadPermission = true;
    sim.Run("wait 0.02");
    // Setting waitForCrossroadPermission alone moves the car into that state within one step.
    Assert.Equal("WaitForCrossroadPermission", AITrafficTests.State(car));
  }

  [Fact]
  public void EngineAcceleratesToItsSpeedAndStopsAfterTheGivenDistance()
  {
    new Sim().Run("wait 0.2\npress Return");
    // The engine runs on default characteristics from a fresh ScriptableObject instance.
    CarEngine engine = new CarEngine(ScriptableObject.CreateInstance<CarEngineCharacteristics>());
    engine.Start();
    Assert.Equal(Motion.ACCELERATING, engine.motion);
    float speed = 0f;
    for (int i = 0; i < 500; i++)
    {
      PlayerLoop.Step();
      speed = engine.speed;
    }
    Assert.Equal(Motion.MOVING, engine.motion);
    // After 500 frames the engine has left ACCELERATING and holds a speed of 7.0 to 7.15.
    Assert.InRange(speed, 7.0f, 7.15f);

    engine.StopAfterDistance(20f);
    float distance = 0f;
    for (int i = 0; i < 1000 && engine.motion != Motion.STANDING; i++)
    {
      PlayerLoop.Step();
      // Summing speed times frame time approximates the distance covered; the loop ends at
      // STANDING or after 1000 frames.
      distance += engine.speed * Time.deltaTime;
    }
    Assert.Equal(Motion.STANDING, engine.motion);
    // The stop must come within 0.5 of the 20 asked for.
    Assert.InRange(distance, 19.5f, 20.5f);

    engine.Accelerate();
    PlayerLoop.Step();
    Assert.True(engine.speed > 0f);
    engine.StopImmediately();
    // StopImmediately sets speed to 0 at once, without another frame.
    Assert.Equal(0f, engine.speed);
  }
}
