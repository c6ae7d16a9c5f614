/*
 * Connects cars to a traffic light while they are inside this area. On entry, any collider with a
 * switch event handler gets the light number and stop point, is registered with the light
 * controller, and is told the current and previous colour at once instead of waiting for the next
 * switch. On exit the handler is unregistered and its number and stop point are reset. A player
 * leaving while this light is red gets a red-light error message.
 */
using UnityEngine;

[System.Serializable]
public class TLAreaSensorController : MonoBehaviour {
    public Vector3 carStopPoint;
    public int tlNumber = 1;
    public TrafficLightController trafficLightController;
    protected TutorController tutor;

	void Start() {
		tutor = GameObject.FindWithTag("Tutor").GetComponent<TutorController>();
	}
	
	private void OnTriggerEnter(Collider other) {
        TrafficLigtSwitchEventHandler eventHandler = other.GetComponent<TrafficLigtSwitchEventHandler>();
        if (eventHandler != null) {
            eventHandler.trafficLightNumber = tlNumber;
            trafficLightController.AddTrafficLigtSwitchEventHandler(eventHandler);
            eventHandler.trafficLightStopPoint = carStopPoint;
            eventHandler.OnTrafficLightSwitch(trafficLightController.GetCurrentColor(tlNumber), trafficLightController.GetPreviousColor(tlNumber));
        }
    }

    private void OnTriggerExit(Collider other) {
		TrafficLigtSwitchEventHandler eventHandler = other.GetComponent<TrafficLigtSwitchEventHandler>();
        if (eventHandler != null) {
            eventHandler.trafficLightNumber = -1;
			eventHandler.trafficLightStopPoint = Vector3.zero;
            trafficLightController.RemoveTrafficLigtSwitchEventHandler(eventHandler);
        }
		if (other.CompareTag("Player")) {
			if (trafficLightController.GetCurrentColor(tlNumber) == TLColor.RED) {
				tutor.PlayErrorMessage(TutorMessage.E_REDLIGHT);
			}
		}
	}
}
