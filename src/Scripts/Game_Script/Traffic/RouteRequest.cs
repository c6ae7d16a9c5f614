using UnityEngine;

/// <summary>
/// Value type that bundles the agent, the chosen route and the vehicle of one crossing request;
/// list removal compares copies by their field values.
/// </summary>
[System.Serializable]
public struct RouteRequest {

    public TrafficControl_Agent agent;
    public TrafficControl_Crossroad_Route route;
    public TrafficControl_Vehicle vehicle;

    public RouteRequest(TrafficControl_Agent agent, TrafficControl_Crossroad_Route route,  TrafficControl_Vehicle vehicle) {
        
        this.agent = agent;
        this.route = route;
        this.vehicle = vehicle;
    }
}
