// Stand-in for the Unity engine: renderers, materials, textures, sprites, cameras (their
// render callbacks; nothing is drawn), animators, audio, resources, application and log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
  public class Texture : Object
  {
    public Texture(string name) { this.name = name; }
  }

  // a named blank placeholder
  public class Sprite : Object
  {
    /// <summary>
    /// Every sprite gets this fixed size whatever its image, since no image is loaded.
    /// </summary>
    public Vector2 size = new Vector2(100f, 30f);
    public Sprite(string name) { this.name = name; }
  }

  public class Material : Object
  {
    private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
    private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

    public Material(string name) { this.name = name; }

    public Material(Material source) : this(source.name + " (Instance)")
    {
      colors = new Dictionary<string, Color>(source.colors);
      textures = new Dictionary<string, Texture>(source.textures);
    }

    public void SetColor(string property, Color color) { colors[property] = color; }
    public Color GetColor(string property) { return colors.TryGetValue(property, out Color c) ? c : Color.black; }
    public void SetTexture(string property, Texture texture) { textures[property] = texture; }
    public Texture GetTexture(string property) { return textures.TryGetValue(property, out Texture t) ? t : null; }

    public Texture mainTexture
    {
      get { return GetTexture("_MainTex"); }
      set { SetTexture("_MainTex", value); }
    }
  }

  public class Renderer : Component
  {
    public bool enabled = true;
    [SerializeField] private Material[] m_Materials = new Material[0];
    // slots that hold this renderer's own material (a shared one is copied on first use)
    private bool[] owned = new bool[0];

    private Material Own(int i)
    {
      if (owned.Length != m_Materials.Length)
        owned = new bool[m_Materials.Length];
      if (!owned[i] && m_Materials[i] != null)
        m_Materials[i] = new Material(m_Materials[i]);
      owned[i] = true;
      return m_Materials[i];
    }

    public Material[] sharedMaterials
    {
      get { return (Material[])m_Materials.Clone(); }
      set
      {
        m_Materials = (Material[])value.Clone();
        owned = new bool[m_Materials.Length];
      }
    }

    public Material sharedMaterial { get { return m_Materials.Length > 0 ? m_Materials[0] : null; } }

    public Material material
    {
      get { return m_Materials.Length > 0 ? Own(0) : null; }
      set
      {
        if (m_Materials.Length == 0)
          m_Materials = new Material[1];
        Own(0);
        m_Materials[0] = value;
      }
    }

    public Material[] materials
    {
      get
      {
        for (int i = 0; i < m_Materials.Length; i++)
          Own(i);
        return (Material[])m_Materials.Clone();
      }
      set
      {
        m_Materials = (Material[])value.Clone();
        owned = new bool[m_Materials.Length];
        for (int i = 0; i < owned.Length; i++)
          owned[i] = true;
      }
    }
  }

  public class MeshRenderer : Renderer { }

  public static class GL
  {
    public static bool invertCulling { get; set; }
    public static void SetRevertBackfacing(bool revertBackFaces) { invertCulling = revertBackFaces; }
  }

  public class Camera : Behaviour
  {
    public Matrix4x4 projectionMatrix = Matrix4x4.Perspective(60f, 1f, 0.3f, 1000f);

    /// <summary>
    /// Always rebuilds a 60-degree, square-aspect perspective. Unity rebuilds it from the camera's
    /// own field of view and aspect.
    /// </summary>
    public void ResetProjectionMatrix() { projectionMatrix = Matrix4x4.Perspective(60f, 1f, 0.3f, 1000f); }

    /// <summary>
    /// Empty in this stub. Unity makes the view matrix follow the camera's transform again.
    /// </summary>
    public void ResetWorldToCameraMatrix() { }

    // each active camera renders once a frame: its object's scripts hear the callbacks
    internal static void RenderAll()
    {
      foreach (Component c in PlayerLoop.components.ToArray())
        if (c is Camera cam && cam.awoken && cam.enabled && !cam.destroyed && cam.gameObject.live)
          foreach (string message in new[] { "OnPreCull", "OnPreRender", "OnPostRender" })
            foreach (Component s in cam.gameObject.components.ToArray())
              if (s is MonoBehaviour m && m.enabled && m.awoken)
                PlayerLoop.Send(s, message);
    }
  }

  public class Animator : Behaviour
  {
    private static readonly Dictionary<int, string> names = new Dictionary<int, string>();
    private readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();

    public static int StringToHash(string name)
    {
      int hash = unchecked((int)2166136261);
      foreach (char ch in name)
        hash = unchecked((hash ^ ch) * 16777619);
      names[hash] = name;
      return hash;
    }

    public void SetBool(int id, bool value) { bools[id] = value; }
    public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
    public bool GetBool(int id) { return bools.TryGetValue(id, out bool v) && v; }
    public bool GetBool(string name) { return GetBool(StringToHash(name)); }
  }

  public class Animation : Behaviour
  {
    private string playing;

    /// <summary>
    /// Only records the name. No clip runs, so IsPlaying stays true for that name until another
    /// CrossFade, while Unity stops reporting a finished non-looping clip.
    /// </summary>
    public void CrossFade(string animation) { playing = animation; }
    public bool IsPlaying(string animation) { return playing == animation; }
  }

  public class AudioClip : Object
  {
    public float length { get; private set; }
    internal AudioClip(string name, float length) { this.name = name; this.length = length; }
  }

  public class AudioSource : Behaviour
  {
    public AudioClip clip;
    private bool playing;
    private bool paused;
    private float elapsed;

    public bool isPlaying { get { return playing && !paused && clip != null && elapsed < clip.length; } }

    public void Play()
    {
      playing = true;
      paused = false;
      elapsed = 0f;
    }

    public void Pause() { paused = true; }
    public void UnPause() { paused = false; }
    public void Stop() { playing = false; }

    internal override void EngineUpdate()
    {
      if (playing && !paused)
        elapsed += Time.unscaledDeltaTime;
    }
  }

  public static class Resources
  {
    // the project's Resources folders
    public static readonly List<string> folders = new List<string>();

    public static Object Load(string path)
    {
      foreach (string folder in folders)
      {
        string dir = Path.GetDirectoryName(Path.Combine(folder, path));
        if (!Directory.Exists(dir))
          continue;
        // Only .wav files give an object here. Any other asset type yields null, unlike Unity. The
        // length assumes a 44-byte header: for example, 88244 bytes at a byte rate of 44100 gives
        // 2 seconds.
        foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
          if (file.EndsWith(".wav", StringComparison.OrdinalIgnoreCase))
            return new AudioClip(Path.GetFileNameWithoutExtension(file), WavLength(File.ReadAllBytes(file)));
      }
      return null;
    }

    private static float WavLength(byte[] data)
    {
      if (data.Length < 44)
        return 0f;
      int byteRate = BitConverter.ToInt32(data, 28);
      return byteRate > 0 ? (data.Length - 44) / (float)byteRate : 0f;
    }
  }

  public static class Application
  {
    private static string dataPath;

    public static string persistentDataPath
    {
      get
      {
        // Unlike Unity, this path can be set, and its default does not come from player settings.
        string path = dataPath ?? Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? ".", ".config", "unity3d", "Driver3D");
        Directory.CreateDirectory(path);
        return path;
      }
      set { dataPath = value; }
    }

    public static bool quitRequested { get; set; }

    /// <summary>
    /// Only raises a flag for the host to read. Unity closes the player.
    /// </summary>
    public static void Quit() { quitRequested = true; }
  }

  public static class Debug
  {
    public static Action<string> logHandler = message => Console.WriteLine("log: " + message);

    public static void Log(object message) { logHandler(message == null ? "Null" : message.ToString()); }
  }
}
