/*
 * Turn-signal setting where OFF is 0, LEFT is -1 and RIGHT is 1.
 */
using UnityEngine;

public enum BlinkerMode {OFF, LEFT = -1, RIGHT = 1}
