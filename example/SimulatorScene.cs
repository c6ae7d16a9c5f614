// Scene 1, Simulator: the player's car with its dashboard on a town route running north along
// x = 0 from z = 0, turning right at z = 400 onto an eastward road with the parking place.
using System;
using UnityEngine;
using static Build;

public static partial class Scenes
{
  /// <summary>
  /// Builds the scene in dependency order: CommonObjects comes first because the car, sensors and
  /// scoring all take its logger, dispatcher or game controller, and TrafficLights runs before
  /// Pedestrians because the two pedestrian lights it returns are passed straight in.
  /// </summary>
  public static void Simulator()
  {
    Common c = CommonObjects();
    PlayerCar player = PlayerCarWithDashboard(c);
    c.gameController.Set("playerController", player);
    // Centred at z = 200, halfway along the northbound stretch from z = 0 to the bend at z = 400.
    Obj("Road", null, 0f, 200f).Rend("asphalt");
    RoadSensors(c.logger);
    RouteScoring(c.logger);
    Pedestrians(c.logger, TrafficLights());
    TerrainSensors(c.gameController);
  }

  // places whose terrain scenes are not loaded at the start
  private static void TerrainSensors(GameController gameController)
  {
    // Sits at z = 65 on the northbound road; it loads the STOP_SIGN place and unloads
    // CROSSROAD_H1V1.
    Sensor("SceneLoadSensor", 0f, 65f, 8f, 1f).Add<SceneLoadSensorController>(("gameController", gameController),
      ("loadScenePlace", SceneLoadPlace.STOP_SIGN), ("unloadScenePlace", SceneLoadPlace.CROSSROAD_H1V1));
    // At (120, 410) on the eastward road, so it is turned 90 degrees to lie across that road like
    // the other sensors placed off x = 0; it loads CROSSROAD_H1V1 and unloads CROSSROAD_H3V6 with
    // forceToStop set.
    GameObject forced = Sensor("SceneLoadSensorForcedStop", 120f, 410f, 8f, 1f);
    forced.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
    forced.Add<SceneLoadSensorController>(("gameController", gameController), ("forceToStop", true),
      ("loadScenePlace", SceneLoadPlace.CROSSROAD_H1V1), ("unloadScenePlace", SceneLoadPlace.CROSSROAD_H3V6));
  }

  /// <summary>
  /// Every dashboard part shares the one engine asset, dispatcher and logger, and is a child of the
  /// car transform so it moves with the car; Snapshot looks these children up by the exact names
  /// given here, so a rename must be made in both places.
  /// </summary>
  private static PlayerCar PlayerCarWithDashboard(Common c)
  {
    PlayerInputEventDispatcher dispatcher = c.dispatcher;
    ScoreEventLogger logger = c.logger;
    // A single engine asset created here is handed to the car and to every lamp, display and gauge
    // below, so they all read the same engine state.
    PlayerCarEngine engine = ScriptableObject.CreateAsset<PlayerCarEngine>(("dispatcher", dispatcher), ("logger", logger));

    GameObject car = Obj("PlayerCar", null, 0f, 0f, 0f, "Player");
    car.Box(1.8f, 4.6f, true);
    car.AddComponent<Rigidbody>();
    PlayerCar player = car.Add<PlayerCar>(("engine", engine), ("logger", logger));
    car.Add<PlayerInputManager>(("dispatcher", dispatcher));
    Transform t = car.transform;

    Obj("EngineStateLamp", t).Add<EngineStateIndicator>(("engine", engine)).gameObject.Rend("engine-state");
    GameObject mode = Obj("EngineModeDisplay", t);
    mode.Rend("engine-mode");
    mode.Add<EngineModeIndicator>(("engine", engine), ("driveTexture", new Texture("drive")),
      ("parkTexture", new Texture("park")), ("backwardsTexture", new Texture("backwards")));
    GameObject gauges = Obj("Gauges", t);
    gauges.Rend("gauges");
    GameObject speedo = Obj("SpeedometerIndex", gauges.transform);
    speedo.Rend("speedometer-index");
    speedo.Add<SpeedometerIndex>(("engine", engine));
    // TachometerIndex gets no renderer or component; Gauges receives that bare object, and
    // Snapshot reads only its z rotation.
    gauges.Add<Gauges>(("engine", engine), ("tachometerIndex", Obj("TachometerIndex", gauges.transform)), ("speedometerIndex", speedo));
    Obj("HandbrakeLamp", t).Add<HandbrakeIndicator>(("engine", engine), ("logger", logger)).gameObject.Rend("handbrake");
    Obj("HeadlightLamp", t).Add<HeadLightIndicator>(("dispatcher", dispatcher), ("logger", logger)).gameObject.Rend("headlight");
    Obj("SeatbeltLamp", t).Add<SeatbeltIndicator>(("dispatcher", dispatcher), ("logger", logger)).gameObject.Rend("seatbelt");
    Material blinkerOff = new Material("blinker-off");
    // Both blinker renderers start with the blinker-off material, and the controller gets the off
    // and on materials to swap; Snapshot reports the current material names.
    Obj("Blinkers", t).Add<BlinkerIndicatorController>(("leftBlinkerRenderer", Obj("LeftBlinker", t).Rend("blinker-off")),
      ("rightBlinkerRenderer", Obj("RightBlinker", t).Rend("blinker-off")), ("blinkerOffMat", blinkerOff),
      ("blinkerOnMat", new Material("blinker-on")), ("dispatcher", dispatcher), ("scoreEventLogger", logger));
    GameObject arrow = Obj("Arrow", t);
    arrow.Add<ArrowIndicatorController>(("logger", logger), ("carTransform", t), ("forwardMaterial", new Material("arrow-forward")),
      ("leftTurnMaterial", new Material("arrow-left")), ("rightturnMaterial", new Material("arrow-right")), ("renderer", arrow.Rend("arrow")));
    Obj("SteeringWheel", t).Add<SteeringWheelController>(("playerCar", player));

    GameObject camera = Obj("MainCamera", t);
    camera.AddComponent<Camera>();
    camera.Add<MainCameraController>(("carTransform", t), ("dispatcher", dispatcher), ("scoreEventLogger", logger));

    Material muted = new Material("mirror-muted"), reflection = new Material("mirror-reflection");
    GameObject leftCamera = Obj("LeftMirrorCamera", t);
    // Both mirror cameras start inactive; Snapshot reports each one's activeSelf as on or off.
    leftCamera.SetActive(false);
    leftCamera.AddComponent<Camera>();
    leftCamera.AddComponent<LeftMirrorCameraController>();
    GameObject rearCamera = Obj("RearMirrorCamera", t);
    rearCamera.SetActive(false);
    rearCamera.AddComponent<Camera>();
    rearCamera.AddComponent<RearViewMirrorCameraController>();
    string[] mirrors = { "LeftMirror", "RearViewMirror", "RightMirror" };
    // Traced per index: 0 is LeftMirror with the left camera and type 0; 1 is RearViewMirror with
    // the rear camera and type 2; 2 is RightMirror, which also uses the rear camera, with type 1
    // and secondMirror true.
    for (int i = 0; i < mirrors.Length; i++)
    {
      GameObject mirror = Obj(mirrors[i], t);
      mirror.Rend("mirror-muted");
      mirror.Add<CarMirrorController>(("gameController", c.gameController), ("maxFPS", 30f),
        ("mirrorCamera", i == 0 ? leftCamera : rearCamera), ("mutedMaterial", muted), ("reflectionMaterial", reflection),
        ("secondMirror", i == 2), ("type", i == 0 ? 0 : i == 1 ? 2 : 1));
    }
    return player;
  }

  // the sensors that the player car reacts to, in route order
  private static void RoadSensors(ScoreEventLogger logger)
  {
    // The first sensor on the route, at z = 15.
    Sensor("MessageSensor", 0f, 15f, 8f, 2f).Add<MessageSensorController>(("message", TutorMessage.BEFORE1TL), ("waitForPreviousMessageEnd", true));

    // two parallel lanes: LeftArrow / RightArrow change between them
    TurnSensor laneA = TurnSensor("LaneRightSensor", 0f, 55f, 0f);
    // The left lane runs 3.5 left of the right lane, at x = -3.5.
    TurnSensor laneB = TurnSensor("LaneLeftSensor", -3.5f, 55f, 0f);
    // from z 200 one lane goes on: the right lane straight, the left one merging into it
    laneA.obligatoryTurn = Turn(0f, V(0f, 200f), V(0f, 213f), V(0f, 227f), V(0f, 240f));
    laneB.obligatoryTurn = Turn(0f, V(-3.5f, 200f), V(-3.5f, 220f), V(0f, 220f), V(0f, 240f));
    // The two links point at each other, so each lane sensor can reach the other one.
    laneA.leftLane = laneB;
    laneB.rightLane = laneA;

    // At z = 80 this sets the variable MaxEngineForce to 4.
    Sensor("SpeedLimitSensor", 0f, 80f, 10f, 2f, "ChangeVarValueSensor").Add<ChangeVarValueSensor>(
      ("variable", ChangeVarValueSensor.Variable.MaxEngineForce), ("value", 4f));
    // Stands in the left lane (x = -3.5) at z = 120.
    Obj("StandingPedestrian", null, -3.5f, 120f, 0f, "Pedestrian").Box(0.6f, 0.6f, false);

    // a crossroad whose left and right turns lead off the road
    TurnSensor crossroad = TurnSensor("CrossroadSensor", 0f, 245f, 0f);
    // The two turns differ only in the sign, -1 for leftTurn and 1 for rightTurn, and both start
    // at z = 255, 10 past the sensor.
    crossroad.leftTurn = QuarterTurn(0f, 255f, 0f, -1, 10f);
    crossroad.rightTurn = QuarterTurn(0f, 255f, 0f, 1, 10f);
    // Moves the first control point of the crossroad's obligatory turn to (0, 255); it needs the
    // turn that TurnSensor created on the line above.
    crossroad.obligatoryTurn.controlPointList[0] = V(0f, 255f);
    // One sensor on each side street, at x = -30 and x = 30, z = 265; both pass position (0, 275)
    // and a zero rotation.
    foreach (float x in new[] { -30f, 30f })
      Sensor("OffRoadSensor", x, 265f, 2f, 10f, "OffRoadSensor").Add<OffRoadSensor>(("position", V(0f, 275f)), ("rotation", Vector3.zero));

    // the road turns right onto the eastward road
    TurnSensor bend = TurnSensor("BendSensor", 0f, 390f, 0f);
    // Uses sign 1, the same as the crossroad's rightTurn, for the right-hand bend at z = 400.
    bend.obligatoryTurn = QuarterTurn(0f, 400f, 0f, 1, 10f);
    // Faces heading 90 on the eastward road at x = 150, past the parking place at x = 60 and the
    // forced-stop sensor at x = 120.
    Obj("StandingCar", null, 150f, 410f, 90f, "Car").Box(1.8f, 4.6f, false);
  }

  // the route's parts for the score logger, switched in order along the route
  private static void RouteScoring(ScoreEventLogger logger)
  {
    (ScoreEventSequenceType, float)[] parts =
    {
      (ScoreEventSequenceType.ErsteAmpel, 40f), (ScoreEventSequenceType.Seitenstrasse1, 170f),
      (ScoreEventSequenceType.StopSignal, 190f), (ScoreEventSequenceType.Kreuzung, 220f),
      (ScoreEventSequenceType.Kreisvortritt, 280f), (ScoreEventSequenceType.Seitenstrasse2, 310f),
      (ScoreEventSequenceType.ZweiteAmpel, 320f), (ScoreEventSequenceType.Parkieren, 360f)
    };
    // Every switch z lies between 40 and 360 on x = 0, so these sensors need no rotation; they
    // come in route order, so the player crosses them one after another.
    foreach (var part in parts)
      Sensor("Switch" + part.Item1, 0f, part.Item2, 12f, 1f).Add<EventSequenceSwitchSensorController>(
        ("eventSequenceType", part.Item1), ("logger", logger));
    (ScoreEventSequenceType, float, float)[] criticalPoints =
    {
      (ScoreEventSequenceType.Start, 0f, 30f), (ScoreEventSequenceType.ErsteAmpel, 0f, 168f),
      (ScoreEventSequenceType.StopSignal, 0f, 210f), (ScoreEventSequenceType.Kreisvortritt, 0f, 290f),
      (ScoreEventSequenceType.Kreisvortritt, 0f, 300f), (ScoreEventSequenceType.ZweiteAmpel, 0f, 345f),
      (ScoreEventSequenceType.Parkieren, 30f, 410f)
    };
    // Kreisvortritt appears twice, at z 290 and z 300, so that sequence has two critical points.
    foreach (var point in criticalPoints)
    {
      GameObject sensor = Sensor("CriticalPoint" + point.Item1, point.Item2, point.Item3, 12f, 1f);
      // A nonzero x marks a point on the eastward road, here only Parkieren at (30, 410), which
      // gets turned 90 degrees to lie across that road.
      if (point.Item2 != 0f)
        sensor.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
      sensor.Add<EventSensorController>(("eventSequenceType", point.Item1),
        ("scoreEventType", ScoreEventType.PASS_BY_CRITICAL_POINT), ("logger", logger), ("triggerEnityTag", "Player"));
    }
    // The parking object carries two controllers, an EventSensorController and a
    // WaitForParkingSensor, both logging to the same logger.
    GameObject parking = Sensor("ParkingPlace", 60f, 410f, 3f, 12f);
    parking.Add<EventSensorController>(("eventSequenceType", ScoreEventSequenceType.Parkieren),
      ("scoreEventType", ScoreEventType.WAIT_FOR_PARKING), ("logger", logger), ("triggerEnityTag", "Player"));
    parking.Add<WaitForParkingSensor>(("logger", logger));
  }
}
