// Scene 1 when `classic` is given: the classic player car on a road north along x = 0, and
// classic traffic on an eastbound two-lane road along z = 300 (westbound lane z = 307) through
// traffic lights, a T crossroad (x = 100), a stop-sign crossroad (x = 250) and a roundabout
// (x = 400), with the side roads that meet them.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
  public static CarController ClassicCar(string name, float x, float z, float heading, float force = 5f)
  {
    GameObject go = Obj(name, null, x, z, heading, "Car");
    go.Box(1.8f, 4.6f, true);
    go.AddComponent<Rigidbody>();
    return go.Add<CarController>(CarLamps(go)).Set("currentEngineForceLimit", force).Set("maxEngineForce", force);
  }

  // a car's five lamps and their two materials, as CarController and CarLights name them
  private static (string, object)[] CarLamps(GameObject car)
  {
    Func<string, Renderer> lamp = part => Obj(part, car.transform).Rend("lights-off");
    return new (string, object)[]
    {
      ("lightStop", lamp("LightStop")), ("lightTurnLeftFront", lamp("LightTurnLeftFront")), ("lightTurnLeftBack", lamp("LightTurnLeftBack")),
      ("lightTurnRightFront", lamp("LightTurnRightFront")), ("lightTurnRightBack", lamp("LightTurnRightBack")),
      ("materialLightsOff", new Material("lights-off")), ("materialLightsOn", new Material("lights-on"))
    };
  }

  private static TCAreaSensorController Lane(string name, float x, float z, float heading, float length, RoadDirection direction,
    CrossroadController crossroad = null)
  {
    GameObject go = Sensor(name, x, z, 3f, length);
    go.transform.rotation = Quaternion.Euler(0f, heading, 0f);
    return go.Add<TCAreaSensorController>(("roadDirection", direction), ("crossroadController", crossroad));
  }

  private static GameObject ClassicSensor(string name, float x, float z, float heading, string tag, float width = 10f)
  {
    GameObject go = Sensor(name, x, z, width, 1f, tag);
    go.transform.rotation = Quaternion.Euler(0f, heading, 0f);
    return go;
  }

  private static T Crossroad<T>(string name, float x, float z, float size) where T : CrossroadController
  {
    GameObject go = Obj(name, null, x, z, 0f, "CrossroadController");
    go.Box(size, size, true);
    return go.AddComponent<T>();
  }

  public static void Classic()
  {
    Common c = CommonObjects();

    GameObject player = Obj("ClassicPlayerCar", null, 0f, 0f, 0f, "Player");
    player.Box(1.8f, 4.6f, true);
    player.AddComponent<Rigidbody>();
    player.Add<PlayerController>(("infoPanel", Text("InfoPanel", c.canvas)), ("logger", c.logger));

    // the player's road: a lane change, a crossroad with turns to the left and right, a bend to the right
    ClassicSensor("ChangeLineSensor", 0f, 50f, 0f, "ChangeLineSensor").Add<ChangeLineSensorController>(("direction", Direction.LEFT));
    ClassicSensor("TurnSensor", 0f, 100f, 0f, "TurnSensor").Add<TurnSensorController>(("leftTurnPossible", true),
      ("leftTurnAngle", 270f), ("leftTurnX", -10f), ("leftTurnY", 120f), ("startLeftTurnDist", 14.14f), ("rightTurnPossible", true),
      ("rightTurnAngle", 90f), ("rightTurnX", 10f), ("rightTurnY", 120f), ("startRightTurnDist", 14.14f));
    ClassicSensor("BendSensor", 0f, 180f, 0f, "TurnSensor").Add<TurnSensorController>(("obligatoryTurnPossible", true),
      ("obligatoryTurnAngle", 90f), ("obligatoryTurnX", 10f), ("obligatoryTurnY", 200f), ("startObligatoryTurnDist", 14.14f));

    // traffic on the eastbound road: lights, then a slow car and a faster one that may overtake it
    TrafficLightSwitchController lights = TrafficLightSet(-40f, 300f, 30f);
    Sensor("TLArea", -80f, 300f, 3f, 56f).Add<TLAreaSensorController>(("carStopPoint", V(-52f, 300f)), ("tlNumber", 1),
      ("trafficLightController", lights.Get<TrafficLightController>("trafficLightC2C3"))).transform.rotation = Quaternion.Euler(0f, 90f, 0f);
    ClassicCar("CarAtLights", -140f, 300f, 90f);
    CarController slow = ClassicCar("SlowCar", -20f, 300f, 90f, 2f);
    CarController fast = ClassicCar("FastCar", -55f, 300f, 90f);
    ClassicSensor("OvertakeSensor", -50f, 300f, 90f, "ChangeLineSensor", 3f).Add<ChangeLineSensorController>(
      ("direction", Direction.LEFT), ("angle", 90f));

    // the T crossroad: the secondary road from the south gives way to the main road
    TCrossoradController t = Crossroad<TCrossoradController>("TCrossroad", 100f, 300f, 30f);
    TCAreaSensorController laneA = Lane("MainRoad1", 20f, 300f, 90f, 150f, RoadDirection.RIGTH, t);
    TCAreaSensorController laneB = Lane("MainRoad1Left", 20f, 303.6f, 90f, 150f, RoadDirection.RIGTH);
    laneA.adjacentTCAreaSensorController = laneB;
    laneB.adjacentTCAreaSensorController = laneA;
    t.Set("mainRoad1", laneA).Set("mainRoad2", Lane("MainRoad2", 140f, 307f, 270f, 70f, RoadDirection.LEFT, t))
      .Set("secondaryRoad", Lane("SecondaryRoad", 96f, 250f, 0f, 70f, RoadDirection.UP, t))
      .Set("mainRoad1StopPoint", V(90f, 300f)).Set("mainRoad2StopPoint", V(110f, 307f)).Set("secondaryRoadStopPoint", V(96f, 291f));
    ClassicSensor("SecondaryTurnSensor", 96f, 255f, 0f, "TurnSensor", 3f).Add<TurnSensorController>(("ignoringPossible", false),
      ("leftTurnPossible", true), ("leftTurnAngle", 270f), ("leftTurnX", 88f), ("leftTurnY", 307f), ("startLeftTurnDist", 11.31f),
      ("rightTurnPossible", true), ("rightTurnAngle", 90f), ("rightTurnX", 104f), ("rightTurnY", 300f), ("startRightTurnDist", 11.31f));
    ClassicSensor("MainRoad2TurnSensor", 125f, 307f, 270f, "TurnSensor", 3f).Add<TurnSensorController>(("leftTurnPossible", true),
      ("leftTurnAngle", 180f), ("leftTurnX", 92f), ("leftTurnY", 300f), ("startLeftTurnDist", 9.9f));
    CarController secondary = ClassicCar("SecondaryRoadCar", 96f, 225f, 0f, 0f);

    // the stop-sign crossroad: the side roads stop at their sign, then wait for the priority road
    StopSignCrossoradController stop = Crossroad<StopSignCrossoradController>("StopSignCrossroad", 250f, 303f, 24f);
    stop.priorityRoad1StopPoint = V(240f, 300f);
    stop.priorityRoad2StopPoint = V(260f, 307f);
    stop.stopRoad1StopPoint = V(246f, 293f);
    stop.stopRoad2StopPoint = V(254f, 313f);
    stop.Set("priorityRoad1", Lane("PriorityRoad1", 212f, 300f, 90f, 60f, RoadDirection.RIGTH, stop))
      .Set("priorityRoad2", Lane("PriorityRoad2", 290f, 307f, 270f, 60f, RoadDirection.LEFT, stop))
      .Set("stopRoad1", Lane("StopRoad1", 246f, 255f, 0f, 70f, RoadDirection.UP, stop))
      .Set("stopRoad2", Lane("StopRoad2", 254f, 350f, 180f, 70f, RoadDirection.DOWN, stop));
    ClassicSensor("StopSign1", 246f, 265f, 0f, "StopSignSensor", 3f).Add<StopSignSensorController>(("stopPoint", V(246f, 270f)));
    ClassicSensor("StopSign2", 254f, 340f, 180f, "StopSignSensor", 3f).Add<StopSignSensorController>(("stopPoint", V(254f, 335f)));
    CarController stopCar1 = ClassicCar("StopRoadCar1", 246f, 225f, 0f, 0f);
    CarController stopCar2 = ClassicCar("StopRoadCar2", 254f, 380f, 180f, 0f);

    // the roundabout: a car entering from the south gives way to the traffic in the ring on its left
    GameObject ring = Obj("Roundabout", null, 400f, 303f);
    RoundaboutCrossroadController roundabout = ring.AddComponent<RoundaboutCrossroadController>();
    Vector3[] stopPoints = { V(398f, 318f), V(385f, 300f), V(402f, 288f), V(415f, 307f) };
    Vector3[] areas = { V(408f, 312f), V(396f, 308f), V(396f, 298f), V(404f, 294f) };
    Vector3[] sensors = { V(398f, 334f), V(369f, 300f), V(402f, 272f), V(431f, 307f) };
    float[] headings = { 180f, 90f, 0f, 270f };
    var areaList = new RoundaboutAreaSensorController[4];
    for (int i = 0; i < 4; i++)
    {
      areaList[i] = Sensor("RingArea" + i, areas[i].x, areas[i].z, 8f, 8f).Add<RoundaboutAreaSensorController>(
        ("crossroadController", roundabout), ("index", i));
      GameObject approach = Sensor("RingSensor" + i, sensors[i].x, sensors[i].z, 3f, 26f);
      approach.transform.rotation = Quaternion.Euler(0f, headings[i], 0f);
      approach.Add<RoundaboutSensorController>(("crossroadController", roundabout), ("index", i));
    }
    roundabout.Set("roadStopPoint", stopPoints).Set("areaList", areaList);
    CarController ringCar = ClassicCar("RoundaboutCar", 402f, 215f, 0f, 0f);
    CarController ringTraffic = ClassicCar("RingTrafficCar", 335f, 300f, 90f, 0f);

    // the waiting cars start when the player passes
    Sensor("StartCarsSensor", 0f, 10f, 8f, 1f).Add<StartCarsSensorController>(("cars", new[] { secondary, stopCar1, stopCar2, ringCar, ringTraffic }));
  }
}
