/*
 * What lies ahead of a car: nothing, a stop, or a car.
 */
using UnityEngine;

public enum RoadSituation { IDLE, APPROACHING_STOP, APPROACHING_FRONT_CAR}
