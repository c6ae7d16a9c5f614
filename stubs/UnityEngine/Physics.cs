// Stand-in for the Unity engine: box colliders, rigidbodies, trigger messages between
// overlapping boxes and ray casts against them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
  public struct Bounds
  {
    public Vector3 center;
    public Vector3 size;

    public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

    public Vector3 extents { get { return size * 0.5f; } }
    public Vector3 min { get { return center - extents; } }
    public Vector3 max { get { return center + extents; } }

    internal bool Overlaps(Bounds o)
    {
      return min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;
    }

    // distance along the ray where it enters the box, or -1
    internal float Enter(Vector3 origin, Vector3 direction, float maxDistance)
    {
      float tMin = 0f, tMax = maxDistance;
      float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
      float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
      for (int i = 0; i < 3; i++)
      {
        if (Math.Abs(d[i]) < 1e-8f)
        {
          if (o[i] < lo[i] || o[i] > hi[i])
            return -1f;
          continue;
        }
        float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
        tMin = Math.Max(tMin, Math.Min(t1, t2));
        tMax = Math.Min(tMax, Math.Max(t1, t2));
        if (tMin > tMax)
          return -1f;
      }
      return tMin;
    }
  }

  public class Collider : Behaviour
  {
    public bool isTrigger;

    /// <summary>
    /// Gives a zero-size box at the object's position in this stub, unlike Unity, where a
    /// collider's bounds enclose its actual shape.
    /// </summary>
    public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

    public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
  }

  public class BoxCollider : Collider
  {
    public Vector3 center;
    public Vector3 size = Vector3.one;

    // axis-aligned bounds of the rotated box
    public override Bounds bounds
    {
      get
      {
        Quaternion rot = transform.rotation;
        Vector3 c = transform.position + rot * center;
        Vector3 e = Vector3.zero;
        for (int i = 0; i < 8; i++)
        {
          Vector3 corner = rot * new Vector3((i & 1) == 0 ? size.x : -size.x, (i & 2) == 0 ? size.y : -size.y, (i & 4) == 0 ? size.z : -size.z) * 0.5f;
          e = new Vector3(Math.Max(e.x, Math.Abs(corner.x)), Math.Max(e.y, Math.Abs(corner.y)), Math.Max(e.z, Math.Abs(corner.z)));
        }
        return new Bounds(c, e * 2f);
      }
    }
  }

  public class Rigidbody : Component
  {
    public bool isKinematic;
    /// <summary>
    /// Defaults to false in this stub, unlike Unity, where it defaults to true; nothing here moves
    /// bodies or applies gravity.
    /// </summary>
    public bool useGravity;
  }

  public struct RaycastHit
  {
    public Collider collider;
    public float distance;
    public Vector3 point;
  }

  public static class Physics
  {
    private static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();

    internal static void Reset() { touching.Clear(); }

    private static List<Collider> LiveColliders()
    {
      List<Collider> list = new List<Collider>();
      foreach (Component c in PlayerLoop.components)
        if (c is Collider col && col.awoken && col.enabled && !col.destroyed && col.gameObject.live)
          list.Add(col);
      return list;
    }

    public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
    {
      List<RaycastHit> hits = new List<RaycastHit>();
      Vector3 dir = direction.normalized;
      foreach (Collider col in LiveColliders())
      {
        // Tests the world axis-aligned box, not the rotated shape as Unity does. A ray that starts
        // inside a box hits it here at distance 0, while Unity does not report colliders that
        // contain the ray's origin.
        float d = col.bounds.Enter(origin, dir, maxDistance);
        if (d >= 0f)
          hits.Add(new RaycastHit { collider = col, distance = d, point = origin + dir * d });
      }
      return hits.ToArray();
    }

    // Trigger messages: a pair overlaps, one of them is a trigger, one has a rigidbody.
    internal static void Simulate()
    {
      List<Collider> cols = LiveColliders();
      Bounds[] bounds = cols.ConvertAll(c => c.bounds).ToArray();
      Rigidbody[] bodies = cols.ConvertAll(c => c.attachedRigidbody).ToArray();
      var now = new List<(Collider, Collider)>();
      for (int i = 0; i < cols.Count; i++)
        for (int j = i + 1; j < cols.Count; j++)
        {
          Collider a = cols[i], b = cols[j];
          if (!a.isTrigger && !b.isTrigger)
            continue;
          Rigidbody ra = bodies[i], rb = bodies[j];
          if ((ReferenceEquals(ra, null) && ReferenceEquals(rb, null)) || ReferenceEquals(ra, rb))
            continue;
          if (bounds[i].Overlaps(bounds[j]))
            now.Add((a, b));
        }
      var before = new HashSet<(Collider, Collider)>(touching);
      var after = new HashSet<(Collider, Collider)>(now);
      var old = touching;
      touching = now;
      foreach (var pair in now)
        Notify(pair, before.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
      foreach (var pair in old)
        if (!after.Contains(pair) && pair.Item1.gameObject.live && pair.Item2.gameObject.live)
          Notify(pair, "OnTriggerExit");
    }

    private static void Notify((Collider, Collider) pair, string message)
    {
      Tell(pair.Item1, pair.Item2, message);
      Tell(pair.Item2, pair.Item1, message);
    }

    private static void Tell(Collider self, Collider other, string message)
    {
      if (self.destroyed || other.destroyed)
        return;
      foreach (Component c in self.gameObject.components.ToArray())
        if (c is MonoBehaviour && c.awoken)
          PlayerLoop.Send(c, message, other);
      Rigidbody body = self.attachedRigidbody;
      if (body != null && body.gameObject != self.gameObject)
        foreach (Component c in body.gameObject.components.ToArray())
          if (c is MonoBehaviour && c.awoken)
            PlayerLoop.Send(c, message, other);
    }
  }
}
