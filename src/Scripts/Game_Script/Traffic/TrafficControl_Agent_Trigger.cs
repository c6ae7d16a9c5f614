/*
 * Trigger volume that finds its TrafficControl_Agent among its parents in Start. It reports any
 * collider carrying a TrafficControl_Vehicle to that agent as an entry or an exit, according to
 * its serialized type.
 */
using System;
using UnityEngine;

public class TrafficControl_Agent_Trigger : MonoBehaviour {

    public enum Type {

        Entry,
        Exit
    }
    
    [SerializeField]
    private Type _type;
    
    private TrafficControl_Agent _agent;

    public Type type => _type;

    // Start is called before the first frame update
    void Start() {
        
        _agent = this.GetComponentInParent<TrafficControl_Agent>();        
    }


    public void OnTriggerEnter(Collider other) {

        var vehicle = other.gameObject.GetComponent<TrafficControl_Vehicle>();
        if (vehicle != null) {

            if (_type == Type.Entry) {
                _agent.OnVehicleEnter(vehicle);
            } else {
                // Any type other than Entry counts as an exit.
                _agent.OnVehicleExit(vehicle);
            }
        }
    }


}
