/*
 * Handbrake on or off, with ON as the zero default value.
 */
using UnityEngine;

public enum HandbrakeState { ON, OFF}
