/*
 * Lights a dashboard lamp while the engine is stopped and darkens it once the engine starts, which
 * is the reverse of the gauges. Its handlers are attached to the engine's start and stop events.
 */
using UnityEngine;

//	https://answers.unity.com/questions/882223/how-do-i-emit-light-from-a-material-with-emission.html

public class EngineStateIndicator : MonoBehaviour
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
		// The lamp starts lit because it assumes the engine is off at launch.
		material.SetColor("_EmissionColor", Color.white);
	}

	/* Handlers */

	public void OnStartEngine()
	{
		material.SetColor("_EmissionColor", Color.black);
	}

	public void OnStopEngine()
	{
		material.SetColor("_EmissionColor", Color.white);
	}
}
