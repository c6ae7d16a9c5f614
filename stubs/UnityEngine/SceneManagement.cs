// Stand-in for the Unity engine: scenes registered by the host with the code that builds
// them, loaded at the next frame (Single or Additive) and unloaded.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
  public enum LoadSceneMode { Single, Additive }

  public struct Scene
  {
    public string name { get; internal set; }
    public int buildIndex { get; internal set; }
    public bool isLoaded { get { string n = name; return n != null && SceneManager.loaded.Exists(s => s.name == n); } }
    public bool IsValid() { return name != null; }
  }

  public static class SceneManager
  {
    private static readonly List<(string name, int index, Action build)> registry = new List<(string, int, Action)>();
    internal static readonly List<Scene> loaded = new List<Scene>();
    private static readonly List<Action> pending = new List<Action>();

    public static event Action<Scene, LoadSceneMode> sceneLoaded;

    internal static void Reset()
    {
      loaded.Clear();
      pending.Clear();
      sceneLoaded = null;
    }

    // host: the scenes in the build settings
    public static void Register(string name, int buildIndex, Action build)
    {
      registry.RemoveAll(s => s.name == name || s.index == buildIndex);
      registry.Add((name, buildIndex, build));
    }

    public static int sceneCount { get { return loaded.Count; } }

    public static Scene GetSceneAt(int index) { return loaded[index]; }

    public static Scene GetSceneByName(string name)
    {
      foreach (Scene s in loaded)
        if (s.name == name)
          return s;
      return default(Scene);
    }

    public static AsyncOperation LoadSceneAsync(int buildIndex, LoadSceneMode mode = LoadSceneMode.Single)
    {
      return Load(registry.Find(s => s.index == buildIndex), mode);
    }

    public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode = LoadSceneMode.Single)
    {
      return Load(registry.Find(s => s.name == name), mode);
    }

    private static AsyncOperation Load((string name, int index, Action build) entry, LoadSceneMode mode)
    {
      if (entry.build == null)
        throw new ArgumentException("Scene is not in the build settings");
      AsyncOperation op = new AsyncOperation();
      // The whole load runs at once during the next frame's ProcessPending, so progress jumps from
      // 0 to 1 instead of advancing as in Unity.
      pending.Add(() =>
      {
        if (mode == LoadSceneMode.Single)
        {
          foreach (Scene s in loaded.ToArray())
            DestroyObjects(s);
          loaded.Clear();
        }
        Scene scene = new Scene { name = entry.name, buildIndex = entry.index };
        loaded.Add(scene);
        PlayerLoop.BeginBuild(scene);
        entry.build();
        PlayerLoop.EndBuild(loaded[0]);
        op.progress = 1f;
        op.isDone = true;
        if (sceneLoaded != null)
          sceneLoaded(scene, mode);
      });
      return op;
    }

    // null when the scene isn't loaded
    public static AsyncOperation UnloadSceneAsync(string name)
    {
      Scene scene = GetSceneByName(name);
      if (!scene.IsValid())
        return null;
      AsyncOperation op = new AsyncOperation();
      pending.Add(() =>
      {
        DestroyObjects(scene);
        loaded.RemoveAll(s => s.name == name);
        op.progress = 1f;
        op.isDone = true;
      });
      return op;
    }

    private static void DestroyObjects(Scene scene)
    {
      foreach (GameObject go in PlayerLoop.gameObjects.ToArray())
        if (go.transform.parent == null && go.scene.name == scene.name)
          PlayerLoop.DestroyNow(go);
    }

    internal static void ProcessPending()
    {
      Action[] work = pending.ToArray();
      pending.Clear();
      foreach (Action a in work)
        a();
    }
  }
}
