// Stand-in for the Unity engine (namespace UnityEngine): only what the game's scripts call, plus
// Engine, the host's side. Unity is not rebuilt: nothing is rendered, no physics is simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: it runs the frames, and clears the world when a scene is left.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(Behaviour owner, IEnumerator routine)> coroutines = new List<(Behaviour, IEnumerator)>();

        /// <summary>
        /// Unity calls Awake as soon as a component is added to an active object, and may run
        /// FixedUpdate zero or several times a frame. This stub wakes behaviours during the next
        /// Frame and runs FixedUpdate exactly once per frame.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<Behaviour>().ToList();
            foreach (var behaviour in behaviours)
            {
                if (!behaviour.awake && behaviour.Live)
                {
                    behaviour.awake = true;
                    behaviour.Wake();
                }
            }
            foreach (var behaviour in behaviours)
            {
                if (!behaviour.started && behaviour.Live)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (var method in new[] { "FixedUpdate", "Update" })
            {
                foreach (var behaviour in behaviours)
                {
                    if (behaviour.started && behaviour.Live)
                        behaviour.Send(method);
                }
            }
            foreach (var behaviour in behaviours)
            {
                if (behaviour.Live)
                    behaviour.Tick();
            }
            foreach (var coroutine in coroutines.ToList())
            {
                // Here a coroutine is dropped as soon as its behaviour is disabled, whereas Unity
                // keeps it running until the object is deactivated or destroyed.
                if (!coroutine.owner.Live || !coroutine.routine.MoveNext())
                    coroutines.Remove(coroutine);
            }
        }

        public static void Clear()
        {
            foreach (var gameObject in objects.ToList())
                Object.Destroy(gameObject);
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        /// <summary>
        /// Destruction takes effect at once here; Unity delays it until the current frame's updates
        /// are done.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            Engine.objects.Remove(obj as GameObject);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.components = original.components.Select(component => component.CopyTo(copy)).ToList();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform
        {
            get { return GetComponent<Transform>(); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Calls the named method, private too, on each of this object's MonoBehaviours that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Unity logs an error when no MonoBehaviour has the method; this stub then does
            // nothing.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Send(methodName, value);
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.activeSelf && o.CompareTag(tag)).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awake, started;

        internal bool Live
        {
            get { return enabled && gameObject && gameObject.activeSelf; }
        }

        internal virtual void Wake()
        {
            Send("Awake");
        }

        internal virtual void Tick()
        {
        }

        /// <summary>
        /// Finds the method by name, public or private, as Unity finds its messages.
        /// </summary>
        internal void Send(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield; each frame resumes it until it ends.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.coroutines.Add((this, routine));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return $"({x}, {y}, {z})";
        }
    }

    /// <summary>
    /// Keeps the Euler angles it was made from; no rotation is computed.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    /// <summary>
    /// Keeps its components as given; the renderer clamps them to 0..1.
    /// </summary>
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return $"RGBA({r}, {g}, {b}, {a})";
        }
    }

    public class Input
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// An axis that was never set gives 0 here, whereas Unity throws for an axis missing from
        /// its input settings.
        /// </summary>
        public static float GetAxisRaw(string axisName)
        {
            return axes.GetValueOrDefault(axisName);
        }

        /// <summary>
        /// The host's side: what the device gives for that axis until it is set again.
        /// </summary>
        public static void SetAxisRaw(string axisName, float value)
        {
            axes[axisName] = value;
        }
    }

    public class Time
    {
        public static float deltaTime;
    }

    public class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Random
    {
        static System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }

    /// <summary>
    /// Records what was asked, for the host: nothing quits and no browser is opened here.
    /// </summary>
    public class Application
    {
        public static bool quitRequested;
        public static string openedURL;

        public static void Quit()
        {
            quitRequested = true;
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
        }
    }

    /// <summary>
    /// Keeps the state last played and its bools; no clip is animated.
    /// </summary>
    public class Animator : Component
    {
        public string state;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName)
        {
            state = stateName;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.GetValueOrDefault(name);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Component
    {
        public float volume = 1;
    }
}
