// Stand-in for the Unity engine: the UI components the scripts use.
using System.Collections.Generic;

namespace UnityEngine.UI
{
  public class Graphic : Behaviour
  {
    public Color color = Color.white;
  }

  public class Text : Graphic
  {
    public string text = string.Empty;
  }

  public class Image : Graphic
  {
    public Sprite sprite;

    public void SetNativeSize()
    {
      if (sprite != null && transform is RectTransform rect)
        rect.sizeDelta = sprite.size;
    }
  }

  public class Slider : Behaviour
  {
    /// <summary>
    /// A plain field that keeps any number, unlike Unity, where Slider clamps value to its minimum
    /// and maximum.
    /// </summary>
    public float value;
  }

  public class Dropdown : Behaviour
  {
    public class OptionData
    {
      public string text;
    }

    public List<OptionData> options = new List<OptionData>();
    public int value;

    public void ClearOptions() { options.Clear(); }

    public void AddOptions(List<string> labels)
    {
      foreach (string label in labels)
        options.Add(new OptionData { text = label });
    }
  }
}

namespace UnityEngine
{
  public class Canvas : Behaviour { }
}
