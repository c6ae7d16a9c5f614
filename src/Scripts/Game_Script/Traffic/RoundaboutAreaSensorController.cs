/*
 * Tracks which colliders tagged Car or Player are inside a roundabout area trigger. It reports
 * each entry and exit, with this area's index, to the crossroad controller, which calls IsEmpty to
 * decide whether cars must wait or may move.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoundaboutAreaSensorController : MonoBehaviour {

    [SerializeField]
    protected bool debug;
    [SerializeField]
    protected RoundaboutCrossroadController crossroadController;
    [SerializeField]
    protected int index;

    protected List<Car> carList;


    // Use this for initialization
    void Start () {

        carList = new List<Car>();

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    // Returns whether the sensor area is empty
    public bool IsEmpty() {

        return this.carList.Count == 0;
    }

    private void OnTriggerEnter(Collider other) {

        if ( (other.CompareTag("Car")) || other.CompareTag ("Player")) {

            Car car = other.GetComponent<Car>();

            carList.Add(car);

            crossroadController.OnCarAreaEnter(index, car);

            if (debug) Debug.Log(name +".OnTriggerEnter("+car.GetName()+")");
        }
    }

    

    private void OnTriggerExit(Collider other) {

        if ((other.CompareTag("Car")) || other.CompareTag("Player")) {

            Car car = other.GetComponent<Car>();

            // Removing the car before notifying the controller lets OnCarAreaExit see the area as
            // empty when the last car leaves.
            carList.Remove(car);

            crossroadController.OnCarAreaExit(index, car);

            if (debug) Debug.Log(name + ".OnTriggerExit(" + car.GetName() + ")");          
        }
    }
}
