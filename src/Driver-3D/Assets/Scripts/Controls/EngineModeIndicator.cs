/*
 * Shows the current engine mode on a dashboard glyph. The glyph stays unlit until the engine
 * starts, and it goes dark again when the engine stops. Handlers are attached to the engine's
 * events in OnEnable and removed in OnDisable.
 */
using UnityEngine;

public class EngineModeIndicator : MonoBehaviour
{
	[SerializeField]
	private PlayerCarEngine engine;
	[SerializeField]
	private Texture driveTexture;
	[SerializeField]
	private Texture parkTexture;
	[SerializeField]
	private Texture backwardsTexture;

	private Material material;

	void OnEnable()
	{
		engine.OnStartEngine += OnStartEngine;
		engine.OnStopEngine += OnStopEngine;
		engine.OnSwitchEngineMode += OnSwitchEngineMode;
	}

	void OnDisable()
	{
		engine.OnStartEngine -= OnStartEngine;
		engine.OnStopEngine -= OnStopEngine;
		engine.OnSwitchEngineMode -= OnSwitchEngineMode;
	}

	// Use this for initialization
	void Start()
	{
		var renderer = GetComponent<Renderer>();

		// Reading renderer.material gives this renderer its own material instance, so emission
		// changes do not affect other objects that share the asset.
		material = renderer.material;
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

	public void OnSwitchEngineMode(EngineMode mode)
	{
		// Park is the default, so a mode not listed below shows the park texture.
		Texture texture = parkTexture;

		switch (mode)
		{
			case EngineMode.BACKWARDS:
				texture = backwardsTexture;
				break;

			case EngineMode.DRIVE:
				texture = driveTexture;
				break;

			case EngineMode.PARK:
				texture = parkTexture;
				break;
		}

		// The main texture and the emission map are set together so the lit glyph matches the
		// visible one.
		material.mainTexture = texture;
		material.SetTexture("_EmissionMap", texture);
	}
}
