using UnityEngine;

public class StartCarsSensorController : MonoBehaviour {

    public CarController[] cars;

	// Use this for initialization
	void Start () {
        // Hides the trigger's mesh at runtime.
        Renderer rend = GetComponent<Renderer>();
        rend.enabled = false;
    }

    /// <summary>
    /// Starts every listed car on each player entry. A null entry throws.
    /// </summary>
    private void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player"))
        {
            foreach (CarController car in cars) {
                car.StartMoving();
            }
        }
    }


    // Update is called once per frame
    void Update () {
		
	}

}
