using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Управление машиной игрока.
/// </summary>
public class PlayerController : MonoBehaviour, TrafficLigtSwitchEventHandler, Car {
	/// <summary>Панель для отладочной информации.</summary>
	public Text infoPanel;
	/// <summary>Цилиндр.</summary>
	public GameObject cylinder;
	/// <summary>Куб.</summary>
	public GameObject cube;
	/// <summary>Сфера.</summary>
	public GameObject sphere;

	/// <summary>
	/// Журнал игровых событий для подсчета очков.
	/// </summary>
	[SerializeField]
	protected ScoreEventLogger logger;
	
	/// <summary>Координата y следа от машины игрока.</summary>
	protected float trailY = 0;
	/// <summary>Объект управления машиной игрока.</summary>
	protected static PlayerController playerController;

	/// <summary>Начальный угол параметра изменения полосы движения.</summary>
	protected const int CHANGE_LINE_INITIAL_ALPHA = 20;
	/// <summary>Ускорение по умолчанию.</summary>
	protected const float DEFAULT_MAX_ENGINE_FORCE = 5.0f;
	/// <summary>Шаг снижения ускорения.</summary>
	protected const float ENGINE_FORCE_DEC = 0.01f;
	/// <summary>Шаг увеличения ускорения.</summary>
	protected const float ENGINE_FORCE_STEP = 0.001f;
	/// <summary>Коэффициент трения машины игрока об асфальт.</summary>
	protected const float FRICTION = 0.7f;
	/// <summary>Погрешность по дистанции до точки перед поворотом.</summary>
	protected const float TURN_DIST_DEVIATION = 2.0f;
	
	/// <summary>Игровой контроллер.</summary>
	protected GameController gameController;
	/// <summary>Режим движения.</summary>
	protected EngineMode engineMode;
	/// <summary>Состояние режима мотора.</summary>
	protected EngineState engineState = EngineState.STOPPED;
	/// <summary>Состояние ручника.</summary>
	protected HandbrakeState handbrakeState;
	/// <summary>Состояние движения.</summary>
	protected Motion motion;
	/// <summary>Состояние маневра.</summary>
	protected Movement movement;
	/// <summary>Ограничение подачи топлива двигателю.</summary>
	private float currentEngineForceLimit;
	/// <summary>Сила подачи топлива двигателю.</summary>
	protected float currentEngineForce;
	/// <summary>Максимальная сила подачи топлива двигателю.</summary>
	protected float maxEngineForce = DEFAULT_MAX_ENGINE_FORCE;
	/// <summary>Предыдущая максимальная сила подачи топлива двигателю.</summary>
	protected float prevMaxEngineForce = DEFAULT_MAX_ENGINE_FORCE;
	/// <summary>Скорость автомобиля.</summary>
	protected float speed;
	/// <summary>Изменение угла руля.</summary>
	protected float steeringWheelAngleDelta;
	
	/// <summary>Параметры маневра перестроения.</summary>
	protected ChangeLineParameters changeLineParameters;
	/// <summary>Если true, то необходим поворот.</summary>
	[SerializeField]
	private bool mustTurn;
	/// <summary>Параметры маневра поворота влево.</summary>
	protected TurnParameters leftTurnParameters;
	/// <summary>Параметры маневра поворота вправо.</summary>
	protected TurnParameters rightTurnParameters;
	/// <summary>Параметры текущего маневра поворота.</summary>
	protected TurnParameters turnParameters;
	/// <summary>Параметры предыдущей дистанции до точки маневра.</summary>
	[SerializeField]
	protected float prevTurnDist = -1;
	/// <summary>Параметры дистанции до точки маневра.</summary>
	[SerializeField]
	protected float turnDist = -1;

	/// <summary>Следующая машина.</summary>
	protected Car frontCar;
	/// <summary>Предыдущая машина.</summary>
	protected Car rearCar;
	
	/// <summary>Фаза маневра. Перестроения.</summary>
	protected int changeLinePhase = 1;
	/// <summary>Угол маневра.</summary>
	protected float alpha = 0;
	/// <summary>Угол 1.</summary>
	protected float alpha1 = 0;
	/// <summary>Угол 2.</summary>
	protected float alpha2 = 0;
	/// <summary>Параметр маневра.</summary>
	protected float turnDirection = -1;
	/// <summary>Угол маневра.</summary>
	protected float beta = 0;
	/// <summary>Шаг маневра.</summary>
	protected float deltaBeta = 0;
	/// <summary>Размер маневра.</summary>
	protected float katet = 0;
	/// <summary>Предыдущий режим движения.</summary>
	protected EngineMode prevEngineMode;
	/// <summary>Радиус маневра.</summary>
	protected float radius = 0;
	/// <summary>Количество шагов маневра.</summary>
	protected int stepCnt = 0;
	/// <summary>Длина маршрута машины игрока.</summary>
	protected float pathLen = 0;
	/// <summary>Полная длина пути маневра.</summary>
	protected float totalPathLen = 0;
	/// <summary>Целевой угол.</summary>
	protected float targetAngle = 0;
	/// <summary>Целевая координата x.</summary>
	protected float targetX = 0;
	/// <summary>Целевая координата y.</summary>
	protected float targetY = 0;
	/// <summary>Длина целевого маршрута.</summary>
	protected float targetDist = 0;
	/// <summary>Ширина дороги.</summary>
	protected float roadWidth = 3.5f;
	/// <summary>Параметры маневра перестроения рассчитаны.</summary>
	protected bool changeLineParamsCalculated;
	/// <summary>Дистанция.</summary>
	protected float distance = 0;
	/// <summary>Конечное направление.</summary>
	protected float finalDirection = 0;
	/// <summary>Длина пути перерассчитана.</summary>
	protected bool pathLenRecalculated = false;
	/// <summary>Номер фазы светофора.</summary>
	protected int _trafficLightNumber = 1;
	/// <summary>Параметры маневра поворота рассчитаны.</summary>
	private bool turnParamsCalculated;
	
	/// <summary>
	/// Вывод на экран, в режиме отладки.
	/// </summary>
	private void OnGUI() {
	}
	
	/// <summary>
	/// Действия при входе в триггер.
	/// </summary>
	/// <param name="other">Объект, позвавший коллайдер.</param>
	private void OnTriggerEnter(Collider other) {
		if (other.CompareTag("TurnSensor")) {
			TurnSensorController sensor = other.GetComponent<TurnSensorController>();
			leftTurnParameters = new TurnParameters(Direction.LEFT, sensor.leftTurnPossible, sensor.leftTurnAllowed, sensor.leftTurnImmediateStart, sensor.leftTurnUninterruptable, sensor.leftTurnAngle, sensor.leftTurnX, sensor.leftTurnY, sensor.startLeftTurnDist);
			rightTurnParameters = new TurnParameters(Direction.RIGHT, sensor.rightTurnPossible, sensor.rightTurnAllowed, sensor.rightTurnImmediateStart, sensor.rightTurnUninterruptable, sensor.rightTurnAngle, sensor.rightTurnX, sensor.rightTurnY, sensor.startRightTurnDist);
			// An obligatory turn replaces the current one unless an uninterruptable turn is in
			// progress.
			if (movement != Movement.TURN || !turnParameters.isUninterruptable) {
				if (sensor.obligatoryTurnPossible) {
					mustTurn = true;
					turnParameters = new TurnParameters(Direction.LEFT, sensor.obligatoryTurnPossible, true, sensor.obligatoryTurnImmediateStart, sensor.obligatoryTurnUninterruptable, sensor.obligatoryTurnAngle, sensor.obligatoryTurnX, sensor.obligatoryTurnY, sensor.startObligatoryTurnDist);
					// −1 marks the distance to the turn point as not yet measured, which restarts
					// the approach tracking.
					prevTurnDist = -1;
				}
			}
			// Lane changes are not offered inside a turn sensor.
			changeLineParameters = new ChangeLineParameters(false, false, 0, Direction.LEFT, 0);
		}
		else if (other.CompareTag("ChangeLineSensor")) {
			ChangeLineSensorController sensor = other.GetComponent<ChangeLineSensorController>();
			changeLineParameters = new ChangeLineParameters(true, sensor.isObligatory, sensor.angle, sensor.direction, sensor.roadWidth);
			// Turn options are cleared inside a lane-change sensor. An obligatory change starts
			// immediately.
			leftTurnParameters = new TurnParameters(Direction.LEFT, false, false, false, false, 0, 0, 0, 0);
			rightTurnParameters = new TurnParameters(Direction.RIGHT, false, false, false, false, 0, 0, 0, 0);
			if (changeLineParameters.isObligatory) {
				movement = Movement.CHANGE_LINE;
			}
		}
		else if (other.CompareTag("Car") || other.CompareTag("Pedestrian")) {
			// A hard stop with no deceleration phase.
			speed = 0f;
			currentEngineForce = 0f;
			currentEngineForceLimit = 0f;
			motion = Motion.STANDING;
		}
	}
	
	/// <summary>
	/// Действия при нахождении в триггере.
	/// </summary>
	/// <param name="other">Позвавший коллайдер.</param>
	private void OnTriggerStay(Collider other) {
		if (other.CompareTag("Car") || other.CompareTag("Pedestrian")) {
			// Repeated every physics step while overlapping, so the car stays at zero even if
			// throttle is applied in between.
			speed = 0f;
			currentEngineForce = 0f;
			currentEngineForceLimit = 0f;
			motion = Motion.STANDING;
		}
	}
	
	/// <summary>
	/// Задания перед первым кадром.
	/// </summary>
	private void Start() {
		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		changeLineParameters = new ChangeLineParameters(false, false, 0, Direction.LEFT, 0);
		leftTurnParameters = new TurnParameters(Direction.LEFT, false, false, false, false, 0, 0, 0, 0);
		rightTurnParameters = new TurnParameters(Direction.RIGHT, false, false, false, false, 0, 0, 0, 0);
		turnParameters = new TurnParameters(Direction.LEFT, false, false, false, false, 0, 0, 0, 0);
		mustTurn = false;
		// The static accessor returns null until Start has run. If several instances exist, the
		// last one started wins.
		playerController = this;
	}
	
	/// <summary>
	/// Обновление при каждом обновлении отрисовки фрейма.
	/// Обычно используется для перемещения объектов, движения персонажа, дверей и т.д.
	/// </summary>
	private void Update() {
		// While paused, neither input nor movement is processed.
		if (gameController.IsGamePaused()) {
			return;
		}
		// Обработка событий клавиатуры.
		HandleKeyPressEvents();
		// Автопилот.
		AutoPilot();
	}

	/// <summary>
	/// Разгон при нажатии педали акселератора.
	/// </summary>
	protected void Accelerate() {
		// Returns while already ACCELERATING, so holding the key raises the limit by only 1 until
		// motion leaves that state.
		if (engineMode == EngineMode.PARK || engineState == EngineState.STOPPED 
		    || handbrakeState == HandbrakeState.ON || motion == Motion.ACCELERATING) {
			return;
		}
		// Увеличение скорости.
		currentEngineForce += ENGINE_FORCE_STEP;
		// Each accepted press raises the target force by one unit.
		currentEngineForceLimit += 1;
		motion = Motion.ACCELERATING;
		// Оповещение следующей машины.
		if (rearCar != null) {
			rearCar.OnFrontCarAccelerate();
		}
	}

	/// <summary>
	/// Автоматические действия.
	/// при нажатии клавиш.
	/// </summary>
	protected void AutoPilot() {
		infoPanel.text = "mustTurn=" + mustTurn +
			"\nprevTurnDist=" + prevTurnDist +
			"\nturnDist=" + turnDist + 
			"\nmovement=" + movement +
			"\ncar.x=" + transform.position.x +
			"\ncar.y=" + transform.position.z +
			"\nturnParameters.x=" + turnParameters.x +
			"\nturnParameters.y=" + turnParameters.y;
		// Если необходим маневр поворота.
		if (mustTurn) {
			if (turnParameters.isImmediate) {
				mustTurn = false;
				// Forces CalcTurnParams on the first Turn call of this maneuver.
				turnParamsCalculated = false;
				movement = Movement.TURN;
			}
			else {
				// Если дистанция до точки маневра уже была вычислена.
				if (prevTurnDist != -1) {
					turnDist = Vector2.Distance(
						new Vector2(transform.position.x, transform.position.z),
						new Vector2(turnParameters.x, turnParameters.y)
					);
					// Если дистанция до точки маневра увеличилась.
					if (turnDist > prevTurnDist ) {
						mustTurn = false;
					}
					// Если машина игрока подошла к точке поворота.
					else if (turnDist >= turnParameters.startTurnDist - TURN_DIST_DEVIATION && turnDist <= turnParameters.startTurnDist + TURN_DIST_DEVIATION) {
						mustTurn = false;
						turnParamsCalculated = false;
						movement = Movement.TURN;
					}
					else {
						// Сохранение предыдущей дистанции до точки перед поворотом.
						prevTurnDist = turnDist;
					}
				}
				else {
					// Рассчет дистанции до точки перед поворотом.
					prevTurnDist = Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(turnParameters.x, turnParameters.y));
				}
			}
		}
		// Выбор движения по типу маневра.
		switch (movement) {
			case Movement.STRAIGHT:
				Move();
				break;
			case Movement.TURN:
				Turn();
				break;
			case Movement.CHANGE_LINE:
				ChangeLine();
				break;
		}
	}

	/// <summary>
	/// Задать возможность продолжить движение после принудительной остановки машины игрока.
	/// </summary>
	public void EnableMovingAfterForcedStop() {
		speed = 0f;
		currentEngineForce = 0f;
		currentEngineForceLimit = 0f;
		maxEngineForce = prevMaxEngineForce;
		motion = Motion.STANDING;
	}

	/// <summary>
	/// Принудительная остановка машины игрока, чаще всего используется в подготовительной фазе игры.
	/// </summary>
	public void ForceStop() {
		// Call once before EnableMovingAfterForcedStop. A second call would save 0 as the value to
		// restore.
		prevMaxEngineForce = maxEngineForce;
		maxEngineForce = 0;
	}

	/// <summary>
	/// Получить текущее ускорения машины игрока.
	/// </summary>
	/// <returns>Ускорение машины игрока.</returns>
	public float GetCurrentEngineForce() {
		return currentEngineForce;
	}

	/// <summary>
	/// Получить объект управления машиной игрока.
	/// </summary>
	/// <returns>Объект управления машиной игрока.</returns>
	public static PlayerController GetPlayerController() {
		return playerController;
	}

	/// <summary>
	/// Получить изменение угла руля.
	/// </summary>
	/// <returns>Изменение угла руля.</returns>
	public float GetSteeringWheelAngleDelta() {
		return steeringWheelAngleDelta;
	}

	/// <summary>
	/// Обработка событий клавиатуры.
	/// </summary>
	protected void HandleKeyPressEvents() {
		// Если нажата кнопка ускорения, то разгон.
		if (InputController.MustAccelerate()) {
			Accelerate();
		}
		// Если нажата кнопка тормоза, то торможение.
		if (InputController.MustBrake()) {
			Decelerate();
		}
		// Переключение режима движения машины игрока.
		if (engineMode == EngineMode.PARK) {
			// Gears change only from PARK. If both keys are pressed, DRIVE wins because it is
			// checked last.
			if (InputController.MustSwitchEngineModeBackwards()) {
				engineMode = EngineMode.BACKWARDS;
			}

			if (InputController.MustSwitchEngineModeDrive()) {
				engineMode = EngineMode.DRIVE;
			}
		}
		else {
			if (InputController.MustSwitchEngineModePark()) {
				engineMode = EngineMode.PARK;
				// Leaving a gear for PARK drops the limit to 0 and decelerates to a stop.
				currentEngineForceLimit = 0;
				motion = Motion.DECELERATING;
			}
		}
		// Запуск/заглушения двигателя машины игрока.
		if (InputController.MustStartStopEngine()) {
			if (engineState == EngineState.STARTED) {
				engineState = EngineState.STOPPED;
				// Stopping the engine zeroes the limit and lets Move decelerate the car to rest.
				currentEngineForceLimit = 0f;
				motion = Motion.DECELERATING;
			}
			else {
				engineState = EngineState.STARTED;
			}
		}
		// Переключение ручника.
		if (InputController.MustSwitchHandbrake()) {
			if (handbrakeState == HandbrakeState.OFF) {
				handbrakeState = HandbrakeState.ON;
			}
			else {
				handbrakeState = HandbrakeState.OFF;
			}
		}
		// Поворот машины игрока влево.
		if (InputController.MustTurnLeft()) {
			// A lane change in that direction takes priority over a turn.
			if (changeLineParameters.isPossible && changeLineParameters.direction == Direction.LEFT) {
				movement = Movement.CHANGE_LINE;
			}
			else if (leftTurnParameters.isPossible && !turnParameters.Equals(leftTurnParameters)) {
				mustTurn = true;
				turnParameters = leftTurnParameters;
				prevTurnDist = -1;
			}
		}
		// Поворот машины игрока вправо.
		if (InputController.MustTurnRight()) {
			if (changeLineParameters.isPossible && changeLineParameters.direction == Direction.RIGHT) {
				movement = Movement.CHANGE_LINE;
			}
			else if (rightTurnParameters.isPossible && !turnParameters.Equals(rightTurnParameters)
				) {
				mustTurn = true;
				turnParameters = rightTurnParameters;
				prevTurnDist = -1;
			}
		}
	}

	/// <summary>
	/// Расчет параметров поворота.
	/// </summary>
	protected void CalcTurnParams() {
		trailY += 1f;
		// Цель.
		targetAngle = turnParameters.angle;
		targetX = turnParameters.x;
		targetY = turnParameters.y;
		targetDist = Vector2.Distance(new Vector2(targetX, targetY), new Vector2(transform.position.x, transform.position.z));
		
		// Рассчет угла поворота.
		alpha1 = transform.rotation.eulerAngles.y;
		// Rounding lets the exact comparisons with 0, 90, 180, 270 and 360 below match despite
		// float noise in eulerAngles. 359.7 rounds to 360, so the 360 case is reachable.
		alpha1 = Mathf.Round(alpha1);
		alpha2 = turnParameters.angle;
		beta = Utils.CalcAngleDiff(alpha1, alpha2);
		// With no heading change, tan(0) would make the radius infinite, so nothing is computed.
		if (beta == 0) {
			return;
		}
		prevEngineMode = engineMode;

		// Рассчет радиуса поворота.
		float x1 = transform.position.x;
		float y1 = transform.position.z;
		float x2 = turnParameters.x;
		float y2 = turnParameters.y;
		float x = turnParameters.x;
		float y = turnParameters.y;
		// Lines are written as z = k·x + b in the x-z plane. Yaw is measured from +z toward +x, so
		// the slope is tan(90 − angle).
		float k1 = Mathf.Tan((90 - alpha1) * Mathf.Deg2Rad);
		float k2 = Mathf.Tan((90 - alpha2) * Mathf.Deg2Rad);
		float b1 = y1 - k1 * x1;
		float b2 = y2 - k2 * x2;

		// Headings of 0, 180 or 360 are vertical lines, where the tan slope is unusable, and 90,
		// 270 or −90 are horizontal (k = 0). These cases take the coordinate directly instead of
		// intersecting slopes.
		if (alpha1 == 0 || alpha1 == 180 || alpha1 == 360) {
			if (alpha2 == 270 || alpha2 == 90 || alpha2 == -90) {
				x = x1;
				y = y2;
			}
			else {
				x = x1;
				y = k2 * x + b2;
			}
		}
		else if (alpha1 == 270 || alpha1 == 90 || alpha1 == -90) {
			if (alpha2 == 0 || alpha2 == 180 || alpha2 == 360) {
				x = x2;
				y = y1;
			}
			else {
				y = y1;
				x = (y - b2) / k2;
			}
		}
		else {
			if (alpha2 == 0 || alpha2 == 180 || alpha2 == 360) {
				x = x2;
				y = k1 * x + b1;
			}
			else if (alpha2 == 270 || alpha2 == 90 || alpha2 == -90) {
				y = y2;
				x = (y - b1) / k1;
			}
			else {
				x = (b2 - b1) / (k1 - k2);
				y = k1 * x + b1;
			}
		}

		katet = Vector2.Distance(new Vector2(x1, y1), new Vector2(x, y));
		// The corner and both tangent points form an angle, and each tangent length equals
		// radius·tan(|beta|/2). For example, katet 10 and beta 90 give radius 10/tan(45°) = 10 and
		// arc length π·10·90/180 ≈ 15.71.
		radius = katet / (Mathf.Tan(Mathf.Abs(beta) * Mathf.Deg2Rad / 2));
		// Рассчет длины пути.
		pathLen = (Mathf.PI * radius) * Mathf.Abs(beta) / 180;
		totalPathLen = pathLen;
	}

	/// <summary>
	/// Выполнение манёвра перестроения из одного ряда в другой.
	/// </summary>
	protected void ChangeLine() {
		// Если параметры маневра перестроения не рассчитаны
		if (!changeLineParamsCalculated) {
			// Расчет параметров перестроения.
			logger.Log(ScoreEventType.LANE_CHANGED);
			changeLineParamsCalculated = true;
			changeLinePhase = 1;
			turnDirection = changeLineParameters.direction == Direction.LEFT ? -1 : 1;
			finalDirection = changeLineParameters.angle;
			roadWidth = changeLineParameters.roadWidth;
			alpha = CHANGE_LINE_INITIAL_ALPHA;
			// tan(α/2)·sin α equals 1 − cos α, so each arc of angle α shifts the car sideways by
			// roadWidth. With α = 20° and roadWidth 3.5, radius ≈ 3.5/0.0603 ≈ 58.0 and arc length
			// ≈ 20.3.
			radius = roadWidth / (Mathf.Tan(alpha * Mathf.Deg2Rad / 2) * Mathf.Sin(alpha * Mathf.Deg2Rad));
			stepCnt = 2;
			pathLen = Mathf.PI * radius * alpha / 180;
			totalPathLen = pathLen;
		}

		// Если первая фаза.
		if (changeLinePhase == 1) {
			// Если не прошли полпути.
			if (pathLen > 0) {
				// Длина шага машины игрока.
				distance = (currentEngineForce * Time.deltaTime + Mathf.Max(1f - FRICTION * Time.deltaTime, 0f) * speed) * Time.deltaTime;
				if (distance != 0) {
					stepCnt = Mathf.RoundToInt(pathLen / distance);
				}
				else {
					stepCnt = 0;
				}
				// Шаг угла маневра.
				if (stepCnt != 0) {
					// Spreading the remaining alpha evenly over the predicted steps makes alpha
					// reach about 0 as pathLen reaches 0. It is recomputed every frame because
					// speed changes.
					deltaBeta = alpha / stepCnt;
				}
				else {
					deltaBeta = 0;
				}
				// Если начало маневра.
				if (pathLen > totalPathLen / 2) {
					steeringWheelAngleDelta = -deltaBeta * turnDirection;
				}
				else {
					steeringWheelAngleDelta = deltaBeta * turnDirection;
				}
				// Phase 1 yaws toward turnDirection and phase 2 yaws back by the same angle, which
				// gives an S-shaped path that ends parallel to the start.
				transform.Rotate(new Vector3(0, deltaBeta * turnDirection, 0));
				alpha -= deltaBeta;
				// Сдвинуть машину игрока вперед.
				pathLen -= Move();
			}
			// Если прошли полпути.
			else {
				// Задать направление движени при перестроении в обратную сторону.
				alpha = CHANGE_LINE_INITIAL_ALPHA;
				stepCnt = 2;
				// Переключить на вторую фазу.
				changeLinePhase = 2;
				pathLenRecalculated = false;
			}
		}
		// Если вторая фаза.
		else {
			// Если пути еще не пересчитан.
			if (!pathLenRecalculated) {
				// Пересчитать путь.
				pathLenRecalculated = true;
				pathLen = Mathf.PI * radius * alpha / 180;
			}
			// Если не прошли полпути.
			if (pathLen > 0) {
				distance = (currentEngineForce * Time.deltaTime + Mathf.Max(1f - FRICTION * Time.deltaTime, 0f) * speed) * Time.deltaTime;
				if (distance != 0) {
					stepCnt = Mathf.RoundToInt(pathLen / distance);
				}
				else {
					stepCnt = 0;
				}
				// Шаг угла маневра.
				if (stepCnt != 0) {
					deltaBeta = alpha / stepCnt;
				}
				else {
					deltaBeta = 0;
				}
				// Если начало маневра.
				if (pathLen > totalPathLen / 2) {
					steeringWheelAngleDelta = deltaBeta * turnDirection;
				}
				else {
					steeringWheelAngleDelta = -deltaBeta * turnDirection;
				}
				transform.Rotate(new Vector3(0, -deltaBeta * turnDirection, 0));
				alpha -= deltaBeta;
				// Сдвинуть машину игрока вперед.
				pathLen -= Move();
			}
			// Если прошли весь путь.
			else {
				steeringWheelAngleDelta = 0;
				changeLineParamsCalculated = false;
				// Flipping the stored direction means that, while this sensor's parameters remain,
				// pressing the opposite key changes back into the original lane.
				changeLineParameters.direction = changeLineParameters.direction == Direction.LEFT ? Direction.RIGHT : Direction.LEFT;
				movement = Movement.STRAIGHT;
			}
		}
	}

	/// <summary>
	/// Торможение при нажатии педали тормоза.
	/// </summary>
	protected void Decelerate() {
		// Each accepted press lowers the limit by one unit. Presses are ignored while already
		// decelerating or at a limit of 0.
		if (motion == Motion.DECELERATING || currentEngineForceLimit <= 0) {
			return;
		}
		currentEngineForceLimit--;
		motion = Motion.DECELERATING;
		
		// Оповещение следующей машины.
		if (rearCar != null) {
			rearCar.OnFrontCarDecelerate();
		}
	}
	
	/// <summary>
	/// Перемещение машины игрока.
	/// </summary>
	/// <returns>Расстояние пройденное за один шаг.</returns>
	protected float Move() {
		// Если ручник нажат.
		if (handbrakeState == HandbrakeState.ON) {
			// Если машина движется.
			if (currentEngineForce > 0) {
				// Снижение скорости машины игрока из-за трения об асфальт.
				currentEngineForce -= 0.15f * Time.deltaTime;
				// Если скорость машины игрока ушла в минус.
				if (currentEngineForce < 0) {
					speed = 0;
					currentEngineForce = 0;
					currentEngineForceLimit = 0;
					motion = Motion.STANDING;
					logger.Log(ScoreEventType.SPEED_BECAME_ZERO);
				}
				else {
					// Переместить машину игрока вперед.
					speed = currentEngineForce  * Time.deltaTime  + Mathf.Max(1f - FRICTION * Time.deltaTime, 0f) * speed;
				}
			}
		}
		// Если ручник не нажат.
		else {
			// Если двигатель запущен или машина тормозит.
			if (engineState == EngineState.STARTED || motion == Motion.DECELERATING) {
				// При ограничении максимальной скорости меньше, чем текущая, начать торможение.
				if (maxEngineForce < currentEngineForceLimit) {
					currentEngineForceLimit = maxEngineForce;
					motion = Motion.DECELERATING;
				}
				// Получить ускорение машины игрока.
				switch (motion) {
					// При ускорении.
					case Motion.ACCELERATING:
						// Ограничние по ускорению.
						if (Mathf.Abs(currentEngineForce) < currentEngineForceLimit) {
							// Force rises at 2 per second until it reaches the limit, then it is
							// held exactly at the limit.
							currentEngineForce += 2f * Time.deltaTime;
						}
						else {
							motion = Motion.MOVING;
							currentEngineForce = currentEngineForceLimit;
						}
						// Переместить машину игрока вперед.
						speed = currentEngineForce  * Time.deltaTime  + Mathf.Max(1f - FRICTION * Time.deltaTime, 0f) * speed;
						break;
					// При Торможении.
					case Motion.DECELERATING:
						// Снижение ускорения машины игрока.
						currentEngineForce -= 3.5f * Time.deltaTime;
						speed = currentEngineForce * Time.deltaTime + Mathf.Max(1f - FRICTION * Time.deltaTime, 0f) * speed;
						// Если скорость машины игрока ушла в минус.
						if (speed < 0) {
							speed = 0;
							currentEngineForce = 0;
							currentEngineForceLimit = 0;
							motion = Motion.STANDING;
							logger.Log(ScoreEventType.SPEED_BECAME_ZERO);
						}
						
						// Если ускорение стало ниже ограничения.
						else if (currentEngineForce < currentEngineForceLimit) {
							currentEngineForce = currentEngineForceLimit;
							if (currentEngineForce <= 0) {
								speed = 0;
								currentEngineForce = 0;
								currentEngineForceLimit = 0;
								motion = Motion.STANDING;
								logger.Log(ScoreEventType.SPEED_BECAME_ZERO);
							}
							else {
								motion = Motion.MOVING;
							}
						}
						break;
					// При движении без ускорения и торможения.
					case Motion.MOVING:
						// Снижение скорости движения машины игрока.
						if (!InputController.MustAccelerate()) {
							// Without throttle, force decays by 0.01 per second and the limit
							// follows it, so a later brake press lowers the limit from the current
							// force.
							currentEngineForce -= ENGINE_FORCE_DEC * Time.deltaTime;
							currentEngineForceLimit = currentEngineForce;
						}
						// Переместить машину игрока вперед.
						speed = currentEngineForce  * Time.deltaTime  + Mathf.Max(1f - FRICTION * Time.deltaTime, 0f) * speed;
						break;
				}
			}
		}
		// Рассчет расстояния пройденного за один шаг.
		Vector3 pos = transform.position;
		// The measured displacement is always positive, also in BACKWARDS, so maneuvers count down
		// their path length either way.
		transform.Translate(Vector3.forward * speed * (engineMode == EngineMode.BACKWARDS ? -1 : 1) * Time.deltaTime);
		float distance = Vector3.Distance(pos, transform.position);
		
		return distance;
	}

	/// <summary>
	/// Обработка прохождения манёвра поворота.
	/// </summary>
	private void Turn() {
		// Если целевые параметры не рассчитаны.
		if (!turnParamsCalculated) {
			turnParamsCalculated = true;
			// Рассчитываем параметры манёвра.
			CalcTurnParams();
			logger.Log(ScoreEventType.BEGIN_TURNING);
		}
		// While stopped or without force, the car does not rotate, so heading only changes as it
		// moves along the arc.
		if (speed != 0 && currentEngineForce != 0) {
			// Steps left = remaining arc / distance per frame. For example, pathLen 15.7 at speed
			// 10 and dt 0.02 gives about 79 steps, and a beta of 90 then gives about 1.14° per
			// frame.
			stepCnt = Mathf.RoundToInt(pathLen / (speed * Time.deltaTime));
			if (stepCnt != 0) {
				deltaBeta = beta / stepCnt;
			}
			else {
				deltaBeta = 0;
			}
		}
		else {
			stepCnt = 0;
			deltaBeta = 0;
		}
		// В начале маневра.
		if (pathLen > totalPathLen / 2) {
			steeringWheelAngleDelta = -deltaBeta;
		}
		// Если в конце маневра.
		else {
			steeringWheelAngleDelta = deltaBeta;
		}
		// Поворот.
		transform.Rotate(new Vector3(0, deltaBeta, 0));
		// Движение.
		pathLen -= Move();
		// Если маневр завершен.
		if (pathLen < 0) {
			steeringWheelAngleDelta = 0;
			// Snapping onto the target line and heading removes the drift accumulated by per-frame
			// rotation and translation.
			float x = 0f, y = 0f;
			if (targetAngle == 90f || targetAngle == -90f || targetAngle == 270f) {
				y = targetY;
				x = transform.position.x;
			}
			else if (targetAngle == 0f || targetAngle == 180f || targetAngle == 360f) {
				x = targetX;
				y = transform.position.z;
			}
			else {
				// For a diagonal target, x is kept and z is placed on the target line through
				// (targetX, targetY).
				float k = Mathf.Tan((90f - targetAngle) * Mathf.Deg2Rad);
				float b = targetY - k * targetX;
				x = transform.position.x;
				y = k * x + b;
			}
			transform.position = new Vector3(x, transform.position.y, y);
			transform.rotation = Quaternion.Euler(new Vector3(0f, targetAngle, 0f));
			turnParamsCalculated = false;
			movement = Movement.STRAIGHT;
			trailY += 1f;
			logger.Log(ScoreEventType.END_TURNING);
		}
		// beta tracks the angle still to turn, so later frames divide only what is left.
		beta -= deltaBeta;
	}
	
	/// <summary>
	/// Геттер и сеттер точки остановки перед светофором.
	/// </summary>
	/// <value>Координаты остановки перед светофором.</value>
	public Vector3 trafficLightStopPoint { get; set; }
	
	/// <summary>
	/// Геттер и сеттер номера фазы светофора.
	/// </summary>
	/// <returns>Номер фазы светофора.</returns>
	/// <value>Номер фазы светофора.</value>
	public int trafficLightNumber {
		get { return _trafficLightNumber; }
		set { _trafficLightNumber = value; }
	}

	/// <summary>
	/// Обработчик события переключения сигнала светофора.
	/// </summary>
	/// <param name="tlColor">Текущий цвет.</param>
	/// <param name="prevColor">Предыдущий цвет.</param>
	public void OnTrafficLightSwitch(TLColor tlColor, TLColor prevColor) {
		infoPanel.text = "TL Switch to color " + tlColor;
		// Only a switch to green is logged for scoring.
		if (tlColor == TLColor.GREEN) {
			logger.Log(ScoreEventType.GREEN_TRAFFIC_LIGHT_ON);
		}
	}

	/// <summary>
	/// Получить направление вперед машины игрока.
	/// </summary>
	/// <returns>Vector3 направление вперед машины игрока.</returns>
	public Vector3 GetForward() {
		return transform.forward;
	}

	/// <summary>
	/// Получить длину машины игрока.
	/// </summary>
	/// <returns>Длина машины игрока.</returns>
	public float GetLength() {
		Collider c = GetComponent<Collider>();
		// This is the largest extent of the world-space bounding box, which can differ from the
		// true length when the car is rotated.
		return Mathf.Max(c.bounds.size.x, Mathf.Max(c.bounds.size.y, c.bounds.size.z));
	}
	
	/// <summary>
	/// Получить имя машины игрока.
	/// </summary>
	/// <returns>Имя машины игрока.</returns>
	public string GetName() {
		return name;
	}
	
	/// <summary>
	/// Получить координаты машины игрока.
	/// </summary>
	/// <returns>Vector3 координаты машины игрока.</returns>
	public Vector3 GetPosition() {
		return transform.position;
	}

	/// <summary>
	/// Получить ограничение подачи топлива двигателю.
	/// </summary>
	/// <returns>Ограничение подачи топлива двигателю.</returns>
	public float GetCurrentEngineForceLimit() {
		return currentEngineForceLimit;
	}

	/// <summary>
	/// Получить состояние движения.
	/// </summary>
	/// <returns>Состояние движения.</returns>
	public Motion GetMotion() {
		return motion;
	}

	/// <summary>
	/// Получить состояние маневра.
	/// </summary>
	/// <returns>Состояние маневра.</returns>
	public Movement GetMovement() {
		return movement;
	}

	/// <summary>
	/// Получить направление текущего маневра поворота.
	/// </summary>
	/// <returns>Направление текущего маневра поворота.</returns>
	public Direction GetTurnDirection() {
		return turnParameters.direction;
	}

	/// <summary>
	/// Обработчик события ускорения передней машины.
	/// </summary>
	public void OnFrontCarAccelerate() {}

	/// <summary>
	/// Обработчик события замедления передней машины.
	/// </summary>
	public void OnFrontCarDecelerate() {}

	/// <summary>
	/// Обработчик события остановки передней машины.
	/// </summary>
	/// <param name="stopPoint">Точка остановки.</param>
	/// <param name="carLength">Длина передней машины.</param>
	public void OnFrontCarStop(Vector3 stopPoint, float carLength) {}

	/// <summary>
	/// Задать частичные сведения о машинах, движущихся по соседней с машиной полосе.
	/// </summary>
	/// <param name="adjacentLaneCarList">Машины, движущихся по соседней с машиной полосе.</param>
	public void SetAdjacentLaneCarList(CarList adjacentLaneCarList) {}

	/// <summary>
	/// Задать переднюю машину.
	/// </summary>
	/// <param name="car">Переднюя машина.</param>
	public void SetFrontCar(Car car) {
		frontCar = car;
	}

	/// <summary>
	/// Задать заднюю машину.
	/// </summary>
	/// <param name="car">Задняя машина.</param>
	public void SetRearCar(Car car) {
		rearCar = car;
	}
	
	/// <summary>
	/// Задать направление движения машины, если машина едет в одном направлении.
	/// </summary>
	/// <param name="roadDirection">Направление движения машины.</param>
	public void SetRoadDirection(RoadDirection roadDirection) {}
	
	/// <summary>
	/// Начать движение машины.
	/// </summary>
	public void StartMoving() {
		Accelerate();
	}
	
	/// <summary>
	/// Остановить машину перед контрольной точкой пути.
	/// </summary>
	/// <param name="stopPoint">Контрольная точка пути, перед которой нужно остановиться.</param>
	public void StopByPoint(Vector3 stopPoint) {}
}
