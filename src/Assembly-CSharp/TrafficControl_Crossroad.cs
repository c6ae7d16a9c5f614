using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Grants crossroad routes to vehicles. Each request sits in either the confirmed list or the
/// pending list, and a higher priority request can push a confirmed one back to pending.
/// </summary>
public class TrafficControl_Crossroad : MonoBehaviour {
  // ATTRIBUTES ================================
  public  List<RouteRequest> canceledRequestList;
  public  List<RouteRequest> confirmedRouteRequestList;
  public  List<RouteRequest> pendingRouteRequestList;
  private Dictionary<int, TrafficControl_Crossroad_Route>  _routes;
  [SerializeField] private TrafficControl_Agent[]          _agentList;
  [SerializeField] private float                           _removeRoadRequestDelay   = 3f;
  [SerializeField] private float                           _safeDistanceDifference   = 30f;


  // METHODS ===================================
  // unity methods -----------------------------
  void Start () {
    canceledRequestList           = new List<RouteRequest>();
    confirmedRouteRequestList     = new List<RouteRequest>();
    pendingRouteRequestList       = new List<RouteRequest>();
    TrafficControl_Crossroad_Route[]  childRoutes = GetComponentsInChildren<TrafficControl_Crossroad_Route>();
    _routes = new Dictionary<int, TrafficControl_Crossroad_Route>();
    for (int i = 0; i < childRoutes.Length; i++) {
      // Routes are taken from child objects. Instance IDs are unique, so Add never meets a
      // duplicate key.
      _routes.Add(childRoutes[i].GetInstanceID(), childRoutes[i]);
    }

    for (int i = 0; i < _agentList.Length; i++) {
      _agentList[i].crossroad = this;
    }
  }

  // public methods ----------------------------
  public bool RequestRoute (RouteRequest request) {
    Debug.Log("The vehicle "+ request.vehicle + " requested the route " + request.route);
    bool   requestConfirmed   = _CheckHigherRoutePriority (request);
    Debug.Log("requestConfirmed = " + requestConfirmed);
    if (requestConfirmed)
      // if the request is confirmed, the vehicle will pass the crossroad if there are no higher priority routes
      confirmedRouteRequestList.Add (request);
    else
      // if the request is not confirmed, the vehicle must stop at the beginning of the route
      pendingRouteRequestList.Add (request);

    // check if other requests should be reviewd
    bool   cancelOtherRequests = _CheckLowerRoutePriority (request);
    // canceledRequestList was rebuilt by _CheckLowerRoutePriority just above. Each entry goes back
    // to pending, and its agent is told the confirmation is withdrawn.
    if (cancelOtherRequests) {
      for (int i = 0; i < canceledRequestList.Count; i++) {
        RouteRequest canceledRequest = canceledRequestList[i];
        Debug.Log ("Cancel request. vehicle =" + canceledRequest.vehicle + " route=" + canceledRequest.route);
        confirmedRouteRequestList.Remove (canceledRequest);
        pendingRouteRequestList.Add (canceledRequest);
        canceledRequest.agent.CancelRouteRequestConfirmation (canceledRequest);
      }
    }

    return  requestConfirmed;
  }

  public void RemoveRoadRequest (RouteRequest routeRequest) {
    // The request stays in the confirmed list for _removeRoadRequestDelay seconds, 3 by default,
    // so its route keeps blocking others while the vehicle clears the crossroad.
    StartCoroutine (_RemoveRoadRequest (routeRequest));
  }

  // private methods ---------------------------
  private System.Collections.IEnumerator _RemoveRoadRequest (RouteRequest routeRequest) {
    yield return new WaitForSeconds (_removeRoadRequestDelay);
    confirmedRouteRequestList.Remove (routeRequest);
    // Walks backward so removing an entry does not shift the entries still to visit. A request
    // promoted earlier in this loop already counts as confirmed for the rest.
    for (int i = pendingRouteRequestList.Count-1; i >= 0; i--) {
      RouteRequest pendingRequest = pendingRouteRequestList[i];
      if (_CheckHigherRoutePriority (pendingRequest)) {
        pendingRouteRequestList.Remove (pendingRequest);
        confirmedRouteRequestList.Add (pendingRequest);
        pendingRequest.agent.ConfirmRouteRequest (pendingRequest);
      }
    }
  }

  /// <summary>
  /// Returns false if a higher priority route has a pending request, or has a confirmed request
  /// whose vehicle is about as far from its stop point as this one.
  /// </summary>
  private bool  _CheckHigherRoutePriority (RouteRequest routeRequest) {
    // check if other requests should be taken into account before allowing traffic 
    // on the requested route
    // first check the pending requests
    for (int i = 0; i < routeRequest.route.higherPriorityRoutes.Count; i++) {
      for (int j = 0; j < pendingRouteRequestList.Count; j++) {
        if (routeRequest.route.higherPriorityRoutes[i] == pendingRouteRequestList[j].route)
          return false;
      }
    }
    // then check the confirmed requests
    for (int i = 0; i < routeRequest.route.higherPriorityRoutes.Count; i++) {
      for (int j = 0; j < confirmedRouteRequestList.Count; j++) {
        if (routeRequest.route.higherPriorityRoutes[i] == confirmedRouteRequestList[j].route) {
          // check the difference between the distances traveled by the vehicles that sent the
          // requests
          float   distance1   =  Vector3.Distance (routeRequest.route.start.vehicleStopPoint, routeRequest.vehicle.position);
          float   distance2   =  Vector3.Distance (confirmedRouteRequestList[j].route.start.vehicleStopPoint,
                                                   confirmedRouteRequestList[j].vehicle.position);
          // With the default 30, vehicles 40 and 15 units from their stop points differ by 25, so
          // this one waits. At 40 and 5 the difference is 35, so it may go.
          if (Mathf.Abs (distance1 - distance2) < _safeDistanceDifference) {
            Debug.Log("The car must stop because of the confirmed request");
            return false;
          }
          else {
            Debug.Log("The car must stop because of the confirmed request");
            Debug.Log("But the distance is big enough. So the higher priority car will pass the crossroad before the lowe priority car approaches it.");
          }
        }
      }
    }
    return true;
  }

  private bool  _CheckLowerRoutePriority (RouteRequest routeRequest) {
    // check if the request should cancel other requests that have a lower priority
    bool        cancelOtherRequests = false;
    // Cleared on every call, so it only holds the cancellations caused by the latest request.
    canceledRequestList.Clear ();
    // check the confirmed requests
    for (int i = 0; i < confirmedRouteRequestList.Count; i++) {
      RouteRequest  request = confirmedRouteRequestList[i];
      for (int j = 0; j < request.route.higherPriorityRoutes.Count; j++) {
        if (request.route.higherPriorityRoutes[j] == routeRequest.route) {
          // check the difference between the distances traveled by the vehicles that sent the
          // requests
          float   distance1   =  Vector3.Distance (routeRequest.route.start.vehicleStopPoint, routeRequest.vehicle.position);
          float   distance2   =  Vector3.Distance (request.route.start.vehicleStopPoint, request.vehicle.position);
          if (Mathf.Abs (distance1 - distance2) < _safeDistanceDifference) {
            Debug.Log ("The confirmed request is canceled. Vehicle=" + request.vehicle);
            Debug.Log ("Mathf.Abs(distance1 - distance2)=" + Mathf.Abs (distance1 - distance2));

            canceledRequestList.Add (request);
            cancelOtherRequests = true;
            break;
          }
          else {
            Debug.Log ("The confirmed request should be canceled but the distance is OK");
          }
        }
      }
    }
    return cancelOtherRequests;
  }
}
