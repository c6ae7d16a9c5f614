/*
 * Keeps a CarList of the cars and the player inside this trigger area, built at start for the
 * area's road direction. On entry a car is added and, if a neighbouring area is linked, given that
 * area's list as its adjacent-lane list. On exit the car is removed and the crossroad controller,
 * when one is set, is told that the car left.
 */
using UnityEngine;

public class TCAreaSensorController : MonoBehaviour {
	public bool debug;
    public RoadDirection roadDirection;
    public CrossroadController crossroadController;
    protected CarList carList;
    public TCAreaSensorController adjacentTCAreaSensorController;    

    void Start() {
        carList = new CarList(roadDirection);
        carList.debug = debug;
    }

    // Update is called once per frame
    void Update() {
    }

    private void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Car") || other.CompareTag("Player")) {
            Car car = other.GetComponent<Car>();
            carList.AddCar(car);
            if (adjacentTCAreaSensorController != null) {
                car.SetAdjacentLaneCarList(adjacentTCAreaSensorController.GetCarList());
            }
        }
    }

    private void OnTriggerExit(Collider other) {
        if (other.CompareTag("Car") || other.CompareTag("Player")) 
        {
            Car car = other.GetComponent<Car>();
            carList.RemoveCar(car);
            if(crossroadController != null)
            {
	            crossroadController.OnCarLeft(car);
            }
        }
    }

    public CarList GetCarList()
    {
        return this.carList;
    }
}
