/*
 * Runs the lamps of one or two signal heads on a pole, numbered 1 and 2. For each head it keeps
 * the current and previous color, in arrays indexed by tlNumber-1. Callers go through Switch,
 * which sets the head's three lamps, stores the colors, and may start or stop a linked blinking
 * lens. It then notifies every registered handler whose trafficLightNumber matches the head.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrafficLightController : MonoBehaviour {
  //  constants
  public bool             isDouble;
  /// <summary>
  /// Head number, 1 or 2, that PedestrianTrafficLightController reads as the pedestrian signal.
  /// </summary>
  public int              pedestrianTLNumber;

  public Renderer         redLense1Renderer;
  public Renderer         yellowLense1Renderer;
  public Renderer         greenLense1Renderer;
  public Renderer         redLense2Renderer;
  public Renderer         yellowLense2Renderer;
  public Renderer         greenLense2Renderer;
  public BlinkingTrafficLightController       blinkingTL;

  // attributes
  protected TLColor[]     currentColor     = new TLColor[2];
  /// <summary>
  /// Index 0 holds head 1 and index 1 holds head 2. Both entries keep the enum's default value
  /// until the first Switch.
  /// </summary>
  protected TLColor[]     previousColor    = new TLColor[2];
  protected List<TrafficLigtSwitchEventHandler>  switchHandlerList  = new List<TrafficLigtSwitchEventHandler> ();

  // METHODS
  // unity methods -------------------------------------------------
  private void Start () {
	}

  // public methods ------------------------------------------------
  public void AddTrafficLigtSwitchEventHandler (TrafficLigtSwitchEventHandler handler) {
    // Duplicates are allowed: a handler added twice is notified twice, and each Remove takes away
    // one copy. Adding or removing a handler from inside OnTrafficLightSwitch changes the list
    // during the foreach in Switch and throws.
    switchHandlerList.Add (handler);
  }

  public TLColor  GetCurrentColor (int tlNumber) {
    // A tlNumber outside 1..2 throws IndexOutOfRangeException.
    return currentColor[tlNumber-1];
  }

  public TLColor  GetPreviousColor (int tlNumber) {
    return previousColor[tlNumber-1];
  }

  protected Renderer   GetLampRenderer (int tlNumber, TLColor  lampColor) {
    switch (tlNumber) {
      case 1:
      switch (lampColor) {
        case TLColor.RED:
        return redLense1Renderer;
        case TLColor.YELLOW:
        return yellowLense1Renderer;
        case TLColor.GREEN:
        return greenLense1Renderer;
      }
      break;
      case 2:
      // Head 2 renderers come back only on a double light. Otherwise null is returned, SwitchLamp
      // skips the lamp, and the color arrays still update.
      if (isDouble)
      switch (lampColor) {
        case TLColor.RED:
        return redLense2Renderer;
        case TLColor.YELLOW:
        return yellowLense2Renderer;
        case TLColor.GREEN:
        return greenLense2Renderer;
      }
      break;
    }
    return null;
  }

  public void RemoveTrafficLigtSwitchEventHandler (TrafficLigtSwitchEventHandler handler) {
    switchHandlerList.Remove (handler);
  }

  public void Switch (int tlNumber, TLColor lampColor) {
    // Yellow keeps red lit when the head was red, which shows red and yellow together. Example:
    // RED to YELLOW lights red and yellow; GREEN to YELLOW lights yellow only.
    if (lampColor == TLColor.YELLOW) {
      if (currentColor [tlNumber - 1] == TLColor.RED) {
        SwitchLamp (tlNumber, TLColor.RED, TLState.ON);
      } else {
        SwitchLamp (tlNumber, TLColor.RED, TLState.OFF);
      }
      SwitchLamp (tlNumber, TLColor.YELLOW, TLState.ON);
      SwitchLamp (tlNumber, TLColor.GREEN, TLState.OFF);
    } else {
      SwitchLamp (tlNumber, TLColor.RED, (lampColor == TLColor.RED) ? TLState.ON : TLState.OFF);
      SwitchLamp (tlNumber, TLColor.YELLOW, (lampColor == TLColor.YELLOW) ? TLState.ON : TLState.OFF);
      SwitchLamp (tlNumber, TLColor.GREEN, (lampColor == TLColor.GREEN) ? TLState.ON : TLState.OFF);
    }
    // The old color must be saved before current is overwritten, so that handlers receive both.
    previousColor [tlNumber - 1] = currentColor [tlNumber - 1];
    currentColor [tlNumber-1] = lampColor;
    // in case of a blinking traffic light
    if (blinkingTL != null && tlNumber == blinkingTL.parentTLNumber) {
      // Only the head named by parentTLNumber affects the blinking lens. It blinks when that head
      // shows parentTLColor and stops on any other color.
      if (blinkingTL.parentTLColor == lampColor)
        blinkingTL.StartBlinking ();
      else
        blinkingTL.StopBlinking ();
    }
    // send event to all listeners
    foreach (TrafficLigtSwitchEventHandler sw in switchHandlerList) {
      // Each handler hears only about the head number it registered for.
      if (sw.trafficLightNumber == tlNumber) {
        sw.OnTrafficLightSwitch (currentColor[tlNumber-1], previousColor[tlNumber-1]);
      }
    }
  }

  // private methods -----------------------------------------------
  protected void SwitchLamp (int tlNumber, TLColor lampColor, TLState lampState) {
    Renderer   lampRenderer  = GetLampRenderer (tlNumber, lampColor);
    if (lampRenderer != null) {
      if (lampState == TLState.ON) {
        // Red is the fallback for any color that is not listed.
        Color  lightColor    = Color.red;
        switch (lampColor) {
          case TLColor.RED:
          lightColor    = Color.red;
          break;
          case TLColor.YELLOW:
          lightColor    = Color.yellow;
          break;
          case TLColor.GREEN:
          lightColor    = Color.green;
          break;
        }
        // A lit lamp glows at half intensity, converted to gamma space. An unlit one is set to
        // black, so it gives off no light.
        lampRenderer.materials [0].SetColor ("_EmissionColor", lightColor * Mathf.LinearToGammaSpace (0.5f));
      } else {
        lampRenderer.materials [0].SetColor ("_EmissionColor", Color.black * Mathf.LinearToGammaSpace (0.05f));
      }
    }
  }
}
