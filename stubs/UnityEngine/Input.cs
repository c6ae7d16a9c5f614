// Stand-in for the Unity engine: the input device. The host holds and releases keys and
// sets axes; Input Manager buttons come from the host's table.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
  /// <summary>
  /// Only a subset of Unity's key codes, and their numeric values differ from Unity's.
  /// </summary>
  public enum KeyCode
  {
    None, Backspace, Tab, Return, Escape, Space, Delete, Insert, Home, End, PageUp, PageDown,
    UpArrow, DownArrow, RightArrow, LeftArrow,
    A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
    F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
    LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt
  }

  public static class Input
  {
    private static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
    private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    // Input Manager: button name -> key
    public static readonly Dictionary<string, KeyCode> buttons = new Dictionary<string, KeyCode>();

    internal static void Reset()
    {
      held.Clear();
      foreach (string axis in new List<string>(axes.Keys))
        axes[axis] = 0f;
    }

    // the key goes down at the next frame
    public static void Hold(KeyCode key)
    {
      if (!held.ContainsKey(key))
        held[key] = PlayerLoop.frameCount + 1;
    }

    public static void Release(KeyCode key) { held.Remove(key); }

    public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

    public static bool GetKey(KeyCode key) { return held.TryGetValue(key, out int frame) && frame <= PlayerLoop.frameCount; }

    public static bool GetKeyDown(KeyCode key) { return held.TryGetValue(key, out int frame) && frame == PlayerLoop.frameCount; }

    private static KeyCode Button(string buttonName)
    {
      if (!buttons.TryGetValue(buttonName, out KeyCode key))
        throw new ArgumentException("Input Button " + buttonName + " is not setup.");
      return key;
    }

    public static bool GetButton(string buttonName) { return GetKey(Button(buttonName)); }

    public static bool GetButtonDown(string buttonName) { return GetKeyDown(Button(buttonName)); }

    public static float GetAxis(string axisName)
    {
      if (!axes.TryGetValue(axisName, out float value))
        throw new ArgumentException("Input Axis " + axisName + " is not setup.");
      return value;
    }

    /// <summary>
    /// Returns the same unsmoothed value as GetAxis, whereas in Unity only GetAxisRaw skips
    /// smoothing.
    /// </summary>
    public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
  }
}
