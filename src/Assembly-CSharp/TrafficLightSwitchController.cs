/*
 * Steps a crossroad's lights through the phases of a TrafficLightStateList asset. Each phase lasts
 * its duration and counts down only after a Player-tagged collider has entered the trigger, and
 * only while the game is not paused. Every step pushes the phase's colors to all ten poles, and
 * two-head poles get a separate color per head. Start performs one step at once, so the lights
 * show a phase even before the trigger has been entered.
 */
using UnityEngine;

public class TrafficLightSwitchController : MonoBehaviour {
  // attributes
  public bool                   isActive;
  [SerializeField] private      TrafficLightController  trafficLightC1P3;
  [SerializeField] private      TrafficLightController  trafficLightC2C3;
  [SerializeField] private      TrafficLightController  trafficLightC4P1;
  [SerializeField] private      TrafficLightController  trafficLightC5C6;
  [SerializeField] private      TrafficLightController  trafficLightP1;
  [SerializeField] private      TrafficLightController  trafficLightP2L;
  [SerializeField] private      TrafficLightController  trafficLightP2R;
  [SerializeField] private      TrafficLightController  trafficLightP3;
  [SerializeField] private      TrafficLightController  trafficLightP4L;
  [SerializeField] private      TrafficLightController  trafficLightP4R;
  [SerializeField] private      TrafficLightStateList   _stateList;
  /// <summary>
  /// Switch increments before reading, so the first phase shown is the one after the stored value.
  /// Example: with 0 stored and 4 phases, Start shows phase 1, then 2, 3, 0.
  /// </summary>
  [SerializeField] private      int                     _stepNum;
  protected GameController      gameController;
  [SerializeField] private      float                   _timeTillSwitch;

  // PROPERTIES ================================
  public int  stepNum {
    get {return _stepNum;}
  }
  public float  timeTillSwitch {
    get {return _timeTillSwitch;}
  }
  public TrafficLightStateList.TrafficLightState   state {
    // Reads the phase being shown now; throws if the asset's list is empty.
    get {return _stateList.list[_stepNum];}
  }

  /// <summary>
  /// World positions of each pole, exposed to other components.
  /// </summary>
  public Vector3 c1p3Pos {
    get {return trafficLightC1P3.transform.position;}
  }
  public Vector3 c2c3Pos {
    get {return trafficLightC2C3.transform.position;}
  }
  public Vector3 c4p1Pos {
    get {return trafficLightC4P1.transform.position;}
  }
  public Vector3 c5c6Pos {
    get {return trafficLightC5C6.transform.position;}
  }
  public Vector3 p1Pos {
    get {return trafficLightP1.transform.position;}
  }
  public Vector3 p2lPos {
    get {return trafficLightP2L.transform.position;}
  }
  public Vector3 p2rPos {
    get {return trafficLightP2R.transform.position;}
  }
  public Vector3 p3Pos {
    get {return trafficLightP3.transform.position;}
  }
  public Vector3 p4lPos {
    get {return trafficLightP4L.transform.position;}
  }
  public Vector3 p4rPos {
    get {return trafficLightP4R.transform.position;}
  }


  private void OnTriggerEnter(Collider other)
  {
    // Once set it stays true; leaving the trigger does not stop the cycle.
    isActive    = isActive || other.CompareTag ("Player");
  }

  private void Start ()
  {
    // Needs an object tagged GameController that carries a GameController component; otherwise
    // this throws and the first Switch never runs.
    gameController   = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
    Switch ();
  }

  // private methods ===========================
  protected void Switch ()
  {
    // Integer modulo wraps past the last phase back to 0. An empty list throws
    // DivideByZeroException.
    _stepNum         = (_stepNum+1) % _stateList.list.Length;
    TrafficLightStateList.TrafficLightState trafficLightState  = _stateList.list[_stepNum];
    _timeTillSwitch  = trafficLightState.duration;
    trafficLightC1P3.Switch (1, trafficLightState.car_1);
    // pedestrian_1_3 feeds head 2 of C1P3 and C4P1 plus poles P1 and P3. pedestrian_2_4 feeds P2L,
    // P2R, P4L and P4R.
    trafficLightC1P3.Switch (2, trafficLightState.pedestrian_1_3);
    trafficLightC2C3.Switch (1, trafficLightState.car_2);
    trafficLightC2C3.Switch (2, trafficLightState.car_3);
    trafficLightC4P1.Switch (1, trafficLightState.car_4);
    trafficLightC4P1.Switch (2, trafficLightState.pedestrian_1_3);
    trafficLightC5C6.Switch (1, trafficLightState.car_5);
    trafficLightC5C6.Switch (2, trafficLightState.car_6);
    trafficLightP1.Switch (1, trafficLightState.pedestrian_1_3);
    trafficLightP2L.Switch (1, trafficLightState.pedestrian_2_4);
    trafficLightP2R.Switch (1, trafficLightState.pedestrian_2_4);
    trafficLightP3.Switch (1, trafficLightState.pedestrian_1_3);
    trafficLightP4L.Switch (1, trafficLightState.pedestrian_2_4);
    trafficLightP4R.Switch (1, trafficLightState.pedestrian_2_4);
  }

  private void Update ()
  {
    if (isActive && !gameController.IsGamePaused ()) {
      // Overshoot is discarded. Example: a phase that ends at -0.02 starts the next one at its
      // full duration, because Switch resets the timer.
      _timeTillSwitch   -= Time.deltaTime;
      if (_timeTillSwitch <= 0f) {
        Switch ();
      }
    }
  }
}
