/*
 * Manages one approach to a TrafficControl_Crossroad. Its entry and exit triggers report vehicles,
 * which are chained front to rear and subscribed to direction changes. When a vehicle announces
 * its turn, the matching route is wrapped in a RouteRequest and queued. Only the head of the queue
 * is sent to the crossroad, and the next request is sent when the head vehicle exits. A refused
 * request makes the vehicle wait at vehicleStopPoint until ConfirmRouteRequest clears its wait
 * flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TrafficControl_Agent : MonoBehaviour {

    [SerializeField]
    private TrafficControl_Crossroad_Route _leftTurnRoute;
    [SerializeField]
    private TrafficControl_Crossroad_Route _rightTurnRoute;
    [SerializeField]
    private TrafficControl_Crossroad_Route _straightRoute;
    [SerializeField]
    private TrafficControl_Agent_Trigger _entry;
    [SerializeField]
    private TrafficControl_Agent_Trigger _exit;

    private TrafficControl_Crossroad _crossroad;
    private LinkedList<RouteRequest> _routeRequestList;
    private TrafficControl_VehicleList _vehicleList;

    public Vector3 vehicleStopPoint = Vector3.zero;

    /// <summary>
    /// Write-only; until it is set, requests are queued but none is sent to a crossroad.
    /// </summary>
    public TrafficControl_Crossroad crossroad {
        set => _crossroad = value;
    }

    public Vector3 entryPosition => _entry.transform.position;

    public Vector3 exitPosition => _exit.transform.position;

    // Start is called before the first frame update
    void Start() {

        _routeRequestList = new LinkedList<RouteRequest>();
        _vehicleList = new TrafficControl_VehicleList();
    }

    public void CancelRouteRequestConfirmation(RouteRequest canceledRequest) {
        
        canceledRequest.vehicle.stopPoint = this.vehicleStopPoint;
        canceledRequest.vehicle.waitForCrossroadPermission = true;
    }

    public void ConfirmRouteRequest(RouteRequest routeRequest) {

        routeRequest.vehicle.waitForCrossroadPermission = false;
    }
    
    public void VehicleDirectionChangeEventHandler(TrafficControl_Vehicle vehicle, Direction direction) {

        var route = _GetRoute(direction);
        var routeRequest = new RouteRequest(this, route, vehicle);
        
        // This check runs before AddLast, so a request is sent at once only when no earlier
        // request is pending.
        if (_routeRequestList.Count == 0 && _crossroad != null) {
            _RequestRoute(routeRequest);
        }
        
        _routeRequestList.AddLast(routeRequest);
    }

    private void _RequestRoute(RouteRequest routeRequest) {

        var canPass = _crossroad.RequestRoute(routeRequest);
        if (!canPass) {
            routeRequest.vehicle.waitForCrossroadPermission = true;

            routeRequest.vehicle.stopPoint = this.vehicleStopPoint;
        }
    }

    public void OnVehicleEnter(TrafficControl_Vehicle vehicle) {
        
        vehicle.OnDirectionChange += VehicleDirectionChangeEventHandler;

        // The new vehicle is linked behind the last one that entered, so entry order sets the
        // front and rear links.
        if (_vehicleList.Count == 0) {
            vehicle.frontVehicle = null;
        }
        else {
            vehicle.frontVehicle = _vehicleList.Last;
            _vehicleList.Last.rearVehicle = vehicle;
        }
        
        _vehicleList.Add(vehicle);
    }

    public void OnVehicleExit(TrafficControl_Vehicle vehicle) {

        // Only the rear vehicle's front link is cleared; the exiting vehicle's own links are left
        // as they are.
        if (vehicle.rearVehicle != null) {
            vehicle.rearVehicle.frontVehicle = null;
        }
        
        vehicle.OnDirectionChange -= VehicleDirectionChangeEventHandler;

        RouteRequest routeRequest = _FindRouteRequest(vehicle);
        // Computed before Remove, because afterwards First would already be the next request.
        bool first = _routeRequestList.Count > 0 && _routeRequestList.First.Value.vehicle == vehicle;
        _routeRequestList.Remove(routeRequest);

        if (_crossroad != null) {
            _crossroad.RemoveRoadRequest(routeRequest);

            // the next queued request is handed on to the crossroad
            if (first && _routeRequestList.Count > 0) {
                _RequestRoute(_routeRequestList.First.Value);
            }
        }
        
        _vehicleList.Remove(vehicle);
    }

    /// <summary>
    /// Returns the last queued request for that vehicle, or a default RouteRequest with null fields
    /// when it has none.
    /// </summary>
    private RouteRequest _FindRouteRequest(TrafficControl_Vehicle vehicle) {

        var request = new RouteRequest();

        foreach (var routeRequest in _routeRequestList) {
            if (routeRequest.vehicle == vehicle) {
                request = routeRequest;
            }
        }

        return request; 
    }
    
    /// <summary>
    /// LEFT and RIGHT select their turn routes; every other direction gets the straight route.
    /// </summary>
    TrafficControl_Crossroad_Route _GetRoute(Direction direction) {
        TrafficControl_Crossroad_Route route;
        
        switch (direction) {
                    
            case Direction.LEFT :
                route = _leftTurnRoute;
                break;
                    
            case Direction.RIGHT :
                route = _rightTurnRoute;
                break;
                    
            default :
                route = _straightRoute;
                break;
        }

        return route;
    }
}
