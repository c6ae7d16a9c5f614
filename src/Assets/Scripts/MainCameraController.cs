using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controlled by the animator.
/// </summary>
[RequireComponent( typeof( Animator ) )]
public class MainCameraController : MonoBehaviour
{
    /// <summary>
    /// Transform of whole car prefab (used for reference).
    /// </summary>
    public Transform carTransform;

    [SerializeField]
    protected PlayerInputEventDispatcher dispatcher;

    [SerializeField]
    private ScoreEventLogger scoreEventLogger;

    /// <summary>
    /// Animator to control main camera, which is a child game object of whole car prefab.
    /// </summary>
    private Animator _animator;

    /// <summary>
    /// Animator parameter: is it necessary to transit to left mirror?
    /// </summary>
    private int _toLeftMirrorHash;

    /// <summary>
    /// Animator parameter: is it necessary to transit to left window?
    /// </summary>
    private int _toLeftWindowHash;

    /// <summary>
    /// Animator parameter: is it necessary to transit to rear mirror?
    /// </summary>
    private int _toRearHash;

    /// <summary>
    /// Animator parameter: is it necessary to transit to right mirror?
    /// </summary>
    private int _toRightMirrorHash;

    /// <summary>
    /// Animator parameter: is it necessary to transit to right window?
    /// </summary>
    private int _toRightWindowHash;

    /// <summary>
    /// Operation frequency for confirming input event keeps enabled.
    /// </summary>
    protected const float INPUT_CHECK_RATE = 24;

    /// <summary>
    /// Camera toward to one of checkpoints.
    /// </summary>
    protected CameraDirection cameraDirection = CameraDirection.FORWARD;

    protected Vector3 leftMirrorDirection = new Vector3( 0, -45, 0 );
    protected Vector3 leftWindowDirection = new Vector3( 0, -90, 0 );
    protected Vector3 rearMirrorDirection = new Vector3( -10, 45, 0 );
    protected Vector3 rightMirrorDirection = new Vector3( 0, 45, 0 );
    protected Vector3 rightWindowDirection = new Vector3( 0, 70, 0 );
    protected Vector3 originalDirection = new Vector3( 0, 8, 0 );

    /// <summary>
    /// Must mirror OnEnable exactly, so a disabled camera ignores look requests and handlers are
    /// never added twice.
    /// </summary>
    void OnDisable()
    {
        dispatcher.OnMustCheckInsideMirror -= OnMustCheckInsideMirror;
        dispatcher.OnMustCheckLeftMirror -= OnMustCheckLeftMirror;
        dispatcher.OnMustCheckLeftWindow -= OnMustCheckLeftWindow;
        dispatcher.OnMustCheckRightMirror -= OnMustCheckRightMirror;
        dispatcher.OnMustCheckRightWindow -= OnMustCheckRightWindow;
    }

    void OnEnable()
    {
        dispatcher.OnMustCheckInsideMirror += OnMustCheckInsideMirror;
        dispatcher.OnMustCheckLeftMirror += OnMustCheckLeftMirror;
        dispatcher.OnMustCheckLeftWindow += OnMustCheckLeftWindow;
        dispatcher.OnMustCheckRightMirror += OnMustCheckRightMirror;
        dispatcher.OnMustCheckRightWindow += OnMustCheckRightWindow;
    }

    void Awake()
    {
        _animator = GetComponent<Animator>();

        _toLeftMirrorHash = Animator.StringToHash( "ToLeftMirror" );
        _toLeftWindowHash = Animator.StringToHash( "ToLeftWindow" );
        _toRearHash = Animator.StringToHash( "ToRear" );
        _toRightMirrorHash = Animator.StringToHash( "ToRightMirror" );
        _toRightWindowHash = Animator.StringToHash( "ToRightWindow" );

        // Started once in Awake. If the GameObject is deactivated, the coroutine stops, and
        // OnEnable does not start it again.
        StartCoroutine( _ControlDirection() );
    }

    public void OnMustCheckInsideMirror()
    {
        // The score event is logged even when _Rotate ignores the request because the camera is
        // already looking elsewhere.
        scoreEventLogger.Log( ScoreEventType.LOOK_AT_REAR_MIRROR );
        _Rotate( CameraDirection.REAR_MIRROR );
    }

    public void OnMustCheckLeftMirror()
    {
        scoreEventLogger.Log( ScoreEventType.LOOK_AT_LEFT_MIRROR );
        _Rotate( CameraDirection.LEFT_MIRROR );
    }

    public void OnMustCheckLeftWindow()
    {
        scoreEventLogger.Log( ScoreEventType.LOOK_AT_LEFT_WINDOW );
        _Rotate( CameraDirection.LEFT_WINDOW );
    }

    public void OnMustCheckRightMirror()
    {
        scoreEventLogger.Log( ScoreEventType.LOOK_AT_RIGHT_MIRROR );
        _Rotate( CameraDirection.RIGHT_MIRROR );
    }

    public void OnMustCheckRightWindow()
    {
        scoreEventLogger.Log( ScoreEventType.LOOK_AT_RIGHT_WINDOW );
        _Rotate( CameraDirection.RIGHT_WINDOW );
    }

    /// <summary>
    /// Corountine to check the input event is available at a constant rate.
    /// </summary>
    protected IEnumerator _ControlDirection()
    {
        // INPUT_CHECK_RATE is a float, so 1 / 24 is about 0.0417 s. An integer constant would make
        // this a zero-second wait, checking every frame.
        WaitForSeconds pauseInterval = new WaitForSeconds( 1 / INPUT_CHECK_RATE );
        while( true )
        {
            if( cameraDirection != CameraDirection.FORWARD )
            {
                // Returns to FORWARD only when the input for the direction currently shown is no
                // longer reported. Inputs for other directions are not considered.
                if( !InputController.MustCheckRightWindow( false ) && cameraDirection == CameraDirection.RIGHT_WINDOW
                    || !InputController.MustCheckRightMirror( false ) && cameraDirection == CameraDirection.RIGHT_MIRROR
                    || !InputController.MustCheckLeftWindow( false ) && cameraDirection == CameraDirection.LEFT_WINDOW
                    || !InputController.MustCheckLeftMirror( false ) && cameraDirection == CameraDirection.LEFT_MIRROR
                    || !InputController.MustCheckInsideMirror( false ) && cameraDirection == CameraDirection.REAR_MIRROR )
                {
                    _Reset();
                }
            }

            yield return pauseInterval; // Check the proper state for every 40ms.
        }
    }

    /// <summary>
    /// Set animation parameters to default value while "!isChecking".
    /// </summary>
    protected void _Reset()
    {
        // Every parameter is cleared, not just the active one, so the animator can only go back to
        // its forward state.
        cameraDirection = CameraDirection.FORWARD;
        _animator.SetBool( _toLeftMirrorHash, false );
        _animator.SetBool( _toLeftWindowHash, false );
        _animator.SetBool( _toRearHash, false );
        _animator.SetBool( _toRightMirrorHash, false );
        _animator.SetBool( _toRightWindowHash, false );
    }

    protected void _Rotate( CameraDirection direction )
    {
        // Only one look at a time: a request while not FORWARD is dropped rather than queued.
        if( cameraDirection != CameraDirection.FORWARD )
            return;

        switch( direction )
        {
            case CameraDirection.LEFT_MIRROR:
                _animator.SetBool( _toLeftMirrorHash, true );
                break;
            case CameraDirection.LEFT_WINDOW:
                _animator.SetBool( _toLeftWindowHash, true );
                break;
            case CameraDirection.REAR_MIRROR:
                _animator.SetBool( _toRearHash, true );
                break;
            case CameraDirection.RIGHT_MIRROR:
                _animator.SetBool( _toRightMirrorHash, true );
                break;
            case CameraDirection.RIGHT_WINDOW:
                _animator.SetBool( _toRightWindowHash, true );
                break;
            default:
                break;
        }

        // Passing FORWARD hits the default case and leaves the state as it was.
        cameraDirection = direction;
    }
}
