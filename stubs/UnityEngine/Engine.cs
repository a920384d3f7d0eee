// A stand-in for the Unity engine, written for this project; it is not the engine. Its driver
// (Engine.Frame, Engine.Reset, Input.Set*) runs the scene's frames the way the engine would, and
// the static services the scripts call (time, input, application, render settings, log) live here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>The stand-in's own driver; not an engine API.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();

        /// <summary>Runs one frame: time and input, Start, physics, Update and LateUpdate, audio, then destroys and level loads.</summary>
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NextFrame();
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
            Physics.Step();
            foreach (string message in new[] { "Update", "LateUpdate" })
                foreach (MonoBehaviour b in Behaviours())
                    if (b.started && Runs(b)) Call(b, message);
            foreach (AudioSource source in ActiveComponents<AudioSource>())
                source.Advance(Time.deltaTime);
            while (destroyQueue.Count > 0)
            {
                Object[] batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in batch) Remove(o);
            }
            if (Application.levelToLoad != null)
            {
                foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToArray()) Remove(g);
                destroyQueue.Clear();
                Application.loadedLevelName = Application.levelToLoad;
                Application.levelToLoad = null;
            }
        }

        /// <summary>Empties the scene without messages and puts the engine's state back to its defaults.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            foreach (Component c in objects.SelectMany(g => g.components)) c.destroyed = true;
            objects.Clear();
            destroyQueue.Clear();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.Reset();
            Application.Reset();
            RenderSettings.ambientLight = RenderSettings.fogColor = Color.black;
            RenderSettings.fogDensity = 0.01f;
            Screen.lockCursor = false;
            AudioListener.volume = 1;
            Physics.Reset();
        }

        internal static IEnumerable<GameObject> ActiveObjects() { return objects.Where(g => g.activeInHierarchy).ToList(); }

        internal static List<T> ActiveComponents<T>() { return ActiveObjects().SelectMany(g => g.components).OfType<T>().ToList(); }

        static List<MonoBehaviour> Behaviours() { return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList(); }

        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        static void Remove(Object o)
        {
            if (o.destroyed) return;
            GameObject g = o as GameObject;
            if (g != null)
            {
                foreach (Transform child in g.transform.Children()) Remove(child.gameObject);
                foreach (Component c in g.components.ToArray()) Remove(c);
                g.destroyed = true;
                objects.Remove(g);
                return;
            }
            Component component = (Component)o;
            MonoBehaviour b = component as MonoBehaviour;
            if (b != null && b.awoken) Call(b, "OnDestroy");
            component.destroyed = true;
            if (!(component is Transform)) component.owner.components.Remove(component);
        }

        internal static Type FindType(string name)
        {
            Type type;
            if (!types.TryGetValue(name, out type))
                types[name] = type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                    .First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
            return type;
        }

        /// <summary>Calls a message method by name at any access level, with no argument; false if there is none.</summary>
        internal static bool Call(MonoBehaviour b, string name)
        {
            MethodInfo m = Method(b.GetType(), name, 0);
            if (m == null) return false;
            Invoke(m, b, new object[0]);
            return true;
        }

        /// <summary>Calls a message method by name with its argument, or its parameterless form; false if there is neither.</summary>
        internal static bool Call(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = Method(b.GetType(), name, 1);
            if (m == null || (arg != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(arg))) return Call(b, name);
            Invoke(m, b, new[] { arg });
            return true;
        }

        /// <summary>The message method of a type, looked up once and kept.</summary>
        static MethodInfo Method(Type type, string name, int parameters)
        {
            Tuple<Type, string, int> key = Tuple.Create(type, name, parameters);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
            return methods[key] = found;
        }

        static void Invoke(MethodInfo m, object target, object[] args)
        {
            // An exception from a script leaves Frame with its own stack trace and ends the frame.
            // Unity instead logs such an exception and goes on calling the other scripts.
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    /// <summary>
    /// Only these keys exist, numbered from 0 in this order. Unity's KeyCode has many more keys
    /// with other values, and KeyCode.None is 0 there.
    /// </summary>
    public enum KeyCode { C, G, I, P, R, W, Escape, UpArrow, LeftShift, RightShift, LeftAlt, RightAlt }

    public static class Input
    {
        static readonly Edges<KeyCode> keys = new Edges<KeyCode>();
        static readonly Edges<int> buttons = new Edges<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Held keys, with the presses and releases seen at the start of the frame.</summary>
        class Edges<T>
        {
            public readonly HashSet<T> held = new HashSet<T>(), down = new HashSet<T>(), up = new HashSet<T>();
            HashSet<T> last = new HashSet<T>();

            public void Set(T item, bool isHeld) { if (isHeld) held.Add(item); else held.Remove(item); }

            public void NextFrame()
            {
                down.Clear(); down.UnionWith(held.Except(last));
                up.Clear(); up.UnionWith(last.Except(held));
                last = new HashSet<T>(held);
            }

            public void Reset() { held.Clear(); down.Clear(); up.Clear(); last.Clear(); }
        }

        public static void SetKey(KeyCode key, bool held) { keys.Set(key, held); }
        public static void SetMouseButton(int button, bool held) { buttons.Set(button, held); }
        public static void SetAxis(string name, float value) { axes[name] = value; }

        public static bool GetKey(KeyCode key) { return keys.held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keys.down.Contains(key); }
        public static bool GetMouseButton(int button) { return buttons.held.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return buttons.down.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return buttons.up.Contains(button); }

        /// <summary>
        /// An axis never set gives 0, and a set value comes back at once. Unity throws for an axis
        /// missing from its input settings and eases keyboard axes toward their target.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }
        /// <summary>
        /// This gives the same value as GetAxis; Unity's raw axis skips the smoothing.
        /// </summary>
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
        /// <summary>
        /// Here a button counts as pressed when an axis of that name is nonzero. Unity reads
        /// buttons from its input settings and throws for an undefined one.
        /// </summary>
        public static bool GetButton(string buttonName) { return GetAxis(buttonName) != 0; }

        internal static void NextFrame() { keys.NextFrame(); buttons.NextFrame(); }
        internal static void Reset() { keys.Reset(); buttons.Reset(); axes.Clear(); }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static bool isWebPlayer;
        public static string absoluteURL = "";
        public static string srcValue = "";
        /// <summary>The scripts given to ExternalEval; the stand-in page runs none of them.</summary>
        public static readonly List<string> evaluated = new List<string>();
        internal static string levelToLoad;

        /// <summary>Unloads the scene at the end of the frame; there is no scene file, so the new level starts empty.</summary>
        public static void LoadLevel(string name) { levelToLoad = name; }
        /// <summary>
        /// Always 1, as if every level were fully downloaded. Unity reports the real streaming
        /// progress, which can be below 1.
        /// </summary>
        public static float GetStreamProgressForLevel(string levelName) { return 1; }
        public static void ExternalEval(string script) { evaluated.Add(script); }

        internal static void Reset()
        {
            loadedLevelName = absoluteURL = srcValue = "";
            levelToLoad = null;
            isWebPlayer = false;
            evaluated.Clear();
        }
    }

    public static class Screen
    {
        public static bool lockCursor;
    }

    public static class RenderSettings
    {
        public static Color ambientLight = Color.black;
        public static Color fogColor = Color.black;
        public static float fogDensity = 0.01f;
    }

    /// <summary>No assets are bundled, so nothing loads.</summary>
    public static class Resources
    {
        public static Object Load(string path) { return null; }
        public static Object LoadAssetAtPath(string assetPath, Type type) { return null; }
    }

    public static class Debug
    {
        /// <summary>
        /// This writes to standard output, so redirecting Console.Out hides it. Unity writes to its
        /// own console and log.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>Nothing is rendered, so nothing is drawn.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
