using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Blinker indicator. For simulation, touch input will be used instead of physical left-right-flasher buttons.
/// </summary>
public class BlinkerIndicatorController : MonoBehaviour
{
    public Renderer leftBlinkerRenderer;
    public Renderer rightBlinkerRenderer;
    public Material blinkerOffMat;
    public Material blinkerOnMat;

    [SerializeField]
    private PlayerInputEventDispatcher dispatcher;

    [SerializeField]
    private ScoreEventLogger scoreEventLogger;

    /// <summary>
    /// Singleton.
    /// </summary>
    protected static BlinkerIndicatorController _instance;

    /// <summary>
    /// Blinker mode.
    /// </summary>
    protected BlinkerMode _mode = BlinkerMode.OFF;

    /// <summary>
    /// Blinker state controlled by _Blink() (called from Update() function).
    /// </summary>
    protected BlinkerState state;

    /// <summary>
    /// Blinking period.
    /// </summary>
    protected const float BLINK_PERIOD = 0.5f;

    /// <summary>
    /// Time since last blinking.
    /// </summary>
    protected float timeSinceLastBlink;

    /// <summary>
    /// Global access to the singleton.
    /// </summary>
    /// <value>The instance.</value>
    public static BlinkerIndicatorController instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Get _mode.
    /// </summary>
    public BlinkerMode mode
    {
        get
        {
            return _mode;
        }
    }

    void Start()
    {
        // The instance is only published here in Start, so `instance` is null until this runs, and
        // the last controller to start replaces any earlier one.
        _instance = this;

        dispatcher.OnMustSwitchLeftBlinker += OnMustSwitchLeftBlinker;
        dispatcher.OnMustSwitchRightBlinker += OnMustSwitchRightBlinker;

        _ResetBlinker();
    }

    void Update()
    {
        _Blink();
    }

    /// <summary>
    /// Toggle control for left blinker.
    /// </summary>
    public void OnMustSwitchLeftBlinker()
    {
        // Any mode other than LEFT, including RIGHT, goes straight to LEFT, so the right lamp is
        // switched off by the reset below without an OFF step.
        if( _mode == BlinkerMode.LEFT )
        {
            _mode = BlinkerMode.OFF;
            scoreEventLogger.Log( ScoreEventType.SWITCH_LEFT_BLINKER_OFF );
        }
        else // (_mode == BlinkerMode.OFF || _mode == BlinkerMode.RIGHT )
        {
            _mode = BlinkerMode.LEFT;
            scoreEventLogger.Log( ScoreEventType.SWITCH_LEFT_BLINKER_ON );
        }

        // Reset to the available clean state.
        _ResetBlinker();
    }

    /// <summary>
    /// Toggle control for right blinker.
    /// </summary>
    public void OnMustSwitchRightBlinker()
    {
        if( _mode == BlinkerMode.RIGHT )
        {
            _mode = BlinkerMode.OFF;
            scoreEventLogger.Log( ScoreEventType.SWITCH_RIGHT_BLINKER_OFF );
        }
        else // (_mode == BlinkerMode.OFF || _mode == BlinkerMode.LEFT )
        {
            _mode = BlinkerMode.RIGHT;
            scoreEventLogger.Log( ScoreEventType.SWITCH_RIGHT_BLINKER_ON );
        }

        // Reset to the available clean state.
        _ResetBlinker();
    }

    /// <summary>
    /// Blinking lamps at front and rear of automobile.
    /// </summary>
    protected void _Blink()
    {
        // Nothing to animate in OFF; _ResetBlinker has already put both lamps on blinkerOffMat.
        if( _mode == BlinkerMode.OFF ) return;

        // Turn on and off the blinker.
        if( timeSinceLastBlink >= BLINK_PERIOD )
        {
            if( _mode == BlinkerMode.LEFT )
            {
                // Toggle "leftBlinkerRenderer.material".
                if( state == BlinkerState.ON )
                {
                    leftBlinkerRenderer.material = blinkerOffMat;
                    state = BlinkerState.OFF;
                }
                else // state == BlinkerState.OFF
                {
                    leftBlinkerRenderer.material = blinkerOnMat;
                    state = BlinkerState.ON;
                }
            }
            else // _mode == BlinkerMode.RIGHT
            {
                // Toggle "rightBlinkerRenderer.material".
                if( state == BlinkerState.ON )
                {
                    rightBlinkerRenderer.material = blinkerOffMat;
                    state = BlinkerState.OFF;
                }
                else // state == BlinkerState.OFF
                {
                    rightBlinkerRenderer.material = blinkerOnMat;
                    state = BlinkerState.ON;
                }
            }

            timeSinceLastBlink = 0f;
        }
        else
        {
            timeSinceLastBlink += Time.deltaTime;
        }
    }

    /// <summary>
    /// Reset blinker state to the off state.
    /// </summary>
    protected void _ResetBlinker()
    {
        // Both renderers are written in every branch, so the lamp of the side just left always
        // ends on the off material.
        if( _mode == BlinkerMode.OFF )
        {
            leftBlinkerRenderer.material = blinkerOffMat;
            rightBlinkerRenderer.material = blinkerOffMat;
        }
        else if( _mode == BlinkerMode.LEFT )
        {
            leftBlinkerRenderer.material = blinkerOnMat;
            rightBlinkerRenderer.material = blinkerOffMat;
        }
        else // _mode == BlinkerMode.RIGHT
        {
            leftBlinkerRenderer.material = blinkerOffMat;
            rightBlinkerRenderer.material = blinkerOnMat;
        }

        // Blink as soon as the input logically switch on.
        state = BlinkerState.ON;
        // With the timer already at BLINK_PERIOD and state ON, the next _Blink toggles at once,
        // turning the just-lit lamp off on that frame.
        timeSinceLastBlink = BLINK_PERIOD;
    }
}
