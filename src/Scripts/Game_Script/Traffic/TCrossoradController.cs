/*
 * Decides which cars entering a three-road crossing must wait, by which road sensor's car list
 * holds them. A secondary road car waits for close mainRoad1 traffic going straight, and if it is
 * not turning right it also waits for close mainRoad2 traffic. A mainRoad2 left turner waits for a
 * close mainRoad1 car. Waiting cars are held at fixed stop points in two lists. Each OnCarLeft
 * call starts a two-second timer in Update, after which StartNextWaitingCar checks the same
 * conditions again and releases at most one car.
 */
using System.Collections.Generic;
using UnityEngine;

public class TCrossoradController : CrossroadController {

    /// <summary>
    /// Delay in seconds after a car leaves before the waiting cars are checked again.
    /// </summary>
    protected const float PASSING_CAR_WAIT_DURATION = 2f;

    [SerializeField]
    protected TCAreaSensorController mainRoad1;
    [SerializeField]
    protected TCAreaSensorController mainRoad2;
    [SerializeField]
    protected TCAreaSensorController secondaryRoad;

    [SerializeField]
    protected Vector3 mainRoad1StopPoint;
    [SerializeField]
    protected Vector3 mainRoad2StopPoint;
    [SerializeField]
    protected Vector3 secondaryRoadStopPoint;
    
    protected List<Car> mainRoadWaitingCarsList = null;
    protected List<Car> secondaryRoadWaitingCarsList = null;
    protected bool waitingForPassingCar;
    protected float waitingTimer;

    // Use this for initialization
    void Start () {
       
        mainRoadWaitingCarsList = new List<Car>();
        secondaryRoadWaitingCarsList = new List<Car>();
        

    }
	
	// Update is called once per frame
	void Update () {

        // Check if we are waiting for passing cars
        if (waitingForPassingCar) {

            waitingTimer += Time.deltaTime;

            // The flag is cleared before StartNextWaitingCar runs, so a car that is still blocked
            // is tried again only after another OnCarLeft call.
            if (waitingTimer >= PASSING_CAR_WAIT_DURATION) {

                waitingTimer = 0f;
                waitingForPassingCar = false;

                this.StartNextWaitingCar();
            }
        }
    }

    private void OnTriggerEnter(Collider other) {

        if ((other.CompareTag("Car")) || other.CompareTag("Player")) {

            Car car = other.GetComponent<Car>();

            if (debug) Debug.Log(name + " OnTriggerEnter() Entering car is " + car.GetName());

            // The car belongs to the SecondaryRoad
            if (secondaryRoad.GetCarList().Contains(car)) {

                if (debug) Debug.Log(name + " OnTriggerEnter() The car " + car.GetName() + " belongs to secondary road");

                // Turns right
                if (car.GetTurnDirection() == Direction.RIGHT) {

                    if (debug) Debug.Log(name + " OnTriggerEnter() Secondary road car " + car.GetName() + " turns right");

                    if (this.CheckForMainRoad1CarGoingStraight()) {

                        // Only a car that is told to stop is added to a waiting list; a car that
                        // passes is not tracked, and StartNextWaitingCar never handles it.
                        car.StopByPoint(secondaryRoadStopPoint);
                        secondaryRoadWaitingCarsList.Add(car);

                        if (debug) Debug.Log(name + " OnTriggerEnter()  Secondary road car " + car.GetName() + " must wait");

                    } else {

                        if (debug) Debug.Log(name + " OnTriggerEnter()  Secondary road car " + car.GetName() + " must not wait");
                    }

                // Turns left
                } else {

                    if (debug) Debug.Log(name + " OnTriggerEnter()  Secondary road car " + car.GetName() + " turns left");

                    if ((this.CheckForMainRoad1CarGoingStraight()) 
                        || this.ChecForAnyMainRoad2Car()) {

                        car.StopByPoint(secondaryRoadStopPoint);
                        secondaryRoadWaitingCarsList.Add(car);

                        if (debug) Debug.Log(name + " OnTriggerEnter()  Secondary road car " + car.GetName() + " must wait");

                    } else {

                        if (debug) Debug.Log(name + " OnTriggerEnter()  Secondary road car " + car.GetName() + " must not wait");

                    }
                }


            // The car belongs to the MainRoad2 
            } else {

                if (mainRoad2.GetCarList().Contains(car)) {

                    if (debug) Debug.Log(name + " OnTriggerEnter() The car " + car.GetName() + " belongs to main road 2");

                    // Turns left
                    if (car.GetTurnDirection() == Direction.LEFT) {

                        // Only left turners on mainRoad2 can be stopped; its other cars pass
                        // without a check.
                        if (this.ChecForAnyMainRoad1Car()) {

                            car.StopByPoint(mainRoad2StopPoint);
                            mainRoadWaitingCarsList.Add(car);

                            if (debug) Debug.Log(name + " OnTriggerEnter() main road 2 car " + car.GetName() + " turns left and it must wait");

                        } else {

                            if (debug) Debug.Log(name + " OnTriggerEnter() main road 2 car " + car.GetName() + " turns left and it must NOT wait");

                        }

                    }                    
                }
            }    
            
        }
    }

    /// <summary>
    /// True only when the car at index 0 of mainRoad1's list is under 100 units from
    /// mainRoad1StopPoint. For example, a car at distance 60 counts and one at 120 does not. Other
    /// cars in the list are not examined.
    /// </summary>
    protected bool ChecForAnyMainRoad1Car() {

        if (mainRoad1.GetCarList().Count() > 0) {

            float minDistance = 100f;            
            if (Vector3.Distance(mainRoad1.GetCarList().GetCarAt(0).GetPosition(), this.mainRoad1StopPoint) < minDistance) {

                if (debug) Debug.Log(name + " ChecForAnyMainRoad1Car()  MainRoad1 contains a car close enough");

                return true;

            } else {

                if (debug) Debug.Log(name + " ChecForAnyMainRoad1Car()  MainRoad1 contains a car, but it is too far");
            }                    

        } else {

            if (debug) Debug.Log(name + " ChecForAnyMainRoad1Car()  MainRoad1 contains no car");

        }

        return false;
    }

    /// <summary>
    /// Same test as ChecForAnyMainRoad1Car, applied to the car at index 0 of mainRoad2's list and
    /// to mainRoad2StopPoint.
    /// </summary>
    protected bool ChecForAnyMainRoad2Car() {

        if (mainRoad2.GetCarList().Count() > 0) {

            float minDistance = 100f;
            if (Vector3.Distance(mainRoad2.GetCarList().GetCarAt(0).GetPosition(), this.mainRoad2StopPoint) < minDistance) {

                if (debug) Debug.Log(name + " ChecForAnyMainRoad2Car()  MainRoad2 contains a car close enough");

                return true;

            } else {

                if (debug) Debug.Log(name + " ChecForAnyMainRoad2Car()  MainRoad2 contains a car, but it is too far");
            }
        } else {

            if (debug) Debug.Log(name + " ChecForAnyMainRoad2Car()  MainRoad2 contains no car");

        }

        return false;
    }

    /// <summary>
    /// Scans every mainRoad1 car and returns true at the first FORWARD car within 100 units of
    /// mainRoad1StopPoint. A distant straight car at index 0 therefore does not hide a close one
    /// later in the list. Its two plain Debug.Log calls write even when debug is off.
    /// </summary>
    protected bool CheckForMainRoad1CarGoingStraight() {

        for (int c = 0; c < mainRoad1.GetCarList().Count(); c++) {

            Car car = mainRoad1.GetCarList().GetCarAt(c);

            Debug.Log(name + " CheckForMainRoad1CarGoingStraight(). " + car.GetName() + " goes " + car.GetTurnDirection());

            if (car.GetTurnDirection() == Direction.FORWARD) {   

                float minDistance = 100f;
                if (Vector3.Distance(car.GetPosition(), this.mainRoad1StopPoint) < minDistance) {

                    if (debug) Debug.Log(name + " CheckForMainRoad1CarGoingStraight()  MainRoad1 contains a car going straight and it is close enough");

                    return true;

                } else {

                    if (debug) Debug.Log(name + " CheckForMainRoad1CarGoingStraight()  MainRoad1 contains a car going straight but it is too far");
                }
            }
        }

        Debug.Log(name + " CheckForMainRoad1CarGoingStraight(). Either no car in main road1 or they are too far or they turn right");

        return false;
    }

    /// <summary>
    /// Main road waiters come first: while the head of that list is blocked by a mainRoad1 car, no
    /// secondary road car is released, even one that could go. Only the head of each list is
    /// examined.
    /// </summary>
    protected void StartNextWaitingCar() {

        // Check mainRoadWaitingCarsList
        if (mainRoadWaitingCarsList.Count > 0) {

            // Applies the same rule that stopped the car in OnTriggerEnter, so a car is released
            // only once that condition no longer holds.
            if (!this.ChecForAnyMainRoad1Car()) {

                Car car = mainRoadWaitingCarsList[0];

                mainRoadWaitingCarsList.Remove(car);

                car.StartMoving();

                if (debug) Debug.Log(name + " StartNextWaitingCar()  Main Road contains a waiting car " + car.GetName() +". The car starts moving");

            } else {

                if (debug) Debug.Log(name + " StartNextWaitingCar()  Main Road contains a waiting car " + mainRoadWaitingCarsList[0].GetName() + ". It must wait for another car");
            }


        } else {

            // Check secondaryRoadWaitingCarsList
            if (debug) Debug.Log(name + " StartNextWaitingCar()  Main Road does not contain a waiting car ");

            if (secondaryRoadWaitingCarsList.Count > 0) {

                Car car = secondaryRoadWaitingCarsList[0];
                
                // A right turner needs only straight mainRoad1 traffic to be clear; any other
                // direction also needs mainRoad2 to be clear, as in OnTriggerEnter.
                if (car.GetTurnDirection() == Direction.RIGHT) {

                    if (!this.CheckForMainRoad1CarGoingStraight()) { 

                        secondaryRoadWaitingCarsList.Remove(car);

                        car.StartMoving();

                        if (debug) Debug.Log(name + " StartNextWaitingCar()  Secondary Road contains a waiting car turning right "+car.GetName()+" It starts moving.");

                    } else {

                        if (debug) Debug.Log(name + " StartNextWaitingCar()  Secondary Road contains a waiting car  turning right"+ car.GetName() + " It waits for another car.");
                    }
                } else {

                    if (!this.CheckForMainRoad1CarGoingStraight() && !this.ChecForAnyMainRoad2Car()) {

                        secondaryRoadWaitingCarsList.Remove(car);

                        car.StartMoving();

                        if (debug) Debug.Log(name + " StartNextWaitingCar()  Secondary Road contains a waiting car turning left " + car.GetName() + " It starts moving.");

                    } else {

                        if (debug) Debug.Log(name + " StartNextWaitingCar()  Secondary Road contains a waiting car  turning left" + car.GetName() + " It waits for another car.");
                    }
                }                
            }
        }
    }

    /// <summary>
    /// Restarts the countdown even during a wait, so the next check always comes two seconds after
    /// the latest car left.
    /// </summary>
    public override void OnCarLeft(Car car) {

        if (debug) Debug.Log(name + " OnCarLeft (" + car.GetName()+")");

        this.waitingForPassingCar = true;
        this.waitingTimer = 0f;
    }

}
