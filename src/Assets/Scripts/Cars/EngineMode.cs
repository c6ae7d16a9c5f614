/*
 * Engine mode where PARK is 0, DRIVE is 1 and BACKWARDS is -1.
 */
using UnityEngine;

public enum EngineMode { PARK, DRIVE = 1, BACKWARDS = -1}
