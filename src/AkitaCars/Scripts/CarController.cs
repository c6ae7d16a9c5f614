/*
 * Drives one car each frame through a chain of states. Update applies one-shot speed commands,
 * then, unless the game is paused, runs AutoPilot, blinks the turn lamps, resumes after a
 * collision and counts down a stop-sign wait. AutoPilot picks Move (straight driving with an
 * engine-force and friction speed model), Turn (one circular arc) or ChangeLine (two opposite
 * arcs), and the arc modes use up arc length by the distance Move returns. Trigger sensors fill
 * the turn, lane-change, stop-point and crossroad state that these modes read. Accelerate,
 * decelerate and stop notices pass back along the frontCar/rearCar chain.
 */
using UnityEngine;
using System;

public class CarController : MonoBehaviour, Car, TrafficLigtSwitchEventHandler
{
    /// <summary>
    /// One-shot speed command: Update adds any nonzero value to currentEngineForceLimit and then
    /// resets it to zero. The sign chooses between ACCELERATING and DECELERATING.
    /// </summary>
    [SerializeField] protected float changeSpeed;
    [SerializeField] protected bool debug;

    /// <summary>
    /// Target engine force. ACCELERATING raises currentEngineForce up to this value and
    /// DECELERATING lowers it down to this value. Move clamps it to maxEngineForce.
    /// </summary>
    public float currentEngineForceLimit = DEFAULT_MAX_ENGINE_FORCE;
    /// <summary>
    /// Cap on currentEngineForceLimit. StartMoving resets both values to DEFAULT_MAX_ENGINE_FORCE.
    /// </summary>
    public float maxEngineForce = DEFAULT_MAX_ENGINE_FORCE;
    public Motion motion = Motion.ACCELERATING;

    /// <summary>
    /// Seconds a car waits at a stop sign. Update counts this down only while the car is STANDING.
    /// </summary>
    public const float STOP_DURATION = 7f;

    public Renderer lightStop;

    public Renderer lightTurnLeftFront;
    public Renderer lightTurnLeftBack;
    public Renderer lightTurnRightFront;
    public Renderer lightTurnRightBack;

    public Material materialLightsOff;
    public Material materialLightsOn;

    /// <summary>
    /// Degrees of heading change in each of the two arcs of a lane change.
    /// </summary>
    protected const int CHANGE_LINE_INITIAL_ALPHA = 20;
    protected const float DEFAULT_MAX_ENGINE_FORCE = 5f;
    /// <summary>
    /// Fraction of speed lost per second. Each frame speed keeps (1 - 0.7·dt) of its previous
    /// value, e.g. 0.986 at dt = 0.02.
    /// </summary>
    protected const float FRICTION = 0.7f;
    /// <summary>
    /// Half-width of the window around startTurnDist in which a pending turn begins. A window is
    /// needed because the distance is only sampled once per frame and would rarely hit the exact
    /// value.
    /// </summary>
    protected const float TURN_DIST_DEVIATION = 0.5f;
    protected const float TURN_LAMP_BLINK_PERIOD = 0.5f;

    protected GameController gameController;

    /// <summary>
    /// Acts as an acceleration in the speed update speed = force·dt + (1 - FRICTION·dt)·speed.
    /// </summary>
    [SerializeField] protected float currentEngineForce;

    /// <summary>
    /// Units per second. Move translates the car by speed·dt each frame.
    /// </summary>
    [SerializeField] protected float speed;
    /// <summary>
    /// Selects which of Move, Turn or ChangeLine AutoPilot runs.
    /// </summary>
    protected Movement movement;
    /// <summary>
    /// Set when a turn sensor picks a turn. Cleared when the turn starts, or when the car moves
    /// away from the turn point without entering the start window.
    /// </summary>
    protected bool mustTurn;

    protected TurnParameters turnParameters;
    /// <summary>
    /// False makes Turn recompute the arc geometry on its next frame. Every path that switches to
    /// TURN clears it first.
    /// </summary>
    protected bool turnParamsCalculated;
    /// <summary>
    /// -1 means no distance to the pending turn point has been sampled yet.
    /// </summary>
    protected float prevTurnDist = -1f;

    protected Vector3 _stopPoint;
    /// <summary>
    /// Constant deceleration used by STOPPING, computed as v²/(2d) by CalcStoppingParams.
    /// </summary>
    protected float mg;
    /// <summary>
    /// Largest dimension of the collider bounds. Half of it is subtracted from centre distances so
    /// stop distances are measured from the car's front.
    /// </summary>
    protected float carLength;
    protected float stopTimer = 0;

    protected CarList adjacentLaneCarList;
    protected CrossroadController crossroadController;
    
    /// <summary>
    /// Neighbours in the same lane. rearCar receives accelerate, decelerate and stop notices, and
    /// frontCar's force limit is copied or compared.
    /// </summary>
    protected Car frontCar;
    /// <summary>
    /// 1 while arcing into the adjacent lane, 2 while arcing back to run parallel.
    /// </summary>
    protected int changeLinePhase = 1;
    /// <summary>
    /// -1 for a left lane change, +1 for a right one. It multiplies the yaw step.
    /// </summary>
    protected float turnDirection = -1f;
    protected float roadWidth = 3.5f;
    /// <summary>
    /// Car this one collided with and stopped for. Update restarts once the two are more than
    /// CARS_MIN_DIST apart.
    /// </summary>
    protected Car hitCar;
    protected int tlNumber = 1;
    protected Car rearCar;
    protected RoadDirection roadDirection;
    protected RoadSituation roadSituation;
    
    /// <summary>
    /// Lamp pair currently blinking. Start sets it to the left pair so StopTurnLampBlinking has
    /// renderers before any turn.
    /// </summary>
    protected Renderer backLight;
    protected Renderer frontLight;
    protected bool isBlinkerOn;
    protected bool isBlinking;
    protected float timeSinceLastBlink;

    /// <summary>
    /// Shares _stopPoint with SetStopPoint, StopByPoint and OnFrontCarStop, so the last writer
    /// decides where the car stops.
    /// </summary>
    public Vector3 trafficLightStopPoint
    {
        get
        {
            return _stopPoint;
        }
        set
        {
            _stopPoint = value;
        }
    }

    /// <summary>
    /// Degrees left in the current lane-change arc. alpha1 and alpha2 are the current and target
    /// headings in CalcTurnParams.
    /// </summary>
    protected float alpha;
    protected float alpha1;
    protected float alpha2;
    /// <summary>
    /// Signed degrees of turn still to rotate. deltaBeta is the yaw applied in the current frame.
    /// </summary>
    protected float beta;
    protected float deltaBeta;
    /// <summary>
    /// Distance from the car to the corner where its heading line meets the target line. This is
    /// the tangent length of the turn arc.
    /// </summary>
    protected float katet;
    protected float radius;
    protected int stepCnt; // step count 
    /// <summary>
    /// Remaining arc length. It is reduced each frame by the distance Move actually covered.
    /// </summary>
    protected float pathLen; // дуга
    protected float totalPathLen;
    protected float targetAngle;
    protected float targetX;
    protected float targetY;
    protected float targetDist; // для отладки

    protected ChangeLineParameters changeLineParameters;
    protected bool changeLineParamsCalculated;
    protected float distance;
    protected float finalDirection;
    /// <summary>
    /// Makes phase 2 of ChangeLine recompute pathLen only once, on its first frame.
    /// </summary>
    protected bool pathLenRecalculated;

    /// <summary>
    /// Incremented on each call of ChooseTurnParameters.
    /// </summary>
    protected int turnSensorCnt;

    /// <summary>
    /// Sets turn and lane-change state to "none" so the first frames and the lamp code find objects
    /// rather than null.
    /// </summary>
    private void Start()
    {
        changeLineParameters = new ChangeLineParameters(false, false, 0, Direction.LEFT, 0);
        
        crossroadController = null;

        turnParameters = new TurnParameters
            (
                direction: Direction.FORWARD, 
                isPossible: false, 
                isAllowed: false, 
                isImmediate: false, 
                isUninterruptable: false, 
                angle: 0f, 
                x: 0f, 
                y: 0f, 
                startTurnDist: 0f
            );

        // The game controller is found by tag. Update needs it for the pause check.
        gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        Collider c = GetComponent<Collider>();
        // Takes the longest bounds axis as the car length, e.g. bounds of 1.8 × 1.4 × 4.2 give
        // 4.2.
        carLength = Mathf.Max(c.bounds.size.x, Mathf.Max(c.bounds.size.y, c.bounds.size.z));
        backLight = lightTurnLeftBack;
        frontLight = lightTurnLeftFront;
    }

    /// <summary>
    /// Dispatches on the tag of the trigger entered: turn sensor, lane-change sensor, stop sign,
    /// crossroad, or another car.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("TurnSensor"))
        {
            // A new turn sensor is ignored only while a turn marked uninterruptable is in
            // progress.
            if (movement != Movement.TURN || !turnParameters.isUninterruptable)
            {
                TurnSensorController tsc = other.GetComponent<TurnSensorController>();
                // A null result means the random choice was to go straight, so no turn is armed.
                TurnParameters params1 = ChooseTurnParameters(tsc);
                if (params1 != null)
                {
                    mustTurn = true;
                    // Resets the distance history so AutoPilot starts sampling afresh for this
                    // turn point.
                    prevTurnDist = -1f;
                    turnParameters = params1;
                    StartTurnLampBlinking();
                }
            }
            // Passing any turn sensor drops the lane-change option set by an earlier lane-change
            // sensor.
            changeLineParameters = new ChangeLineParameters(false, false, 0, Direction.LEFT, 0);
        }
        else if (other.CompareTag("ChangeLineSensor"))
        {
            ChangeLineSensorController csc = other.GetComponent<ChangeLineSensorController>();
            // Records the lane-change option. Only an obligatory one switches movement at once; an
            // optional one is used later by IsOvertakePossible when a slower car is close ahead.
            changeLineParameters = new ChangeLineParameters
                (
                isPossible: true, 
                isObligatory: csc.isObligatory, 
                angle: csc.angle, 
                direction: csc.direction, 
                roadWidth: csc.roadWidth
                );
            // A lane-change sensor cancels any pending turn.
            mustTurn = false;
            turnParameters = new TurnParameters
                (
                    direction: Direction.FORWARD, 
                    isPossible: false, 
                    isAllowed: false, 
                    isImmediate: false, 
                    isUninterruptable: false, 
                    angle: 0f,
                    x: 0f, 
                    y: 0f, 
                    startTurnDist: 0f
                );
            if (changeLineParameters.isObligatory) {movement = Movement.CHANGE_LINE;}
        }
        else if (other.CompareTag("StopSignSensor"))
        {
            // Skips a car that is already braking or heading for a stop point, so its stop point
            // and timer are not reset.
            if (motion != Motion.STOPPING && roadSituation != RoadSituation.APPROACHING_STOP) 
            {
                stopTimer = STOP_DURATION; // Время, на которое будет остановлена машина на остановке
                StopSignSensorController ssc = other.GetComponent<StopSignSensorController>();
                SetStopPoint(ssc.stopPoint);
                BeginStopping();
            }
        }
        else if (other.CompareTag("CrossroadController"))
        {
            crossroadController = other.GetComponent<CrossroadController>();
        }
        else if (other.CompareTag("Player") || other.CompareTag("Car"))
        {
            Car c = other.GetComponent<Car>();
            // Angle between this car's heading and the direction to the other car. The car that
            // has the other more nearly straight ahead stops. In a rear-end contact the follower
            // sees the leader near 0° and the leader sees the follower near 180°, so only the
            // follower stops.
            float myAngryAngle = Vector3.Angle(transform.forward, new Vector3 
                (
                    c.GetPosition().x - transform.position.x, 
                    c.GetPosition().y - transform.position.y, 
                    c.GetPosition().z - transform.position.z
                ));
            float hisAngryAngle = Vector3.Angle(c.GetForward(), new Vector3 
                (
                    transform.position.x - c.GetPosition().x, 
                    transform.position.y - c.GetPosition().y, 
                    transform.position.z - c.GetPosition().z
                ));
            Debug.Log(name + " : myAngryAngle " + myAngryAngle + " hisAngryAngle=" + hisAngryAngle);
            if (myAngryAngle < hisAngryAngle)
            {
                speed = 0f;
                currentEngineForce = 0f;
                currentEngineForceLimit = 0f;
                motion = Motion.STANDING;
                hitCar = c;
                
                // The car behind is told to stop behind this car's current position.
                if (rearCar != null) {rearCar.OnFrontCarStop(transform.position, carLength);}
            }
        }
    }

    /// <summary>
    /// Leaving the crossroad trigger stops Move from reporting stops to that crossroad.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("CrossroadController"))
        {
            crossroadController = null;
        }
    }

    private void Update()
    {
        // The limit change is applied once and passed back along the chain through rearCar.
        if (changeSpeed > 0.0f)
        {
            currentEngineForceLimit += changeSpeed;
            motion = Motion.ACCELERATING;
            changeSpeed = 0.0f;
            // Если за мной едет машина, то я даю ей команду на повышение скорости
            if (rearCar != null) {rearCar.OnFrontCarAccelerate();}
        }
        else if (changeSpeed < 0.0f)
        {
            currentEngineForceLimit += changeSpeed;
            motion = Motion.DECELERATING;
            changeSpeed = 0.0f;
            if (rearCar != null) {rearCar.OnFrontCarDecelerate();}
        }

        if (!gameController.IsGamePaused())
        {
            AutoPilot();
            BlinkTurnLamps();
            // After a collision the car waits until the other car is far enough away, then takes
            // that car's force limit and accelerates.
            if (hitCar != null && Vector3.Distance(GetPosition(), hitCar.GetPosition()) > Config.CARS_MIN_DIST)
            {
                currentEngineForceLimit = hitCar.GetCurrentEngineForceLimit();
                motion = Motion.ACCELERATING;
                hitCar = null;
                if (rearCar != null) {rearCar.OnFrontCarAccelerate();}
            }
            // Стоим у знака "Стоп" STOP_DURATION, затем едем дальше
            if (stopTimer > 0f && motion == Motion.STANDING)
            {
                stopTimer -= Time.deltaTime;
                if (stopTimer <= 0f) {StartMoving();}
            }
        }
    }

    protected void AutoPilot()
    {
        // An immediate turn starts at once. Any other turn starts when the x–z distance to the
        // turn point is inside startTurnDist ± 0.5; startTurnDist 6 gives a window of 5.5 to 6.5.
        if (mustTurn)
        {
            if (turnParameters.isImmediate)
            {
                mustTurn = false;
                turnParamsCalculated = false;
                movement = Movement.TURN;
            }
            else
            {
                if (prevTurnDist != -1f)
                {
                    float d = Vector2.Distance 
                        (
                        new Vector2(transform.position.x, transform.position.z), 
                        new Vector2(turnParameters.x, turnParameters.y)
                        );
                    // A growing distance means the car has passed the point without hitting the
                    // window, so the turn is dropped.
                    if (d > prevTurnDist)
                    {
                        mustTurn = false;
                    }
                    else if 
                    (
                    d > turnParameters.startTurnDist - TURN_DIST_DEVIATION 
                    && d < turnParameters.startTurnDist + TURN_DIST_DEVIATION
                    )
                    {
                        mustTurn = false;
                        turnParamsCalculated = false;
                        movement = Movement.TURN;
                    }
                    else
                    {
                        prevTurnDist = d;
                    }
                }
                else
                {
                    // The first frame only stores the distance, which later frames compare
                    // against.
                    prevTurnDist = Vector2.Distance 
                        (
                        new Vector2(transform.position.x, transform.position.z), 
                        new Vector2(turnParameters.x, turnParameters.y)
                        );
                }
            }
        }
        // For movement values other than these three, AutoPilot moves nothing.
        switch (movement)
        {
            case (Movement.STRAIGHT):
                Move();
                break;
                
            case (Movement.TURN):
                Turn();
                break;
                
            case (Movement.CHANGE_LINE):
                ChangeLine();
                break;
        }
    }

    /// <summary>
    /// Toggles the active lamp pair every 0.5 s of unpaused time. The timer is reset to 0, so the
    /// time beyond the period is dropped.
    /// </summary>
    protected void BlinkTurnLamps()
    {
        if (isBlinking)
        {
            timeSinceLastBlink += Time.deltaTime;
            if (timeSinceLastBlink >= TURN_LAMP_BLINK_PERIOD)
            {
                timeSinceLastBlink = 0;
                if (isBlinkerOn)
                {
                    backLight.material = materialLightsOff;
                    frontLight.material = materialLightsOff;
                }
                else
                {
                    backLight.material = materialLightsOn;
                    frontLight.material = materialLightsOn;
                }
                
                isBlinkerOn = !isBlinkerOn;
            }
        }
    }

    // Начать торможение
    public void BeginStopping()
    {
        // Включаем стоп-сигналы
        SwitchStopLights(true);
        // Вычисляем необходимую скорость на торможение
        CalcStoppingParams();

        // motion changes only after mg is computed, so the STOPPING branch of Move uses the new
        // deceleration.
        motion = Motion.STOPPING;
        // The car behind receives this car's stop point and recomputes its own point behind it.
        if (rearCar != null) {  rearCar.OnFrontCarStop(_stopPoint, carLength); }
    }

    /// <summary>
    /// mg = v²/(2d) is the constant deceleration that brings speed to zero over d. For speed 5 and
    /// distance 10 this gives 25/20 = 1.25. The 0.1 floor keeps the division finite.
    /// </summary>
    protected void CalcStoppingParams()
    {
        float stopPointDist = Vector3.Distance(transform.position, _stopPoint) - carLength / 2;
        if (debug)
        {
            Debug.Log(name + ".CalcStoppingParams() stopPointDist=" + stopPointDist);
        }
        // a stop point within half the car's length: stop at once
        mg = (speed * speed) / (2 * Mathf.Max(stopPointDist, 0.1f));
    }

    /// <summary>
    /// Rounds the current yaw to whole degrees. Returns LEFT when Utils.CalcAngleDiff to the target
    /// heading is negative, and RIGHT otherwise, including zero.
    /// </summary>
    protected Direction CalcTurnDir()
    {
        float alpha1 = 0f;
        float alpha2 = 0f;
        float angleDiff = 0f;

        alpha1 = transform.rotation.eulerAngles.y;
        alpha1 = Mathf.Round(alpha1);

        alpha2 = turnParameters.angle; 

        angleDiff = Utils.CalcAngleDiff(alpha1, alpha2);
        return angleDiff < 0 ? Direction.LEFT : Direction.RIGHT; 
    }

    /// <summary>
    /// Works in the x–z plane, with world z stored as "y". Unity yaw 0 points along +z, so tan(90°
    /// - yaw) turns a heading into the slope of a line in that plane.
    /// </summary>
    protected void CalcTurnParams()
    {
        targetAngle = turnParameters.angle;
        targetX = turnParameters.x;
        targetY = turnParameters.y;
        targetDist = Vector2.Distance(new Vector2(targetX, targetY), 
            new Vector2(transform.position.x, transform.position.z));


        alpha1 = transform.rotation.eulerAngles.y;
        alpha1 = Mathf.Round(alpha1);

        alpha2 = turnParameters.angle; 

        // Вычисляем угол поворота
        beta = Utils.CalcAngleDiff(alpha1, alpha2);
        
        // No heading change is needed, so no arc is computed.
        if (beta == 0) {return;}

        // После поворота machinerotation.y примет значение alpha2
        float x1 = transform.position.x;
        float y1 = transform.position.z;
        float x2 = turnParameters.x;
        float y2 = turnParameters.y;
        float x3 = turnParameters.x;
        // (x3, y3) becomes the corner where the car's heading line meets the target line through
        // (x, y).
        float y3 = turnParameters.y;

        // Вычисляем центр окружности меняя x и y
        float tg1 = Mathf.Tan((90f - alpha1) * Mathf.Deg2Rad);
        float tg2 = Mathf.Tan((90f - alpha2) * Mathf.Deg2Rad);
        float b1 = y1 - (tg1 * x1);
        float b2 = y2 - (tg2 * x2);
        
        // Headings of 0/180/360 run along z and have an infinite slope, so x is fixed. Headings of
        // 90/270/-90 have slope 0, so y is fixed. These cases avoid dividing by a slope that does
        // not exist.
        if (alpha1 == 0f || alpha1 == 180f || alpha1 == 360f)
        {
            if (alpha2 == 270f || alpha2 == 90f || alpha2 == -90f)
            {
                x3 = x1;
                y3 = y2;
            }
            else
            {
                x3 = x1;
                y3 = (tg2 * x3) + b2;
            }
        }
        else if (alpha1 == 270f || alpha1 == 90f || alpha1 == -90f)
        {
            if (alpha2 == 0f || alpha2 == 180f || alpha2 == 360f)
            {
                x3 = x2;
                y3 = y1;
            }
            else
            {
                y3 = y1;
                x3 = (y3 - b2) / tg2;
            }
        }
        else
        {
            if (alpha2 == 0f || alpha2 == 180f || alpha2 == 360f)
            {
                x3 = x2;
                y3 = (tg1 * x3) + b1;
            }
            else if (alpha2 == 270f || alpha2 == 90f || alpha2 == -90f)
            {
                y3 = y2;
                x3 = (y3 - b1) / tg1;
            }
            else
            {
                // General case: the intersection of y = tg1·x + b1 and y = tg2·x + b2.
                x3 = (b2 - b1) / (tg1 - tg2);
                y3 = (tg1 * x3) + b1;
            }
        }

        // An arc tangent to both lines has radius = tangent length / tan(|beta|/2). For a 90° turn
        // with the corner 5 ahead, radius = 5/tan45° = 5 and arc = π·5·90/180 ≈ 7.85.
        katet = Vector2.Distance(new Vector2(x1, y1), new Vector2(x3, y3));
        radius = katet / Mathf.Tan(Mathf.Abs(beta) * Mathf.Deg2Rad / 2);

        // Вычисляем дугу
        pathLen = Mathf.PI * radius * Mathf.Abs(beta) / 180f;
        totalPathLen = pathLen;
    }

    /// <summary>
    /// Lane change as an S-curve: rotate 20° toward the new lane along one arc, then 20° back along
    /// a second arc of the same radius. ChangeLine runs one frame at a time until both arcs are
    /// used up.
    /// </summary>
    protected void ChangeLine()
    {
        if (!changeLineParamsCalculated)
        {
            changeLineParamsCalculated = true;
            changeLinePhase = 1;
            turnDirection = (changeLineParameters.direction == Direction.LEFT ? -1 : 1);
            finalDirection = changeLineParameters.angle;
            roadWidth = changeLineParameters.roadWidth;

            alpha = CHANGE_LINE_INITIAL_ALPHA;
            // Since tan(α/2)·sin α = 1 - cos α, radius = roadWidth/(1 - cos α). One such arc moves
            // the car roadWidth sideways. For α = 20° and width 3.5, radius ≈ 58 and arc ≈ 20.2.
            radius = roadWidth / (Mathf.Tan(alpha * Mathf.Deg2Rad / 2) * Mathf.Sin(alpha * Mathf.Deg2Rad));

            stepCnt = 2;
            pathLen = Mathf.PI * radius * alpha / 180f;
        }

        if (changeLinePhase == 1) // Выгибаем дугу в соседнюю полосу
        {
            if (pathLen > 0f)
            {
                // Predicts this frame's distance with the same speed formula Move uses.
                // pathLen/distance is then about the number of frames left, and the remaining
                // alpha is spread evenly over them.
                distance = (currentEngineForce * Time.deltaTime + Mathf.Max(1f - FRICTION * Time.deltaTime, 0f) * speed) * Time.deltaTime;
                if (distance != 0f)
                {
                    stepCnt = (Mathf.RoundToInt(pathLen / distance));
                }
                else
                {
                    stepCnt = 0;
                }
                if (stepCnt != 0)
                {
                    deltaBeta = alpha / stepCnt;
                }
                else
                {
                    deltaBeta = 0f;
                }
                // Rotates toward the new lane. The arc shrinks by the distance Move reports.
                transform.Rotate(new Vector3(0f, deltaBeta * turnDirection, 0f));
                alpha -= deltaBeta;
                pathLen -= Move();
            }
            else
            {
                // Phase 2 turns back by the same 20° on the same radius.
                alpha = CHANGE_LINE_INITIAL_ALPHA;
                stepCnt = 2;
                changeLinePhase = 2;
                pathLenRecalculated = false;
            }
        }
        else // Выправляем дугу, чтобы ехать в соседней полосе параллельно движению
        {
            if (!pathLenRecalculated)
            {
                pathLenRecalculated = true;
                // With alpha reset, this gives the same arc length as phase 1.
                pathLen = Mathf.PI * radius * alpha / 180f;
            }

            if (pathLen > 0f)
            {
                distance = (currentEngineForce * Time.deltaTime + Mathf.Max(1f - FRICTION * Time.deltaTime, 0f) * speed) * Time.deltaTime;
                if (distance != 0f)
                {
                    stepCnt = (Mathf.RoundToInt(pathLen / distance));
                }
                else
                {
                    stepCnt = 0;
                }
                if (stepCnt != 0)
                {
                    deltaBeta = alpha / stepCnt;
                }
                else
                {
                    deltaBeta = 0f;
                }
                // Opposite rotation, which straightens the car parallel to its original lane.
                transform.Rotate(new Vector3(0f, -deltaBeta * turnDirection, 0f));
                alpha -= deltaBeta;
                pathLen -= Move();
            }
            else
            {
                // Flips the stored direction so a later lane change on the same parameters goes
                // back the other way.
                changeLineParamsCalculated = false;
                changeLineParameters.direction = changeLineParameters.direction == Direction.LEFT ? 
                    Direction.RIGHT : Direction.LEFT;
                movement = Movement.STRAIGHT;
            }
        }
    }

    /// <summary>
    /// Player input wins if the sensor allows that side. Otherwise the choice is random among the
    /// options the sensor offers.
    /// </summary>
    protected TurnParameters ChooseTurnParameters(TurnSensorController tsc)
    {
        turnSensorCnt++;
        if (InputController.MustTurnLeft() && tsc.leftTurnPossible)
        {
            return new TurnParameters
                (
                direction: Direction.LEFT, 
                isPossible: tsc.leftTurnPossible, 
                isAllowed: tsc.leftTurnAllowed, 
                isImmediate: tsc.leftTurnImmediateStart,
                isUninterruptable: tsc.leftTurnUninterruptable, 
                angle: tsc.leftTurnAngle, 
                x: tsc.leftTurnX, 
                y: tsc.leftTurnY, 
                startTurnDist: tsc.startLeftTurnDist
                );
        }
        else if (InputController.MustTurnRight() && tsc.rightTurnPossible)
        {
            return new TurnParameters
                (
                direction: Direction.RIGHT, 
                isPossible: tsc.rightTurnPossible, 
                isAllowed: tsc.rightTurnAllowed, 
                isImmediate: tsc.rightTurnImmediateStart,
                isUninterruptable: tsc.rightTurnUninterruptable, 
                angle: tsc.rightTurnAngle, 
                x: tsc.rightTurnX, 
                y: tsc.rightTurnY, 
                startTurnDist: tsc.startRightTurnDist
                );
        }
        else
        {
            // Slot 0 holds the obligatory turn, or null for "ignore and go straight". Allowed left
            // and right turns follow. Random.Range with ints excludes the upper bound, so each
            // filled slot is equally likely; ignore + left + right gives 1/3 each.
            TurnParameters[] params1 = new TurnParameters[4];
            int last = 0;
            // The obligatory option is labelled Direction.LEFT. The lamps still follow
            // CalcTurnDir, which uses the angle.
            if (tsc.obligatoryTurnPossible)
            {
                params1[0] = new TurnParameters
                    (
                    direction: Direction.LEFT,
                    isPossible: tsc.obligatoryTurnPossible, 
                    isAllowed: true, 
                    isImmediate: tsc.obligatoryTurnImmediateStart,
                    isUninterruptable: tsc.obligatoryTurnUninterruptable, 
                    angle: tsc.obligatoryTurnAngle, 
                    x: tsc.obligatoryTurnX, 
                    y: tsc.obligatoryTurnY, 
                    startTurnDist: tsc.startObligatoryTurnDist
                    );
                last++;
            }
            else if (tsc.ignoringPossible)
            {
                params1[0] = null;
                last++;
            }
            if (tsc.leftTurnPossible && tsc.leftTurnAllowed)
            {
                params1[last] = new TurnParameters
                    (
                    direction: Direction.LEFT, 
                    isPossible: tsc.leftTurnPossible, 
                    isAllowed: tsc.leftTurnAllowed, 
                    isImmediate: tsc.leftTurnImmediateStart,
                    isUninterruptable: tsc.leftTurnUninterruptable, 
                    angle: tsc.leftTurnAngle, 
                    x: tsc.leftTurnX, 
                    y: tsc.leftTurnY, 
                    startTurnDist: tsc.startLeftTurnDist
                    );
                last++;
            }
            if (tsc.rightTurnPossible && tsc.rightTurnAllowed)
            {
                params1[last] = new TurnParameters
                    (
                    direction: Direction.RIGHT, 
                    isPossible: tsc.rightTurnPossible, 
                    isAllowed: tsc.rightTurnAllowed, 
                    isImmediate: tsc.rightTurnImmediateStart,
                    isUninterruptable: tsc.rightTurnUninterruptable, 
                    angle: tsc.rightTurnAngle, 
                    x: tsc.rightTurnX, 
                    y: tsc.rightTurnY, 
                    startTurnDist: tsc.startRightTurnDist
                    );
                last++;
            }
            // With no options, last is 0, Range(0, 0) returns 0, and the null slot means no turn.
            int ind = UnityEngine.Random.Range(0, last);
            return params1[ind];
        }
    }

    /// <summary>
    /// True only when a lane-change sensor has been passed and neither the nearest front nor the
    /// nearest rear car in the adjacent lane is within CAR_BEGIN_SLOWDOWN_DIST. A missing neighbour
    /// counts as free.
    /// </summary>
    protected bool IsOvertakePossible()
    {
        if (debug)
        {Debug.Log (name + ":CarController.IsOvertakePossible(): Car=" + name + " changeLineParameters.isPossible=" + changeLineParameters.isPossible);}
        if (changeLineParameters.isPossible)
        {
            Car nearestFrontCar = adjacentLaneCarList.GetNearestFrontCar(GetPosition());
            if (nearestFrontCar != null){
                if (debug)
                {Debug.Log ("CarController.IsOvertakePossible(): nearestFrontCar=" + nearestFrontCar.GetName());}
                if (Vector3.Distance(nearestFrontCar.GetPosition(), GetPosition()) < Config.CAR_BEGIN_SLOWDOWN_DIST)
                {
                    return false;
                }
            }
            else{
                if (debug)
                {Debug.Log ("CarController.IsOvertakePossible(): nearestFrontCar= null");}
            }

            Car nearestRearCar = adjacentLaneCarList.GetNearestRearCar(GetPosition());
            if (nearestRearCar != null){
                if (debug)
                {
                    Debug.Log ("CarController.IsOvertakePossible(): nearestRearCar=" + nearestRearCar.GetName ());
                    Debug.Log ("CarController.IsOvertakePossible(): Vector2.Distance (nearestCar.GetPosition (), GetPosition ())=" + Vector3.Distance ( nearestRearCar.GetPosition(), GetPosition ()) + " Config.CAR_BEGIN_SLOWDOWN_DIST " + Config.CAR_BEGIN_SLOWDOWN_DIST);
                }
                if (Vector3.Distance (nearestRearCar.GetPosition (), GetPosition ()) < Config.CAR_BEGIN_SLOWDOWN_DIST)
                {
                    return false;
                }
            }
            else {
                if (debug)
                {Debug.Log ("CarController.IsOvertakePossible(): nearestRearCar= null");}
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Advances the car one frame and returns the distance actually covered. Turn and ChangeLine
    /// subtract that distance from their arc length.
    /// </summary>
    protected float Move()
    {
        // A lowered maxEngineForce pulls the target down and starts braking with the stop lights
        // on.
        if (maxEngineForce < currentEngineForceLimit)
        {
            currentEngineForceLimit = maxEngineForce;
            motion = Motion.DECELERATING;
            SwitchStopLights(true);
        }

        switch (roadSituation)
        {
            // Once close enough to a slower front car, the car either overtakes through a lane
            // change or brakes toward the front car's force limit. The situation resets to IDLE,
            // so this fires once per approach.
            case RoadSituation.APPROACHING_FRONT_CAR:
                float distance = Vector3.Distance(transform.position, frontCar.GetPosition());
                if (distance <= Config.CAR_BEGIN_SLOWDOWN_DIST)
                {
                    roadSituation = RoadSituation.IDLE;
                    if (IsOvertakePossible())
                    {
                        movement = Movement.CHANGE_LINE;
                    }
                    else
                    {
                        // Резко тормозим за очень близко идущим автомобилем
                        currentEngineForce = (currentEngineForce == 0f) ? 1f : currentEngineForce;
                        // DECELERATING lowers the force by 3.5 per second until it falls below
                        // this target.
                        currentEngineForceLimit = frontCar.GetCurrentEngineForceLimit();
                        motion = Motion.DECELERATING;

                        if (rearCar != null) {rearCar.OnFrontCarDecelerate();}
                    }
                }
                break;
            case RoadSituation.APPROACHING_STOP:
                // A pending stop point turns into actual braking once the car's front is within
                // CAR_BEGIN_STOP_DIST.
                float stopPointDist = Vector3.Distance(transform.position, _stopPoint) - carLength / 2;
                if (debug)
                {
                    Debug.Log(name + ".stopPointDist=" + stopPointDist);
                }
                if (stopPointDist <= Config.CAR_BEGIN_STOP_DIST)
                {
                    roadSituation = RoadSituation.IDLE;
                    BeginStopping();
                    if (rearCar != null) {rearCar.OnFrontCarStop(_stopPoint, carLength);}
                }
                break;
        }

        switch (motion)
        {
            case (Motion.ACCELERATING):
                // Разгоняемся с постоянным ускорением
                if (Mathf.Abs(currentEngineForce) < currentEngineForceLimit)
                {
                    currentEngineForce += 2f * Time.deltaTime;
                }
                else
                {
                    // Once the limit is reached, the force snaps to it and stays constant.
                    motion = Motion.MOVING;
                    currentEngineForce = currentEngineForceLimit;
                }
                // Speed settles where force·dt equals 0.7·dt·speed, i.e. at force/0.7. At the
                // default force of 5 that is about 7.14. One step with force 5, dt 0.02 and speed
                // 4 gives 0.1 + 0.986·4 = 4.044.
                speed = currentEngineForce * Time.deltaTime + Mathf.Max(1 - FRICTION * Time.deltaTime, 0) * speed;

                break;
                
            case (Motion.DECELERATING):
                currentEngineForce -= 3.5f * Time.deltaTime;
                speed = currentEngineForce * Time.deltaTime + Mathf.Max(1 - FRICTION * Time.deltaTime, 0) * speed;
                if (debug) {Debug.Log (name + " : speed=" + speed);}

                // Speed cannot go negative. The car stands, and a crossroad it is inside is told.
                if (speed < 0)
                {
                    speed = 0;
                    currentEngineForce = 0;
                    currentEngineForceLimit = 0;
                    motion = Motion.STANDING;

                    if (crossroadController != null) {crossroadController.OnCarStop(this);}
                }
                else if (currentEngineForce < currentEngineForceLimit)
                {
                    currentEngineForce = currentEngineForceLimit;
                    if (currentEngineForce < 0)
                    {
                        speed = 0;
                        currentEngineForce = 0;
                        currentEngineForceLimit = 0;
                        motion = Motion.STANDING;

                        if (crossroadController != null) {crossroadController.OnCarStop(this);}
                    }
                    else
                    {
                        motion = Motion.MOVING;
                    }
                }
                break;
                
            case (Motion.MOVING):
                speed = currentEngineForce * Time.deltaTime + Mathf.Max(1 - FRICTION * Time.deltaTime, 0) * speed;
                
                break;
                
            case (Motion.STOPPING):
                // Constant deceleration mg from CalcStoppingParams, so speed reaches zero close to
                // the stop point.
                speed = speed - (mg * Time.deltaTime);
                if (speed < 0)
                {
                    speed = 0;
                    currentEngineForce = 0;
                    currentEngineForceLimit = 0;
                    motion = Motion.STANDING;

                    if (crossroadController != null) {crossroadController.OnCarStop(this);}
                }
                break;
        }
        if (speed > 10f)
        {
            Debug.Log(name + " IS SPEEDING!");
        }
        // The distance is measured from the real position change instead of being computed from
        // speed.
        Vector3 position = transform.position;
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        float movedDistance = Vector3.Distance(position, transform.position);
        return movedDistance;
    }

    /// <summary>
    /// Switches off the previous pair first, so only one pair is ever lit. The side comes from the
    /// target heading, and the lamps start in the on state.
    /// </summary>
    protected void StartTurnLampBlinking()
    {
        StopTurnLampBlinking();
        
        Direction turnDir = CalcTurnDir();
        if (turnDir == Direction.LEFT)
        {
            backLight = lightTurnLeftBack;
            frontLight = lightTurnLeftFront;
        }
        else
        {
            backLight = lightTurnRightBack;
            frontLight = lightTurnRightFront;
        }
        backLight.material = materialLightsOn;
        frontLight.material = materialLightsOn;
        isBlinking = true;
        
    }

    protected void StopTurnLampBlinking()
    {
        backLight.material = materialLightsOff;
        frontLight.material = materialLightsOff;
        isBlinking = false;
        timeSinceLastBlink = 0;
    }

    protected void SwitchStopLights(bool switchOn){
        if (switchOn) {
            lightStop.material = materialLightsOn;
        }
        else {
            lightStop.material = materialLightsOff;
        }
    }

    /// <summary>
    /// Rotates by a share of the remaining angle each frame while Move carries the car along the
    /// arc. The geometry and lamps are set up on the first frame.
    /// </summary>
    protected void Turn()
    {
        if (!turnParamsCalculated)
        {
            turnParamsCalculated = true;
            CalcTurnParams();
            StartTurnLampBlinking();
        }

        if (speed != 0 && currentEngineForce != 0)
        {
            // For pathLen 7.85, speed 5 and dt 0.02, the car covers 0.1 per frame, giving 79 steps
            // and 90/79 ≈ 1.14° per frame. This uses the speed from before Move updates it.
            stepCnt = Mathf.RoundToInt(pathLen / (speed * Time.deltaTime));
            if (stepCnt != 0)
            {
                deltaBeta = beta / stepCnt;
            }
            else
            {
                deltaBeta = 0f;
            }
        }
        else
        {
            // A stationary car does not rotate.
            stepCnt = 0;
            deltaBeta = 0f;
        }


        transform.Rotate(new Vector3(0f, deltaBeta, 0f));
        pathLen -= Move();

        // At the end, the car is snapped onto the target line and heading to remove accumulated
        // error. Along x it keeps x and sets z to the target; along z it keeps z and sets x;
        // otherwise it projects its x onto the line.
        if (pathLen < 0f)
        {
            float xParam = 0f;
            float yParam = 0f;

            if (targetAngle == 90f || targetAngle == -90f || targetAngle == 270f)
            {
                yParam = targetY;
                xParam = transform.position.x;
            }
            else if (targetAngle == 0f || targetAngle == 180f || targetAngle == 360f)
            {
                xParam = targetX;
                yParam = transform.position.z;
            }
            else
            {
                float tg3 = Mathf.Tan((90f - targetAngle) * Mathf.Deg2Rad);
                float b3 = targetY - tg3 * targetX;
                xParam = transform.position.x;
                yParam = tg3 * xParam + b3;
            }
            transform.position = new Vector3(xParam, transform.position.y, yParam);
            transform.rotation = Quaternion.Euler(new Vector3(0f, targetAngle, 0f));

            turnParamsCalculated = false;
            movement = Movement.STRAIGHT;
            StopTurnLampBlinking();
        }
        // Shrinks the remaining angle so the next frame spreads only what is left.
        beta -= deltaBeta;
    }

    public int trafficLightNumber
    {
        get
        {
            return tlNumber;
        }
        set
        {
            tlNumber = value;
        }
    }

    /// <summary>
    /// Red starts braking toward the stop point already set, unless the car is braking or
    /// approaching a stop. Green restarts a standing or stopping car. Other colours change nothing.
    /// </summary>
    public void OnTrafficLightSwitch(TLColor tlColor, TLColor prevColor)
    {
        if (debug)
        {
            Debug.Log(name + ".OnTrafficLightSwitch() color=" + tlColor);
        }
        if (tlColor == TLColor.RED)
        {
            if (motion != Motion.STOPPING && roadSituation != RoadSituation.APPROACHING_STOP)
            {
                BeginStopping();
            }
        }
        else if (tlColor == TLColor.GREEN)
        {
            if (motion == Motion.STANDING || motion == Motion.STOPPING)
            {
                StartMoving();
            }
        }
    }

    public void SetStopPoint(Vector3 stopPoint)
    {
        _stopPoint = stopPoint;
    }

    public void SetTLNumber(int tlNumber)
    {
        this.tlNumber = tlNumber;
    }

    public float GetCurrentEngineForceLimit()
    {
        return currentEngineForceLimit;
    }

    public Vector3 GetForward()
    {
        return transform.forward;
    }

    public float GetLength()
    {
        return carLength;
    }

    public Movement GetMovement()
    {
        return movement;
    }

    public string GetName()
    {
        return name;
    }

    public Vector3 GetPosition()
    {
        return transform.position;
    }

    public Direction GetTurnDirection()
    {
        return turnParameters.direction;
    }

    /// <summary>
    /// Raises the own target toward the front car's, capped by maxEngineForce. The notice is passed
    /// back only when the target changed, so the chain stops at the first car that is already fast
    /// enough.
    /// </summary>
    public void OnFrontCarAccelerate()
    {
        if (debug)
        {
            Debug.Log(this + "OnFrontCarAccelerate: frontCar.GetCurrentEngineForceLimit ()=" + frontCar.GetCurrentEngineForceLimit() + " currentEngineForceLimit=" + currentEngineForceLimit);
        }
        if (frontCar.GetCurrentEngineForceLimit() > currentEngineForceLimit)
        {
            currentEngineForceLimit = Mathf.Min(maxEngineForce, frontCar.GetCurrentEngineForceLimit());
            motion = Motion.ACCELERATING;
            // Если за мной едет машина, то я даю ей команду на повышение скорости
            if (rearCar != null) {rearCar.OnFrontCarAccelerate();}
            if (debug)
            {
                Debug.Log("OnFrontCarAccelerate: currentEngineForceLimit = " + currentEngineForceLimit + " motion = " + motion);
            }
        }
    }

    /// <summary>
    /// Does not brake directly. APPROACHING_FRONT_CAR lets Move brake once within
    /// CAR_BEGIN_SLOWDOWN_DIST.
    /// </summary>
    public void OnFrontCarDecelerate()
    {
        if (frontCar.GetCurrentEngineForceLimit() < currentEngineForceLimit)
        {
            roadSituation = RoadSituation.APPROACHING_FRONT_CAR;
            // Если за мной едет машина, то я даю ей команду на снижение скорости
            if (rearCar != null) {rearCar.OnFrontCarDecelerate();}
        }
    }

    public void OnFrontCarStop(Vector3 frontCarStopPoint, float frontCarLength)
    {
        if (debug) {Debug.Log("OnFrontCarStop:" + this);}

        // The stop point goes CARS_MIN_DIST + frontCarLength behind the front car's stop point,
        // along the road direction. For an UP road with the front stop at z = 100, a gap of 2 and
        // a length of 4, it lands at z = 94.
        switch (roadDirection)
        {
            case (RoadDirection.DOWN):
                _stopPoint = new Vector3(frontCarStopPoint.x, frontCarStopPoint.y, frontCarStopPoint.z + Config.CARS_MIN_DIST + frontCarLength); 
                break;

            case (RoadDirection.LEFT):
                _stopPoint = new Vector3(frontCarStopPoint.x - Config.CARS_MIN_DIST - frontCarLength, frontCarStopPoint.y, frontCarStopPoint.z); 
                break;

            case (RoadDirection.RIGTH):
                _stopPoint = new Vector3(frontCarStopPoint.x + Config.CARS_MIN_DIST + frontCarLength, frontCarStopPoint.y, frontCarStopPoint.z); 
                break;

            case (RoadDirection.UP):
                _stopPoint = new Vector3(frontCarStopPoint.x, frontCarStopPoint.y, frontCarStopPoint.z - Config.CARS_MIN_DIST - frontCarLength); 
                break;
        }

        // If close enough, the car brakes now and its BeginStopping passes the notice on.
        // Otherwise Move starts braking later.
        float stopPointDist = Vector3.Distance(transform.position, _stopPoint) - carLength / 2;
        if (stopPointDist <= Config.CAR_BEGIN_STOP_DIST) {BeginStopping();}
        else {roadSituation = RoadSituation.APPROACHING_STOP;}
    }

    public void SetAdjacentLaneCarList(CarList adjacentLaneCarList)
    {
        this.adjacentLaneCarList = adjacentLaneCarList;
    }

    /// <summary>
    /// Clearing the front car ends only an approach to a front car. A new front car with a lower
    /// target starts one.
    /// </summary>
    public void SetFrontCar(Car car)
    {
        if (debug) {Debug.Log(name + ": SetFrontCar:" + (car == null ? "null" : car.GetName()));}
        frontCar = car;
        if (car == null)
        {
            // No car ahead any more
            if (roadSituation == RoadSituation.APPROACHING_FRONT_CAR) {roadSituation = RoadSituation.IDLE;}
        }
        else if (car.GetCurrentEngineForceLimit() < currentEngineForceLimit)
        {
            roadSituation = RoadSituation.APPROACHING_FRONT_CAR;

        }
    }

    public void SetRearCar(Car car)
    {
        if (debug) {Debug.Log(name + ": SetRearCar:" + car.GetName());}
        rearCar = car;
    }

    public void SetRoadDirection(RoadDirection roadDirection)
    {
        this.roadDirection = roadDirection;
    }

    /// <summary>
    /// Restores the default force limits and drives straight from the current position.
    /// </summary>
    public void StartMoving()
    {
        SwitchStopLights(false);
        currentEngineForceLimit = DEFAULT_MAX_ENGINE_FORCE;
        maxEngineForce = DEFAULT_MAX_ENGINE_FORCE;
        motion = Motion.ACCELERATING;
        movement = Movement.STRAIGHT;
    }

    /// <summary>
    /// Defers the stop: Move begins braking once the car's front is within CAR_BEGIN_STOP_DIST of
    /// this point.
    /// </summary>
    public void StopByPoint(Vector3 stopPoint)
    {
        if (debug)
        {
            Debug.Log(name + ".StopByPoint(" + stopPoint + ")");
        }
        _stopPoint = stopPoint;
        roadSituation = RoadSituation.APPROACHING_STOP;
    }
}
