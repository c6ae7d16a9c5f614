/*
 * Lights the handbrake lamp while the handbrake is on and logs a scoring event each time it is
 * applied or released. It listens to the engine's handbrake events.
 */
using UnityEngine;

public class HandbrakeIndicator : MonoBehaviour
{

	[SerializeField]
	private PlayerCarEngine engine;
	[SerializeField]
	private ScoreEventLogger logger;

	private Material material;

	void OnEnable()
	{
		engine.OnHandbrakeOn += OnHandbrakeOn;
		engine.OnHandbrakeOff += OnHandbrakeOff;
	}

	void OnDisable()
	{
		engine.OnHandbrakeOn -= OnHandbrakeOn;
		engine.OnHandbrakeOff -= OnHandbrakeOff;
	}

	// Use this for initialization
	void Start()
	{
		var renderer = GetComponent<Renderer>();

		material = renderer.material;
		// The lamp starts lit because it assumes the handbrake is applied at launch.
		material.SetColor("_EmissionColor", Color.white);
	}

	/* Handlers */

	public void OnHandbrakeOff()
	{
		material.SetColor("_EmissionColor", Color.black);
		logger.Log(ScoreEventType.RELEASE_HANDBRAKE);
	}

	public void OnHandbrakeOn()
	{
		material.SetColor("_EmissionColor", Color.white);
		logger.Log(ScoreEventType.APPLY_HANDBRAKE);
	}
}
