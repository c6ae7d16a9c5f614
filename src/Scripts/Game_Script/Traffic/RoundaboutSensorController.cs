/*
 * Passes colliders tagged Car or Player that enter and leave its trigger to the roundabout
 * controller as OnCarEnter and OnCarExit calls with this sensor's road index, which add them to or
 * drop them from that road's approaching list; it keeps no state of its own.
 */
using UnityEngine;

public class RoundaboutSensorController : MonoBehaviour {

    [SerializeField]
    protected bool debug;
    [SerializeField]
    protected RoundaboutCrossroadController crossroadController;
    [SerializeField]
    protected int index;    

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}


    private void OnTriggerEnter(Collider other) {

        if ( other.CompareTag("Car") || other.CompareTag("Player")) {

            Car car = other.GetComponent<Car>();

            crossroadController.OnCarEnter(index, car);
        }        
    }

    private void OnTriggerExit(Collider other) {

        if ((other.CompareTag("Car")) || other.CompareTag("Player")) {

            Car car = other.GetComponent<Car>();

            crossroadController.OnCarExit(index, car);
        }
    }

}
