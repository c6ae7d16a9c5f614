/*
 * Lights the gauge face while the engine runs and turns the speedometer and tachometer needles
 * each frame in proportion to the engine's current force. Start records each needle's starting Z
 * angle, and every frame resets to that angle before rotating.
 */
using UnityEngine;

public class Gauges : MonoBehaviour
{

	[SerializeField]
	private PlayerCarEngine engine;
	[SerializeField]
	private GameObject tachometerIndex;
	[SerializeField]
	private GameObject speedometerIndex;

	private Material material;
	private float speedometerInitialZRotation;
	private float tachometerInitialZRotation;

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
		material.SetColor("_EmissionColor", Color.black);

		// The starting angles are the zero positions that each frame's rotation is measured from.
		speedometerInitialZRotation = speedometerIndex.transform.rotation.eulerAngles.z;
		tachometerInitialZRotation = tachometerIndex.transform.rotation.eulerAngles.z;
    }

	// Update is called once per frame
	void Update()
	{
		_AnimateSpeedChange();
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

	/* Private Methods */

	private void _AnimateSpeedChange()
	{
		// Resetting to the starting angle first keeps the rotation from adding up across frames.
		speedometerIndex.transform.rotation = Quaternion.Euler(speedometerIndex.transform.rotation.eulerAngles.x, speedometerIndex.transform.rotation.eulerAngles.y, speedometerInitialZRotation);
		// The speedometer turns -7.7 degrees per unit of force. For example, a force of 10 rotates
		// it -77 degrees from rest.
		speedometerIndex.transform.Rotate(new Vector3(0.0f, 0.0f, -7.7f * engine.currentForce));

		tachometerIndex.transform.rotation = Quaternion.Euler(tachometerIndex.transform.rotation.eulerAngles.x, tachometerIndex.transform.rotation.eulerAngles.y, tachometerInitialZRotation);
		// The tachometer uses a steeper -9 degrees per unit, so a force of 10 gives -90 degrees.
		tachometerIndex.transform.Rotate(new Vector3(0.0f, 0.0f, -9f * engine.currentForce));
	}
}
