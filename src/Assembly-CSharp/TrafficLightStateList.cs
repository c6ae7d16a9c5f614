/*
 * Asset that holds the ordered phases of a crossroad's lights. Each entry gives how long the phase
 * lasts and a color for six car heads and two pedestrian groups, which
 * TrafficLightSwitchController reads in a cycle.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu (menuName = "Driver 3D/Traffic Light State List")]
public class TrafficLightStateList : ScriptableObject {
  // NESTED TYPES ==============================
  [Serializable()]
  public struct  TrafficLightState {
    /// <summary>
    /// Seconds the phase lasts, used as the countdown in TrafficLightSwitchController.
    /// </summary>
    public float    duration;
    public TLColor  car_1;
    public TLColor  car_2;
    public TLColor  car_3;
    public TLColor  car_4;
    public TLColor  car_5;
    public TLColor  car_6;
    public TLColor  pedestrian_1_3;
    public TLColor  pedestrian_2_4;
  }
  
  // ATTRIBUTES ================================
  [SerializeField] private TrafficLightState[] _stateList;

  // PROPERTIES ================================
  public  TrafficLightState[]     list {
    get {return _stateList;}
  }
}
