/*
 * Four travel directions: left, right, forward and backwards, LEFT being zero.
 */
using UnityEngine;

public enum Direction { LEFT, RIGHT, FORWARD, BACKWARDS }
