// Jobs 5 to 8: driving the player car, its turns and lane changes, the dashboard, looking around.
using System;
using UnityEngine;
using Xunit;

public class DrivingTests
{
  [Fact]
  public void CarDrivesForwardBrakesToAStopAndReverses()
  {
    Sim sim = new Sim().Drive().Run("hold UpArrow\nwait 5");
    Assert.True(sim.Position().z > 10f);
    // With no steering input x stays exactly 0.
    Assert.Equal(0f, sim.Position().x);
    Assert.Equal(EngineMode.DRIVE, sim.Engine().mode);
    sim.Run("release UpArrow\nhold DownArrow\nwait 3\nrelease DownArrow");
    // DownArrow held for 3 s brings the car to a standstill.
    Assert.Equal(Motion.STANDING, sim.Engine().motion);
    float z = sim.Position().z;
    sim.Run("press R\nhold UpArrow\nwait 2\nrelease UpArrow");
    // After R, holding UpArrow for 2 s moves the car more than 1 unit back.
    Assert.True(sim.Position().z < z - 1f);
  }

  [Fact]
  public void EngineStartsInParkOnlyModesNeedTheEngineAndTheHandbrakeHolds()
  {
    Sim sim = new Sim().Run("wait 0.2\npress S");
    // S pressed before Return leaves the engine stopped.
    Assert.Equal(EngineState.STOPPED, sim.Engine().state);
    sim.Run("press Return\npress D");
    // D with the engine stopped leaves the mode in PARK.
    Assert.Equal(EngineMode.PARK, sim.Engine().mode);
    sim.Run("press S\npress D\npress S");
    Assert.Equal(EngineState.STARTED, sim.Engine().state);
    Assert.Equal(EngineMode.DRIVE, sim.Engine().mode);
    sim.Run("hold UpArrow\nwait 2");
    // With the handbrake still on, UpArrow leaves the car at the origin; after H it moves off.
    Assert.Equal(Vector3.zero, sim.Position());
    sim.Run("press H\nwait 2");
    Assert.True(sim.Position().z > 0.5f);
  }

  [Fact]
  public void EngineSpeedPhases()
  {
    Sim sim = new Sim().Drive().Run("hold UpArrow\nwait 8");
    PlayerCarEngine engine = sim.Engine();
    // Held for 8 s, the force settles at 5.
    Assert.InRange(engine.currentForce, 4.99f, 5.01f);
    sim.Run("release UpArrow\nwait 1");
    Assert.Equal(Motion.MOVING, engine.motion);
    // Released, the force drops only slightly in 1 s, to 4.98 to 4.995, and the car keeps moving.
    Assert.InRange(engine.currentForce, 4.98f, 4.995f);
    sim.Run("hold DownArrow\nwait 0.1\nrelease DownArrow\nwait 1");
    Assert.Equal(Motion.MOVING, engine.motion);
    // A 0.1 s brake tap costs about one unit of force.
    Assert.InRange(engine.currentForce, 3.97f, 4f);
    sim.Player().ForceStop();
    sim.Run("wait 3");
    Assert.Equal(Motion.STANDING, engine.motion);
    float z = sim.Position().z;
    sim.Run("hold UpArrow\nwait 1");
    // After ForceStop the car ignores UpArrow until EnableMovingAfterForcedStop.
    Assert.Equal(z, sim.Position().z);
    sim.Player().EnableMovingAfterForcedStop();
    sim.Run("wait 1");
    Assert.True(sim.Position().z > z + 0.1f);
  }

  [Fact]
  public void SensorsPutTheCarBackAndLimitItsForce()
  {
    Sim sim = new Sim().Drive().Place(0f, 70f).Run("hold UpArrow\nwait 4");
    // Around z 70 the force is capped at 4, below the 5 reached in EngineSpeedPhases.
    Assert.Equal(4f, sim.Engine().maxEngineForce);
    sim.Place(-24f, 265f, 270f).Run("wait 2");
    // Placed at (−24, 265) heading west, the car is put back on x 0, between z 275 and 285,
    // heading north.
    Assert.Equal(0f, sim.Position().x);
    Assert.InRange(sim.Position().z, 275f, 285f);
    Assert.Equal(0f, sim.Player().transform.eulerAngles.y);
  }

  [Fact]
  public void RunningIntoACarOrAPedestrianStopsTheCarWithAWarning()
  {
    Sim sim = new Sim().Drive().Place(-3.5f, 114f).Run("hold UpArrow\nwait 3");
    Assert.Contains("tutor: Achtung, bitte bremsen!", sim.Output);
    // The private _speed field is read by name and must be exactly 0 after the warning.
    Assert.Equal(0f, (float)sim.Engine().Get("_speed"));
    sim.Place(140f, 410f, 90f).Run("wait 3");
    Assert.Contains("tutor: Du bist mit einem anderen Fahrzeug zusammengestossen!", sim.Output);
    // After the crash message the car stays short of x 148, 8 past where it was placed.
    Assert.True(sim.Position().x < 148f);
  }

  [Fact]
  public void TurnsFollowTheirPathAndLanesChangeAlongAChangeLinePath()
  {
    Sim sim = new Sim().Drive().Place(0f, 48f).Run("hold UpArrow\nwait 2\npress LeftArrow\nwait 1");
    // LeftArrow starts a lane change, and the steering wheel turns with it.
    Assert.Equal(Movement.CHANGE_LINE, sim.Player().movement);
    Assert.NotEqual(0f, sim.Player().steeringWheelAngle);
    sim.Run("wait 5");
    // The change ends on the lane at x −3.5 heading north, within 0.005.
    Assert.Equal(-3.5f, sim.Position().x, 2);
    Assert.Equal(0f, sim.Player().transform.eulerAngles.y, 2);
    sim.Place(-3.5f, 186f).Run("wait 1.8\npress RightArrow\nwait 10");
    Assert.Equal(0f, sim.Position().x, 2);
    Assert.Equal(0f, sim.Player().transform.eulerAngles.y, 1);
    Assert.True(sim.Position().z > 245f);

    sim.Place(0f, 236f).Run("wait 1\npress RightArrow\nwait 7");
    Assert.Equal(90f, sim.Player().transform.eulerAngles.y, 2);
    // The right turn from (0, 236) ends heading east on z 265.
    Assert.Equal(265f, sim.Position().z, 2);

    ScoreEventLogger logger = (ScoreEventLogger)sim.Player().Get("logger");
    sim.Place(0f, 352f).Run("press LeftAlt\nwait 13");
    Assert.Equal(410f, sim.Position().z, 2);
    Assert.Equal(90f, sim.Player().transform.eulerAngles.y, 2);
    // LeftAlt from (0, 352) ends on z 410 heading east, and the first displayed parking score
    // entry is true.
    Assert.True(logger.GetDisplayedScoreList(ScoreEventSequenceType.Parkieren)[0]);
  }

  private static string Material(Sim sim, string part) { return sim.Player().transform.Find(part).GetComponent<Renderer>().sharedMaterial.name; }

  private static float Emission(Sim sim, string part)
  {
    // Reads the red channel of the shared material's emission colour: 1 when lit, 0 when dark, as
    // the dashboard checks expect.
    return sim.Player().transform.Find(part).GetComponent<Renderer>().sharedMaterial.GetColor("_EmissionColor").r;
  }

  [Fact]
  public void DashboardFollowsTheCar()
  {
    Sim sim = new Sim().Run("wait 0.2\npress Return");
    Assert.Equal(1f, Emission(sim, "SeatbeltLamp"));
    Assert.Equal(1f, Emission(sim, "HandbrakeLamp"));
    Assert.Equal(1f, Emission(sim, "EngineStateLamp"));
    sim.Run("press G\npress S\npress H\npress L\npress D\npress LeftControl\nhold UpArrow\nwait 3");
    Assert.Equal(0f, Emission(sim, "SeatbeltLamp"));
    Assert.Equal(0f, Emission(sim, "HandbrakeLamp"));
    Assert.Equal(0f, Emission(sim, "EngineStateLamp"));
    Assert.Equal(1f, Emission(sim, "HeadlightLamp"));
    Assert.Equal("drive", sim.Player().transform.Find("EngineModeDisplay").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
    // The split yields "Gauges", so the needle is found as the SpeedometerIndex child of Gauges.
    Assert.InRange(sim.Player().transform.Find("Gauges/SpeedometerIndex".Split('/')[0]).Find("SpeedometerIndex").eulerAngles.z, 300f, 340f);
    Assert.Equal("arrow-forward", Material(sim, "Arrow"));
    Assert.True(sim.Player().transform.Find("Arrow").GetComponent<Renderer>().enabled);
    string blinker = Material(sim, "LeftBlinker");
    sim.Run("wait 0.5");
    // Two samples 0.5 s apart differ, so the left blinker flashes after LeftControl while the
    // right one stays off.
    Assert.NotEqual(blinker, Material(sim, "LeftBlinker"));
    Assert.Equal("blinker-off", Material(sim, "RightBlinker"));
    sim.Run("release UpArrow\npress LeftControl\nwait 1\npress P\nwait 0.1");
    // A second LeftControl switches the left blinker off, and P hides the arrow and shows park.
    Assert.Equal("blinker-off", Material(sim, "LeftBlinker"));
    Assert.False(sim.Player().transform.Find("Arrow").GetComponent<Renderer>().enabled);
    Assert.Equal("park", sim.Player().transform.Find("EngineModeDisplay").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
  }

  [Fact]
  public void LookingAroundTurnsTheCameraAndShowsTheMirrors()
  {
    Sim sim = new Sim().Drive().Run("wait 0.5\nhold Home\nwait 0.3");
    Transform car = sim.Player().transform;
    Animator camera = car.Find("MainCamera").GetComponent<Animator>();
    Assert.True(camera.GetBool("ToRear"));
    Assert.Equal("mirror-reflection", Material(sim, "RearViewMirror"));
    Assert.Equal("mirror-reflection", Material(sim, "RightMirror"));
    Assert.Equal("mirror-muted", Material(sim, "LeftMirror"));
    sim.Run("release Home\nwait 0.3\nhold Insert\nwait 0.1");
    Assert.False(camera.GetBool("ToRear"));
    Assert.True(camera.GetBool("ToLeftMirror"));
    Assert.Equal("mirror-muted", Material(sim, "RearViewMirror"));
    Assert.Equal("mirror-reflection", Material(sim, "LeftMirror"));
    Camera mirrorCamera = car.Find("LeftMirrorCamera").GetComponent<Camera>();
    // Steps up to 10 frames until the mirror camera is active, then one more step before its
    // projection is read.
    for (int i = 0; i < 10 && !mirrorCamera.gameObject.activeSelf; i++)
      sim.Run("wait 0.02");
    sim.Run("wait 0.02");
    // A negative m00 mirrors the image left to right, which also reverses triangle winding;
    // invertCulling must be back to false by now.
    Assert.True(mirrorCamera.projectionMatrix[0, 0] < 0f);
    Assert.False(GL.invertCulling);
    sim.Run("release Insert\nwait 0.3");
    Assert.False(camera.GetBool("ToLeftMirror"));
    // Releasing Insert clears the animator flag and switches the mirror camera off.
    Assert.False(mirrorCamera.gameObject.activeSelf);
  }
}
