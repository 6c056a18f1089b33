// Stand-in for the Unity engine (UnityEngine namespace): the objects, components and services that the
// game's scripts call, with no renderer, audio device or physics engine behind them. Engine.cs runs the
// frames that the real engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destroys only a GameObject, at once, running OnDestroy down its tree, and a component
        /// passed here is ignored. Unity removes components too and does so at the end of the
        /// frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) go.DestroyTree();
        }

        // Only prefabs are instantiated by the scripts: each call builds a new instance.
        public static Object Instantiate(Object original) => Engine.Build(((Prefab)original).build);

        /// <summary>
        /// Does nothing here, whereas Unity keeps the object alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    // What Resources.Load("Scenes/...") hands out: a builder registered by the host.
    public class Prefab : Object
    {
        internal Func<GameObject> build;
        public Prefab(string name, Func<GameObject> build) { this.name = name; this.build = build; }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public void SetActiveRecursively(bool state)
        {
            activeSelf = state;
            foreach (var child in transform.children) child.gameObject.SetActiveRecursively(state);
        }

        // Calls the named method on every component that has it, as NGUI's button messages and
        // animation events do.
        public void SendMessage(string methodName)
        {
            // Finds only public methods without parameters and does nothing when none exists.
            // Unity also calls non-public ones and by default logs an error when no component
            // receives the message.
            foreach (var c in components.ToArray())
                c.GetType().GetMethod(methodName, Type.EmptyTypes)?.Invoke(c, null);
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyTree();
            foreach (var c in components) Engine.Removed(c);
            destroyed = true;
            all.Remove(this);
            transform.parent?.children.Remove(transform);
        }

        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Animation animation => gameObject.animation;
        public AudioSource audio => gameObject.audio;
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        /// <summary>
        /// A world position that children do not follow: moving a parent leaves its children where
        /// they are, unlike Unity.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => _parent;
            set { _parent?.children.Remove(this); _parent = value; _parent?.children.Add(this); }
        }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material { public Texture mainTexture; }
    public class Renderer : Component { public Material material = new Material(); }
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        // The last clip played over the source, for the host to show.
        public AudioClip lastOneShot;

        /// <summary>
        /// isPlaying stays true after a non-looping clip would have ended, unlike Unity, where it
        /// turns false at the clip's end.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
    }

    // Named clips of a set length; a clip may carry the message that the scene sends at its end.
    public class Animation : MonoBehaviour
    {
        readonly Dictionary<string, (float length, string endMessage)> clips = new Dictionary<string, (float, string)>();
        public string playing;
        float time;

        public void AddClip(string clipName, float length, string endMessage = null)
        {
            clips[clipName] = (length, endMessage);
        }

        public void Play() { Play(clips.Keys.First()); }
        public void Play(string animation) { playing = animation; time = 0; }
        public void Stop() { playing = null; }

        public virtual void Update()
        {
            if (playing == null) return;
            time += Time.deltaTime;
            var (length, endMessage) = clips[playing];
            if (time < length) return;
            if (endMessage == null) { time = 0; return; }
            playing = null;
            gameObject.SendMessage(endMessage);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta || distance == 0) return target;
            float f = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * f, current.y + dy * f, current.z + dz * f);
        }

        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object obj) => obj is Vector3 v && this == v;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        /// <summary>
        /// Prints x and y rounded to whole units and leaves out z, unlike Unity's Vector3.ToString.
        /// </summary>
        public override string ToString() => $"({x:0}, {y:0})";
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public float xMin => x;
        public float yMin => y;
        public float xMax => x + width;
        public float yMax => y + height;
        public bool Contains(Vector3 point) => point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Ray(Vector3 origin) { this.origin = origin; }
    }

    public struct RaycastHit { public Collider collider; }

    // A box around its object's position, facing the camera.
    public class Collider : Component { public Vector2 size; }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            hitInfo.collider = GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider>())
                .Where(c => c != null && Math.Abs(ray.origin.x - c.transform.position.x) <= c.size.x / 2 && Math.Abs(ray.origin.y - c.transform.position.y) <= c.size.y / 2)
                .OrderBy(c => c.transform.position.z).FirstOrDefault();
            return hitInfo.collider != null;
        }
    }

    // An orthographic camera that shows VIEW_WIDTH x VIEW_HEIGHT world units around its position in
    // its viewport rect.
    public class Camera : Component
    {
        public const float VIEW_WIDTH = 640f, VIEW_HEIGHT = 960f;
        public Rect rect = new Rect(0, 0, 1, 1);

        /// <summary>
        /// Found by the name "Main Camera" among active objects, whereas Unity finds the camera
        /// tagged MainCamera.
        /// </summary>
        public static Camera main => GameObject.Find("Main Camera")?.GetComponent<Camera>();

        Rect PixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);

        public Ray ScreenPointToRay(Vector3 position)
        {
            var p = PixelRect;
            var c = transform.position;
            return new Ray(new Vector3(c.x + (position.x - p.x - p.width / 2) * VIEW_WIDTH / p.width,
                                       c.y + (position.y - p.y - p.height / 2) * VIEW_HEIGHT / p.height, c.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = PixelRect;
            var c = transform.position;
            return new Vector3(p.x + p.width / 2 + (position.x - c.x) * p.width / VIEW_WIDTH,
                               p.y + p.height / 2 + (position.y - c.y) * p.height / VIEW_HEIGHT);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    // Set by the host for one frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool mouseDown, mouseUp;
        internal static string keyUp;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetKeyUp(string name) => keyUp == name;
    }

    // The device's screen: a fixed portrait size that the host may set.
    public static class Screen
    {
        public static int width = 640;
        public static int height = 960;
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
        /// <summary>
        /// The float range here excludes max, whereas Unity's float Random.Range includes it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public enum SystemLanguage { English, Japanese }

    public static class Application
    {
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;

        // The device's app data folder: HIDEOUT_DATA, or a folder under the user's local data.
        public static string persistentDataPath =>
            Environment.GetEnvironmentVariable("HIDEOUT_DATA") is string dir && dir != ""
                ? dir : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "hideout");

        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

        // No renderer here: the request is shown and an empty file stands for the picture.
        public static void CaptureScreenshot(string filename)
        {
            Console.WriteLine("CaptureScreenshot " + filename);
            Directory.CreateDirectory(persistentDataPath);
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new byte[0]);
        }
    }

    // Saved as one "key=value" a line in prefs.txt under Application.persistentDataPath.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (var line in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
                            values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
                return values;
            }
        }

        // Forgets what is in memory, so the next access reads the file again (a new start).
        internal static void Reload() { values = null; }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;
        /// <summary>
        /// Set values stay in memory until Save, and Engine.Reset drops what was not saved; Unity
        /// also writes PlayerPrefs when the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static void SetString(string key, string value) { Values[key] = value; }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    // Loads the blank placeholders under Resources/ beside the program, or a prefab the host registered.
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static void Register(Prefab prefab) { loaded[prefab.name] = prefab; }

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out var asset)) return asset;
            var dir = Path.Combine(root, Path.GetDirectoryName(path));
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            switch (Path.GetExtension(file))
            {
                case ".png": asset = new Texture2D(); break;
                case ".wav": asset = new AudioClip(); break;
                // A clip's placeholder may hold its last frame where the clip is longer than the default.
                case ".asset": asset = int.TryParse(File.ReadAllText(file), out var end) ? new SsAnimation { EndFrame = end } : new SsAnimation(); break;
                default: return null;
            }
            asset.name = Path.GetFileNameWithoutExtension(file);
            return loaded[path] = asset;
        }

        public static void UnloadUnusedAssets() { }
    }

    public static class GUI
    {
        // No renderer here: nothing is drawn.
        public static void DrawTexture(Rect position, Texture image) { }
    }
}
