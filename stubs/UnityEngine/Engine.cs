// Stand-in for the Unity engine: the player loop (lifecycle messages, coroutines, timed calls and
// destruction), time, input, preferences and the application. Engine is the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's part of the engine: runs frames and clears the world.</summary>
    public static class Engine
    {
        class Timer
        {
            public double at;
            public MonoBehaviour owner;
            public Action action;
        }

        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool loading, inFrame;

        /// <summary>
        /// One frame: the host's physics messages, Start, Update, due coroutines and timed calls,
        /// LateUpdate, then removals.
        /// </summary>
        public static void Step(Action physics = null)
        {
            inFrame = true;
            // Each frame is a fixed 1/60 second of game time here; in Unity, deltaTime follows the
            // measured frame time.
            Time.deltaTime = Time.frameLength * Time.timeScale;
            Time.now += Time.deltaTime;
            physics?.Invoke();
            var scripts = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => Runs(s) && !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in scripts.Where(s => s.started)) if (Runs(script)) Call(script, "Update");
            foreach (var timer in timers.ToList().Where(t => t.at <= Time.now + 1e-6))
            {
                timers.Remove(timer);
                // A coroutine whose owner is disabled when its step falls due is dropped for good.
                // Unity keeps running the coroutines of a disabled component and stops them only
                // when the object is deactivated or destroyed.
                if (timer.owner is null || Runs(timer.owner)) timer.action();
            }
            foreach (var script in scripts.Where(s => s.started)) if (Runs(script)) Call(script, "LateUpdate");
            foreach (var obj in doomed.ToList()) DestroyNow(obj);
            doomed.Clear();
            Input.EndFrame();
            inFrame = false;
            SceneManager.LoadPending();
        }

        /// <summary>Removes every object, kept ones included, and puts time and input back.</summary>
        public static void Reset()
        {
            foreach (var obj in GameObject.all.Where(g => g.transform.parent == null).ToList()) DestroyNow(obj);
            timers.Clear();
            doomed.Clear();
            Time.now = 0;
            Time.timeScale = 1;
            Input.acceleration = Vector3.zero;
            Input.EndFrame();
            Physics2D.gravity = new Vector2(0, -9.81f);
        }

        static bool Runs(MonoBehaviour script) => script.awoken && !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;

        /// <summary>Awake for each component of the object's active tree that has not had it.</summary>
        internal static void Wake(GameObject root)
        {
            if (loading || !root.activeInHierarchy) return;
            foreach (var component in root.components.ToList().Where(c => !c.awoken && !root.destroyed))
            {
                component.awoken = true;
                component.EngineAwake();
                Call(component, "Awake");
            }
            foreach (var child in root.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void WakeAll()
        {
            foreach (var obj in GameObject.all.Where(g => g.transform.parent == null).ToList()) Wake(obj);
        }

        /// <summary>Calls a method by name, private ones included; an exception is logged, as Unity does.</summary>
        internal static object Call(object target, string methodName, object argument = null)
        {
            var key = (target.GetType(), methodName);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var type = target.GetType(); type != null && method == null; type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                methods[key] = method;
            }
            if (method == null) return null;
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 1 ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        internal static void After(double seconds, MonoBehaviour owner, Action action) =>
            timers.Add(new Timer { at = Time.now + seconds, owner = owner, action = action });

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Resume(owner, routine);
            return new Coroutine();
        }

        static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return;
            }
            // Any yield other than WaitForSeconds resumes the next time timers run, which can be
            // later in the same frame; in Unity, yield return null waits for the next frame.
            var wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            After(wait, owner, () => Resume(owner, routine));
        }

        internal static void DestroyLater(Object obj, float seconds)
        {
            if (seconds > 0) After(seconds, null, () => DestroyNow(obj));
            else if (!inFrame) DestroyNow(obj);
            else doomed.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject gameObject)
            {
                foreach (var child in gameObject.transform.children.ToList()) DestroyNow(child.gameObject);
                gameObject.destroyed = true;
                foreach (var component in gameObject.components.ToList()) DestroyNow(component);
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                GameObject.all.Remove(gameObject);
                return;
            }
            var removed = (Component)obj;
            removed.destroyed = true;
            if (removed is MonoBehaviour && removed.awoken) Call(removed, "OnDestroy");
            if (!removed.gameObject.destroyed) removed.gameObject.components.Remove(removed);
        }
    }

    public static class Time
    {
        internal const float frameLength = 1f / 60;
        internal static double now;

        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode
    {
        Space = 32
    }

    public struct Touch
    {
        /// <summary>
        /// Holds only fingerId; Unity's Touch also carries position, phase and more.
        /// </summary>
        public int fingerId;
    }

    /// <summary>The host sets the device's reading and what is pressed this frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 acceleration { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        internal static void EndFrame()
        {
            keysDown.Clear();
            touches = new Touch[0];
            EventSystem.pointerOverUI = false;
        }
    }

    public enum SleepTimeout
    {
        NeverSleep = -1
    }

    public static class Screen
    {
        /// <summary>
        /// Only stores the value; in Unity it keeps the device's screen from dimming.
        /// </summary>
        public static SleepTimeout sleepTimeout { get; set; }
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Only raises quitting and the process goes on, unlike a Unity player, which exits.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    /// <summary>Typed keys kept in the file the host names in path, read from it when it is named.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string _path;

        public static string path
        {
            get => _path;
            set
            {
                _path = value;
                values.Clear();
                if (!File.Exists(value)) return;
                foreach (var parts in File.ReadAllLines(value).Select(l => l.Split('\t')))
                    values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : (object)float.Parse(parts[2], CultureInfo.InvariantCulture);
            }
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;

        public static void Save()
        {
            if (_path == null) return;
            File.WriteAllLines(_path, values.Select(p =>
                p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }
}
