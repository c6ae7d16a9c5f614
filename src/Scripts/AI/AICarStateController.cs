using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent (typeof (CarLights))]
[RequireComponent (typeof (NPCCar))]
public class AICarStateController : MonoBehaviour, TrafficLigtSwitchEventHandler, TrafficControl_Vehicle
{
	public float stoppingDistance = 20f;
	[SerializeField]
	private float _standingDistance = 3f;
	[SerializeField]
	private float _movingDistance = 5f;	  // Before AI driver accelerate start the car, the front car must be moving movingDistance away
	private Vector3 _stopPoint = Vector3.zero;
	private Vector3 _trafficLightStopPoint = Vector3.zero;
	private int _trafficLightNumber = -1;
	public TurnSensor turnSensor;
	public TurnSensor.TurnInfo currentTurn;   // Current turn when moving over the intersection
	public TurnSensor.TurnInfo nextTurn;		// Next turn as choosen when switching to new turn sensor
	[SerializeField]
	private AICarState currentState;
	[SerializeField]
	private AICarState remainInState;
	private NPCCar _car;
	private CarLights _carLights;
	private TrafficControl_Vehicle _frontVehicle = null;
	private TrafficControl_Vehicle _rearVehicle = null;
	private TLColor _currentTrafficLightColor;
	private TLColor _previousTrafficLightColor;
	private bool _waitForCrossroadPermission = false;
	private const float movingDistanceCoef = 3f;	// Car start moving after front car is movingDistance * movingDistanceCoef from this car.
	private TrafficControl_Vehicle _accidentVehicle = null;

	public bool waitForCrossroadPermission {
		get {
			return _waitForCrossroadPermission;
		}
		set {
			_waitForCrossroadPermission = value;
		}
	}

	public NPCCar car {
		get {
			return _car;
		}
	}

	public float movingDistance {
		get {
			return _movingDistance;
		}
	}

	public float standingDistance {
		get {
			return _standingDistance;
		}
	}

	public Direction turnDirection {
		get {
			if (nextTurn == null) {
				// Car just move forward
				return Direction.FORWARD;
			}
			else {
				Vector3 pos = transform.position;
				Vector3 target = nextTurn.controlPointList[3];		// (x_0, y_0, z_0) - exit point of turn
				Vector3 v = transform.forward;		// Initial direction of car
				// Unity is left-handed with y up, so a negative cross-product y means the exit
				// point lies to the left. Mathf.Sign returns 1 for zero, so an exit dead ahead
				// counts as RIGHT.
				float n = Mathf.Sign (Vector3.Cross (v, target - pos).y);
				return n < 0f ? Direction.LEFT : Direction.RIGHT;
			}
		}
	}

	public int trafficLightNumber {
		get {
			return _trafficLightNumber;
		}
		// Called by Turn sensor script before entering "Wait for Green traffic light" state to
		// setup traffic light number - the traffic light to wait.
		set {
			_trafficLightNumber = value;
		}
	}

	public Vector3 trafficLightStopPoint {
		get {
			return _trafficLightStopPoint;
		}
		set {
			_trafficLightStopPoint = value;
		}
	}

	public TLColor currentTrafficLightColor {
		get {
			return _currentTrafficLightColor;
		}
	}

	public TLColor previousTrafficLightColor {
		get {
			return _previousTrafficLightColor;
		}
	}

	// Front vehicle stop event
	public event FrontVehicleStop OnFrontVehicleStop;
	// Change of direction event
	public event VehicleDirectionChange OnDirectionChange;

	// Implementation of TrafficControl_Vehicle interface
	public Vector3 direction {
		get {
			return this.transform.forward;
		}
	}

	public float length {
		get {
			return _car.length;
		}
	}

	public Motion motion {
		get {
			return _car.motion;
		}
	}

	public Vector3 position {
		get {
			return this.transform.position;
		}
	}

	public Vector3 stopPoint {
		set {
			_stopPoint = value;
			// brake to the new stop point (its distance must be longer than half the car)
			float distance = Vector3.Distance (transform.position, value);
			// A stop point within half a car length is still stored but starts no braking.
			if (distance > _car.length * 0.5f) {
				_car.StopAfterDistance (distance);
			}
		}
		get {
			return _stopPoint;
		}
	}

	public TrafficControl_Vehicle frontVehicle {
		set {
			Debug.Log (name + ": Front vehicle is " + value);
			_frontVehicle = value;
		}
		get {
			return _frontVehicle;
		}
	}

	public TrafficControl_Vehicle rearVehicle {
		set {
			_rearVehicle = value;
		}
		get {
			return _rearVehicle;
		}
	}

	void Start()
	{
		// Components are fetched before the first EnterState because states reach the car through
		// this controller.
		_car = GetComponent <NPCCar> ();
		_carLights = GetComponent <CarLights> ();
		currentState.EnterState(this);
	}

	void Update () {
		currentState.UpdateState(this);
	}

	// Switch to the next state unless it is the "remain in state" marker
	public void TransitionToState(AICarState nextState)
	{
		// remainInState is a marker asset: passing it keeps the current state and calls neither
		// ExitState nor EnterState.
		if (nextState != remainInState) {
			Debug.Log(name + "State transition from " + currentState + " to " + nextState);

			currentState.ExitState (this);
			nextState.EnterState (this);
			// Assigned last, so currentState still holds the old state while the new one runs
			// EnterState.
			currentState = nextState;
		}
	}

	// Called when traffic light switched
	public void OnTrafficLightSwitch(TLColor newColor, TLColor previousColor) {
		// Only stored here; the traffic-light decisions read these colors on their next Decide.
		_currentTrafficLightColor = newColor;
		_previousTrafficLightColor = previousColor;
	}

	// Called when we enter Trigger region
	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("TurnSensor")) {
			OnNewTurnSensor (other.GetComponent <TurnSensor> ());
		}
		else if (other.CompareTag ("Car")  || other.CompareTag ("Player")) {
			OnAccident (other.GetComponent <TrafficControl_Vehicle> ());
		}
	}

	// Process accident
	void OnAccident (TrafficControl_Vehicle otherVehicle) {
		if (otherVehicle == null) {
			return;
		}

		// If other vehicle is ahead this vehicle - stop this vehicle.
		Vector3 otherVehDir = otherVehicle.position - transform.position;
		// forward is unit length, so dot is how far the other car lies ahead along this car's
		// axis, in world units, not an angle.
		float dot = Vector3.Dot (transform.forward, otherVehDir);
		if (dot > 0.5f) {
			// A second contact while the coroutine runs only swaps the vehicle it watches.
			bool waiting = (_accidentVehicle != null);	// one waiting coroutine at a time
			_accidentVehicle = otherVehicle;	// Front vehicle with accident
			_car.StopImmediately ();
			// The current position becomes the stop point, so a car queuing behind stops relative
			// to this spot.
			_stopPoint = transform.position;

			// start permit waiting coroutine
			if (!waiting) {
				StartCoroutine(CheckAccidentVehicle ());
			}
		}
	}

	// Coroutine to wait until the accident vehicle is movingDistanceCoef * movingDistance away
	IEnumerator CheckAccidentVehicle () {
		// Polls once a second. With the defaults it resumes when the other car is at least 3 * 5 =
		// 15 units away.
		WaitForSeconds waitPeriod = new WaitForSeconds (1.0f);
		while (Vector3.Distance (transform.position, _accidentVehicle.position) 
				< movingDistanceCoef * _movingDistance) {
			yield return waitPeriod;
		}

		_accidentVehicle = null;
		_car.Accelerate ();
	}

	// Called when we enter new turn sensor
	void OnNewTurnSensor (TurnSensor newTurnSensor)
	{
		// Must ignore invisible turn sensors
		if (newTurnSensor.reverse) {
			return;
		}

		turnSensor = newTurnSensor;

		// If car currently makes a turn and the current turn is uninterruptable - don't choose a new turn.
		if (_car.movement == Movement.TURN && nextTurn != null && nextTurn.uninterruptable) {
			return;
		}

		// Not uninterruptable turn. Choose next turn
		_ChooseNextTurn ();
	}

	void _ChooseNextTurn ()
	{
		// Collect possible turns into a "possible turns" list
		List <TurnSensor.TurnInfo> possibleTurnList = new List <TurnSensor.TurnInfo> (4);

		if (turnSensor.ignoringPossible) {
			// The null entry gives driving straight on the same odds as each allowed turn.
			possibleTurnList.Add (null);	// null means - no turn
		}

		if (turnSensor.obligatoryTurn.possible && turnSensor.obligatoryTurn.allowed) {
			possibleTurnList.Add (turnSensor.obligatoryTurn);
		}

		if (turnSensor.leftTurn.possible && turnSensor.leftTurn.allowed) {
			possibleTurnList.Add (turnSensor.leftTurn);
		}

		if (turnSensor.rightTurn.possible && turnSensor.rightTurn.allowed) {
			possibleTurnList.Add (turnSensor.rightTurn);
		}

		// Index of the turn to make in the possible turns list - chosen at random.
		int rand = (int)UnityEngine.Random.Range (0f, possibleTurnList.Count - 0.1f);
		nextTurn = possibleTurnList[rand];

		// Assert that car always has a turn
		if (nextTurn == null && turnSensor.obligatoryTurn.possible) {
			nextTurn = turnSensor.obligatoryTurn;
		}

		// Operate turn lights
		if (nextTurn != null) {
			// turnDirection is read from the new nextTurn's exit point, so nextTurn must be
			// assigned first.
			if (turnDirection == Direction.LEFT) {
				_carLights.leftTurnLightBlinking = true;
			}
			else {
				_carLights.rightTurnLightBlinking = true;
			}
		}

		// Fire event
		if (OnDirectionChange != null) {
			OnDirectionChange (this, turnDirection);
		}
	}
}
