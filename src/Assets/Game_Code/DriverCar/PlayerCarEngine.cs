/*
 * Models the player car's engine as a ScriptableObject asset. Input dispatcher events start and
 * stop the engine, switch gear mode and handbrake, and raise or lower a force limit that the
 * current force follows. Speed is recomputed each time the speed property is read: the force moves
 * toward the limit according to the motion state, and speed becomes force times frame time plus
 * the previous speed damped by friction. Gear changes are taken only while the engine runs, and
 * starting or stopping only in PARK; each logs a score event and raises C# events that PlayerCar
 * handles. OnEnable resets everything to a stopped, parked car with the handbrake on.
 */
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "Driver 3D/Scriptable Object/Player Car Engine")]
public class PlayerCarEngine : ScriptableObject
{
    public delegate void HandbrakeOff();

    public delegate void HandbrakeOn();

    public delegate void StartEngine();

    public delegate void StopEngine();

    public delegate void SwitchEngineMode(EngineMode mode);

    /// <summary>
    /// Restored as the cap on the force limit by _Reset.
    /// </summary>
    protected const float DEFAULT_MAX_ENGINE_FORCE = 5f;
    /// <summary>
    /// Per-second force decay while coasting in MOVING without the accelerator.
    /// </summary>
    protected const float ENGINE_FORCE_DEC = 0.01f;
    /// <summary>
    /// Small push so the force is above zero when acceleration begins.
    /// </summary>
    protected const float ENGINE_FORCE_STEP = 0.001f;
    /// <summary>
    /// Fraction of speed lost per second in the damping factor 1 - FRICTION * deltaTime. Example:
    /// deltaTime 0.02 gives 0.986. The factor is clamped at 0, so frames longer than about 1.43 s
    /// drop the previous speed.
    /// </summary>
    protected const float FRICTION = 0.7f;

    [SerializeField] protected PlayerInputEventDispatcher dispatcher;
    [SerializeField] protected ScoreEventLogger logger;

    [SerializeField] private float _currentForce;

    [SerializeField] private float _currentForceLimit;

    [SerializeField] private HandbrakeState _handbrakeState;

    [SerializeField] private EngineMode _mode;

    [SerializeField] private Motion _motion;

    [SerializeField] private float _speed;

    [SerializeField] private EngineState _state = EngineState.STOPPED;

    [SerializeField] private float _maxEngineForce = DEFAULT_MAX_ENGINE_FORCE;

    /// <summary>
    /// Saved by ForceStop and restored by EnableMovingAfterForcedStop.
    /// </summary>
    [SerializeField] private float _prevMaxEngineForce = DEFAULT_MAX_ENGINE_FORCE;

    public event HandbrakeOff OnHandbrakeOff;

    public event HandbrakeOn OnHandbrakeOn;

    public event StartEngine OnStartEngine;

    public event StopEngine OnStopEngine;

    public event SwitchEngineMode OnSwitchEngineMode;

    public float currentForce
    {
        get { return _currentForce; }
        set { _currentForce = value; }
    }

    public float currentForceLimit
    {
        get { return _currentForceLimit; }
        set { _currentForceLimit = value; }
    }

    public HandbrakeState handbrakeState
    {
        get { return _handbrakeState; }
        set
        {
            // Every assignment logs and raises an event, even when the value does not change.
            _handbrakeState = value;
            if (value == HandbrakeState.ON)
            {
                logger.Log(ScoreEventType.APPLY_HANDBRAKE);
                if (OnHandbrakeOn != null)
                {
                    OnHandbrakeOn();
                }
            }
            else
            {
                logger.Log(ScoreEventType.RELEASE_BRAKE);
                if (OnHandbrakeOff != null)
                {
                    OnHandbrakeOff();
                }
            }
        }
    }

    public float maxEngineForce
    {
        get { return _maxEngineForce; }
        set { _maxEngineForce = value; }
    }

    public EngineMode mode
    {
        get { return _mode; }
        set
        {
            // Ignored while the engine is stopped. Only PARK to a gear, or a gear to PARK, is
            // logged. DRIVE and BACKWARDS switch directly with no log, and OnSwitchEngineMode
            // fires only when the mode really changes.
            if (state == EngineState.STARTED)
            {
                var prevMode = _mode;

                switch (value)
                {
                    case EngineMode.BACKWARDS:
                        if (_mode == EngineMode.PARK)
                        {
                            logger.Log(ScoreEventType.ENGINE_MODE_BACKWARDS);
                        }
                        break;
                    case EngineMode.DRIVE:
                        if (_mode == EngineMode.PARK)
                        {
                            logger.Log(ScoreEventType.ENGINE_MODE_DRIVE);
                        }
                        break;
                    case EngineMode.PARK:
                        if (_mode == EngineMode.DRIVE || _mode == EngineMode.BACKWARDS)
                        {
                            // A zero limit with DECELERATING lets _CalcSpeed bring the car to
                            // standing.
                            currentForceLimit = 0;
                            motion = Motion.DECELERATING;
                            logger.Log(ScoreEventType.ENGINE_MODE_PARK);
                        }
                        break;
                }
                _mode = value;
                if (prevMode != _mode)
                {
                    OnSwitchEngineMode(_mode);
                }
            }
        }
    }

    public Motion motion
    {
        get { return _motion; }
        set { _motion = value; }
    }

    public float speed
    {
        // Has side effects: each read advances the force and speed model by one frame.
        get { return _CalcSpeed(); }
    }

    public EngineState state
    {
        get { return _state; }
        set
        {
            // Start and stop requests are ignored outside PARK. Stopping also makes the car
            // decelerate.
            if (mode == EngineMode.PARK)
            {
                if (value == EngineState.STOPPED)
                {
                    _state = EngineState.STOPPED;
                    currentForceLimit = 0;
                    motion = Motion.DECELERATING;
                    logger.Log(ScoreEventType.STOP_ENGINE);
                    if (OnStopEngine != null)
                    {
                        OnStopEngine();
                    }
                }
                else
                {
                    _state = EngineState.STARTED;
                    logger.Log(ScoreEventType.START_ENGINE);
                    if (OnStartEngine != null)
                    {
                        OnStartEngine();
                    }
                }
            }
        }
    }

    public void EnableMovingAfterForcedStop()
    {
        // The car is left standing with zero force and the cap saved by ForceStop, so it moves
        // again only on the next accelerate input.
        currentForce = 0;
        currentForceLimit = 0;
        _maxEngineForce = _prevMaxEngineForce;
        motion = Motion.STANDING;
    }

    public void ForceStop()
    {
        _prevMaxEngineForce = _maxEngineForce;
        // A cap of 0 makes the next _CalcSpeed clamp the limit to 0 and decelerate the car to a
        // stop.
        _maxEngineForce = 0;
    }

    public void AccelerateToMax()
    {
        _currentForce += ENGINE_FORCE_STEP;
        _currentForceLimit = _maxEngineForce;
        _motion = Motion.ACCELERATING;
    }

    public void OnAccelerate()
    {
        _Accelerate();
    }

    public void OnDecelerate()
    {
        _Decelerate();
    }

    public void OnDisable()
    {
        dispatcher.OnAccelerate -= OnAccelerate;
        dispatcher.OnDecelerate -= OnDecelerate;
        dispatcher.OnMustStartStopEngine -= OnMustStartStopEngine;
        dispatcher.OnMustSwitchEngineMode -= OnMustSwitchEngineMode;
        dispatcher.OnMustSwitchHandbrake -= OnMustSwitchHandbrake;
    }

    public void OnEnable()
    {
        _Reset();
        dispatcher.OnAccelerate += OnAccelerate;
        dispatcher.OnDecelerate += OnDecelerate;
        dispatcher.OnMustStartStopEngine += OnMustStartStopEngine;
        dispatcher.OnMustSwitchEngineMode += OnMustSwitchEngineMode;
        dispatcher.OnMustSwitchHandbrake += OnMustSwitchHandbrake;
    }

    public void OnMustStartStopEngine()
    {
        // Toggles the state; the state setter still applies the PARK rule.
        state = state == EngineState.STOPPED ? EngineState.STARTED : EngineState.STOPPED;
    }

    public void OnMustSwitchEngineMode(EngineMode newMode)
    {
        mode = newMode;
    }

    public void OnMustSwitchHandbrake()
    {
        handbrakeState = handbrakeState == HandbrakeState.ON ? HandbrakeState.OFF : HandbrakeState.ON;
    }

    private void _Accelerate()
    {
        // Runs only in gear, with the engine running, the handbrake off and no acceleration
        // already under way. Each accepted press raises the limit by 1; _CalcSpeed caps it at
        // maxEngineForce.
        if (_mode != EngineMode.PARK && _state != EngineState.STOPPED &&
            _handbrakeState != HandbrakeState.ON && _motion != Motion.ACCELERATING)
        {
            _currentForce += ENGINE_FORCE_STEP;
            _currentForceLimit += 1;
            _motion = Motion.ACCELERATING;
        }
    }

    private float _CalcSpeed()
    {
        // With the handbrake on, the force falls by 3.5 per second. Once it drops below 0 the car
        // stands and the stop is logged.
        if (_handbrakeState == HandbrakeState.ON)
        {
            if (_currentForce > 0)
            {
                _currentForce -= 3.5f * Time.deltaTime;
                if (_currentForce < 0)
                {
                    _speed = 0;
                    _currentForce = 0;
                    _currentForceLimit = 0;
                    _motion = Motion.STANDING;
                    _LogCarStopEvent();
                }
                else
                {
                    _speed = _currentForce * Time.deltaTime +
                             Mathf.Max(1f - FRICTION * Time.deltaTime, 0) * _speed;
                }
            }
        }
        else if (_state != EngineState.STOPPED)
        {
            // Clamping the limit to the cap and decelerating is how ForceStop and a lowered
            // maxEngineForce slow the car.
            if (_maxEngineForce < _currentForceLimit)
            {
                _currentForceLimit = _maxEngineForce;
                _motion = Motion.DECELERATING;
            }
            switch (_motion)
            {
                case Motion.ACCELERATING:
                    // The force rises 2 per second until it reaches the limit, then is snapped to
                    // it and motion becomes MOVING. Example: limit 1 from 0.001 at deltaTime 0.02
                    // adds 0.04 per frame, reaching the limit in about 25 frames.
                    if (Mathf.Abs(_currentForce) < _currentForceLimit)
                    {
                        _currentForce += 2f * Time.deltaTime;
                    }
                    else
                    {
                        _motion = Motion.MOVING;
                        _currentForce = _currentForceLimit;
                    }
                    // Worked example at force 1 and deltaTime 0.02: speed goes 0.02, then 0.02 +
                    // 0.986 * 0.02 = 0.0397, and settles near force / FRICTION = 1.43, which
                    // PlayerCar then scales by deltaTime.
                    _speed = _currentForce * Time.deltaTime +
                             Mathf.Max(1f - FRICTION * Time.deltaTime, 0) * _speed;
                    break;
                case Motion.DECELERATING:
                    // The force falls 3.5 per second. If speed goes negative, the car stands. If
                    // the force drops to the limit, it is snapped there and motion becomes MOVING,
                    // or STANDING when the limit is 0 or less.
                    _currentForce -= 3.5f * Time.deltaTime;
                    _speed = _currentForce * Time.deltaTime +
                             Mathf.Max(1f - FRICTION * Time.deltaTime, 0) * _speed;
                    if (_speed < 0)
                    {
                        _speed = 0;
                        _currentForce = 0;
                        _currentForceLimit = 0;
                        _motion = Motion.STANDING;
                        _LogCarStopEvent();
                    }
                    else if (_currentForce < _currentForceLimit)
                    {
                        _currentForce = _currentForceLimit;
                        if (_currentForce <= 0)
                        {
                            _speed = 0;
                            _currentForce = 0;
                            _currentForceLimit = 0;
                            _motion = Motion.STANDING;
                            _LogCarStopEvent();
                        }
                        else
                        {
                            _motion = Motion.MOVING;
                        }
                    }
                    break;
                case Motion.MOVING:
                    // Without the accelerator held, force and limit decay together slowly.
                    if (!InputController.MustAccelerate())
                    {
                        _currentForce -= ENGINE_FORCE_DEC * Time.deltaTime;
                        _currentForceLimit = _currentForce;
                    }
                    _speed = _currentForce * Time.deltaTime +
                             Mathf.Max(1 - FRICTION * Time.deltaTime, 0) * _speed;
                    break;
                case Motion.STANDING:
                    _currentForce = 0;
                    _currentForceLimit = 0;
                    _speed = 0;
                    break;
            }
        }
        return _speed;
    }

    private void _Decelerate()
    {
        // Lowers the limit by 1 once per decelerating phase, and only while it is above 0.
        if (_motion != Motion.DECELERATING && _currentForceLimit > 0)
        {
            _currentForceLimit -= 1;
            _motion = Motion.DECELERATING;
        }
    }

    private void _LogCarStopEvent()
    {
        // Goes through PlayerCar's static instance to log that the speed reached zero.
        PlayerCar.GetPlayerController().LogCarStopEvent();
    }

    private void _Reset()
    {
        _currentForce = 0;
        _currentForceLimit = 0;
        // Resets to a parked, stopped car with the handbrake on and the default cap.
        _handbrakeState = HandbrakeState.ON;
        _mode = EngineMode.PARK;
        _motion = Motion.STANDING;
        _speed = 0;
        _state = EngineState.STOPPED;
        _maxEngineForce = DEFAULT_MAX_ENGINE_FORCE;
        _prevMaxEngineForce = DEFAULT_MAX_ENGINE_FORCE;
    }
}
