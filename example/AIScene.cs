// The Simulator scene's AI traffic: an eastbound road along z = 158 through the first
// crossroad's lights, a northbound road along x = 61.75 crossing it at a crossroad with
// priority agents, the NPC car prefab and its spawns, and a row of buildings.
using System;
using UnityEngine;
using static Build;

public static partial class Scenes
{
  // AI car states: MoveForward, Turn, WaitForGreenTrafficLight, WaitForFrontVehicle,
  // WaitForCrossroadPermission, and the plain "remain in state" marker
  public static (AICarState moveForward, AICarState remain) CarStates()
  {
    AICarState remain = ScriptableObject.CreateInstance<AICarState>();
    remain.name = "RemainInState";
    AICarState moveForward = ScriptableObject.CreateInstance<AICarState_MoveForward>();
    AICarState turn = ScriptableObject.CreateInstance<AICarState_Turn>();
    AICarState waitGreen = ScriptableObject.CreateInstance<AICarState_WaitForGreenTrafficLight>();
    AICarState waitFront = ScriptableObject.CreateInstance<AICarState_WaitForFrontVehicle>();
    AICarState waitPermission = ScriptableObject.CreateInstance<AICarState>();
    waitPermission.name = "WaitForCrossroadPermission";
    Func<AICarStateTransitionDecision, AICarState, AICarState, AICarStateTransition> to =
      (decision, whenTrue, whenFalse) => new AICarStateTransition { decision = decision, trueState = whenTrue, falseState = whenFalse };
    AICarStateTransitionDecision permission = ScriptableObject.CreateInstance<AICarStateTransitionDecision_CrossroadPermissionGranted>();
    AICarStateTransitionDecision frontStops = ScriptableObject.CreateInstance<AICarStateTransitionDecision_FrontCarStops>();
    moveForward.transitions = new[]
    {
      to(ScriptableObject.CreateInstance<AICarStateTransitionDecision_RedTrafficLightAhead>(), waitGreen, remain),
      to(frontStops, waitFront, remain),
      to(ScriptableObject.CreateInstance<AICarStateTransitionDecision_MustTurn>(), turn, remain),
      to(permission, remain, waitPermission)
    };
    waitGreen.transitions = new[] { to(ScriptableObject.CreateInstance<AICarStateTransitionDecision_GreenTrafficLightAhead>(), moveForward, remain) };
    waitFront.transitions = new[] { to(frontStops, remain, moveForward) };
    turn.transitions = new[] { to(ScriptableObject.CreateInstance<AICarStateTransitionDecision_TurnComplete>(), moveForward, remain) };
    waitPermission.transitions = new[] { to(permission, moveForward, remain) };
    return (moveForward, remain);
  }

  public static GameObject NPCCarPrefab()
  {
    var states = CarStates();
    GameObject car = GameObject.CreatePrefab("NPCCar");
    car.tag = "Car";
    car.Box(1.8f, 4.6f, true);
    car.AddComponent<Rigidbody>();
    car.Rend("car-body");
    car.Add<NPCCar>(("engineCharacteristics", ScriptableObject.CreateInstance<CarEngineCharacteristics>()));
    CarLights lights = car.GetComponent<CarLights>();
    foreach (var field in CarLamps(car))
      lights.Set(field.Item1, field.Item2);
    car.Add<AICarStateController>(("currentState", states.moveForward), ("remainInState", states.remain));
    car.AddComponent<CarRemover>();
    car.Add<CarColor>(("randomColor", true));
    foreach (float x in new[] { -0.8f, 0.8f })
      foreach (float z in new[] { -1.4f, 1.4f })
        Obj("Wheel", car.transform, x, z).AddComponent<CarCollection_WheelRotator>();
    return car;
  }

  private static TrafficControl_Agent Agent(string name, Transform crossroad, Vector3 entry, Vector3 exit, Vector3 stopPoint, float heading)
  {
    GameObject go = Obj(name, crossroad);
    var entryTrigger = Sensor(name + "Entry", entry.x, entry.z, 4f, 1f, null, go.transform);
    var exitTrigger = Sensor(name + "Exit", exit.x, exit.z, 4f, 1f, null, go.transform);
    foreach (var t in new[] { (entryTrigger, 0, entry), (exitTrigger, 1, exit) })
    {
      t.Item1.transform.position = t.Item3;
      t.Item1.transform.rotation = Quaternion.Euler(0f, heading, 0f);
      t.Item1.Add<TrafficControl_Agent_Trigger>(("_type", t.Item2));
    }
    // the vehicles announce their direction here, on a crossroad's approach
    if (crossroad != null)
    {
      TurnSensor announce = TurnSensor(name + "TurnSensor", entry.x, entry.z, heading, go.transform);
      announce.transform.position = entry + Quaternion.Euler(0f, heading, 0f) * new Vector3(0f, 0f, 6f);
      announce.ignoringPossible = true;
    }
    return go.Add<TrafficControl_Agent>(("_entry", entryTrigger.GetComponent<TrafficControl_Agent_Trigger>()),
      ("_exit", exitTrigger.GetComponent<TrafficControl_Agent_Trigger>()), ("vehicleStopPoint", stopPoint));
  }

  private static void AITraffic(TrafficLightController crossLight)
  {
    CarPrefabList prefabs = ScriptableObject.CreateAsset<CarPrefabList>(("list", new[] { NPCCarPrefab() }));

    // the eastbound road: cars go straight on or turn right (south) at the lights; a car whose
    // front has passed the stop point has left the lights' area
    Sensor("AITLArea", -39.05f, 158f, 43.9f, 3f).Add<TLAreaSensorController>(("carStopPoint", V(-13f, 158f)), ("tlNumber", 1),
      ("trafficLightController", crossLight));
    TurnSensor beforeLights = TurnSensor("AITurnSensor", -40f, 158f, 90f);
    beforeLights.ignoringPossible = true;
    beforeLights.rightTurn = QuarterTurn(-12f, 158f, 90f, 1, 6f);
    // the lane to the lights keeps its cars in a queue: entered before the lights' area, left past the stop point
    Agent("AgentLightsEastbound", null, V(-65f, 158f), V(-12f, 158f), V(-13f, 158f), 90f);
    GameObject west = Obj("CarSpawnWest", null, -120f, 158f);
    west.Add<CarSpawn>(("_spawnNumber", 5), ("_spawnOnStart", true), ("spawnPointList", new[] { Obj("SpawnPoint", west.transform, 0f, 0f, 90f).transform }),
      ("carList", prefabs), ("initialDelay", 1), ("minSpawnDelay", 3), ("maxSpawnDelay", 4));

    // the northbound road, its cars spawned when the player passes the start
    GameObject south = Sensor("CarSpawnSouth", 0f, 20f, 8f, 1f);
    south.Add<CarSpawn>(("_spawnNumber", 3), ("_spawnOnPlayer", true), ("spawnPointList", new[] { Obj("SpawnPoint", null, 61.75f, 60f).transform }),
      ("carList", prefabs), ("minSpawnDelay", 6), ("maxSpawnDelay", 6));

    // the crossroad of the two roads: the northbound road has priority
    GameObject crossroad = Obj("AICrossroad", null, 61.75f, 158f);
    TrafficControl_Agent east = Agent("AgentEastbound", crossroad.transform, V(30f, 158f), V(68f, 158f), V(56f, 158f), 90f);
    TrafficControl_Agent north = Agent("AgentNorthbound", crossroad.transform, V(61.75f, 120f), V(61.75f, 166f), V(61.75f, 152f), 0f);
    TrafficControl_Crossroad_Route northStraight = Obj("RouteNorthbound", crossroad.transform).Add<TrafficControl_Crossroad_Route>(
      ("start", north), ("end", north), ("higherPriorityRoutes", new TrafficControl_Crossroad_Route[0]));
    TrafficControl_Crossroad_Route eastStraight = Obj("RouteEastbound", crossroad.transform).Add<TrafficControl_Crossroad_Route>(
      ("start", east), ("end", east), ("higherPriorityRoutes", new[] { northStraight }));
    foreach (var agent in new[] { (east, eastStraight), (north, northStraight) })
      agent.Item1.Set("_straightRoute", agent.Item2).Set("_leftTurnRoute", agent.Item2).Set("_rightTurnRoute", agent.Item2);
    crossroad.Add<TrafficControl_Crossroad>(("_agentList", new[] { east, north }));

    // buildings that hide the northbound road's far part from the player's route
    GameObject buildings = Obj("Buildings", null, 47.5f, 400f, 0f, "Building");
    buildings.Box(15f, 400f, false);
  }
}
