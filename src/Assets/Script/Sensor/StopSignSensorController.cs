/*
 * Carries only a stop point position for a stop-sign sensor.
 */
using UnityEngine;

public class StopSignSensorController : MonoBehaviour
{
    public Vector3 stopPoint;
}
