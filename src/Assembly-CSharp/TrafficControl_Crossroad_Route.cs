/*
 * Data for one route through a crossroad: its start and end agents and the routes that take
 * priority over it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrafficControl_Crossroad_Route : MonoBehaviour {
  // ATTRIBUTES ================================
  public TrafficControl_Agent start;
  public TrafficControl_Agent end;
  public bool reverseTangentCoef;
  public List<TrafficControl_Crossroad_Route> higherPriorityRoutes;
}
