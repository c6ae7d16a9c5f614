/*
 * Shows the frame rate, measured over windows of a quarter second.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Provide FPS information to DebugPanel.
/// </summary>
public class FPSController : MonoBehaviour
{
    public Text display;

    [SerializeField]
    protected GameController gameComtroller = null;

    protected float frameCount = 0;
    protected float dt = 0;
    protected float fps = 0;
    protected float updateRate = 4f;

    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        frameCount++;
        dt += Time.deltaTime;
        if( dt > 1f / updateRate )
        {
            fps = frameCount / dt;
            frameCount = 0f;
            // Subtracting the window keeps the spill-over time; for example 16 frames over 0.26 s
            // gives about 61.5 FPS and leaves dt at 0.01.
            dt -= 1f / updateRate;

            display.text = "FPS: " + fps + "\n\n";
        }
    }
}
