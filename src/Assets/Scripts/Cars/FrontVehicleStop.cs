/*
 * Callback type that receives a single stop point as a Vector3.
 */
using UnityEngine;

public delegate void FrontVehicleStop (Vector3 stopPoint);
