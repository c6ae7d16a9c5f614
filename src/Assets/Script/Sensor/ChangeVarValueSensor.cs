/*
 * Names one of two tunable variables along with a float value for it.
 */
using UnityEngine;

public class ChangeVarValueSensor : MonoBehaviour {
    public Variable variable;
    public float value;

    public enum Variable {
        ChangeLineDist,
        MaxEngineForce
    }
}
