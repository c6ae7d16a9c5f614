/*
 * Base for dashboard lamps that flip between lit and dark on each command. Subclasses set the
 * starting state and the event types in Awake and subscribe OnMustSwitch to a dispatcher event.
 * Start then sets the initial emission color from isOn.
 */
using UnityEngine;

public class TwoStateIndicator : MonoBehaviour
{
	private Material material;

	[SerializeField]
	protected PlayerInputEventDispatcher dispatcher;
	[SerializeField]
	protected ScoreEventLogger logger;

	protected bool isOn;
	/// <summary>
	/// When this is false, toggling changes the lamp only and the logger is never used.
	/// </summary>
	protected bool logEvent;
	protected ScoreEventType switchOnEvent;
	protected ScoreEventType switchOffEvent;

	// Use this for initialization
	void Start()
	{
		var renderer = GetComponent<Renderer>();

		material = renderer.material;

		if (isOn)
		{
			material.SetColor("_EmissionColor", Color.white);
		}
		else
		{
			material.SetColor("_EmissionColor", Color.black);
		}
	}

	/* Handlers */

	public void OnMustSwitch()
	{

		// Every call flips the state. Two commands in one frame return the lamp to where it
		// started and log both events.
		isOn = !isOn;

		if (isOn)
		{
			material.SetColor("_EmissionColor", Color.white);

			if (logEvent)
			{
				logger.Log(switchOnEvent);
			}
		}
		else
		{
			material.SetColor("_EmissionColor", Color.black);

			if (logEvent)
			{
				logger.Log(switchOffEvent);
			}
		}
	}
}
