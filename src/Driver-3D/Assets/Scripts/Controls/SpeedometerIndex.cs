/*
 * Lights the speedometer's material while the engine runs and darkens it when the engine stops, by
 * following the engine's start and stop events.
 */
using UnityEngine;

public class SpeedometerIndex : MonoBehaviour
{

	[SerializeField]
	private PlayerCarEngine engine;

	private Material material;

	void OnEnable()
	{
		engine.OnStartEngine += OnStartEngine;
		engine.OnStopEngine += OnStopEngine;
	}

	void OnDisable()
	{
		engine.OnStartEngine -= OnStartEngine;
		engine.OnStopEngine -= OnStopEngine;
	}

	// Use this for initialization
	void Start()
	{
		var renderer = GetComponent<Renderer>();

		material = renderer.material;
		// The material starts dark because the engine is assumed off at launch.
		material.SetColor("_EmissionColor", Color.black);
	}

	/* Handlers */

	public void OnStartEngine()
	{
		material.SetColor("_EmissionColor", Color.white);
	}

	public void OnStopEngine()
	{
		material.SetColor("_EmissionColor", Color.black);
	}
}
