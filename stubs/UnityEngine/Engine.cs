// Stand-in for Unity, written for this project: the frame loop, messages, Invoke, coroutines,
// Instantiate, contacts and scene loads. Host is the host's part: what Unity's player would do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's part: what the example and the tests call to play Unity's role.</summary>
    public static class Host
    {
        /// <summary>Length of one frame in unscaled seconds.</summary>
        public static float FrameStep = 1f / 60f;
        public static int ScreenWidth = 1920;
        public static int ScreenHeight = 1080;

        public static string Version { set { Application.version = value; } }
        public static string PrefsFile { set { PlayerPrefs.Open(value); } }

        /// <summary>Registers what creates a scene's objects when that scene loads.</summary>
        public static void Scene(string name, Action build) { Engine.builders[name] = build; }

        /// <summary>A root kept out of the scene, for Instantiate to copy; parent its children to it before adding components.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            go.prefab = true;
            return go;
        }

        /// <summary>Where the touch is and whether it is held, from the next frame on.</summary>
        public static void Touch(Vector3 screenPosition, bool held)
        {
            Input.nextPosition = screenPosition;
            Input.nextHeld = held;
        }

        /// <summary>The screen pixel at which the main camera shows a world point.</summary>
        public static Vector3 ScreenPoint(Vector3 world)
        {
            Camera cam = Camera.main;
            float depth = world.z - cam.transform.position.z;
            Vector3 size = cam.ViewSize(depth);
            return new Vector3(((world.x - cam.transform.position.x) / size.x + 0.5f) * ScreenWidth,
                ((world.y - cam.transform.position.y) / size.y + 0.5f) * ScreenHeight, depth);
        }

        public static void Frames(int count) { for (int i = 0; i < count; i++) Engine.Frame(); }

        /// <summary>Runs frames until this many seconds of unscaled time have passed.</summary>
        public static void Seconds(float seconds) { Frames(Mathf.RoundToInt(seconds / FrameStep)); }

        /// <summary>Forgets every object, scene, pending call and the time, as a fresh start of the player does.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Engine.objects) go.destroyed = true;
            Engine.objects.Clear();
            Engine.builders.Clear();
            Engine.pendingDestroy.Clear();
            Engine.invokes.Clear();
            Engine.coroutines.Clear();
            Engine.contacts.Clear();
            Engine.pendingScene = null;
            Engine.fixedClock = 0;
            SceneManager.active = new Scene(-1, "");
            Time.Reset();
            Input.Reset();
        }
    }

    internal static class Engine
    {
        internal class Pending { public MonoBehaviour target; public string method; public float due; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        internal static Scene? pendingScene;
        internal static float fixedClock;
        static int frameCount;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(o => o.InScene && o.activeInHierarchy).ToList(); }
        internal static IEnumerable<Component> SceneComponents() { return SceneObjects().SelectMany(o => o.components).ToList(); }

        static IEnumerable<MonoBehaviour> Running() { return SceneComponents().OfType<MonoBehaviour>().Where(b => b.enabled).ToList(); }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a lifecycle or message method found by name, private ones included.</summary>
        internal static void Send(Component target, string name, params object[] args)
        {
            MethodInfo m = Method(target.GetType(), name);
            if (m == null) return;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static void Frame()
        {
            frameCount++;
            Input.Advance();
            float dt = Host.FrameStep * Time.timeScale;
            Time.Advance(dt);

            StartPending();

            fixedClock += dt;
            while (Time.fixedDeltaTime > 0 && Time.timeScale > 0 && fixedClock >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedClock -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (MonoBehaviour b in Running()) if (b.started) Send(b, "FixedUpdate");
                Contacts();
                Time.deltaTime = dt;
            }

            foreach (MonoBehaviour b in Running()) if (b.started && !b.destroyed) Send(b, "Update");

            foreach (Pending p in invokes.Where(p => p.due <= Time.time).OrderBy(p => p.due).ToList())
            {
                invokes.Remove(p);
                if (!p.target.destroyed) Send(p.target, p.method);
            }

            foreach (Coroutine co in coroutines.ToList())
                if (co.frame < frameCount && Time.time >= co.resumeAt) Resume(co);

            DestroyPending();
            LoadPendingScene();
        }

        static void StartPending()
        {
            List<MonoBehaviour> waiting;
            while ((waiting = Running().Where(b => !b.started).ToList()).Count > 0)
                foreach (MonoBehaviour b in waiting)
                {
                    if (!b.enabled || b.destroyed || !b.gameObject.activeInHierarchy) continue;
                    b.started = true;
                    Send(b, "Start");
                }
        }

        internal static void Resume(Coroutine co)
        {
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy || !co.routine.MoveNext())
            {
                coroutines.Remove(co);
                return;
            }
            co.frame = frameCount;
            co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        static void DestroyPending()
        {
            foreach (Object obj in pendingDestroy.ToList())
            {
                if (obj is GameObject go) DestroyTree(go.transform);
                else if (obj is Component c && !c.destroyed)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            pendingDestroy.Clear();
            objects.RemoveAll(o => o.destroyed);
            coroutines.RemoveAll(co => co.owner.destroyed);
        }

        static void DestroyTree(Transform t)
        {
            if (t.gameObject.destroyed) return;
            foreach (Transform child in t.children.ToList()) DestroyTree(child);
            if (t.parent != null && !t.parent.destroyed) t.parent.children.Remove(t);
            t.gameObject.destroyed = true;
            foreach (Component c in t.gameObject.components) c.destroyed = true;
        }

        static void LoadPendingScene()
        {
            if (pendingScene == null) return;
            Scene scene = pendingScene.Value;
            pendingScene = null;
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.prefab && !o.keepOnLoad).ToList())
                DestroyTree(go.transform);
            objects.RemoveAll(o => o.destroyed);
            SceneManager.active = scene;
            Time.timeSinceLevelLoad = 0;
            if (builders.TryGetValue(scene.name, out Action build)) build();
        }

        static void Contacts()
        {
            var colliders = SceneComponents().OfType<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !a.Box.Overlaps(b.Box)) continue;
                    now.Add((a, b));
                    bool first = !contacts.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (first) Message(a, b, "OnTriggerEnter2D", false);
                        Message(a, b, "OnTriggerStay2D", false);
                    }
                    else if (first) Message(a, b, "OnCollisionEnter2D", true);
                }
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p)).ToList())
                if (a.isTrigger || b.isTrigger) Message(a, b, "OnTriggerExit2D", false);
            contacts = now;
        }

        static void Message(Collider2D a, Collider2D b, string name, bool collision)
        {
            foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (!m.destroyed) Send(m, name, collision ? new Collision2D(b) : (object)b);
            foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (!m.destroyed) Send(m, name, collision ? new Collision2D(a) : (object)a);
        }

        /// <summary>
        /// Deep copy of a GameObject's hierarchy: fields and arrays copied, and every reference into
        /// the original hierarchy pointed at the copy. The copy joins the scene and wakes at once.
        /// </summary>
        internal static T Clone<T>(T original, Transform parent, bool place, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component from) CopyFields(from, pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            if (place)
            {
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            }
            if (copy.InScene) Wake(copy.transform);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1)) map[c] = copy.Add(c.GetType(), false);
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.Attributes & (FieldAttributes.NotSerialized | FieldAttributes.InitOnly)) == 0) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        static void Wake(Transform t)
        {
            if (!t.gameObject.activeSelf) return;
            foreach (Component c in t.gameObject.components.ToList()) Send(c, "Awake");
            foreach (Transform child in t.children.ToList()) Wake(child);
        }
    }
}
