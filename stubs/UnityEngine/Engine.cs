// Stand-in for the Unity engine's static services (time, levels, preferences, input, screen, GUI)
// and Host, the stand-in's own class that plays the engine's loop for a test or the example.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
    }

    public enum RuntimePlatform { Android, WindowsEditor }

    public class AsyncOperation
    {
        internal int level;
        public float progress;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static RuntimePlatform platform = RuntimePlatform.Android;
        /// <summary>Pages asked for with OpenURL, and whether Quit was called, for the host to read.</summary>
        public static List<string> openedURLs = new List<string>();
        public static bool quitCalled;

        public static void LoadLevel(int index) => Host.pendingLevel = index;
        public static AsyncOperation LoadLevelAsync(int index) => Host.loading = new AsyncOperation { level = index };
        public static void OpenURL(string url) => openedURLs.Add(url);
        /// <summary>
        /// Quit only sets quitCalled and the run carries on, unlike a Unity player, which closes.
        /// </summary>
        public static void Quit() => quitCalled = true;
    }

    /// <summary>Kept in memory for the run: a missing key reads "" or 0.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetString(string key, string value) => values[key] = value;
        public static void SetInt(string key, int value) => values[key] = value;
        /// <summary>
        /// Save does nothing here; Unity writes the values to disk.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() => values.Clear();
    }

    public enum KeyCode { None, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>Set by the host; keys released and GUI clicks last one frame.</summary>
    public static class Input
    {
        public static Vector3 acceleration, mousePosition;
        public static Touch[] touches = new Touch[0];
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
    }

    /// <summary>
    /// Plain fields that a run sets; in Unity, width and height are read-only and report the
    /// display.
    /// </summary>
    public static class Screen { public static int width = 1280, height = 720, sleepTimeout; }
    public static class SleepTimeout { public const int NeverSleep = -1; }
    public static class Physics { public static Vector3 gravity = new Vector3(0, -9.81f, 0); }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A button is pressed when a click the host queued falls in its rect; drawn textures are kept for the frame.</summary>
    public static class GUI
    {
        public static GUISkin skin;
        public static bool Button(Rect position, string text) => Host.clicks.Exists(position.Contains);
        /// <summary>
        /// The style is ignored, so styled and plain buttons act alike here.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);
        public static void DrawTexture(Rect position, Texture image) => Host.drawn.Add((position, image));
    }

    /// <summary>
    /// The stand-in's frame loop. One frame: behaviours coming alive get Awake and OnEnable, then
    /// Start once, Update, due Invokes and coroutines, rigidbody motion, LateUpdate and OnGUI;
    /// then destructions, and a level load asked for during the frame.
    /// </summary>
    public static class Host
    {
        internal class Pending { public MonoBehaviour target; public string method; public float due; }
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float due; public int frame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object obj, float due)> doomed = new List<(Object, float)>();
        internal static int pendingLevel = -1;
        internal static AsyncOperation loading;
        static int frameCount;

        /// <summary>Scene builders by build index, run when that level loads.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        /// <summary>GUI clicks for the next frame, in GUI coordinates (origin top left).</summary>
        public static readonly List<Vector2> clicks = new List<Vector2>();
        public static readonly List<(Rect rect, Texture texture)> drawn = new List<(Rect, Texture)>();
        public static float frameSeconds = 0.02f;

        /// <summary>Empties the scene and every engine state, as a fresh start of the game.</summary>
        public static void Reset()
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); scenes.Clear(); clicks.Clear(); drawn.Clear();
            PlayerPrefs.DeleteAll(); Input.axes.Clear(); Input.keysUp.Clear(); Application.openedURLs.Clear();
            Input.touches = new Touch[0]; Input.acceleration = Input.mousePosition = Vector3.zero;
            Time.time = Time.deltaTime = 0; Time.timeScale = 1; AudioListener.volume = 1;
            Application.loadedLevel = 0; Application.quitCalled = false; Application.platform = RuntimePlatform.Android;
            Screen.width = 1280; Screen.height = 720; GUI.skin = null;
            pendingLevel = -1; loading = null; frameSeconds = 0.02f;
        }

        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++) PlayFrame();
        }

        public static void Run(float seconds) => Frame((int)Math.Ceiling(seconds / frameSeconds - 1e-3));

        static IEnumerable<MonoBehaviour> Behaviours() => objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>();

        /// <summary>
        /// The frame sends no FixedUpdate or OnTrigger messages, which Unity sends on its physics
        /// steps, so scripts relying on them never get those calls under Host.
        /// </summary>
        static void PlayFrame()
        {
            frameCount++;
            Time.deltaTime = frameSeconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Behaviours()) Sync(b, true);
            foreach (var b in Behaviours()) if (b.live && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (var b in Behaviours()) if (b.live && b.started) Call(b, "Update");
            for (Pending p; (p = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).FirstOrDefault()) != null;)
            {
                invokes.Remove(p);
                if (p.target) Call(p.target, p.method);
            }
            foreach (var r in routines.ToArray())
                if (r.frame < frameCount && r.due <= Time.time) { routines.Remove(r); Step(r); }
            // Each rigidbody moves by velocity times deltaTime once a frame, after Update and
            // coroutines, with no gravity or collisions, while Unity integrates at fixed steps
            // before Update; at 0.02 s frames a velocity of (5, 0, 0) moves it 0.1 along x.
            foreach (var o in objects.ToArray())
                if (o.rigidbody) o.transform.position += o.rigidbody.velocity * Time.deltaTime;
            foreach (var b in Behaviours()) if (b.live && b.started) Call(b, "LateUpdate");
            drawn.Clear();
            foreach (var b in Behaviours()) if (b.live && b.started) Call(b, "OnGUI");
            clicks.Clear();
            Input.keysUp.Clear();
            foreach (var d in doomed.ToArray())
                if (d.due <= Time.time) { doomed.Remove(d); DestroyNow(d.obj); }
            if (loading != null)
            {
                // Progress rises by 0.3 a frame up to 0.9 and tracks no real loading: 0.3, 0.6 and
                // 0.9 after three frames, then on the fourth it becomes 1 and the level loads at
                // the end of that same frame.
                if (loading.progress >= 0.9f) { loading.progress = 1; pendingLevel = loading.level; loading = null; }
                else loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
            }
            if (pendingLevel >= 0) { int n = pendingLevel; pendingLevel = -1; Load(n); }
        }

        /// <summary>Ends the scene and builds level n with its registered builder, if any.</summary>
        public static void Load(int n)
        {
            foreach (var o in objects.ToArray()) if (o.transform.parent == null) DestroyNow(o);
            invokes.Clear(); routines.Clear(); doomed.Clear();
            Application.loadedLevel = n;
            if (scenes.TryGetValue(n, out var build)) build();
        }

        /// <summary>Awake and OnEnable for a behaviour coming alive, OnDisable for one switched off.</summary>
        internal static void Sync(Behaviour b, bool frame)
        {
            if (!(b is MonoBehaviour m) || (!frame && !b.awoken)) return;
            bool alive = !b.destroyed && b.gameObject.inScene && b.gameObject.activeInHierarchy;
            if (alive && !b.awoken) { b.awoken = true; Call(m, "Awake"); }
            if (alive && b.enabled && !b.live) { b.live = true; Call(m, "OnEnable"); }
            else if (!(alive && b.enabled) && b.live) { b.live = false; Call(m, "OnDisable"); }
        }

        internal static void SyncTree(GameObject o)
        {
            foreach (var c in o.components.ToArray()) if (c is Behaviour b) Sync(b, false);
            for (int i = 0; i < o.transform.childCount; i++) SyncTree(o.transform.GetChild(i).gameObject);
        }

        /// <summary>Calls a message method by name, whatever its access, if the behaviour has one.</summary>
        internal static void Call(MonoBehaviour b, string method, object arg = null)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static void Step(Routine r)
        {
            if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext()) return;
            r.frame = frameCount;
            r.due = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            routines.Add(r);
        }

        internal static void Destroy(Object obj, float t) { if (obj) doomed.Add((obj, Time.time + t)); }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                if (c is Behaviour b) Sync(b, false);
                return;
            }
            var o = (GameObject)obj;
            for (int i = o.transform.childCount - 1; i >= 0; i--) DestroyNow(o.transform.GetChild(i).gameObject);
            o.transform.parent = null;
            objects.Remove(o);
            o.destroyed = true;
            foreach (var x in o.components) { x.destroyed = true; if (x is Behaviour b) Sync(b, false); }
        }

        /// <summary>Names of the scene's objects that are shown (active in the hierarchy).</summary>
        public static IEnumerable<string> Shown() => objects.Where(o => o.activeInHierarchy).Select(o => o.name);

        /// <summary>Takes an object and its children out of the scene, to serve as a prefab.</summary>
        public static GameObject MakePrefab(GameObject o)
        {
            objects.Remove(o);
            o.inScene = false;
            for (int i = 0; i < o.transform.childCount; i++) MakePrefab(o.transform.GetChild(i).gameObject);
            return o;
        }

        /// <summary>Copies an object with its children and components into the scene, named "name(Clone)".</summary>
        internal static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Value is MonoBehaviour b)
                    for (var t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (f.GetValue(b) is Object v && map.TryGetValue(v, out var mine)) f.SetValue(b, mine);
            return copy;
        }

        static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
        {
            var o = new GameObject(src.name) { tag = src.tag };
            map[src] = o;
            map[src.transform] = o.transform;
            o.transform.localPosition = src.transform.localPosition;
            o.transform.localRotation = src.transform.localRotation;
            o.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
                if (!(c is Transform)) map[c] = o.Attach(c.Copy());
            for (int i = 0; i < src.transform.childCount; i++)
            {
                var child = Copy(src.transform.GetChild(i).gameObject, map);
                child.transform.parent = o.transform;
                child.transform.localPosition = src.transform.GetChild(i).localPosition;
                child.transform.localRotation = src.transform.GetChild(i).localRotation;
            }
            if (!src.activeSelf) o.SetActive(false);
            return o;
        }

        /// <summary>
        /// Stands for a scene's wiring: fills the component's unset public fields of engine types
        /// (objects, transforms, components, textures, clips, materials, styles) with new objects
        /// named after the field; new game objects are put under the component's own.
        /// </summary>
        public static T Wire<T>(T component) where T : Component
        {
            foreach (var f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(component) != null) continue;
                Type t = f.FieldType;
                object made = null;
                if (t == typeof(GameObject)) made = new GameObject(f.Name);
                else if (t == typeof(Transform)) made = new GameObject(f.Name).transform;
                else if (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(Host).Assembly) made = new GameObject(f.Name).AddComponent(t);
                else if (typeof(Texture).IsAssignableFrom(t)) made = new Texture2D(64, 64) { name = f.Name };
                else if (t == typeof(AnimationClip) || t == typeof(AudioClip) || t == typeof(Material) || t == typeof(GUISkin)) { var a = (Object)Activator.CreateInstance(t); a.name = f.Name; made = a; }
                else if (t == typeof(GUIStyle)) made = new GUIStyle();
                if (made != null) f.SetValue(component, made);
                if (made is GameObject g) g.transform.parent = component.transform;
                else if (made is Component c) c.transform.parent = component.transform;
            }
            return component;
        }
    }
}
