// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, messages, coroutines
// and the host's frame loop (Engine), which example/ and tests/ drive in Unity's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        // Scene loads here destroy nothing, so every object already outlives them.
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        public string name;
        // Every object carries a RectTransform (a Transform that also has a size), so UI lookups work.
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            if (transform is T t) return t;
            return (T)Add(typeof(T));
        }

        Component Add(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.type.IsInstanceOfType)) Add(r.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Wake();
            return c;
        }

        public T GetComponent<T>() => new Component[] { transform }.Concat(components).OfType<T>().FirstOrDefault();

        // Awake runs once, when the component is added to an active object or its object becomes active.
        void Wake()
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.ToArray())
                if (!c.awoken) { c.awoken = true; Engine.Send(c, "Awake"); }
            foreach (var child in transform.children.ToArray()) child.gameObject.Wake();
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var c in components.ToArray()) received |= Engine.Send(c, methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPosition;
        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // No rotation or scale here: a local point is the position plus the point.
        public Vector3 TransformPoint(Vector3 position) => this.position + position;

        public void SetParent(Transform parent)
        {
            var world = position;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            position = world;
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var name in path.Split('/'))
                t = t?.children.FirstOrDefault(c => c.gameObject.name == name);
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        // The pivot is the middle: the rect is centred on the position.
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine);
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    public class SerializeField : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public class ExecuteInEditMode : Attribute { }
    public class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    // The host's part: runs frames, coroutines and messages the way Unity's player loop does.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly Stopwatch clock = Stopwatch.StartNew();
        internal static bool quit;
        static int frame;

        class Routine
        {
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public int frame;
        }

        // One frame: Start of not-yet-started active components, Update of active ones, then coroutines.
        public static void Frame()
        {
            frame++;
            foreach (var c in Components())
                if (!c.started && c.gameObject.activeInHierarchy) { c.started = true; Send(c, "Start"); }
            foreach (var c in Components())
                if (c.started && c.gameObject.activeInHierarchy) Send(c, "Update");
            foreach (var r in routines.ToArray())
                if (r.frame != frame && !(r.wait is CustomYieldInstruction y && y.keepWaiting) && !Step(r)) routines.Remove(r);
        }

        // Runs frames (about 60 a second) until the time has passed or Application.Quit was called.
        public static void Run(double seconds)
        {
            var end = clock.Elapsed.TotalSeconds + seconds;
            while (!quit && clock.Elapsed.TotalSeconds < end)
            {
                Frame();
                Thread.Sleep(16);
            }
        }

        // Forgets every object, coroutine, the quit flag and the active scene; restarts the clock and
        // restores the default log handler (a fresh start for tests).
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            quit = false;
            frame = 0;
            clock.Restart();
            SceneManagement.SceneManager.active = null;
            Debug.logger.logHandler = Debug.defaultHandler;
        }

        internal static IEnumerable<Component> Components() => objects.ToArray().SelectMany(g => g.components.ToArray()).ToArray();

        // Calls the method by name (public or not) with no argument or the one value; false if none.
        internal static bool Send(object target, string name, object value = null)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                if (m == null) continue;
                try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                return true;
            }
            return false;
        }

        // Runs the coroutine to its first yield now; the frames carry it on.
        internal static void StartCoroutine(IEnumerator routine)
        {
            var r = new Routine();
            r.stack.Push(routine);
            if (Step(r)) routines.Add(r);
        }

        // Advances to the next yield, entering a yielded IEnumerator; false when the coroutine ends.
        static bool Step(Routine r)
        {
            r.frame = frame;
            try
            {
                while (r.stack.Count > 0)
                {
                    var e = r.stack.Peek();
                    if (!e.MoveNext()) { r.stack.Pop(); continue; }
                    if (e.Current is IEnumerator inner) { r.stack.Push(inner); continue; }
                    r.wait = e.Current;
                    return true;
                }
            }
            catch (Exception e) { Debug.LogException(e); }
            return false;
        }
    }
}
