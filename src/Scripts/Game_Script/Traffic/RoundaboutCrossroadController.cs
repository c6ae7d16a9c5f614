using System.Collections.Generic;
using UnityEngine;

public class RoundaboutCrossroadController : MonoBehaviour {

    [SerializeField]
    protected bool debug;
    [SerializeField]
    protected Vector3[] roadStopPoint;
    [SerializeField]
    protected RoundaboutAreaSensorController[] areaList;

    protected List<Car>[] approachingCarListList;
    protected List<Car>[] pendingCarListList;
    protected List<Car>[] carListList;

    // Use this for initialization
    void Start () {

        pendingCarListList = new List<Car>[]{ new List<Car>(), new List<Car>(), new List<Car>(), new List<Car>() } ;
        approachingCarListList = new List<Car>[] { new List<Car>(), new List<Car>(), new List<Car>(), new List<Car>() };
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    protected int GetNextIdx(int idx) {

        return (idx == areaList.Length - 1) ? 0 : idx + 1;
    }

    protected Vector3 GetStopPoint(int roadIdx) {

        if (pendingCarListList[roadIdx].Count == 0) {

            return roadStopPoint[roadIdx];

        } else {

            float distance = pendingCarListList[roadIdx].Count * 7.6f;

            Vector3 stopPoint;
            switch (roadIdx) {

                case 0: stopPoint = new Vector3(roadStopPoint[0].x, roadStopPoint[0].y, roadStopPoint[0].z+distance); break;
                case 1: stopPoint = new Vector3(roadStopPoint[1].x-distance, roadStopPoint[1].y, roadStopPoint[1].z); break;
                case 2: stopPoint = new Vector3(roadStopPoint[2].x, roadStopPoint[2].y, roadStopPoint[2].z - distance); break;
                default: stopPoint = new Vector3(roadStopPoint[3].x+distance, roadStopPoint[3].y, roadStopPoint[3].z); break;
             }
           
            return stopPoint;
        }
    }

    
    public void OnCarAreaEnter(int index, Car car) {

        // Check if any car in the road1 are waiting. 
        // If so, all these cars must wait
        for (int idx = 0; idx < approachingCarListList[index].Count; idx++) {

            Car approachingCar = approachingCarListList[index][idx];
                if (!this.pendingCarListList[index].Contains(approachingCar)) {

                    approachingCar.StopByPoint(GetStopPoint(index));
                    pendingCarListList[index].Add(approachingCar);
                }
        }
    }


    public void OnCarAreaExit(int index, Car car) {

        // Check if any car in the road are waiting. 
        // If so, the first one must start moving again
        if (pendingCarListList[index].Count != 0) {

                if (this.areaList[index].IsEmpty()) {

                    pendingCarListList[index][0].StartMoving();
                    pendingCarListList[index].RemoveAt(0);
                }
        }
    }

    
    public void OnCarEnter(int roadIdx, Car car) {

        approachingCarListList[roadIdx].Add(car);

        // Check if any car in the road is waiting. If so, this car must wait
        if (!areaList[roadIdx].IsEmpty()) {

            car.StopByPoint(GetStopPoint(roadIdx));
            pendingCarListList[roadIdx].Add(car);
        }
    }


    public void OnCarExit(int roadIdx, Car car) {

        this.approachingCarListList[roadIdx].Remove(car);
    }


}
