using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cars are kept ordered from front to rear: index 0 has no front car, and each car's front car is
/// the one just before it.
/// </summary>
public class CarList  {

    public bool debug;
    protected RoadDirection roadDirection;
    protected List<Car> carList = null;

    public CarList(RoadDirection roadDirection) {

        this.roadDirection = roadDirection;
        this.carList = new List<Car>();       
    }

    // Returns whether the car is in this list
    public bool Contains(Car car) {

        return carList.Contains(car);
    }
    
    // Inserts the car and updates the "front" and "rear" car references
    public void AddCar(Car car) {

        // The direction is set before insertion so the car and this list use the same ordering.
        car.SetRoadDirection(roadDirection);

        // The new car goes after every car that isBehind it. The loop stops at the first car that
        // isn't, so the list must already be ordered. A car level with another is placed in front
        // of it.
        int idx = 0;
        for (int c = 0; c < carList.Count; c++) {

            if (this.isBehind(carList[c].GetPosition(),car.GetPosition())) 
                idx = c+1;
            else
                break;
        }

        carList.Insert(idx, car);

        if (debug) Debug.Log("CarList.AddCar: "+car); // DEBUG

        // Update rear car
        if (idx > 0) {

            carList[idx-1].SetRearCar(car);
            car.SetFrontCar(carList[idx - 1]);
        }

        // Update front car
        if (idx < carList.Count-1) {

            carList[idx+1].SetFrontCar(car);
            car.SetRearCar(carList[idx + 1]);
        }
    }

    // Returns how many cars do we have in this road
    public int Count() {

        return carList.Count;
    }

    // Returns the car at index position
    public Car GetCarAt(int idx) {

        return carList[idx];
    }

    // Returns the nearest front car to carPosition
    public Car GetNearestFrontCar(Vector3 carPosition) {

        // Returns null when the list is empty or no car is ahead of carPosition. Otherwise it is
        // the last car still ahead, which is the nearest one.
        Car front = null;
        for (int c = 0; c < carList.Count; c++) { 

            if (this.isBehind(carList[c].GetPosition(), carPosition)) 
                front = carList[c];
            else
                break;
        }

        return front;
    }

    // Returns the nearest rear car to carPosition
    public Car GetNearestRearCar(Vector3 carPosition) {

        Car rear = null;

        // Returns the first car behind carPosition, or null if there is none.
        for (int c = 0; c < carList.Count; c++) {

            if (debug) Debug.Log("CarList.GetNearestRearCar(): Car="+carList[c]+"isBehind("+carPosition+","+carList[c].GetPosition()+")");
            if (this.isBehind(carPosition, carList[c].GetPosition())) {
                rear = carList[c];
                break;
            }                            
        }

        return rear;
    }

    // Returns whether the list is empty
    public bool IsEmpty() {

        return this.carList.Count == 0;
    }


    // Deletes the car from the list and updates the corresponding rear and front cars
    public void RemoveCar(Car car) {

        int idx = -1;
        for (int c = 0; c < carList.Count; c++) {

            if (carList[c] == car) {
                idx = c;
                break;
            }
        }

        // The car must be in the list. Otherwise idx stays -1 and RemoveAt throws
        // ArgumentOutOfRangeException.
        carList.RemoveAt(idx);

        // Remove rear car
        if (idx > 0) {
                       
            carList[idx - 1].SetRearCar( (idx < carList.Count) ? carList[idx] : null);
        }

        // Remove front car
        if (idx < carList.Count) {

            carList[idx].SetFrontCar((idx > 0) ? carList[idx - 1] : null);
        }

        if (debug) Debug.Log("Removed car: " + car);

    }

    /// <summary>
    /// Compares z for UP/DOWN and x for LEFT/RIGTH, with the sign reversed within each pair. For
    /// DOWN, z 3 against z 5 gives true. Any other direction gives false.
    /// </summary>
    protected bool isBehind(Vector3 pos1, Vector3 pos2) {

        bool res = false;

        switch (roadDirection) {

            case RoadDirection.DOWN:  res = pos1.z < pos2.z; break;
            case RoadDirection.LEFT:  res = pos1.x < pos2.x; break;
            case RoadDirection.RIGTH: res = pos1.x > pos2.x; break;
            case RoadDirection.UP:    res = pos1.z > pos2.z; break;
        }

        return res;
    }

    
}
