/*
 * Drives one lens that, while blinking, switches its glow between full base color and black every
 * blinkingPeriod seconds. TrafficLightController.Switch starts it when its parent head takes
 * parentTLColor and stops it when that head takes any other color.
 */
using UnityEngine;

public class BlinkingTrafficLightController : MonoBehaviour {
  //  constants
  public   Color    baseColor   = Color.yellow;
  /// <summary>
  /// Seconds between toggles, so one full on/off cycle lasts twice this long.
  /// </summary>
  public   float    blinkingPeriod = 0.5f;
  public   TLColor  parentTLColor = TLColor.GREEN;
  public   int      parentTLNumber = 1;

  //  attributes
  public  Renderer  lenseRenderer;
  protected  bool   isBlinking;
  protected float   timeSinceLastBlink;
  protected TLState lampState  = TLState.OFF;


  // METHODS
  // unity methods -------------------------------------------------
  void Start () {
	}

  // public methods ------------------------------------------------
  public void StartBlinking () {
    isBlinking = true;
    // Until the first toggle the lens shows a mid-level glow. lampState is not reset here, so
    // blinking resumes from the state it last had.
    lenseRenderer.materials [0].SetColor ("_EmissionColor", baseColor * Mathf.LinearToGammaSpace (0.5f));
    timeSinceLastBlink  = 0f;
  }

  public void StopBlinking () {
    isBlinking = false;
    lenseRenderer.materials[0].SetColor ("_EmissionColor", baseColor * Mathf.LinearToGammaSpace (0.05f));
  }

  // private methods -----------------------------------------------
  private void  Update () {
    if (isBlinking) {
      timeSinceLastBlink  += Time.deltaTime;
      // At 60 fps (deltaTime about 0.0167) a 0.5 s period toggles after 30 frames. Resetting to
      // zero drops any overshoot rather than carrying it over.
      if (timeSinceLastBlink >= blinkingPeriod) {
        timeSinceLastBlink  = 0f;
        if (lampState == TLState.OFF) {
          lampState = TLState.ON;
          lenseRenderer.materials[0].SetColor ("_EmissionColor", baseColor * Mathf.LinearToGammaSpace (1));
        }
        else {
          lampState = TLState.OFF;
          // Black times any factor stays black, so the lens gives off no light while OFF.
          lenseRenderer.materials[0].SetColor ("_EmissionColor", Color.black * Mathf.LinearToGammaSpace (0.05f));
        }
      }
    }
  }
}
