/*
 * Headlight lamp that starts off. It toggles and logs on each headlight command from the
 * dispatcher.
 */
using UnityEngine;

public class HeadLightIndicator : TwoStateIndicator
{
	/// <summary>
	/// Awake runs before the base class's Start, so these values are set before Start picks the
	/// initial lamp color.
	/// </summary>
	private void Awake()
	{
		isOn = false;
		logEvent = true;
		switchOnEvent = ScoreEventType.SWITCH_HEADLIGHT_ON;
		switchOffEvent = ScoreEventType.SWITCH_HEADLIGHT_OFF;
	}

	void OnEnable()
	{
		dispatcher.OnMustSwitchHeadlight += OnMustSwitch;
	}

	void OnDisable()
	{
		dispatcher.OnMustSwitchHeadlight -= OnMustSwitch;
	}
}
