/*
 * When the player enters, asks the game controller to load one scene place and unload another.
 * NONE on either side skips that call, and the load request runs before the unload.
 */
using UnityEngine;

public class SceneLoadSensorController: MonoBehaviour {
	[SerializeField] protected GameController gameController;
	/// <summary>
	/// Passed through to LoadScene together with the load request.
	/// </summary>
	[SerializeField] protected bool forceToStop;
	[SerializeField] protected bool debug;
	
	[SerializeField] protected SceneLoadPlace loadScenePlace;
	[SerializeField] protected SceneLoadPlace unloadScenePlace;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")) {
			if (loadScenePlace != SceneLoadPlace.NONE)
				gameController.LoadScene(loadScenePlace, forceToStop);
			if (unloadScenePlace != SceneLoadPlace.NONE)
				gameController.UnloadScene(unloadScenePlace);
		}
	}
}
