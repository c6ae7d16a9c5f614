/*
 * Seatbelt lamp that starts lit. It toggles on each seatbelt command from the dispatcher.
 */
using UnityEngine;

public class SeatbeltIndicator : TwoStateIndicator
{
	private void Awake()
	{
		isOn = true;
		logEvent = true;
		// The lit state logs UNFASTEN and the dark state logs FASTEN, so the lamp lights while the
		// belt is unfastened.
		switchOnEvent = ScoreEventType.UNFASTEN;
		switchOffEvent = ScoreEventType.FASTEN;
	}

	void OnEnable()
	{
		dispatcher.OnMustSwitchSeatbelt += OnMustSwitch;
	}

	void OnDisable()
	{
		dispatcher.OnMustSwitchSeatbelt -= OnMustSwitch;
	}
}
