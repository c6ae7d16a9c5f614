/*
 * How a car is moving: straight, turning, or changing lane.
 */
using UnityEngine;

public enum Movement { STRAIGHT, TURN, CHANGE_LINE }
