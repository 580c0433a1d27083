// Stand-in for Unity's engine services: SceneManager and Scene, Time, Resources (blank assets),
// PlayerPrefs (kept in a file under persistentDataPath), Application, Debug, Screen (720 x 1280),
// Input, Camera, LayerMask, SystemInfo and the plain asset and component types the scripts touch.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal readonly int handle;
        internal Scene(int handle) { this.handle = handle; }
        EngineHost.SceneData Data { get { return EngineHost.Data(this); } }
        public string name { get { return Data?.name; } }
        public bool IsValid() { return handle != 0; }
        public GameObject[] GetRootGameObjects() { return Data?.roots.ToArray() ?? new GameObject[0]; }
        public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
        public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
        public override bool Equals(object o) { return o is Scene s && s.handle == handle; }
        public override int GetHashCode() { return handle; }
        public override string ToString() { return name; }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        internal static void ClearEvents() { sceneLoaded = null; sceneUnloaded = null; }
        internal static void RaiseLoaded(Scene s, LoadSceneMode m) { EngineHost.Guard(() => sceneLoaded?.Invoke(s, m)); }
        internal static void RaiseUnloaded(Scene s) { EngineHost.Guard(() => sceneUnloaded?.Invoke(s)); }

        public static int sceneCount { get { return EngineHost.sScenes.Count; } }
        public static Scene GetSceneAt(int index) { return EngineHost.sScenes[index].scene; }
        public static Scene GetActiveScene() { return EngineHost.ActiveScene; }
        public static void MoveGameObjectToScene(GameObject go, Scene scene) { EngineHost.MoveToScene(go, scene); }

        /// <summary>Loads at the end of this frame, as the engine does in the next one.</summary>
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { EngineHost.QueueLoad(sceneName, mode); }
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            EngineHost.QueueUnload(scene);
            return new AsyncOperation { mDone = () => EngineHost.Data(scene) == null || !EngineHost.sScenes.Contains(EngineHost.Data(scene)) };
        }
    }
}

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// In this stub, realtimeSinceStartup is unscaledTime, which grows by a fixed 1/60 s per
        /// frame run, and smoothDeltaTime is simply deltaTime; Unity reads the real clock and
        /// smooths the frame time.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = 0; frameCount = 0; timeScale = 1f; }
        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = EngineHost.FrameTime;
            unscaledTime += unscaledDeltaTime;
            deltaTime = EngineHost.FrameTime * timeScale;
            time += deltaTime;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> sCache = new Dictionary<(string, Type), Object>();
        internal static void Clear() { sCache.Clear(); }

        /// <summary>A blank asset: GameObject, but Material under Materials/, Sprite under UIImage/, AudioClip under MusicPool/.</summary>
        public static Object Load(string path)
        {
            Type t = path.StartsWith("Materials/") ? typeof(Material)
                : path.StartsWith("UIImage/") ? typeof(Sprite)
                : path.StartsWith("MusicPool/") ? typeof(AudioClip) : typeof(GameObject);
            return Load(path, t);
        }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        /// <summary>
        /// Unity returns null when no asset is at the path; this stub never does. A missing or
        /// destroyed cache entry is replaced by a new blank named after the last part of the path,
        /// so Load("UI/Panel", typeof(GameObject)) gives a placeholder GameObject named "Panel".
        /// </summary>
        public static Object Load(string path, Type type)
        {
            if (sCache.TryGetValue((path, type), out Object o) && o) return o;
            string n = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(GameObject) || type == typeof(Object)) o = new GameObject(n, default(SceneManagement.Scene)) { mPlaceholder = true, mPrefab = true };
            else if (typeof(Component).IsAssignableFrom(type)) o = new GameObject(n, default(SceneManagement.Scene)) { mPlaceholder = true }.GetComponent(type);
            else { o = (Object)Activator.CreateInstance(type, true); o.name = n; }
            sCache[(path, type)] = o;
            return o;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> sValues;
        static bool sDirty;
        static string sLoadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (sValues == null || sLoadedFrom != FilePath) Load();
                return sValues;
            }
        }

        static void Load()
        {
            sValues = new Dictionary<string, object>();
            sLoadedFrom = FilePath;
            if (!File.Exists(sLoadedFrom)) return;
            foreach (string line in File.ReadAllLines(sLoadedFrom, Encoding.UTF8))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                string k = Unescape(p[1]), v = Unescape(p[2]);
                sValues[k] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else b.Append(s[i]);
            }
            return b.ToString();
        }

        public static void Save() { sDirty = true; Flush(); }
        internal static void Flush()
        {
            if (!sDirty || sValues == null) return;
            sDirty = false;
            Directory.CreateDirectory(Path.GetDirectoryName(sLoadedFrom));
            var b = new StringBuilder();
            foreach (var kv in sValues)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
                b.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            File.WriteAllText(sLoadedFrom, b.ToString(), Encoding.UTF8);
        }

        static void Set(string key, object value) { Values[key] = value; sDirty = true; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        /// <summary>Every key and value, for the start program's prefs command.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All { get { return Values.OrderBy(kv => kv.Key, StringComparer.Ordinal); } }
    }

    public enum SystemLanguage { English = 10 }

    public static class Application
    {
        /// <summary>The save folder: the DD_DATA_DIR environment variable, so tests use their own.</summary>
        public static string persistentDataPath
        {
            get
            {
                string d = Environment.GetEnvironmentVariable("DD_DATA_DIR");
                return string.IsNullOrEmpty(d) ? Path.Combine(Path.GetTempPath(), "ddgame-data") : d;
            }
        }
        /// <summary>
        /// These are fixed values in this stub, while Unity reports the running player's state and
        /// its player settings.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static string version { get { return "1.0"; } }
        public static string unityVersion { get { return "stand-in"; } }
        public static string productName { get { return "Game"; } }
        public static string identifier { get { return "com.example.game"; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        /// <summary>Every URL opened, in order (printed as well).</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>
        /// Unity hands the URL to the system; this stub only records it and prints it.
        /// </summary>
        public static void OpenURL(string url) { OpenedUrls.Add(url); Console.WriteLine("[OpenURL] " + url); }
    }

    public static class Debug
    {
        /// <summary>Every line logged, for tests.</summary>
        public static readonly List<string> Lines = new List<string>();
        static void Write(string kind, object message)
        {
            string line = kind + (message == null ? "Null" : message.ToString());
            Lines.Add(line);
            Console.WriteLine(line);
        }
        public static void Log(object message) { Write("", message); }
        /// <summary>
        /// The context object is ignored here, while Unity uses it to point the editor at that
        /// object.
        /// </summary>
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("[Warning] ", message); }
        public static void LogWarning(object message, Object context) { Write("[Warning] ", message); }
        public static void LogError(object message) { Write("[Error] ", message); }
        public static void LogError(object message, Object context) { Write("[Error] ", message); }
        public static void LogException(Exception e) { Write("[Exception] ", e); }
    }

    public struct Resolution { public int width, height, refreshRate; }

    public static class Screen
    {
        /// <summary>
        /// This stub always reports a fixed portrait size; Unity reports the current window or
        /// display size.
        /// </summary>
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
    }

    public static class Input
    {
        /// <summary>The last pointer position that the start program delivered.</summary>
        public static Vector3 mousePosition { get; set; }
    }

    /// <summary>Screen point (pixels) = world point * 100 + the screen's centre.</summary>
    public class Camera : Behaviour
    {
        static Camera sMain;
        public static Camera main
        {
            get
            {
                // Unity returns the first enabled camera tagged MainCamera, or null when there is
                // none. This stub instead makes a placeholder camera in the DontDestroyOnLoad
                // scene on the first read, and again after the last one was destroyed.
                if (!sMain) sMain = EngineHost.MakePlaceholder("Main Camera", EngineHost.DontDestroyScene).AddComponent<Camera>();
                return sMain;
            }
        }
        public int cullingMask { get; set; } = -1;
        public float depth { get; set; }
        /// <summary>
        /// This ignores the camera's position, rotation and projection, unlike Unity: on the
        /// 720-pixel-wide screen, x 360 maps to world x 0 and x 460 maps to world x 1.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3((p.x - Screen.width / 2f) / 100f, (p.y - Screen.height / 2f) / 100f, p.z); }
        public Vector3 WorldToScreenPoint(Vector3 p) { return new Vector3(p.x * 100f + Screen.width / 2f, p.y * 100f + Screen.height / 2f, p.z); }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    public static class LayerMask
    {
        // Layers 8 and up carry the names of the project's GameLayerMaskType, in order.
        static string[] Names()
        {
            Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("GameLayerMaskType")).FirstOrDefault(x => x != null);
            return t == null ? new string[0] : Enum.GetValues(t).Cast<object>().OrderBy(v => Convert.ToInt32(v)).Select(v => v.ToString()).ToArray();
        }
        public static string LayerToName(int layer)
        {
            string[] n = Names();
            if (layer == 0) return "Default";
            if (layer == 5) return "UI";
            return layer >= 8 && layer - 8 < n.Length ? n[layer - 8] : "";
        }
        public static int NameToLayer(string name)
        {
            for (int i = 0; i < 32; i++) if (LayerToName(i) == name && name.Length > 0) return i;
            return -1;
        }
    }

    public enum DeviceType { Desktop }
    public static class SystemInfo
    {
        /// <summary>
        /// These are fixed values where Unity reads the device; only deviceName, operatingSystem
        /// and processorCount come from the machine.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return "stand-in-device"; } }
        public static string deviceModel { get { return "stand-in"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int systemMemorySize { get { return 4096; } }
        public static string processorType { get { return "stand-in"; } }
        public static int processorFrequency { get { return 2000; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static int graphicsShaderLevel { get { return 30; } }
        public static int graphicsMemorySize { get { return 512; } }
        public static string graphicsDeviceVendor { get { return "stand-in"; } }
        public static string graphicsDeviceType { get { return "Null"; } }
        public static string graphicsDeviceName { get { return "stand-in"; } }
    }

    // ---------------------------------------------------------------- plain assets and components

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public byte[] bytes { get; private set; }
        /// <summary>Keeps the bytes; a PNG's or JPEG's size is read from its header.</summary>
        public bool LoadImage(byte[] data)
        {
            // Unity decodes the pixels and returns false for data it can't decode. This stub keeps
            // the raw bytes, reads only the width and height from the header, and returns true for
            // any non-empty array.
            if (data == null || data.Length == 0) return false;
            bytes = data;
            if (data.Length > 24 && data[0] == 0x89 && data[1] == (byte)'P')
            {
                width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
                height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            }
            else
            {
                for (int i = 2; i + 8 < data.Length; i++)
                {
                    if (data[i] == 0xFF && (data[i + 1] == 0xC0 || data[i + 1] == 0xC2))
                    {
                        height = data[i + 5] << 8 | data[i + 6];
                        width = data[i + 7] << 8 | data[i + 8];
                        break;
                    }
                }
            }
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" };
        }
    }

    public class Material : Object
    {
        public Material() { }
        /// <summary>
        /// The source is ignored, whereas Unity copies its shader and properties; the copy is blank
        /// apart from any name the caller sets.
        /// </summary>
        public Material(Material source) { }
    }

    public class Renderer : Component
    {
        Material mMaterial;
        public Material sharedMaterial { get; set; }
        /// <summary>Like the engine, the first read makes this renderer's own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (mMaterial == null) mMaterial = sharedMaterial != null ? new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" } : new Material();
                return mMaterial;
            }
            set { mMaterial = value; sharedMaterial = value; }
        }
    }
    public class MeshRenderer : Renderer { }

    public class AudioClip : Object
    {
        /// <summary>
        /// This stub gives every clip a fixed length of one second; Unity gives the clip's real
        /// duration.
        /// </summary>
        public float length { get { return 1f; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing is heard. isPlaying stays true until Stop, even for a clip that does not loop,
        /// whereas Unity clears it when the clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
    }

    public enum ForceMode { Force = 0, Acceleration = 5 }
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
        /// <summary>
        /// This changes velocity at once instead of at the next physics step, and nothing ever
        /// moves the body. Acceleration is divided by mass here, while Unity ignores mass for it.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.fixedDeltaTime / mass : force / mass; }
    }
    public class Collider : Component
    {
    }
}
