/*
 * Turn and stop lamps are shown by swapping each renderer's material between an off and an on
 * material. The stop lamp changes at once in its setter. The turn lamps share one blinking
 * coroutine: either turn setter starts it when it is not already running, and it flips a shared
 * on/off phase every blinkPeriod seconds. Because the phase is shared, left and right lamps that
 * are both blinking light up together. The coroutine ends by itself once neither turn flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controlling car lights.
/// </summary>
public class CarLights : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    private float blinkPeriod = 0.5f;

    [SerializeField]
    private Renderer lightStop = null;

    [SerializeField]
    private Renderer lightTurnLeftFront = null;

    [SerializeField]
    private Renderer lightTurnLeftBack = null;

    [SerializeField]
    private Renderer lightTurnRightFront = null;

    [SerializeField]
    private Renderer lightTurnRightBack = null;

    [SerializeField]
    private Material materialLightsOff = null;

    [SerializeField]
    private Material materialLightsOn = null;
    #endregion

    #region Private

    /// <summary>
    /// True while the _Blinking coroutine runs, so turning on the second side while the first is
    /// already blinking starts no second coroutine.
    /// </summary>
    [SerializeField]
    private bool _blinking = false;

    [SerializeField]
    private bool lightOn = false;
    private bool _stopLightOn = false;
    private bool _leftTurnLightBlinking = false;
    private bool _rightTurnLightBlinking = false;
    #endregion

    #region Getters_Setters
    public bool stopLightOn
    {
        get { return _stopLightOn; }
        set
        {
            _stopLightOn = value;
            lightStop.material = value ? materialLightsOn : materialLightsOff;
        }
    }

    public bool leftTurnLightBlinking
    {
        get { return _leftTurnLightBlinking; }
        set
        {
            _leftTurnLightBlinking = value;
            // Setting false only clears the flag; the lamps go dark when the running coroutine
            // next checks its loop condition, up to one blinkPeriod later.
            if (_leftTurnLightBlinking && !_blinking)
            {
                _blinking = true;
                StartCoroutine( _Blinking() );
            }
        }
    }

    public bool rightTurnLightBlinking
    {
        get { return _rightTurnLightBlinking; }
        set
        {
            _rightTurnLightBlinking = value;
            if (_rightTurnLightBlinking && !_blinking)
            {
                _blinking = true;
                StartCoroutine( _Blinking() );
            }
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Blinking for turn direction (left, right) lights.
    /// </summary>
    private IEnumerator _Blinking()
    {
        WaitForSeconds pause = new WaitForSeconds( blinkPeriod );
        // Checked after each pause, so the loop keeps running while at least one side is still
        // wanted.
        while( _leftTurnLightBlinking || _rightTurnLightBlinking )
        {
            // Shared phase for both sides; a side whose flag is off is drawn off whatever the
            // phase.
            lightOn = !lightOn;
            lightTurnLeftBack.material = lightOn && _leftTurnLightBlinking ? materialLightsOn : materialLightsOff;
            lightTurnLeftFront.material = lightOn && _leftTurnLightBlinking ? materialLightsOn : materialLightsOff;
            lightTurnRightBack.material = lightOn && _rightTurnLightBlinking ? materialLightsOn : materialLightsOff;
            lightTurnRightFront.material = lightOn && _rightTurnLightBlinking ? materialLightsOn : materialLightsOff;
            yield return pause;
        }
        
        // All four turn lamps are forced off on exit, so none stays lit if the last step left one
        // on.
        lightTurnLeftBack.material = materialLightsOff;
        lightTurnLeftFront.material = materialLightsOff;
        lightTurnRightBack.material = materialLightsOff;
        lightTurnRightFront.material = materialLightsOff;

        // Cleared last so that the next turn setter call starts a fresh coroutine.
        _blinking = false;
    }

    #endregion
}
