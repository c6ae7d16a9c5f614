/*
 * View directions for a camera: forward, three mirrors and two side windows.
 */
using UnityEngine;

public enum CameraDirection { FORWARD, LEFT_MIRROR, LEFT_WINDOW, REAR_MIRROR, RIGHT_MIRROR, RIGHT_WINDOW}
