// The Simulator scene's first crossroad: the cross street runs along z = 160 over the
// player's road, with its traffic lights and the pedestrians' crossing at z = 151.
using System;
using UnityEngine;
using UnityEngine.AI;
using static Build;

public static partial class Scenes
{
  /// <summary>
  /// A double light gets a second set of red, yellow and green lenses, named with a 2, in addition
  /// to the first set; a single light gets only red1, yellow1 and green1.
  /// </summary>
  private static TrafficLightController Light(string name, float x, float z, bool isDouble, int pedestrianTLNumber = 0)
  {
    GameObject go = Obj(name, null, x, z);
    var fields = new System.Collections.Generic.List<(string, object)> { ("isDouble", isDouble), ("pedestrianTLNumber", pedestrianTLNumber) };
    foreach (string lamp in isDouble ? new[] { "red", "yellow", "green" } : new string[0])
      fields.Add((lamp + "Lense2Renderer", Obj(lamp + "2", go.transform).Rend("lamp")));
    foreach (string lamp in new[] { "red", "yellow", "green" })
      fields.Add((lamp + "Lense1Renderer", Obj(lamp + "1", go.transform).Rend("lamp")));
    return go.Add<TrafficLightController>(fields.ToArray());
  }

  /// <summary>
  /// Car lights 1 and 4 both take c1, and lights 2, 3, 5 and 6 all take the cross colour.
  /// </summary>
  private static TrafficLightStateList.TrafficLightState Phase(float duration, TLColor c1, TLColor cross, TLColor p13, TLColor p24)
  {
    return new TrafficLightStateList.TrafficLightState
    {
      duration = duration, car_1 = c1, car_2 = cross, car_3 = cross, car_4 = c1, car_5 = cross, car_6 = cross,
      pedestrian_1_3 = p13, pedestrian_2_4 = p24
    };
  }

  // the ten lights of a crossroad at (x, z), and their switch on the player's road at switchZ
  private static TrafficLightSwitchController TrafficLightSet(float x, float z, float switchZ)
  {
    const TLColor R = TLColor.RED, Y = TLColor.YELLOW, G = TLColor.GREEN;
    // One cycle lasts 6+2+1+6+2+1 = 18 s: 6 s with the cross street and pedestrians 1/3 green, a
    // yellow change to car light 1, then 6 s with light 1 and pedestrians 2/4 green, and a yellow
    // change back.
    TrafficLightStateList cycle = ScriptableObject.CreateAsset<TrafficLightStateList>(("_stateList", new[]
    {
      Phase(6f, R, G, G, R), Phase(2f, R, Y, R, R), Phase(1f, Y, R, R, R),
      Phase(6f, G, R, R, G), Phase(2f, Y, R, R, R), Phase(1f, R, Y, R, R)
    }));
    // For the crossroad at (0, 160), C1P3 stands at (3, 148), level with the player's stop point
    // at z = 148.
    TrafficLightController c1p3 = Light("C1P3", x + 3f, z - 12f, true, 2);
    GameObject blinking = Obj("BlinkingArrow", c1p3.transform);
    // The blinking arrow hangs under C1P3 and is tied to light number 1 while that light shows
    // red.
    c1p3.blinkingTL = blinking.Add<BlinkingTrafficLightController>(("lenseRenderer", blinking.Rend("lamp")),
      ("parentTLColor", TLColor.RED), ("parentTLNumber", 1));
    GameObject area = Sensor("TrafficLightSwitch", 0f, switchZ, 4f, 4f);
    return area.Add<TrafficLightSwitchController>(("trafficLightC1P3", c1p3), ("trafficLightC2C3", Light("C2C3", x - 12f, z - 3f, true)),
      ("trafficLightC4P1", Light("C4P1", x - 3f, z + 12f, true, 2)), ("trafficLightC5C6", Light("C5C6", x + 12f, z + 3f, true)),
      ("trafficLightP1", Light("P1", x - 7f, z - 9f, false, 1)), ("trafficLightP2L", Light("P2L", x - 9f, z + 6f, false, 1)),
      ("trafficLightP2R", Light("P2R", x + 9f, z + 6f, false, 1)), ("trafficLightP3", Light("P3", x + 7f, z - 9f, false, 1)),
      ("trafficLightP4L", Light("P4L", x - 9f, z - 6f, false, 1)), ("trafficLightP4R", Light("P4R", x + 9f, z - 6f, false, 1)),
      ("_stateList", cycle));
  }

  private static (TrafficLightController, TrafficLightController) TrafficLights()
  {
    // The crossroad is centred at (0, 160), and its switch sits on the player's road at z = 100,
    // 60 before the centre.
    TrafficLightSwitchController lights = TrafficLightSet(0f, 160f, 100f);
    TrafficLightController c1p3 = lights.Get<TrafficLightController>("trafficLightC1P3");

    // the player's approaches: the first light, and the second one (ZweiteAmpel) on car light 4
    Sensor("TLArea", 0f, 129f, 4f, 38f).Add<TLAreaSensorController>(("carStopPoint", V(0f, 148f)), ("tlNumber", 1), ("trafficLightController", c1p3));
    // The second approach reuses this crossroad's C4P1, so the stop at z = 332 follows car light
    // 4, which shares light 1's colours in every phase.
    Sensor("TLArea2", 0f, 327f, 4f, 10f).Add<TLAreaSensorController>(("carStopPoint", V(0f, 332f)), ("tlNumber", 1),
      ("trafficLightController", lights.Get<TrafficLightController>("trafficLightC4P1")));
    AITraffic(lights.Get<TrafficLightController>("trafficLightC2C3"));
    return (lights.Get<TrafficLightController>("trafficLightP1"), lights.Get<TrafficLightController>("trafficLightP3"));
  }

  private static void Pedestrians(ScoreEventLogger logger, (TrafficLightController, TrafficLightController) lights)
  {
    Transform west = Obj("WayPointWest", null, -8f, 151f, 0f, "WayPoint").transform;
    Transform east = Obj("WayPointEast", null, 8f, 151f, 0f, "WayPoint").transform;
    // P1 is paired with the east waypoint and P3 with the west one; each is tagged TrafficLight
    // and given a 3 by 3 box.
    foreach (var light in new[] { (lights.Item1, east), (lights.Item2, west) })
    {
      GameObject go = light.Item1.gameObject;
      go.tag = "TrafficLight";
      go.Box(3f, 3f, true);
      go.Add<PedestrianTrafficLightController>(("wayPoint", light.Item2));
    }
    // Starts at x = -12 on the z = 151 crossing and walks from the west waypoint (-8) to the east
    // one (8).
    Pedestrian("Pedestrian1", -12f, 151f, west, east);
    Transform w2 = Obj("WayPointWest2", null, -8f, 338f, 0f, "WayPoint").transform;
    Transform e2 = Obj("WayPointEast2", null, 8f, 338f, 0f, "WayPoint").transform;
    // Walks from x = 12 at z = 338, 6 past the second stop point, from east to west across x = 0,
    // where the PedestrianPassedBy sensor waits for objects tagged Pedestrian.
    Pedestrian("Pedestrian2", 12f, 338f, e2, w2);
    GameObject passed = Sensor("PedestrianPassedBy", 0f, 338f, 1f, 3f);
    passed.Add<EventSensorController>(("eventSequenceType", ScoreEventSequenceType.ZweiteAmpel),
      ("scoreEventType", ScoreEventType.PEDESTRIAN_PASSED_BY), ("logger", logger), ("triggerEnityTag", "Pedestrian"));
  }

  private static void Pedestrian(string name, float x, float z, Transform from, Transform to)
  {
    GameObject go = Obj(name, null, x, z, 0f, "Pedestrian");
    go.Box(0.6f, 0.6f, false);
    go.AddComponent<Rigidbody>();
    go.AddComponent<Animation>();
    go.AddComponent<NavMeshAgent>().stoppingDistance = 0.5f;
    go.Add<PedestrianController>(("wayPoints", new[] { from, to }), ("walkingSpeed", 1.5f));
  }
}
