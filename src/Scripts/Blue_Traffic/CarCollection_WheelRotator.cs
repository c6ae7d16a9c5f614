/*
 * Spins the wheel about its local x axis at a frame-rate independent speed.
 */
using UnityEngine;

public class CarCollection_WheelRotator : MonoBehaviour 
{
	[SerializeField]
	float rotationSpeed = 840.0f;
	[SerializeField]
	int rotationDirection = -1;

	void Update () 
	{
		// With the defaults, this gives 840 degrees per second about local +x.
		transform.Rotate((rotationSpeed * rotationDirection) * Vector3.left * Time.deltaTime); 
	}
    
}
