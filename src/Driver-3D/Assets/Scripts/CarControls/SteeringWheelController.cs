using UnityEngine;

public class SteeringWheelController : MonoBehaviour
{
	[SerializeField]
	private PlayerCar playerCar;

	private float _previosAngle;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		// Applies only the change since last frame: an angle of 30 then 45 rotates 15 degrees.
		gameObject.transform.Rotate(Vector3.up * (playerCar.steeringWheelAngle - _previosAngle));
		_previosAngle = playerCar.steeringWheelAngle;
	}
}
