/*
 * Holds lane-change settings for a trigger volume and hides the volume's renderer at start, so the
 * marker stays invisible during play.
 */
using UnityEngine;

public class ChangeLineSensorController : MonoBehaviour
{
    [SerializeField] public bool isObligatory;
    [SerializeField] public float angle; // 90 for left turn, -90 for right turn
    [SerializeField] public float roadWidth = 1.8f;
    [SerializeField] public Direction direction;
    
	void Start () {
        Renderer rend = GetComponent<Renderer>();
        rend.enabled = false;
    }
}
