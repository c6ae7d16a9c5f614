using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// List of car prefabs to spawn.
/// </summary>
[CreateAssetMenu(
    menuName = "Driver 3D/Scriptable Object/CarPrefabList"
    )]
public class CarPrefabList : ScriptableObject
{
    /// <summary>
    /// The list to save references to car game objects.
    /// </summary>
    public GameObject[] list;
}
