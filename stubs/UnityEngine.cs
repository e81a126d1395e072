// Stand-in for the Unity engine, which can't run here: only the members that the scripts in src/
// call, doing their work for real, and Engine, the small surface through which a host builds
// scenes, runs frames and reads what is stored. Nothing is drawn and no physics is simulated.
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

        // Takes effect at the end of the frame, as in the engine.
        public static void Destroy(Object obj) => Engine.destroyed.Add(obj);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var prefab = (GameObject)original;
            // Only the name, tag, position and rotation are copied, with no components or
            // children, whereas Unity clones the whole object; the original must also be a
            // GameObject here.
            var copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        private bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Adding a RectTransform replaces the object's Transform, so it is added first.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            if (component is Transform newTransform)
            {
                components.Remove(transform);
                transform = newTransform;
            }
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            var receivers = GetComponents<MonoBehaviour>().Where(s => Engine.Method(s.GetType(), methodName) != null).ToList();
            if (receivers.Count == 0 && options == SendMessageOptions.RequireReceiver)
                Console.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
            foreach (var script in receivers)
                Engine.Call(script, methodName, value);
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.scene.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs at once up to the first yield; Engine.Frame resumes it.
        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, body = routine });

        public void StartCoroutine(string methodName, object value) =>
            StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, new[] { value }));
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        // Keeps the world position, as the engine does.
        public Transform parent
        {
            get => parentTransform;
            set { var world = position; parentTransform = value; position = world; }
        }

        // Parents move their children; rotation and scale of parents are not applied.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
    }

    public class RectTransform : Transform { }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Material : Object { }

    public class Sprite : Object { }

    // A box of the given size around the object.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal float? Distance(Ray ray)
        {
            float near = 0, far = float.MaxValue;
            for (int axis = 0; axis < 3; axis++)
            {
                float low = transform.position[axis] - size[axis] / 2, high = low + size[axis];
                float origin = ray.origin[axis], direction = ray.direction[axis];
                if (direction == 0)
                {
                    if (origin < low || origin > high) return null;
                    continue;
                }
                float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : null;
        }
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
    }

    // Looks along +z from its position, one world unit per screen unit.
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(transform.position + new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1 / direction.magnitude);
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            foreach (var collider in Engine.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()))
            {
                if (collider.Distance(ray) is float distance && distance <= maxDistance)
                {
                    maxDistance = distance;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, collider = collider };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float this[int index] => index == 0 ? x : index == 1 ? y : z;
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    // Held as Euler angles, each kept between 0 and 360.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => default;

        public static Quaternion Euler(Vector3 euler) =>
            new Quaternion { eulerAngles = new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)) };

        private static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        // The scene is replaced at the end of the frame.
        public static void LoadLevel(int index) => Engine.pendingScene = index.ToString();
    }

    // Kept for the life of the process.
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var value) && value is float f ? f : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    // The host sets these for the frames that the input lasts.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static string buttonDown;

        /// <summary>
        /// Only one button can be down at a time here, the one the host names, whereas Unity reads
        /// the configured input axes.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonName == buttonDown;
    }

    // What a host needs: it gives the scene builder, loads scenes and runs frames.
    public static class Engine
    {
        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal double resumeAt;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static string pendingScene;
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static double scaledTime;

        // Builds the scene of a build index or a name from new GameObjects.
        public static Action<string> SceneBuilder;

        public static IEnumerable<GameObject> Objects => scene;
        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.values;

        public static void Load(string sceneName)
        {
            scene.Clear();
            destroyed.Clear();
            routines.Clear();
            SceneBuilder(sceneName);
            StartScripts();
        }

        public static void Frame(float seconds)
        {
            StartScripts();
            // FixedUpdate runs once per frame here and not at all while timeScale is 0, whereas
            // Unity runs it zero or more times per frame on its own fixed timestep.
            Time.deltaTime = seconds * Time.timeScale;
            scaledTime += Time.deltaTime;
            if (Time.timeScale > 0) Broadcast("FixedUpdate");
            Broadcast("Update");
            foreach (var routine in routines.Where(r => r.resumeAt <= scaledTime + 1e-5).ToList())
                if (routines.Contains(routine)) Step(routine);
            foreach (var obj in destroyed.ToList())
            {
                if (obj is Component component) component.gameObject.components.Remove(component);
                else scene.RemoveAll(o => Within(o.transform, ((GameObject)obj).transform));
            }
            destroyed.Clear();
            // Coroutines stop here only when their script or object is destroyed; Unity also stops
            // them when the object is deactivated.
            routines.RemoveAll(r => !scene.Contains(r.owner.gameObject) || !r.owner.gameObject.components.Contains(r.owner));
            if (pendingScene != null)
            {
                var next = pendingScene;
                pendingScene = null;
                Load(next);
            }
        }

        private static bool Within(Transform transform, Transform root) =>
            transform != null && (transform == root || Within(transform.parent, root));

        // Awake, then Start, once for each enabled script whose object is active.
        private static void StartScripts()
        {
            List<MonoBehaviour> fresh;
            // Awake and Start run back to back, and only for enabled scripts, whereas Unity calls
            // Awake for disabled scripts on active objects too and defers Start until just before
            // the script's first Update; the loop repeats so scripts on objects activated during
            // Start also get started.
            while ((fresh = ActiveScripts().Where(s => !s.started).ToList()).Count > 0)
            {
                fresh.ForEach(s => s.started = true);
                fresh.ForEach(s => Call(s, "Awake"));
                fresh.ForEach(s => Call(s, "Start"));
            }
        }

        private static IEnumerable<MonoBehaviour> ActiveScripts() =>
            scene.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled);

        private static void Broadcast(string methodName)
        {
            foreach (var script in ActiveScripts().Where(s => s.started).ToList())
                if (script.enabled && script.gameObject.activeInHierarchy && scene.Contains(script.gameObject))
                    Call(script, methodName);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method;
        }

        // As in the engine, an exception in a script is logged and the game goes on.
        internal static void Call(MonoBehaviour script, string methodName, object value = null)
        {
            var method = Method(script.GetType(), methodName);
            try
            {
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        internal static void Step(Routine routine)
        {
            routines.Remove(routine);
            try
            {
                if (!routine.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return;
            }
            // Any yielded value other than WaitForSeconds, a nested coroutine included, only
            // resumes on the next frame, whereas Unity waits for a nested coroutine to finish.
            routine.resumeAt = scaledTime + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(routine);
        }
    }
}
