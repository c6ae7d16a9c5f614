/*
 * Receiver of traffic-light colour switches, holding the light's number and stop point.
 */
using UnityEngine;

public interface TrafficLigtSwitchEventHandler {
	int trafficLightNumber {
		get;
		set;
	}
	Vector3 trafficLightStopPoint {
		get;
		set;
	}

	void OnTrafficLightSwitch (TLColor newColor, TLColor prevColor);
}
