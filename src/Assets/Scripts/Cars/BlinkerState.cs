/*
 * Two-valued blinker state, with OFF as the zero default value.
 */
using UnityEngine;

public enum BlinkerState { OFF, ON}
