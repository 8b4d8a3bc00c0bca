// Stand-in for the Unity engine, which can't be had here: only the members the game's scripts call,
// plus Engine, the scene list and frame loop that the example program drives in the engine's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Takes effect at the end of the frame. The scripts destroy only GameObjects.</summary>
        public static void Destroy(Object obj)
        {
            // A component passed here throws InvalidCastException, unlike Unity, which destroys
            // the component alone.
            Engine.doomed.Add((GameObject)obj);
        }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            // Only the flag changes here, while Unity also sends OnEnable or OnDisable and stops
            // the object's coroutines.
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake at once on a script added to an active object, but this stub never
            // does; only Engine calls Awake, at scene load.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the parameterless method of that name on each script of this object.</summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                received |= Engine.Call(script, methodName);
            }
            if (!received)
            {
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.active);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName)
        {
            gameObject.SendMessage(methodName);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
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

    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class Renderer : Component
    {
        private Material assigned, instance;

        /// <summary>The getter hands out this renderer's own copy, named "(Instance)" as Unity names it.</summary>
        public Material material
        {
            get { return instance ?? (instance = new Material(assigned.name + " (Instance)")); }
            set { assigned = value; instance = null; }
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>Set by the scene: per trigger, the clip's animation events (seconds after its start, method).</summary>
        public readonly Dictionary<string, (float time, string method)[]> clips = new Dictionary<string, (float time, string method)[]>();
        private readonly HashSet<string> played = new HashSet<string>();

        public bool Played(string trigger)
        {
            return played.Contains(trigger);
        }

        /// <summary>An enabled animator plays a trigger's clip once; later calls are ignored.</summary>
        public void SetTrigger(string name)
        {
            // Each trigger plays at most once per animator here, while Unity fires the same
            // trigger again on every later call.
            if (!enabled || !played.Add(name))
            {
                return;
            }
            Console.WriteLine(gameObject.name + ": " + name);
            if (clips.TryGetValue(name, out var events))
            {
                Engine.StartRoutine(this, Play(events));
            }
        }

        private IEnumerator Play((float time, string method)[] events)
        {
            double start = Engine.now;
            foreach (var animationEvent in events)
            {
                yield return new WaitForSeconds((float)(start + animationEvent.time - Engine.now));
                SendMessage(animationEvent.method);
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public int plays;

        public void Play()
        {
            plays++;
            Console.WriteLine("sound: " + gameObject.name);
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// With no object tagged MainCamera, this throws, unlike Unity, which gives null.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

        /// <summary>A screen pixel is a world unit: the ray starts at the camera's z and runs along +z.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray { origin = new Vector3(position.x, position.y, transform.position.z) };
        }
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public class BoxCollider : Component
    {
        public Vector3 size;
    }

    public static class Physics
    {
        /// <summary>Hits the nearest active box, centred on its transform, whose x/y extent holds the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            BoxCollider box = Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<BoxCollider>())
                .Where(c => c != null && c.transform.position.z >= ray.origin.z
                    && Math.Abs(ray.origin.x - c.transform.position.x) <= c.size.x / 2
                    && Math.Abs(ray.origin.y - c.transform.position.y) <= c.size.y / 2)
                .OrderBy(c => c.transform.position.z).FirstOrDefault();
            hit = new RaycastHit { transform = box?.transform };
            return box != null;
        }
    }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector3 position;
    }

    public static class Input
    {
        private static Touch[] current = new Touch[0];
        private static Vector3 last;

        /// <summary>Set by the example before it runs the frame that carries them.</summary>
        public static Touch[] touches
        {
            get { return current; }
            set { current = value; if (value.Length > 0) last = value[0].position; }
        }

        public static int touchCount => current.Length;

        public static Touch GetTouch(int index)
        {
            return current[index];
        }

        /// <summary>Follows the first touch, as on a phone.</summary>
        public static Vector3 mousePosition => last;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            // The URL is only printed; nothing is opened.
            Console.WriteLine("open: " + url);
        }
    }

    /// <summary>The keys live in PlayerPrefs.txt in the working directory, one "key=value" a line.</summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, int> keys;

        private static Dictionary<string, int> Keys => keys ?? (keys = File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>());

        public static void SetInt(string key, int value)
        {
            Keys[key] = value;
        }

        public static int GetInt(string key)
        {
            return Keys.TryGetValue(key, out int value) ? value : 0;
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Keys.Select(k => k.Key + "=" + k.Value));
        }

        /// <summary>The file is read again at the next use.</summary>
        internal static void Forget()
        {
            keys = null;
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

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>Equal when less than 1e-5 apart, as in Unity.</summary>
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        /// <summary>Lands exactly on target once it is within reach.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 way = target - current;
            float length = way.magnitude;
            return length <= maxDistanceDelta || length == 0 ? target : current + way * (maxDistanceDelta / length);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    /// <summary>
    /// The engine's own part: the scenes by build index and the frame loop. The example program calls it.
    /// </summary>
    public static class Engine
    {
        private class Routine
        {
            public Component owner;
            public IEnumerator body;
            public int frame;
            public double due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static Action[] scenes;
        private static int frame;
        internal static double now;
        internal static int loading = -1, activeScene;

        /// <summary>Starts afresh with these scene builders, by build index; each makes its scene's objects.</summary>
        public static void Start(params Action[] sceneBuilders)
        {
            scenes = sceneBuilders;
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            frame = 0;
            now = 0;
            loading = -1;
            Input.touches = new Touch[0];
            PlayerPrefs.Forget();
        }

        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds;
            now += seconds;
            frame++;
            if (loading >= 0)
            {
                foreach (GameObject o in objects.ToList())
                {
                    Remove(o);
                }
                activeScene = loading;
                loading = -1;
                scenes[activeScene]();
                foreach (MonoBehaviour script in Scripts())
                {
                    // Awake reaches every script of the new scene, whether its object is active or
                    // not, whereas Unity skips inactive objects.
                    Call(script, "Awake");
                }
            }
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour script in scripts)
            {
                if (Live(script) && !script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (Live(script) && script.started)
                {
                    Call(script, "Update");
                }
            }
            foreach (Routine routine in routines.ToList())
            {
                if (routine.frame < frame && now + 1e-4 >= routine.due && routines.Contains(routine))
                {
                    Step(routine);
                }
            }
            foreach (GameObject o in doomed.ToList())
            {
                Remove(o);
            }
            doomed.Clear();
        }

        private static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        private static bool Live(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.activeSelf;
        }

        /// <summary>OnDestroy goes to the object's scripts, their routines stop, the object leaves the scene.</summary>
        private static void Remove(GameObject o)
        {
            if (!objects.Remove(o))
            {
                return;
            }
            foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>())
            {
                Call(script, "OnDestroy");
            }
            o.destroyed = true;
            o.components.ForEach(c => c.destroyed = true);
            routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, o));
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(type, name)] = method;
            }
            return method;
        }

        internal static bool Call(MonoBehaviour script, string name)
        {
            MethodInfo method = Method(script.GetType(), name);
            method?.Invoke(script, null);
            return method != null;
        }

        internal static void StartRoutine(Component owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        /// <summary>WaitForSeconds resumes in the first frame at which its time has passed; null, next frame.</summary>
        private static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.due = now + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The scene is loaded at the start of the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.loading = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.activeScene };
        }
    }
}
