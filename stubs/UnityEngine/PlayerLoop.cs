// Stand-in for the Unity engine: the player loop (one frame at a time, with a fixed step
// set by the host), the script messages, coroutines and the end-of-frame destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
  public class YieldInstruction { }

  public sealed class WaitForSeconds : YieldInstruction
  {
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
  }

  public sealed class Coroutine : YieldInstruction
  {
    internal MonoBehaviour owner;
    internal IEnumerator root;
    internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
    internal object waitFor;
    internal double resumeAt;
    internal int resumeFrame;
    internal bool done;
  }

  public class AsyncOperation : YieldInstruction
  {
    public bool isDone { get; internal set; }
    public float progress { get; internal set; }
  }

  public static class Time
  {
    internal static double timeAsDouble;
    public static float deltaTime { get; internal set; }
    public static float timeScale { get; set; } = 1f;
    public static float time { get { return (float)timeAsDouble; } }
    public static float unscaledDeltaTime { get; internal set; }
  }

  public static class PlayerLoop
  {
    // the fixed frame step, in seconds of unscaled time
    public static float stepSeconds = 0.02f;
    public static int frameCount { get; private set; }
    // exceptions thrown by scripts, reported and passed over as Unity does
    public static Action<Exception> exceptionHandler = e => Console.Error.WriteLine("exception: " + e);

    internal static readonly List<GameObject> gameObjects = new List<GameObject>();
    internal static readonly List<Component> components = new List<Component>();
    internal static readonly List<Object> destroyQueue = new List<Object>();
    private static readonly List<Coroutine> coroutines = new List<Coroutine>();
    private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
    internal static Scene sceneForNewObjects;
    private static List<Component> deferred;

    // Clears the world: objects, scenes, input and time.
    public static void Reset()
    {
      foreach (GameObject go in gameObjects.ToArray())
        DestroyNow(go);
      gameObjects.Clear();
      components.Clear();
      destroyQueue.Clear();
      coroutines.Clear();
      SceneManager.Reset();
      Physics.Reset();
      Input.Reset();
      frameCount = 0;
      Time.timeAsDouble = 0;
      Time.timeScale = 1f;
      sceneForNewObjects = default(Scene);
    }

    public static void Step()
    {
      frameCount++;
      // Each frame lasts exactly stepSeconds here. Unity measures real frame time instead.
      Time.unscaledDeltaTime = stepSeconds;
      Time.deltaTime = stepSeconds * Time.timeScale;
      Time.timeAsDouble += Time.deltaTime;

      SceneManager.ProcessPending();

      StartNew();

      Physics.Simulate();

      // Update is the only per-frame script message sent here. Unity also calls FixedUpdate and
      // LateUpdate, and this stub never does.
      foreach (Component c in components.ToArray())
        if (c is MonoBehaviour b && b.started && b.enabled && !b.destroyed && b.gameObject.live)
          Send(b, "Update");

      foreach (Component c in components.ToArray())
        if (c.awoken && !c.destroyed && c.gameObject.live && !(c is Behaviour b && !b.enabled))
          c.EngineUpdate();

      foreach (Coroutine co in coroutines.ToArray())
        if (!co.done && Ready(co))
          Advance(co);
      coroutines.RemoveAll(co => co.done);

      StartNew();
      Camera.RenderAll();

      foreach (Object obj in destroyQueue.ToArray())
        DestroyNow(obj);
      destroyQueue.Clear();
    }

    // Start, before a behaviour's first Update or render
    private static void StartNew()
    {
      foreach (Component c in components.ToArray())
        if (c is MonoBehaviour b && b.awoken && !b.started && b.enabled && !b.destroyed && b.gameObject.live)
        {
          b.started = true;
          Send(b, "Start");
        }
    }

    // Scenes are awakened once all their objects are built, as Unity loads them.
    internal static void BeginBuild(Scene scene)
    {
      sceneForNewObjects = scene;
      deferred = new List<Component>();
    }

    internal static void EndBuild(Scene active)
    {
      List<Component> list = deferred;
      deferred = null;
      sceneForNewObjects = active;
      foreach (Component c in list)
        if (c.gameObject.live)
          Awaken(c);
    }

    internal static void Awaken(Component c)
    {
      if (c.awoken || c.destroyed)
        return;
      if (deferred != null)
      {
        if (!deferred.Contains(c))
          deferred.Add(c);
        return;
      }
      c.awoken = true;
      Send(c, "Awake");
      if (!(c is Behaviour b) || b.enabled)
        Send(c, "OnEnable");
    }

    internal static void Activate(GameObject go)
    {
      if (!go.live)
        return;
      foreach (Component c in go.components.ToArray())
      {
        if (!c.awoken)
          Awaken(c);
        else if (c is Behaviour b && b.enabled)
          Send(c, "OnEnable");
      }
      foreach (Transform child in go.transform.children.ToArray())
        if (child.gameObject.activeSelf)
          Activate(child.gameObject);
    }

    internal static void Deactivate(GameObject go)
    {
      foreach (Component c in go.components.ToArray())
        if (c.awoken && c is Behaviour b && b.enabled)
          Send(c, "OnDisable");
      foreach (Coroutine co in coroutines)
        if (co.owner.gameObject == go)
          co.done = true;
      foreach (Transform child in go.transform.children.ToArray())
        if (child.gameObject.activeSelf)
          Deactivate(child.gameObject);
    }

    internal static void DestroyNow(Object obj)
    {
      if (obj.destroyed)
        return;
      if (obj is GameObject go)
      {
        if (go.live)
          Deactivate(go);
        foreach (Transform child in go.transform.children.ToArray())
          DestroyNow(child.gameObject);
        foreach (Component c in go.components.ToArray())
          DestroyNow(c);
        if (go.transform.parent != null)
          go.transform.parent.children.Remove(go.transform);
        gameObjects.Remove(go);
      }
      else if (obj is Component c)
      {
        if (c.awoken && c is Behaviour b && b.enabled && c.gameObject.live)
          Send(c, "OnDisable");
        if (c.awoken)
          Send(c, "OnDestroy");
        c.gameObject.components.Remove(c);
        components.Remove(c);
        foreach (Coroutine co in coroutines)
          if (co.owner == c)
            co.done = true;
      }
      obj.destroyed = true;
    }

    // Calls a script message by name: the most derived declaration, any visibility.
    public static void Send(Object target, string message, params object[] args)
    {
      Type type = target.GetType();
      if (!messages.TryGetValue((type, message), out MethodInfo method))
      {
        for (Type t = type; method == null && t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
          foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            if (m.Name == message && m.GetParameters().Length <= args.Length && !m.IsAbstract)
              method = m;
        messages[(type, message)] = method;
      }
      if (method == null)
        return;
      try
      {
        method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
      }
      catch (TargetInvocationException e)
      {
        exceptionHandler(e.InnerException);
      }
    }

    internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
      Coroutine co = new Coroutine { owner = owner, root = routine };
      co.stack.Push(routine);
      coroutines.Add(co);
      Advance(co);
      return co;
    }

    internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
      foreach (Coroutine co in coroutines)
        if (co.owner == owner && co.root == routine && routine != null)
          co.done = true;
    }

    private static bool Ready(Coroutine co)
    {
      if (frameCount < co.resumeFrame)
        return false;
      switch (co.waitFor)
      {
        case WaitForSeconds _: return Time.timeAsDouble >= co.resumeAt - 1e-6;
        case AsyncOperation op: return op.isDone;
        case Coroutine other: return other.done;
        default: return true;
      }
    }

    private static void Advance(Coroutine co)
    {
      while (true)
      {
        if (co.owner.destroyed)
        {
          co.done = true;
          return;
        }
        IEnumerator top = co.stack.Peek();
        bool more;
        try
        {
          more = top.MoveNext();
        }
        catch (Exception e)
        {
          co.done = true;
          exceptionHandler(e);
          return;
        }
        if (co.done)
          return;
        if (!more)
        {
          co.stack.Pop();
          if (co.stack.Count == 0)
          {
            co.done = true;
            return;
          }
          continue;
        }
        object current = top.Current;
        if (current is IEnumerator nested)
        {
          co.stack.Push(nested);
          continue;
        }
        co.waitFor = current;
        co.resumeFrame = frameCount + 1;
        if (current is WaitForSeconds wait)
          co.resumeAt = Time.timeAsDouble + wait.seconds;
        return;
      }
    }
  }
}
