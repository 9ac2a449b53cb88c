// Stand-in for the game engine, not the engine: objects, components, scripts and the frame step
// that the start program drives, written from what the scripts of src/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>The object goes once <paramref name="t"/> seconds of scaled time have passed.</summary>
        public static void Destroy(Object obj, float t = 0) => Engine.destroying.Add((obj as GameObject, Time.now + t));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed;
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value) Engine.routines.RemoveAll(r => r.owner.gameObject == this);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        /// <summary>Calls the method on every script of this object, as a UI button does.</summary>
        public void SendMessage(string method)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(script, method);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        Vector3 angles;

        /// <summary>Kept in 0 to 360 degrees, as the engine returns them.</summary>
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Mathf.Wrap(value.x), Mathf.Wrap(value.y), Mathf.Wrap(value.z));
        }

        public void Rotate(Vector3 by) => eulerAngles = angles + by;

        /// <summary>Moves along the object's own axes; only its turn about y is taken, the one the scripts turn by.</summary>
        public void Translate(float x, float y, float z)
        {
            double turn = angles.y * Math.PI / 180;
            position += new Vector3((float)(x * Math.Cos(turn) + z * Math.Sin(turn)), y, (float)(z * Math.Cos(turn) - x * Math.Sin(turn)));
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;
        public bool enabled = true;

        public static void print(object message) => Debug.Log(message);

        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { owner = this, body = routine };
            Engine.routines.Add(r);
            Engine.Advance(r);
        }

        public void StartCoroutine(string method) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(method, Engine.Any).Invoke(this, null));

        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
    }

    public class SerializeField : Attribute { }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>The frame loop: the host sets the input, then calls Step once a frame.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject target, double at)> destroying = new List<(GameObject, double)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wakeAt;
            public int frame;
        }

        public static void Step()
        {
            frame++;
            // Every frame here is one fixed step of 0.02 s times timeScale, so "x50" is exactly 1
            // s at scale 1. Unity's deltaTime follows the real frame time instead.
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.now += Time.deltaTime;
            // Here Awake of a newly built or added script runs at the start of the next Step, just
            // before its Start. Unity calls Awake as soon as the object is loaded or the component
            // is added.
            foreach (var s in Scripts().Where(s => !s.awake)) { s.awake = true; Call(s, "Awake"); }
            foreach (var s in Scripts().Where(s => !s.started)) { s.started = true; Call(s, "Start"); }
            if (Time.timeScale > 0)
            {
                foreach (var s in Scripts()) Call(s, "FixedUpdate");
                Physics.Step();
            }
            foreach (var s in Scripts()) Call(s, "Update");
            foreach (var r in routines.ToArray())
                if (routines.Contains(r) && r.frame < frame && Time.now >= r.wakeAt - 1e-6) Advance(r);
            foreach (var d in destroying.Where(d => d.at <= Time.now + 1e-6).ToArray())
            {
                destroying.Remove(d);
                if (d.target.destroyed) continue;
                d.target.destroyed = true;
                objects.Remove(d.target);
                Debug.Log("destroyed " + d.target.name);
            }
            SceneManagement.SceneManager.LoadPending();
        }

        static MonoBehaviour[] Scripts() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToArray();

        /// <summary>Runs a script's own method found by name; what it throws is printed and the frame goes on.</summary>
        internal static void Call(MonoBehaviour script, string name, params object[] args)
        {
            if (!script.gameObject.activeInHierarchy) return;
            var key = (script.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = script.GetType().GetMethod(name, Any);
            // A method whose parameter count differs from the arguments is skipped. So an
            // OnCollisionEnter declared without its Collision parameter never runs here, while
            // Unity calls that form too.
            if (method == null || method.GetParameters().Length != args.Length) return;
            try { method.Invoke(script, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + " in " + key.Item1.Name + "." + name + ": " + e.InnerException.Message); }
        }

        internal static void Advance(Routine r)
        {
            bool more = false;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Debug.Log(e.GetType().Name + " in a coroutine of " + r.owner.GetType().Name + ": " + e.Message); }
            if (!more) { routines.Remove(r); return; }
            r.frame = frame;
            r.wakeAt = Time.now + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale = 1;
    }

    public enum KeyCode { Space, X, LeftShift, LeftControl, J, Q, Return, Escape }

    /// <summary>What the host holds this frame: key and button names, and axis values.</summary>
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void Set(IEnumerable<string> names, Dictionary<string, float> values)
        {
            before = held;
            held = new HashSet<string>(names);
            axes = values;
        }

        public static bool GetKey(KeyCode key) => GetButton(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
        public static bool GetKeyUp(KeyCode key) => GetButtonUp(key.ToString());
        public static bool GetButton(string name) => held.Contains(name);
        public static bool GetButtonDown(string name) => held.Contains(name) && !before.Contains(name);
        public static bool GetButtonUp(string name) => !held.Contains(name) && before.Contains(name);
        /// <summary>
        /// This gives the typed value at once. Unity's GetAxis eases keyboard axes toward the value
        /// by their sensitivity and gravity settings.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
        public static float GetAxisRaw(string name) => GetAxis(name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool hasQuit;
        public static void Quit() => hasQuit = true;
    }
}
