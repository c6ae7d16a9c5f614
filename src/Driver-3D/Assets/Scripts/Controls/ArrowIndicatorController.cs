/*
 * Logs scoring events for accelerate and brake input, and shows a floor arrow for the current
 * input. LogEvent turns held keys into single press or release events by remembering the previous
 * state. UpdatePicture picks the arrow material and rotation from the same inputs each frame.
 */
using UnityEngine;

public class ArrowIndicatorController : MonoBehaviour
{
	[SerializeField]
	protected ScoreEventLogger logger;

	public Transform carTransform;
	public Material forwardMaterial;
	public Material leftTurnMaterial;
	public Material rightturnMaterial;
	public Renderer renderer;

	/// <summary>
	/// These two flags hold last frame's key state so that a held key logs only once.
	/// </summary>
	protected bool accelerating;
	protected bool braking;

	// Use this for initialization
	void Start()
	{
		renderer.enabled = false;
	}

	// Update is called once per frame
	void Update()
	{
		LogEvent();
		UpdatePicture();
	}

	protected void LogEvent()
	{
		bool accelerate = InputController.MustAccelerate();
		bool brake = InputController.MustBrake();

		// Accelerate logs only on press. Releasing it just clears the flag.
		if (accelerate)
		{
			if (!accelerating)
			{
				accelerating = true;
				logger.Log(ScoreEventType.ACCELERATE);
			}
		}
		else
		{
			accelerating = false;
		}

		// Brake logs both edges. A press followed by a release produces PRESS_BRAKE, then
		// RELEASE_BRAKE.
		if (brake)
		{
			if (!braking)
			{
				braking = true;
				logger.Log(ScoreEventType.PRESS_BRAKE);
			}
		}
		else if (braking)
		{
			braking = false;
			logger.Log(ScoreEventType.RELEASE_BRAKE);
		}
	}

	protected void UpdatePicture()
	{
		bool accelerate = InputController.MustAccelerate();
		bool brake = InputController.MustBrake();
		bool left = InputController.MustTurnLeft();
		bool right = InputController.MustTurnRight();

		// The checks run in order, so a later match overrides an earlier one. If both turn keys
		// are held, no branch matches and the arrow keeps its previous state.
		if (left && !right)
		{
			renderer.enabled = true;
			renderer.material = leftTurnMaterial;
			// Z is set to the negative of the car's yaw, so the arrow follows the car's heading.
			// For example, a car yaw of 30 gives z = -30.
			transform.rotation = Quaternion.Euler(new Vector3(90f, -90f, -carTransform.rotation.eulerAngles.y));
		}

		if (!left && right)
		{
			renderer.enabled = true;
			renderer.material = rightturnMaterial;
			transform.rotation = Quaternion.Euler(new Vector3(90f, -90f, -carTransform.rotation.eulerAngles.y));
		}

		if (accelerate && !left && !right)
		{
			renderer.enabled = true;
			renderer.material = forwardMaterial;
			transform.rotation = Quaternion.Euler(new Vector3(90f, -90f, -carTransform.rotation.eulerAngles.y));
		}

		// Braking reuses the forward material but uses Y = 90 instead of -90, which turns the
		// arrow the opposite way. Because this check runs after the accelerate check, holding both
		// keys shows the brake arrow.
		if (brake && !left && !right)
		{
			renderer.enabled = true;
			renderer.material = forwardMaterial;
			transform.rotation = Quaternion.Euler(new Vector3(90f, 90f, -carTransform.rotation.eulerAngles.y));
		}

		if (renderer.enabled && !accelerate && !brake && !left && !right)
		{
			renderer.enabled = false;
		}
	}
}
