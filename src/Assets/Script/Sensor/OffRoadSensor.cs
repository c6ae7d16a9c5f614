using UnityEngine;

/// <summary>
/// Data only: the pose for an off-road exit.
/// </summary>
[System.Serializable]
public class OffRoadSensor : MonoBehaviour {
    public Vector3 position; // offroad exit position
    public Vector3 rotation; // offroad exit rotation
}
