/*
 * Once at start, sets the color of one material on the object's renderer, optionally picking a
 * random color.
 */
using UnityEngine;

public class CarColor : MonoBehaviour {
    public Color car_color;
    public bool randomColor;
    Renderer car_renderer ;
    public int mat_index;
	void Start () {
        if (randomColor)
        {
            // Integer Random.Range excludes 1000, so each channel falls between 0 and 0.999, and
            // alpha keeps its inspector value.
            car_color.r = Random.Range(0, 1000)/ 1000f;
            car_color.g = Random.Range(0, 1000) / 1000f;
            car_color.b = Random.Range(0, 1000) / 1000f;
        }
        car_renderer = this.gameObject.GetComponent<Renderer>();
        car_renderer.materials[mat_index].SetColor("_Color", car_color);
    
	}
	
}
