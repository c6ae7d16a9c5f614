using UnityEngine;

/// <summary>
/// Input data for engine performance.
/// </summary>
[CreateAssetMenu(
    menuName = "Driver 3D/Cars/Car Engine Characteristics"
    )]
public class CarEngineCharacteristics : ScriptableObject
{
    /// <summary>
    /// Coefficient (amount to change) of accelerating engine force.
    /// </summary>
    public float acceleratingForceCoef = 2.0f;

    /// <summary>
    /// Coefficient (amount to change) of decelerating engine force.
    /// </summary>
    public float deceleratingForceCoef = 3.5f;

    /// <summary>
    /// Maximum force of engine (for speed limit).
    /// </summary>
    public float maxEngineForce = 5.0f;

    /// <summary>
    /// Amount to change if car is decelerating.
    /// </summary>
    public float engineForceDec = 0.01f;

    /// <summary>
    /// Amount to change if car is accelerating.
    /// </summary>
    public float engineForceStep = 0.001f;

    /// <summary>
    /// For non-physical constant speed (implicitly includes effect of air drag).
    /// </summary>
    public float friction = 0.7f;
}
