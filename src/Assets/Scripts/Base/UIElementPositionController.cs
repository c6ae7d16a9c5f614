using UnityEngine;

public class UIElementPositionController : MonoBehaviour {
	[SerializeField]
	protected RectTransform transform;

	[SerializeField]
	protected Vector3[] loacalPositionList;
	  
	public void SetLocalPosition(int positionIdx) {
		// positionIdx must index loacalPositionList; out of range throws IndexOutOfRangeException.
		transform.anchoredPosition3D = loacalPositionList[positionIdx];
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
