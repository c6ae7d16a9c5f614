using UnityEngine;

/// <summary>
/// This script depends on CarEngineCharacteristics data.
/// The algebraic sign of speed shows the forward / backward movement of car (forward ">=0", backward "<0").
/// </summary>
public class CarEngine
{
    /// <summary>
    /// Characteristics of engine.
    /// </summary>
    private CarEngineCharacteristics _engineCharacteristics;

    /// <summary>
    /// Current engine force.
    /// </summary>
    private float _currentForce;

    /// <summary>
    /// Current limitition for engine force.
    /// </summary>
    private float _currentForceLimit;

    /// <summary>
    /// Multiplication mass to gravitational acceleration (for deceleration at breaking).
    /// </summary>
    private float _mg;

    /// <summary>
    /// Current motion mode.
    /// </summary>
    private Motion _motion;

    /// <summary>
    /// Current speed.
    /// </summary>
    private float _speed;

    /// <summary>
    /// Constructor.
    /// </summary>
    public CarEngine(CarEngineCharacteristics engineCharacteristics )
    {
        _engineCharacteristics = engineCharacteristics;
    }

    /// <summary>
    /// Current motion mode.
    /// </summary>
    public Motion motion
    {
        // Output.
        get { return _motion; }
    }

    /// <summary>
    /// Car speed in meter / second.
    /// </summary>
    public float speed
    {
        // Output.
        get { return CalcSpeed(); }
    }

    /// <summary>
    /// Start moving forward.
    /// </summary>
    public void Start()
    {
        _currentForce = 0f;
        _currentForceLimit = _engineCharacteristics.maxEngineForce;
        _motion = Motion.ACCELERATING;
    }

    /// <summary>
    /// Speed reduction until a complete stop at a pre-assigned distance.
    /// </summary>
    /// <param name="stoppingDistance">Stopping distance.</param>
    public void StopAfterDistance( float stoppingDistance )
    {
        // Constant deceleration that stops from the current _speed in the given distance, a = v² /
        // (2s). For example, 10 m/s over 25 m gives 100 / 50 = 2 m/s² removed per second.
        // stoppingDistance must be positive. _speed is the value from the last read of `speed`.
        _mg = _speed * _speed / (2f * stoppingDistance);
        _motion = Motion.STOPPING;
    }

    /// <summary>
    /// Immediate stopping (car crash).
    /// </summary>
    public void StopImmediately()
    {
        // Speed is not cleared here; the STANDING branch zeroes it on the next read of `speed`.
        _currentForce = 0f;
        _currentForceLimit = 0f;
        _motion = Motion.STANDING;
    }

    /// <summary>
    /// Acceleration mode (e.g. after the vehicle speed reaches the critical speed).
    /// </summary>
    public void Accelerate()
    {
        // Unlike Start, the current force is kept, so acceleration resumes from the present force
        // rather than from zero.
        _currentForceLimit = _engineCharacteristics.maxEngineForce;
        _motion = Motion.ACCELERATING;
    }

    /// <summary>
    /// Calculate current speed.
    /// </summary>
    private float CalcSpeed()
    {
        // Every read of `speed` advances the engine by Time.deltaTime. Reading it twice in one
        // frame advances the simulation twice.
        switch (_motion)
        {
            // Acceleration.
            case Motion.ACCELERATING:

                // No acceleration.
                if (Mathf.Abs(_currentForce) < _currentForceLimit)
                {
                    // The force ramps up by acceleratingForceCoef per second. With the defaults (2
                    // per second up to 5) it reaches the limit after about 2.5 s.
                    _currentForce += _engineCharacteristics.acceleratingForceCoef * Time.deltaTime;
                }
                else
                {
                    // Clamps any overshoot from the last step, then holds constant force in
                    // MOVING.
                    _currentForce = _currentForceLimit;
                    _motion = Motion.MOVING;
                }

                _CalcSpeed();
                break;

            // Deceleration.
            case Motion.DECELERATING:

                _currentForce -= _engineCharacteristics.deceleratingForceCoef * Time.deltaTime;
                if ( _currentForce <= _currentForceLimit )
                {
                    _currentForce = _currentForceLimit;
                    // A limit at or below zero means decelerating ends at a standstill, not at a
                    // lower cruising force.
                    if ( _currentForce <= 0f )
                    {
                        _speed = 0f;
                        _currentForce = 0f;
                        _currentForceLimit = 0f;

                        _motion = Motion.STANDING;
                    }
                    else
                        _motion = Motion.MOVING;
                }

                _CalcSpeed();
                break;

            // Constant velocity without air drag.
            case Motion.MOVING:

                _CalcSpeed();
                break;

            // At full stop.
            case Motion.STANDING:

                _currentForce = 0f;
                _currentForceLimit = 0f;
                _speed = 0f;
                break;

            // Stopping at station.
            case Motion.STOPPING:

                // Reduction kinetic energy equivalent to mechanical work.
                // mgh = mv * v / 2 -> h = v * v / 2g -> s = v * v / (2g) = v * v / (2 * a)
                // where, the mechanical work is equal to the kinetic energy,
                // m = mass (e.g. kg), g = gravitational acceleration (e.g. 9.8 m/s/s), h = distance, v = velocity, s = stopping distance (practical), a = g * m (braking acceleration which is defined to be "g * braking coefficient").
                _speed -= _mg * Time.deltaTime;
                // Braking must not reverse the car, so speed is clamped at zero and the force is
                // cleared before STANDING.
                if ( _speed <= 0f )
                {
                    _speed = 0f;
                    _currentForce = 0f;
                    _currentForceLimit = 0f;

                    _motion = Motion.STANDING;
                 }

                break;
        }
        return _speed;
    }

    /// <summary>
    /// Calculate speed.
    /// </summary>
    private void _CalcSpeed()
    {
        // v' = F·dt + max(1 − friction·dt, 0)·v settles at v = F / friction. With the defaults
        // that is 5 / 0.7 ≈ 7.14 m/s. The max keeps the decay factor from going negative when
        // friction·dt > 1, which happens with frames longer than about 1.43 s.
        _speed = _currentForce * Time.deltaTime + Mathf.Max(1f - _engineCharacteristics.friction * Time.deltaTime,0f) * _speed;
    }
}
