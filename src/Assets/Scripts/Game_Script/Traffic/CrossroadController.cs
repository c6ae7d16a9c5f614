/*
 * Base crossroad handler: its virtual callbacks for a car entering, leaving or stopping only log
 * or do nothing until a subclass overrides them.
 */
using UnityEngine;

public class CrossroadController : MonoBehaviour {

    public bool debug;

    public virtual void OnCarEnter(Car car) {

        Debug.Log("CrossroadController.OnCarEnter(" + car + ")");
    }

    public virtual void OnCarLeft(Car car) {

        Debug.Log("CrossroadController.OnCarLeft(" + car + ")");
    }

    public virtual void OnCarStop(Car car) {

        
    }
}
