// Stand-in for the Unity engine, not Unity itself: scene objects, components and the player loop,
// run in memory. The Engine class is the host's part of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's part of the stand-in, what Unity's player loop does: it starts the scene, runs
    /// frames, and holds the callbacks that the SDK stand-ins post to the next frame.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool started;
        static List<Action> posted = new List<Action>();
        static readonly List<Routine> routines = new List<Routine>();

        /// <summary>
        /// Awake for every component of every active object.
        /// </summary>
        public static void StartScene()
        {
            started = true;
            foreach (GameObject go in objects.ToArray())
            {
                go.Wake();
            }
        }

        /// <summary>
        /// One frame of dt seconds: the callbacks posted before it, Start for components that have
        /// not started, Update for every active one, then the coroutines that are due.
        /// </summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            List<Action> calls = posted;
            posted = new List<Action>();
            foreach (Action call in calls)
            {
                call();
            }
            MonoBehaviour[] live = ActiveScripts();
            foreach (MonoBehaviour b in live.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            foreach (MonoBehaviour b in live.Where(b => b.gameObject.activeInHierarchy))
            {
                Call(b, "Update", null);
            }
            foreach (Routine r in routines.ToArray().Where(r => Time.time >= r.resumeAt))
            {
                r.Step();
            }
        }

        /// <summary>
        /// Runs the call at the start of the next frame.
        /// </summary>
        public static void Post(Action call)
        {
            posted.Add(call);
        }

        /// <summary>
        /// Tells every active script that the app got or lost focus, as the phone does.
        /// </summary>
        public static void Focus(bool focus)
        {
            foreach (MonoBehaviour b in ActiveScripts())
            {
                Call(b, "OnApplicationFocus", focus);
            }
        }

        static MonoBehaviour[] ActiveScripts()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        /// <summary>
        /// Takes an object out of the scene, to serve as a prefab for Instantiate.
        /// </summary>
        public static void Prefab(GameObject go)
        {
            objects.Remove(go);
        }

        /// <summary>
        /// Empties the scene, the posted callbacks, the coroutines and the clock.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            posted.Clear();
            routines.Clear();
            started = false;
            Time.time = 0;
            Time.timeScale = 1;
        }

        /// <summary>
        /// Calls a method by name, private ones too, with the argument if it takes one. An exception
        /// is printed and the frame goes on, as in Unity.
        /// </summary>
        internal static bool Call(object target, string method, object argument)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
            return true;
        }

        internal static void StartRoutine(IEnumerator body)
        {
            Routine r = new Routine { body = body };
            routines.Add(r);
            r.Step();
        }

        class Routine
        {
            public IEnumerator body;
            public float resumeAt;

            public void Step()
            {
                if (!body.MoveNext())
                {
                    routines.Remove(this);
                    return;
                }
                WaitForSeconds wait = body.Current as WaitForSeconds;
                resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
            }
        }
    }

    public class GameObject
    {
        public string name;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// A new active object in the scene. Given RectTransform, its transform is a RectTransform.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (Type type in components.Where(t => t != typeof(RectTransform)))
            {
                Attach((Component)Activator.CreateInstance(type));
            }
            Engine.objects.Add(this);
            Wake();
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Wake();
            return c;
        }

        /// <summary>
        /// Calls the method on every script of this object, private ones too.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                received |= Engine.Call(b, methodName, value);
            }
            if (!received)
            {
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        /// <summary>
        /// Awake, once, for the scripts of this object and its children, when the scene runs and
        /// they are active.
        /// </summary>
        internal void Wake()
        {
            if (!Engine.started || !activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => !b.awake).ToArray())
            {
                b.awake = true;
                Engine.Call(b, "Awake", null);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Wake();
            }
        }

        internal void Destroy()
        {
            activeSelf = false;
            Engine.objects.Remove(this);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public int GetSiblingIndex()
        {
            return parent == null ? 0 : parent.children.IndexOf(this);
        }

        /// <summary>
        /// An index past the end puts the object last, drawn on top of its siblings.
        /// </summary>
        public void SetSiblingIndex(int index)
        {
            if (parent == null)
            {
                return;
            }
            parent.children.Remove(this);
            parent.children.Insert(Math.Min(index, parent.children.Count), this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake;
        internal bool started;

        /// <summary>
        /// Runs the coroutine to its first yield now, then on from frame to frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(routine);
        }

        /// <summary>
        /// A copy of the object and its components, made active at the position.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component clone = c.Clone();
                if (clone is MonoBehaviour b)
                {
                    b.awake = false;
                    b.started = false;
                }
                copy.Attach(clone);
            }
            copy.Wake();
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            obj.Destroy();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
