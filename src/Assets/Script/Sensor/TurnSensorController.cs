using UnityEngine;

/// <summary>
/// Holds per-turn settings for left, right and obligatory turns, each with possible,
/// immediate-start and uninterruptable flags, an angle, x and y values and a start distance, plus
/// ignore and allow flags. Start hides the renderer so the sensor volume is invisible during play.
/// </summary>
public class TurnSensorController : MonoBehaviour {

    public bool leftTurnPossible;
    public bool leftTurnImmediateStart;
    public bool leftTurnUninterruptable;
    public float leftTurnAngle;
    public float leftTurnX;
    public float leftTurnY;
    public float startLeftTurnDist;

    public bool rightTurnPossible;
    public bool rightTurnImmediateStart;
    public bool rightTurnUninterruptable;
    public float rightTurnAngle;
    public float rightTurnX;
    public float rightTurnY;
    public float startRightTurnDist;

    public bool obligatoryTurnPossible;
    public bool obligatoryTurnImmediateStart;
    public bool obligatoryTurnUninterruptable;
    public float obligatoryTurnAngle;
    public float obligatoryTurnX;
    public float obligatoryTurnY;
    public float startObligatoryTurnDist;

    /// <summary>
    /// This flag and both allow flags default to true; every other field starts false or zero.
    /// </summary>
    public bool ignoringPossible = true;

    public bool leftTurnAllowed = true;
    public bool rightTurnAllowed = true;

    // Use this for initialization
    void Start() {
        Renderer rend = GetComponent<Renderer>();
        rend.enabled = false;
    }

    // Update is called once per frame
    void Update() {
    }
}
