/*
 * Four road directions, DOWN, LEFT, RIGTH and UP, DOWN being zero.
 */
using UnityEngine;

public enum RoadDirection {DOWN, LEFT, RIGTH, UP}
