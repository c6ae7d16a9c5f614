/*
 * Runs a stop sign crossing. A car entering its trigger from either stop road is always halted at
 * that road's stop point, and a left turner from priorityRoad1 is halted when priorityRoad2 has a
 * car near its stop point. Halted cars wait in two lists, and the priority list is served first.
 * Each OnCarLeft call starts a two-second timer in Update, and when it runs out
 * StartNextWaitingCar releases the next car or pair. Start must run before any trigger event,
 * because it creates the lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class StopSignCrossoradController : CrossroadController {

    /// <summary>
    /// Seconds counted after a car leaves before waiting cars are released.
    /// </summary>
    protected const float PASSING_CAR_WAIT_DURATION = 2f;

    [SerializeField]
    protected TCAreaSensorController priorityRoad1;
    [SerializeField]
    protected TCAreaSensorController priorityRoad2;
    [SerializeField]
    protected TCAreaSensorController stopRoad1;
    [SerializeField]
    protected TCAreaSensorController stopRoad2;

    public Vector3 priorityRoad1StopPoint;
    public Vector3 priorityRoad2StopPoint;
    public Vector3 stopRoad1StopPoint;
    public Vector3 stopRoad2StopPoint;

    protected List<Car> priorityRoadWaitingCarsList = null;
    protected List<Car> stopRoadWaitingCarsList = null;
    protected bool waitingForPassingCar;
    protected float waitingTimer;

    // Use this for initialization
    void Start () {

        priorityRoadWaitingCarsList = new List<Car>();
        stopRoadWaitingCarsList = new List<Car>();
    }

    // Update is called once per frame
    void Update () {

        // Check if we are waiting for passing cars
        if (waitingForPassingCar) {

            waitingTimer += Time.deltaTime;

            // With frames of 0.5 s, the fourth frame brings the timer to 2.0 and releases cars;
            // there is only one release for each OnCarLeft call.
            if (waitingTimer >= PASSING_CAR_WAIT_DURATION) {

                waitingTimer = 0f;
                waitingForPassingCar = false;

                StartNextWaitingCar();
            }
        }
    }


    private void OnTriggerEnter(Collider other) {

        if ((other.CompareTag("Car")) || other.CompareTag("Player")) {

            Car car = other.GetComponent<Car>();

            // These checks do not exclude each other: a car found on priorityRoad1 is still tested
            // against both stop roads below.
            if (priorityRoad1.GetCarList().Contains(car)) {
                if (car.GetTurnDirection() == Direction.LEFT) {
                    if (!(this.priorityRoad2.GetCarList().IsEmpty())) {
                        Car frontCar = priorityRoad2.GetCarList().GetCarAt(0);
                        // Only a front car within 100 units of priorityRoad2StopPoint makes the
                        // left turner wait; a car farther away is ignored.
                        if (Vector3.Distance(frontCar.GetPosition(), priorityRoad2StopPoint) < 100) {

                            car.StopByPoint(priorityRoad1StopPoint);
                            priorityRoadWaitingCarsList.Add(car);
                        }
                    }
                }
            }

            if (stopRoad1.GetCarList().Contains(car)) {

                car.StopByPoint(stopRoad1StopPoint);
                stopRoadWaitingCarsList.Add(car);

            } else {

                if (stopRoad2.GetCarList().Contains(car)) {

                    car.StopByPoint(stopRoad2StopPoint);
                    stopRoadWaitingCarsList.Add(car);
                }

            }
        }

        }

    /// <summary>
    /// Releases at most one priority car, and looks at the stop roads only when no priority car
    /// waits; there, up to two cars can go at once.
    /// </summary>
    protected void StartNextWaitingCar() {

        // Priority: priorityRoadWaitingCarsList 
        if (priorityRoadWaitingCarsList.Count > 0) {

            Car car = priorityRoadWaitingCarsList[0];

            priorityRoadWaitingCarsList.Remove(car);

            car.StartMoving();

        } else {            

            // Now  stopRoadWaitingCarsList
            if (stopRoadWaitingCarsList.Count == 1) {

                Car car = stopRoadWaitingCarsList[0];

                stopRoadWaitingCarsList.Remove(car);

                car.StartMoving();

            } else {
                if (stopRoadWaitingCarsList.Count > 1) {

                    Car car1 = stopRoadWaitingCarsList[0];
                    Car car2 = stopRoadWaitingCarsList[1];

                    // For two stop road cars: if both turn left, only the first goes; if one turns
                    // left, only the other goes; if neither turns left, both go together.
                    if ((car1.GetTurnDirection() == Direction.LEFT) && ((car2.GetTurnDirection() == Direction.LEFT))) {

                        // Both cars turning left. Let one of them start moving
                        stopRoadWaitingCarsList.Remove(car1);

                        car1.StartMoving();

                    } else {

                        if (car1.GetTurnDirection() != Direction.LEFT) {

                            stopRoadWaitingCarsList.Remove(car1);
                            
                            car1.StartMoving();
                        }

                        if (car2.GetTurnDirection() != Direction.LEFT) {

                            stopRoadWaitingCarsList.Remove(car2);
                            
                            car2.StartMoving();
                        }
                    }                               
                }
            }
        }
    }

    /// <summary>
    /// Restarts the timer even while a wait is running, so cars leaving close together push the
    /// next release back.
    /// </summary>
    public override void OnCarLeft(Car car) {

        this.waitingForPassingCar = true;
        this.waitingTimer = 0f;
    }


    public override void OnCarStop(Car car) {   

    }
}
