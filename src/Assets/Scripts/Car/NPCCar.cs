using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Autonomous car controller.
/// </summary>
[RequireComponent( typeof(CarLights) )]
[RequireComponent( typeof(Collider) )]
public class NPCCar : MonoBehaviour
{
    [SerializeField]
    private CarEngineCharacteristics engineCharacteristics = null;

    /// <summary>
    /// Car length.
    /// </summary>
    private float _carLength;

    /// <summary>
    /// Controlling car lights.
    /// </summary>
    private CarLights _carLights;

    /// <summary>
    /// Implements calculation of car speed (m/s).
    /// </summary>
    private CarEngine _engine;
    private GameController _gameController;

    /// <summary>
    /// Current state.
    /// </summary>
    private Movement _movement;

    /// <summary>
    /// Whether the car is moving straight (one loop at a time).
    /// </summary>
    private bool _movingForward;

    /// <summary>
    /// Get carLength.
    /// </summary>
    public float length
    {
        // Output.
        get { return _carLength; }
    }

    /// <summary>
    /// Get current motion mode.
    /// </summary>
    public Motion motion
    {
        // Output.
        get { return _engine.motion; }
    }

    /// <summary>
    /// Get current movement mode.
    /// </summary>
    public Movement movement
    {
        // Output.
        get { return _movement; }
    }

    /// <summary>
    /// Speed of car in meter/second.
    /// </summary>
    public float speed
    {
        // Output.
        get { return _engine.speed; }
    }

    private void Awake()
    {
        _carLights = GetComponent<CarLights>();
        _engine = new CarEngine( engineCharacteristics );
    }

    private void Start()
    {
        _gameController = GameObject.FindGameObjectWithTag( "GameController" ).GetComponent<GameController>();

        // The car prefab is axis-aligned.
        Collider box = GetComponent<Collider>();
        // The largest world-bounds extent is taken as the length. This holds only while the
        // collider is axis-aligned; a rotated car reports a longer length.
        _carLength = Mathf.Max( box.bounds.size.x, Mathf.Max( box.bounds.size.y, box.bounds.size.z ) );
    }

    /// <summary>
    /// Start acceleration.
    /// </summary>
    public void Accelerate()
    {
        _engine.Accelerate();

        // Moving straight ends when the car stands (a turn goes on by itself).
        if( _movement == Movement.STRAIGHT )
            StartCoroutine( MoveForward() );
    }

    /// <summary>
    /// Start moving foward in a starling lane.
    /// </summary>
    public void StartMovingStraight()
    {
        _carLights.stopLightOn = false;
        _engine.Accelerate();
        _movement = Movement.STRAIGHT;
        StartCoroutine( MoveForward() );
    }

    /// <summary>
    /// Start turning.
    /// </summary>
    public void StartTurning( TurnSensor.TurnInfo turnInfo )
    {
        _movement = Movement.TURN;

        // The first control point is replaced by the current position so the curve starts where
        // the car is. controlPointList needs at least four entries.
        BezierCurvePath bc = new BezierCurvePath( transform.position, turnInfo.controlPointList[1], turnInfo.controlPointList[2], turnInfo.controlPointList[3] );
        StartCoroutine( MoveAlongPath( bc ) );
    }

    /// <summary>
    /// Decelerate until a complete stop after travelling a specific distance.
    /// </summary>
    /// <param name="distance">Distance to travel.</param>
    public void StopAfterDistance( float distance )
    {
        _carLights.stopLightOn = true;

        // Effective stopping distance (practical distance) "distance" must be longer than the length of the car prefab.
        float d = distance - _carLength * 0.5f;

        // Calculate deceleration to stop after the designated distance.
        _engine.StopAfterDistance( d );
    }

    /// <summary>
    /// Stop at fatal collision.
    /// </summary>
    public void StopImmediately()
    {
        _engine.StopImmediately();
    }

    /// <summary>
    /// Move along the path (Bezier curves).
    /// </summary>
    /// <param name="path">Bezier curves path.</param>
    private IEnumerator MoveAlongPath( BezierCurvePath path )
    {
        float t = 0f; // [0,1]
        while( t < 1f )
        {
            // Reading speed advances the engine, so it is read once per frame. MoveForward stops
            // reading once _movement leaves STRAIGHT.
            float d = _engine.speed * Time.deltaTime;
            // At zero speed t and the pose stay frozen, and the loop simply waits frames until the
            // car moves again.
            if( d > 0f )
            {
                // Next position.
                t = path.CalcT( t, d );

                // Change orientation.
                // Interpolation of vehicle orientation depends on only deltaTime, "deltaTime = d / v" when v=0.
                float deltaAngle = path.GetAngle( t ) - transform.rotation.eulerAngles.y;
                // Wraps the difference into [-180, 180] so the car turns the short way. For
                // example, +350° becomes −10°.
                if( Mathf.Abs( deltaAngle ) > 180f )
                    deltaAngle += -Mathf.Sign( deltaAngle ) * 360f;

                transform.position = path.GetPoint( t );
                transform.Rotate( 0f, deltaAngle, 0f );
            }

            yield return null;
        }
    
        // If the above while loop terminates, then t >= 1.
        // In this module, the target position do not rely on speed, so the car is finally placed at the target position.
        transform.position = path.GetPoint(1f);
        // Snaps to the exact end pose, since the last CalcT step can leave t past 1.
        transform.Rotate(0f, path.GetAngle(1f) - transform.rotation.eulerAngles.y, 0f);

        // MoveForward is not started here. Straight motion resumes only through Accelerate or
        // StartMovingStraight.
        _movement = Movement.STRAIGHT;
        _carLights.leftTurnLightBlinking = false;
        _carLights.rightTurnLightBlinking = false;
    }

    /// <summary>
    /// Move straight.
    /// </summary>
    private IEnumerator MoveForward()
    {
        // Guards against two loops translating the car twice per frame.
        if( _movingForward )
            yield break;

        _movingForward = true;
	    while( motion != Motion.STANDING && _movement == Movement.STRAIGHT )
        {
            _MoveForward();
            yield return null;
        }
        _movingForward = false;
    }

    public void _MoveForward()
    {
        // Translate is in local space, so "forward" follows the car's current heading.
        transform.Translate( Vector3.forward * _engine.speed * Time.deltaTime );
    }
}
