/*
 * Engine started or stopped, with STARTED as the zero default value.
 */
using UnityEngine;

public enum EngineState { STARTED, STOPPED}
