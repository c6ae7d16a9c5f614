/*
 * Gives the pedestrian color from the TrafficLightController on the same GameObject, read from the
 * head chosen by its pedestrianTLNumber.
 */
using UnityEngine;

public class PedestrianTrafficLightController : MonoBehaviour {
  public Transform  wayPoint;

  protected TrafficLightController  tlController;

  private void Awake () {
    tlController    = GetComponent<TrafficLightController> ();
  }

  // public methods ------------------------------------------------
  public TLColor GetCurrentColor () {
    return tlController.GetCurrentColor (tlController.pedestrianTLNumber);
  }
}
