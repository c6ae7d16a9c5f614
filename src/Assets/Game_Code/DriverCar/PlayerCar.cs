/*
 * Drives the player's car on every unpaused frame. On a straight it moves the car forward or
 * backward by the engine's speed; on turns and lane changes it hands movement to a coroutine that
 * walks a Bezier path. Trigger contacts feed its state: turn sensors arm the pending turn,
 * off-road sensors put the car back, variable sensors retune the lane-change distance or engine
 * force, and pedestrians, or cars and trams ahead, cut the engine force to zero. Turn input either
 * arms a sensor's turn or builds one of four lane-change paths, and the end of the coroutine
 * chooses the next movement and sensor. The shared engine asset's mode decides which sensor slot
 * is current and can reverse a path mid-curve.
 */
using System;
using System.Collections;
using UnityEngine;

public class PlayerCar : MonoBehaviour, TrafficLigtSwitchEventHandler, TrafficControl_Vehicle {

	/// <summary>
	/// Distance to a turn's first control point at which _CheckTurnDistance starts the turn; it
	/// also starts the turn if the distance begins to grow while still under 2.5 times this value
	/// (5 units).
	/// </summary>
	protected const float START_TURN_DIST = 2f;
	protected const float MIN_DIST_TO_TRAM = 35f;

	[SerializeField]
	protected PlayerCarEngine           engine;
	[SerializeField]
	protected ScoreEventLogger          logger;

	protected TutorController tutor;

	/// <summary>
	/// Holds the last PlayerCar to run Start. PlayerCarEngine reaches the car through it to log
	/// stop events.
	/// </summary>
	protected static PlayerCar playerCar;

	protected GameController			gameController;

	// SERIALIZED FOR EDITING AND TESTING
	protected float                     changeLineDist = 30f;
	[SerializeField]
	protected float                     prevTurnDist = -1f;
	[SerializeField]
	protected float                     turnDist = -1f;

	[SerializeField]
	protected Movement                  _movement;

	[SerializeField]
	protected Direction                 currentTurnDirection = Direction.FORWARD;

	[SerializeField]
	protected Movement                  nextMovement;

	protected IEnumerator               moveAlongPathCoroutine;

	public float                        steeringWheelAngleDelta;
	public float                        _steeringWheelAngle;

	/// <summary>
	/// Filled by reference by the change-line path builders that end on a turn. _StartTurning uses
	/// it as the starting t on that turn, then resets it to 0.
	/// </summary>
	protected float                     destTurnT;

	// SERIALIZED FOR TESTING AND DEBUGGING
	public BezierCurvePath              currentPath;
	/// <summary>
	/// Progress along currentPath, from 0 to 1. The steering wheel angle is derived from it.
	/// </summary>
	float                               currentPathT;
	[SerializeField]
	protected bool                      mustTurn;
	[SerializeField]
	protected TurnSensor                _forwardTurnSensor;
	[SerializeField]
	protected TurnSensor                _reverseTurnSensor;
	[SerializeField]
	protected TurnSensor.TurnInfo       currentTurn;

	/// <summary>
	/// Largest extent of the collider's world bounds, reported as the vehicle length.
	/// </summary>
	private float						_carLength;

	protected int						_trafficLightNumber = 1;

	public Movement                 movement     { get { return _movement; } }
	public float                    steeringWheelAngle { get { return _steeringWheelAngle; } }

	/// <summary>
	/// The getter picks the slot by engine mode. Setting null clears only the slot of the current
	/// mode. Setting a sensor stores it by the sensor's own reverse flag, whatever the mode is.
	/// </summary>
	protected TurnSensor turnSensor {
		get {
			return engine.mode == EngineMode.BACKWARDS ? _reverseTurnSensor : _forwardTurnSensor;
		}
		set {
			if (value == null) {
				if (engine.mode == EngineMode.BACKWARDS) {
					_reverseTurnSensor = null;
				} else {
					_forwardTurnSensor = null;
				}
			} else if (value.reverse) {
				_reverseTurnSensor = value;
			} else {
				_forwardTurnSensor = value;
			}
		}
	}

	// TRIGGERS
	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("TurnSensor")) {
			_OnNewTurnSensor(other.GetComponent<TurnSensor>());
		} else if (other.CompareTag("OffRoadSensor")) {
			_OnOffRoadSensor(other.GetComponent<OffRoadSensor>());
		} else if (other.CompareTag("ChangeVarValueSensor")) {
			_OnChangeVarValueSensor(other.GetComponent<ChangeVarValueSensor>());
		} else if (other.CompareTag("Car") || other.CompareTag("Tram Part")) {
            _OnCarOrTramCollision(other.transform.position);
		} else if (other.CompareTag("Pedestrian")) {
            // Unlike cars and trams, a pedestrian entering the trigger stops the car whichever
            // side it is on.
            tutor.PlayMessage(TutorMessage.E_KILLPEDESTRIAN, false);
			_StopImmediately();
		}
	}

	private void OnTriggerStay(Collider other)
	{
		// Keeps forcing a stop on every physics step while an obstacle stays inside the trigger. A
		// positive dot product with forward means the object's position is ahead of the car's
		// centre, so objects behind do not hold it.
		if ((other.CompareTag("Car") || other.CompareTag("Pedestrian") || other.CompareTag("Tram Part")) 
			&& Vector3.Dot(transform.forward, other.transform.position - transform.position) > 0f) {
			_StopImmediately();
		}
	}

	// INITIALIZE
	private void Start() {
		// Needs objects tagged GameController and Tutor to exist when the scene starts.
		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		tutor = GameObject.FindWithTag("Tutor").GetComponent<TutorController>();

		mustTurn = false;
		playerCar = this;

		var collider = GetComponent<Collider>();
		// Example: bounds of 1.8 x 1.4 x 4.2 give a length of 4.2.
		_carLength = Mathf.Max(collider.bounds.size.x, Mathf.Max(collider.bounds.size.y, collider.bounds.size.z));
	}

	// PHYSICAL GAME MECHANICS
	private void Update() {
		if (!gameController.IsGamePaused()) {
	        AutoPilot();
		}
	}

	// MOVEMENT MECHANICS
	protected void AutoPilot() {
		// Runs before the switch, so a turn that starts this frame sets _movement to TURN and the
		// straight step is skipped.
		_CheckTurnDistance();

		// Only straight driving moves the car here. During TURN and CHANGE_LINE the position is
		// written by the _MoveAlongPath coroutine.
		switch (_movement) {
		case Movement.STRAIGHT:
			Move();
			break;
		case Movement.TURN:
			break;
		case Movement.CHANGE_LINE:
			break;
		}
	}

	public void EnableMovingAfterForcedStop() {
		engine.EnableMovingAfterForcedStop();
	}

	public void ForceStop() {
		engine.ForceStop();
	}

	// CONSTANT INTERFACE,
	public static PlayerCar GetPlayerController() {
		return playerCar;
	}

	public float GetSteeringWheelAngleDelta() {
		return steeringWheelAngleDelta;
	}

	/// <summary>
	/// Each read of engine.speed advances the engine's force and speed model by one frame, so it is
	/// read once here. Example: speed 2 in BACKWARDS with deltaTime 0.02 moves the car 0.04 back
	/// along its local z axis, and 0.04 is returned.
	/// </summary>
	protected float Move() {
		var startPosition = transform.position;

		var speed = engine.speed * (engine.mode == EngineMode.BACKWARDS ? -1 : 1);
		transform.Translate(Vector3.forward * speed * Time.deltaTime);

		var distance = Vector3.Distance(startPosition, transform.position);
		return distance;
	}

	// EVENT LOGGER
	public void LogCarStopEvent() {
		logger.Log(ScoreEventType.SPEED_BECAME_ZERO);
	}
		
	// INTERFACE TrafficLigtSwitchEventHandler
	public Vector3 trafficLightStopPoint { get; set; }

	public int trafficLightNumber {
		get {
			return _trafficLightNumber;
		}
		set
		{
			_trafficLightNumber = value;
		}
	}

	// ENABLE/DISABLE
	public void OnDisable() {
		engine.OnSwitchEngineMode -= OnSwitchEngineMode;
	}

	public void OnEnable() {
		// Pairs with OnDisable so the engine asset holds no handler from a disabled car.
		engine.OnSwitchEngineMode += OnSwitchEngineMode;
	}

	/// <summary>
	/// After a mode change the turnSensor getter reads the other slot, so the pending turn is
	/// re-armed from that sensor's obligatory turn and the chosen direction is reset.
	/// </summary>
	public void OnSwitchEngineMode(EngineMode mode) {
		if (turnSensor != null) {
			mustTurn = turnSensor.obligatoryTurn.possible;
			currentTurn = mustTurn ? turnSensor.obligatoryTurn : null;
			currentTurnDirection = Direction.FORWARD;
		}
	}

	// TURN LISTENER
	public void OnMustTurn(Direction turnDirection) {
		// Input is ignored while reversing, with no current sensor, during a lane change, when the
		// same direction is already armed, or when the side's turn is the one already current.
		if (engine.mode == EngineMode.BACKWARDS) {
			return;
		}
		if (turnSensor == null || _movement == Movement.CHANGE_LINE) {
			return;
		}
		if (mustTurn && currentTurnDirection == turnDirection) {
			return;
		}
		// The neighbouring lane's sensor on that side, and this sensor's own turn toward that
		// side.
		var nextTurnSensor = turnDirection == Direction.LEFT ? turnSensor.leftLane : turnSensor.rightLane;
		var nextTurn = turnDirection == Direction.LEFT ? turnSensor.leftTurn : turnSensor.rightTurn;
		if (nextTurn == currentTurn) {
			return;
		}

		// If the side turn is possible, the car follows it when there is no neighbouring lane or
		// when it is within changeLineDist of this sensor's start. Example: 20 from the start with
		// changeLineDist 30 means follow the turn.
		if (nextTurn.possible) {
			// FOLLOW THE TURN
			if (nextTurnSensor == null || Vector3.Distance(transform.position, turnSensor.GetStartPoint()) < changeLineDist) {
				// A negative dot product means the turn's start is already behind the car, so the
				// missed turn and its sensor are dropped.
				if (Vector3.Dot(transform.forward, turnSensor.GetStartPoint() - transform.position) < 0) {
					currentTurn = null;
					turnSensor = null;
					mustTurn = false;
				} else {
					mustTurn = true;
					currentTurn = nextTurn;
					currentTurnDirection = turnDirection;
				}
			} else {
			// CHANGE LINE
				BezierCurvePath path = null;
				if (_movement == Movement.STRAIGHT) {
					// Example with changeLineDist 30: the neighbour's start 40 ahead gives a
					// straight-to-straight path; 25 ahead gives a path ending on the neighbour's
					// obligatory turn, with destTurnT set.
					if (Vector3.Distance(transform.position, nextTurnSensor.GetStartPoint()) >= changeLineDist) {
						// Straight to straight
					    path = BezierCurvePath.CreateStraightToStraightChangeLinePath(transform.position, transform.rotation.eulerAngles.y, changeLineDist, nextTurnSensor.GetStartPoint());
						nextMovement = Movement.STRAIGHT;
					    _StartChangingLine(path);
					} else {
						// Straight to turn
					    path = BezierCurvePath.CreateStraightToTurnChangeLinePath(transform.position, transform.rotation.eulerAngles.y, changeLineDist, nextTurnSensor.obligatoryTurn, ref destTurnT);
					    nextMovement = Movement.TURN;
						_StartChangingLine(path);
					}
				} else if (_movement == Movement.TURN) {
					// The turn coroutine is stopped before its path is replaced; currentPath and
					// currentPathT let the new path leave from the car's point on the turn.
					StopCoroutine(moveAlongPathCoroutine);
					// Control point 3 is the end of the current turn. Its distance decides whether
					// the lane change lands on the neighbour's turn or after it, on its straight.
					var turnEndPos = turnSensor.obligatoryTurn.controlPointList[3];
					if (Vector3.Distance(transform.position, turnEndPos) >= changeLineDist) {
						// Turn to Turn
					    path = BezierCurvePath.CreateTurnToTurnChangeLinePath(currentPath, currentPathT, changeLineDist, nextTurnSensor.obligatoryTurn, ref destTurnT); 
						nextMovement = Movement.TURN;
					    _StartChangingLine(path);
					} else {
						// Turn to Straight
					    path = BezierCurvePath.CreateTurnToStraightChangeLinePath(currentPath, currentPathT, changeLineDist, nextTurnSensor.obligatoryTurn, ref destTurnT);
					    nextMovement = Movement.STRAIGHT;
						_StartChangingLine(path);
					}
				}
				// ChangeLinePath
				turnSensor = nextTurnSensor;
			}
		}
		else {
		// CHANGE LINE
			if (nextTurnSensor != null)
			{
				// With no possible turn to that side, only a lane change remains, and only when a
				// neighbouring lane exists. The same four path cases and distance tests apply.
				BezierCurvePath path = null;
				if (_movement == Movement.STRAIGHT) {
					if (Vector3.Distance(transform.position, nextTurnSensor.GetStartPoint()) >= changeLineDist) {
						// Straight to straight
					    path = BezierCurvePath.CreateStraightToStraightChangeLinePath(transform.position, transform.rotation.eulerAngles.y, changeLineDist, nextTurnSensor.GetStartPoint());
						nextMovement = Movement.STRAIGHT;
						_StartChangingLine(path);
					} else {
						// Straight to turn
					    path = BezierCurvePath.CreateStraightToTurnChangeLinePath(transform.position, transform.rotation.eulerAngles.y, changeLineDist, nextTurnSensor.obligatoryTurn, ref destTurnT);
					    nextMovement = Movement.TURN;
						_StartChangingLine(path);
					}
				} else if (_movement == Movement.TURN) {
					StopCoroutine(moveAlongPathCoroutine);
					var turnEndPos = turnSensor.obligatoryTurn.controlPointList[3];
					if (Vector3.Distance(transform.position, turnEndPos) >= changeLineDist) {
						// Turn to Turn
					    path = BezierCurvePath.CreateTurnToTurnChangeLinePath(currentPath, currentPathT, changeLineDist, nextTurnSensor.obligatoryTurn, ref destTurnT); 
						nextMovement = Movement.TURN;
					    _StartChangingLine(path);
					} else {
						// Turn to Straight
					    path = BezierCurvePath.CreateTurnToStraightChangeLinePath(currentPath, currentPathT, changeLineDist, nextTurnSensor.obligatoryTurn, ref destTurnT);
					    nextMovement = Movement.STRAIGHT;
						_StartChangingLine(path);
					}
				}
				// ChangeLinePath
				turnSensor = nextTurnSensor;
			}
		}
	}

	// TRAFFIC LIGHT CONTROL
	public void OnTrafficLightSwitch(TLColor tlColor, TLColor prevColor) {
		if (tlColor == TLColor.GREEN) {
			logger.Log(ScoreEventType.GREEN_TRAFFIC_LIGHT_ON);
		}
	}

	// PRIMARY FUNCTIONS
	protected void _CheckTurnDistance()
	{
		// When a turn is armed with no immediate start, the first frame records the distance.
		// Later frames record it while it shrinks, start the turn at 2 or less, and drop the turn
		// if it grows past 5. Example: 8, 6, 4.5, 3.1, 2.4, then 2.6 starts the turn, since it
		// grew while still under 5.
		if (mustTurn) {
			// _StartTurning clears mustTurn, so an immediate turn starts only once.
			if (currentTurn.immediateStart) {
				_StartTurning(true);
			} else if (prevTurnDist != -1) {
				turnDist = Vector3.Distance(transform.position, currentTurn.controlPointList[0]);
				if (turnDist <= START_TURN_DIST || (turnDist > prevTurnDist && turnDist < START_TURN_DIST * 2.5f))  {
					_StartTurning(true);
				} else if (turnDist <= prevTurnDist) {
					prevTurnDist = turnDist;
				} else {
					prevTurnDist = -1;
					mustTurn = false;
				}
			} else {
				prevTurnDist = Vector3.Distance(transform.position, currentTurn.controlPointList[0]);
			}
		}
	}

	/// <summary>
	/// Both turns and lane changes call this when the manoeuvre begins, so the score sees whether a
	/// blinker was on at that moment.
	/// </summary>
	protected void _LogBlinkerMode() {
		var mode = BlinkerIndicatorController.instance.mode;
		if (mode != BlinkerMode.OFF) {
			logger.Log(mode == BlinkerMode.LEFT ? ScoreEventType.SWITCH_LEFT_BLINKER_ON : ScoreEventType.SWITCH_RIGHT_BLINKER_ON);
		}
	}

	// MOVE ALONG PATH
	protected IEnumerator _MoveAlongPath() {
		// Re-aims the path's second control point along the car's current heading, backwards when
		// reversing, at the same distance from the car, so the curve leaves tangent to the car.
		var turnDirection = 0f;
		var vectorLength = Vector3.Distance(currentPath.ControlPoint0, currentPath.ControlPoint1);
		var direction = transform.forward * (engine.mode == EngineMode.BACKWARDS ? -1 : 1);
		var newVector = direction * vectorLength;
		var newControlPoint1 = transform.position + newVector;
		currentPath = new BezierCurvePath(currentPath.ControlPoint0, newControlPoint1, currentPath.ControlPoint2, currentPath.ControlPoint3);

		// Snapshots of the state at the start, compared when the path ends to see whether a new
		// sensor was entered meanwhile.
		var currentMovement = _movement;
		var currentTurnSensor = turnSensor;
		var currentEngineMode = engine.mode;

		while (currentPathT < 1f) {
			// On frames with zero speed the car stays in place but the coroutine still yields.
			var distance = engine.speed * Time.deltaTime;
			if (distance > 0) {
				// A mode change mid-path mirrors t and reverses the curve, so the car retraces it
				// from the same point. Example: t 0.3 becomes 0.7 on the reversed path.
				if (currentEngineMode != engine.mode) {
					currentEngineMode = engine.mode;
					currentPathT = 1f - currentPathT;
					currentPath.Reverse();
				}
				currentPathT = currentPath.CalcT(currentPathT, distance);
				// DeltaAngle from 0 brings the heading into -180..180; 180 is added when reversing
				// so the angle is the direction of travel.
				var carAngle = Mathf.DeltaAngle(0f, transform.rotation.eulerAngles.y + (engine.mode == EngineMode.BACKWARDS ? 180 : 0));
				var dAngle = currentPath.GetAngle(currentPathT) - carAngle;
				// Wraps the difference so the car rotates the short way. Example: path 170 and car
				// -170 give 340, which becomes -20.
				if (Mathf.Abs(dAngle) > 180f) {
					dAngle += -Mathf.Sign(dAngle) * 360f;
				}
				transform.position = currentPath.GetPoint(currentPathT);
				transform.Rotate(0f, dAngle, 0f);
				// The sign of the first moving frame is latched for the whole path, so the
				// steering wheel does not flip side.
				turnDirection = turnDirection == 0 ? Mathf.Sign(dAngle) : turnDirection;
				_calcSteeringWheelAngle(turnDirection);
			}
			yield return null;
		}
		// Snaps to the exact end point and heading, so rounding in the per-frame steps does not
		// carry into straight driving.
		transform.position = currentPath.GetPoint(1f);
		transform.Rotate(0f, currentPath.GetAngle(1f) - transform.rotation.eulerAngles.y - (engine.mode == EngineMode.BACKWARDS ? 180 : 0), 0f);

		steeringWheelAngleDelta = 0f;


		// After a turn the car drives straight again. If a different sensor was entered during the
		// turn, its turn is armed; otherwise the pending turn is cleared.
		if (currentMovement == Movement.TURN) {
			logger.Log(ScoreEventType.END_TURNING);
			_movement = Movement.STRAIGHT;
			if (currentTurnSensor == turnSensor || turnSensor == null) {
				currentTurn = null;
				turnSensor = null;
				mustTurn = false;
			} else {
				mustTurn = turnSensor.obligatoryTurn.possible;
				currentTurn = mustTurn ? turnSensor.obligatoryTurn : null;
			}
		} else {
			// After a lane change the car continues in nextMovement. Landing on a turn starts it
			// from the curve's own start with the t from destTurnT; landing on a straight drops
			// the sensor if its start is behind.
			logger.Log(ScoreEventType.LANE_CHANGED);
			_movement = nextMovement;
			mustTurn = turnSensor.obligatoryTurn.possible;
			currentTurn = mustTurn ? turnSensor.obligatoryTurn : null;

			if (_movement == Movement.TURN) {
				_StartTurning(false);
			} else {
				var fw = transform.forward;
				var toStart = turnSensor.GetStartPoint() - transform.position;
				var dotP = Vector3.Dot(fw, toStart);
				if (dotP < 0f) {
					currentTurn = null;
					turnSensor = null;
					mustTurn = false;
				}
			}
		}
	}
		
	// STEERING WHEEL
	private void _calcSteeringWheelAngle(float carRotationDirection)
	{
		// Gives a triangle over t that peaks at 0.5: angle = 60 * t1 * direction, capped at 30
		// degrees. Example: t 0.25 gives 15 degrees. The sign is negated when driving forward.
		var maxAngle = 30;
		var direction = engine.mode == EngineMode.BACKWARDS ? carRotationDirection : -carRotationDirection;
		var t1 = currentPathT < 0.5f ? currentPathT : 1f - currentPathT;
		_steeringWheelAngle = 2 * maxAngle * t1 * direction;
	}

	// COLLISION
	private void _OnCarOrTramCollision(Vector3 otherCarPosition) {
		// Only contacts whose position is ahead of the car's centre count as an accident.
		var dotP = Vector3.Dot(transform.forward, otherCarPosition - transform.position);
		if (dotP > 0f) {
            tutor.PlayMessage(TutorMessage.E_ACCIDENT, false);
			_StopImmediately();
		}
	}

	protected void _OnChangeVarValueSensor(ChangeVarValueSensor sensor) {
		switch (sensor.variable) {
		case ChangeVarValueSensor.Variable.ChangeLineDist:
			changeLineDist = sensor.value;
			break;
		case ChangeVarValueSensor.Variable.MaxEngineForce:
			engine.maxEngineForce = sensor.value;
			// Sets the force limit to the new maximum and starts accelerating, whatever the engine
			// mode or handbrake state.
			engine.AccelerateToMax();
			break;
		}
	}

	// NEW TURN SENSOR
	protected void _OnNewTurnSensor(TurnSensor newTurnSensor)
	{
		// Assigned before the null check, so a null clears the current mode's slot. A sensor
		// facing the wrong way is still stored in its own slot before the early return.
		turnSensor = newTurnSensor;
		if (turnSensor == null) {
			return;
		}
		if ((engine.mode == EngineMode.DRIVE && newTurnSensor.reverse) 
		    || (engine.mode == EngineMode.BACKWARDS && !newTurnSensor.reverse)) {
			return;
		}
		// An uninterruptable turn keeps running; the new sensor stays stored for the end of the
		// turn.
		if (_movement == Movement.TURN && currentTurn != null && currentTurn.uninterruptable) {
			return;
		}
		if (_movement == Movement.STRAIGHT) {
			// An already armed turn wins over a later sensor while driving straight.
			if (!mustTurn) {
				mustTurn = turnSensor.obligatoryTurn.possible;
				currentTurn = mustTurn ? turnSensor.obligatoryTurn : null;
				currentTurnDirection = Direction.FORWARD;
			}
		} else if (_movement == Movement.TURN && turnSensor.obligatoryTurn.possible && turnSensor.obligatoryTurn.immediateStart) {
			StopCoroutine(moveAlongPathCoroutine);
			mustTurn = true;
			currentTurn = turnSensor.obligatoryTurn;
		}
	}

	// NEW OFF ROAD SENSOR
	protected void _OnOffRoadSensor(OffRoadSensor sensor) {
		// Keeps the car's height and takes only x and z from the sensor.
		transform.position = new Vector3(sensor.position.x, transform.position.y, sensor.position.z);
		transform.rotation = Quaternion.Euler(sensor.rotation);
	}

	// START CHANGING LINE
	protected void _StartChangingLine(BezierCurvePath path) {
		_LogBlinkerMode();
		// Clears any pending turn. Storing the coroutine lets a later turn or lane change stop it.
		mustTurn = false;
		prevTurnDist = -1;
		_movement = Movement.CHANGE_LINE;
		currentPath = path;
		currentPathT = 0;
		moveAlongPathCoroutine = _MoveAlongPath();
		StartCoroutine(moveAlongPathCoroutine);
	}

	// START TURNING
	protected void _StartTurning(bool useTransformPosition)
	{
		logger.Log(ScoreEventType.BEGIN_TURNING);
		// Null before the first path has ever started.
		if (moveAlongPathCoroutine != null) {
			StopCoroutine(moveAlongPathCoroutine);
		}
		
		_LogBlinkerMode();
		prevTurnDist = -1f;
		mustTurn = false;
		_movement = Movement.TURN;
		nextMovement = Movement.STRAIGHT;
		// Set path start position to cars current position or turn start position
		var start = useTransformPosition ? transform.position : currentTurn.controlPointList[0];
		currentPath = new BezierCurvePath(start, currentTurn.controlPointList[1], currentTurn.controlPointList[2], currentTurn.controlPointList[3]);
		// Start moving with destination t obtained from change line path
		currentPathT = destTurnT;
		destTurnT = 0;
		moveAlongPathCoroutine = _MoveAlongPath();
		StartCoroutine(moveAlongPathCoroutine);
	}
	
	// ACCIDENT
	protected void _StopImmediately() {
		// With force, limit and motion at zero and STANDING, the engine keeps speed at 0 until the
		// next accelerate input.
		engine.currentForce = 0f;
		engine.currentForceLimit = 0f;
		engine.motion = Motion.STANDING;
	}

	#region TrafficControl_Vehicle implementation

	public event VehicleDirectionChange OnDirectionChange;

	public TrafficControl_Vehicle frontVehicle {
		get;
		set;
	}

	public TrafficControl_Vehicle rearVehicle {
		get;
		set;
	}

	public Vector3 direction {
		get {
			return this.transform.forward;
		}
	}
	
	/// <summary>
	/// Computed once in Start from the collider bounds.
	/// </summary>
	public float length {
		get {
			return _carLength;
		}
	}
	
	public Motion motion {
		get {
			return this.engine.motion;
		}
	}
	
	public Vector3 position {
		get {
			return this.transform.position;
		}
	}
	
	public Vector3 stopPoint {
		get {
			return this.transform.position;
		}
		set {
		
		}
	}

	public bool waitForCrossroadPermission {
		get;
		set;
	}

	#endregion
    

}
