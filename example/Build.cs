// Helpers that build scene objects the way the Unity editor wires them.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds Unity scene objects in code for the scene builders: `Obj` places a GameObject on the
/// ground plane, and the other helpers stack colliders, renderers, UI parts, sprites or turn data
/// on top of it. `Add&lt;T&gt;` attaches a component and fills its fields from name/value pairs.
/// `Sensor` adds a trigger box and a renderer to an `Obj`, and `TurnSensor` builds on `Sensor`.
/// `QuarterTurn` computes Bézier control points and passes them to `Turn`.
/// </summary>
public static class Build
{
  /// <summary>
  /// The order of this array is the order of every sprite list built by `Sprites`, so index 0 is
  /// always the German sprite.
  /// </summary>
  public static readonly string[] languages = { "German", "French", "Italian", "English" };

  /// <summary>
  /// Every object sits at height 0; `x` and `z` are local to `parent` when one is given, otherwise
  /// they are world coordinates.
  /// </summary>
  public static GameObject Obj(string name, Transform parent = null, float x = 0f, float z = 0f, float heading = 0f, string tag = null)
  {
    GameObject go = new GameObject(name);
    // Passing false keeps the local coordinates, so the object ends up at the given offset from
    // its parent, not at the world point (x, z).
    if (parent != null)
      go.transform.SetParent(parent, false);
    go.transform.localPosition = new Vector3(x, 0f, z);
    go.transform.localRotation = Quaternion.Euler(0f, heading, 0f);
    if (tag != null)
      go.tag = tag;
    return go;
  }

  /// <summary>
  /// Sets the pairs in the order given, so a later pair with the same name overwrites an earlier
  /// one; the component is added before any field is set.
  /// </summary>
  public static T Add<T>(this GameObject go, params (string, object)[] fields) where T : Component
  {
    T c = go.AddComponent<T>();
    foreach (var f in fields)
      c.Set(f.Item1, f.Item2);
    return c;
  }

  public static BoxCollider Box(this GameObject go, float width, float length, bool trigger)
  {
    BoxCollider box = go.AddComponent<BoxCollider>();
    // The box is always 2 high, and the centre at y = 1 puts its bottom on the ground: a 1.8 × 4.6
    // car box spans y 0 to 2.
    box.size = new Vector3(width, 2f, length);
    box.center = new Vector3(0f, 1f, 0f);
    box.isTrigger = trigger;
    return box;
  }

  public static Renderer Rend(this GameObject go, string material)
  {
    Renderer r = go.AddComponent<MeshRenderer>();
    r.sharedMaterials = new[] { new Material(material) };
    return r;
  }

  // a trigger sensor with the renderer its Start hides
  public static GameObject Sensor(string name, float x, float z, float width, float length, string tag = null, Transform parent = null)
  {
    // Heading is 0 here, so the box's width runs along x and its length along z; callers that need
    // another direction rotate the object afterwards.
    GameObject go = Obj(name, parent, x, z, 0f, tag);
    go.Box(width, length, true);
    go.Rend("sensor");
    return go;
  }

  public static GameObject UI(string name, Transform parent, bool active = true)
  {
    // The RectTransform is created with the object; an inactive object is still parented, so its
    // fields can be wired before it is shown.
    GameObject go = new GameObject(name, typeof(RectTransform));
    go.transform.SetParent(parent, false);
    go.SetActive(active);
    return go;
  }

  public static Text Text(string name, Transform parent, bool enabled = true)
  {
    Text t = UI(name, parent).AddComponent<Text>();
    t.enabled = enabled;
    return t;
  }

  public static Image Image(string name, Transform parent, bool enabled = true)
  {
    Image i = UI(name, parent).AddComponent<Image>();
    i.enabled = enabled;
    return i;
  }

  // a placeholder sprite for each language
  public static Sprite[] Sprites(string name)
  {
    // Names follow "name-language", so `Sprites("loading")` gives "loading-German",
    // "loading-French", "loading-Italian" and "loading-English".
    return Array.ConvertAll(languages, lang => new Sprite(name + "-" + lang));
  }

  public static Vector3 V(float x, float z) { return new Vector3(x, 0f, z); }

  public static TurnSensor.TurnInfo Turn(float angle, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, bool uninterruptable = false)
  {
    TurnSensor.TurnInfo t = new TurnSensor.TurnInfo();
    // Every turn built here is marked possible and allowed; only `uninterruptable` and the
    // geometry vary.
    t.possible = true;
    t.allowed = true;
    t.uninterruptable = uninterruptable;
    t.angle = angle;
    t.controlPointList = new[] { p0, p1, p2, p3 };
    return t;
  }

  // a quarter circle from (x, z) heading `heading` to the left (-1) or right (+1)
  public static TurnSensor.TurnInfo QuarterTurn(float x, float z, float heading, int side, float radius)
  {
    Quaternion rot = Quaternion.Euler(0f, heading, 0f);
    Vector3 p0 = V(x, z), fw = rot * Vector3.forward, rt = rot * Vector3.right * side;
    Vector3 p3 = p0 + (fw + rt) * radius;
    // 0.5523 is the usual cubic Bézier factor for a quarter circle. Example: `QuarterTurn(-12,
    // 158, 90, 1, 6)` has forward +x and right −z, so p3 = (−6, 152), k ≈ 3.31, p1 = (−8.69, 158),
    // p2 = (−6, 155.31), and the angle is 180.
    float k = 0.5523f * radius;
    return Turn(heading + 90f * side, p0, p0 + fw * k, p3 - rt * k, p3);
  }

  public static TurnSensor TurnSensor(string name, float x, float z, float heading, Transform parent = null)
  {
    GameObject go = Sensor(name, x, z, 3f, 6f, "TurnSensor", parent);
    // Sets the world rotation, which overrides the heading of 0 given to `Sensor`; the 3 × 6 box
    // turns with it.
    go.transform.rotation = Quaternion.Euler(0f, heading, 0f);
    TurnSensor sensor = go.AddComponent<TurnSensor>();
    // Called before the caller sets any fields on the sensor, so those settings are applied after
    // it.
    sensor.Reset();
    return sensor;
  }
}
