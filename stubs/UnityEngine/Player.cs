// Stand-in for Unity, written for this project: time, input, saves, the camera, sound, sprites and
// animation as the scripts read and set them. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1;
        public static float timeSinceLevelLoad { get; internal set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt;
            time += dt;
            timeSinceLevelLoad += dt;
        }

        internal static void Reset()
        {
            time = deltaTime = timeSinceLevelLoad = 0;
            fixedDeltaTime = 0.02f;
            timeScale = 1;
        }
    }

    public static class Input
    {
        internal static Vector3 nextPosition;
        internal static bool nextHeld;
        static bool held, down, up;

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Only button 0 is simulated; any other button always reads false, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        internal static void Advance()
        {
            down = nextHeld && !held;
            up = !nextHeld && held;
            held = nextHeld;
            mousePosition = nextPosition;
        }

        internal static void Reset()
        {
            nextHeld = held = down = up = false;
            nextPosition = mousePosition = Vector3.zero;
        }
    }

    public static class Application
    {
        public static string version { get; internal set; } = "";
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>Saves kept in a small text file, one "key, kind, value" line each, as a device keeps them.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file = "PlayerPrefs.txt";

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                values[f[0]] = f[1] == "f" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)int.Parse(f[2], CultureInfo.InvariantCulture);
        }

        static void Set(string key, object value)
        {
            if (values.TryGetValue(key, out object old) && old.Equals(value)) return;
            values[key] = value;
            // Each change is written to the file at once; Unity writes PlayerPrefs to disk only on
            // quit or on PlayerPrefs.Save.
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is float ? "f" : "i") + "\t" + ((IFormattable)p.Value).ToString(null, CultureInfo.InvariantCulture)));
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }
    }

    /// <summary>A perspective camera looking along +z over the host's screen.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); } }

        internal Vector3 ViewSize(float depth)
        {
            float height = 2 * depth * (float)Math.Tan(fieldOfView * Math.PI / 360);
            return new Vector3(height * Host.ScreenWidth / Host.ScreenHeight, height, depth);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Vector3 size = ViewSize(p.z);
            return transform.position + new Vector3((p.x - 0.5f) * size.x, (p.y - 0.5f) * size.y, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return ViewportToWorldPoint(new Vector3(p.x / Host.ScreenWidth, p.y / Host.ScreenHeight, p.z));
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true from here on; Unity clears it when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }

        /// <summary>Plays through a one-shot source that goes at the end of the frame.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            // The one-shot object goes at the end of the frame; Unity keeps it until the clip has
            // played.
            Destroy(go);
        }
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];

        public int positionCount { get { return points.Length; } set { Array.Resize(ref points, value); } }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) { return points[index]; }
    }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        /// <summary>
        /// The trigger stays set; Unity clears a trigger once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
    }
}
