// Stand-in for the Unity engine's player loop, with Time, Input, Screen, Debug and Gizmos: the host
// sets a scene up and plays frames of a frame time it chooses. Renders nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Scene
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double resumeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static double now;

        public static IReadOnlyList<GameObject> Objects => objects;

        internal static void Add(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        /// <summary>Empties the scene and sets time and input back to the start.</summary>
        public static void Clear()
        {
            objects.Clear();
            coroutines.Clear();
            touching.Clear();
            now = Time.time = 0;
            Input.mousePosition = new Vector3(0, 0, 0);
            Input.Clear();
        }

        /// <summary>Plays frames of frameTime seconds each.</summary>
        public static void Play(float frameTime, int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                Frame(frameTime);
            }
        }

        static void Frame(float frameTime)
        {
            now += frameTime;
            Time.deltaTime = frameTime;
            Time.time = (float)now;
            // A new component's Awake and Start both wait for the next frame here; Unity runs
            // Awake as soon as the component is added and Start before its first Update.
            Each(c => !c.awake, c => { c.awake = true; Send(c, "Awake"); });
            Each(c => !c.started, c => { c.started = true; Send(c, "Start"); });
            // FixedUpdate runs once a frame with the frame time here, unlike Unity's fixed
            // timestep, which may run it zero or several times in a frame.
            Each(c => c.started, c => Send(c, "FixedUpdate"));
            PhysicsStep(frameTime);
            Each(c => c.started, c => Send(c, "Update"));
            foreach (var coroutine in coroutines.ToArray())
            {
                var owner = coroutine.owner.gameObject;
                bool stopped = owner.destroyed || !owner.activeSelf;
                if (stopped || now + 1e-6 >= coroutine.resumeAt)
                {
                    coroutines.Remove(coroutine);
                    if (!stopped)
                    {
                        Resume(coroutine.owner, coroutine.routine);
                    }
                }
            }
            Each(c => c.started, c => Send(c, "LateUpdate"));
            Each(c => c.started, c => Send(c, "OnDrawGizmos"));
            objects.RemoveAll(o => o.destroyed);
            Input.Clear();
        }

        /// <summary>Runs the coroutine to its next yield and keeps it until its wait has passed.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        /// <summary>Moves each body by its velocity, then tells the objects that begin or stop
        /// overlapping.</summary>
        static void PhysicsStep(float frameTime)
        {
            foreach (var body in Active().Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                // Bodies pass through one another here and overlaps only send messages, where
                // Unity pushes colliding bodies apart.
                body.transform.position = body.transform.position + body.velocity * frameTime;
            }
            var colliders = Active().Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
            var overlapping = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    // Any two active colliders meet here, where Unity needs a Rigidbody on one of
                    // them.
                    if ((a.transform.position - b.transform.position).magnitude < a.radius + b.radius)
                    {
                        overlapping.Add((a, b));
                    }
                }
            }
            foreach (var (a, b) in overlapping.Except(touching).ToList())
            {
                bool trigger = a.isTrigger || b.isTrigger;
                SendAll(a.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision(b.gameObject));
                SendAll(b.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : new Collision(a.gameObject));
            }
            // No OnTriggerExit or OnCollisionStay is ever sent here, unlike Unity.
            foreach (var (a, b) in touching.Except(overlapping).Where(p => !p.Item1.isTrigger && !p.Item2.isTrigger).ToList())
            {
                SendAll(a.gameObject, "OnCollisionExit", new Collision(b.gameObject));
                SendAll(b.gameObject, "OnCollisionExit", new Collision(a.gameObject));
            }
            touching.Clear();
            touching.UnionWith(overlapping);
        }

        static List<GameObject> Active()
        {
            return objects.Where(o => o.activeSelf).ToList();
        }

        /// <summary>Calls the message on each component of an active object that passes the test.</summary>
        static void Each(System.Func<Component, bool> test, System.Action<Component> message)
        {
            foreach (var gameObject in Active())
            {
                foreach (var component in gameObject.components.ToList())
                {
                    if (gameObject.activeSelf && test(component))
                    {
                        message(component);
                    }
                }
            }
        }

        static void SendAll(GameObject gameObject, string message, object argument)
        {
            foreach (var component in gameObject.components.ToList())
            {
                if (gameObject.activeSelf)
                {
                    Send(component, message, argument);
                }
            }
        }

        static void Send(Component component, string message, params object[] arguments)
        {
            Method(component.GetType(), message)?.Invoke(component, arguments);
        }

        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        /// <summary>The instance method of that name, private ones included, or null.</summary>
        internal static MethodInfo Method(System.Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
            {
                method = methods[(type, name)] = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return method;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here; in Unity, Screen.width and height are read-only.
        /// </summary>
        public static int width = 800;
        public static int height = 600;
    }

    /// <summary>The host moves the mouse and presses and releases its buttons between frames.</summary>
    public static class Input
    {
        /// <summary>
        /// Settable by the host here; Unity's Input.mousePosition is read-only.
        /// </summary>
        public static Vector3 mousePosition;
        static readonly HashSet<int> down = new HashSet<int>();
        static readonly HashSet<int> up = new HashSet<int>();

        public static void PressMouseButton(int button)
        {
            down.Add(button);
        }

        public static void ReleaseMouseButton(int button)
        {
            up.Add(button);
        }

        /// <summary>True only in the frame in which the button went down.</summary>
        public static bool GetMouseButtonDown(int button)
        {
            return down.Contains(button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return up.Contains(button);
        }

        internal static void Clear()
        {
            down.Clear();
            up.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    /// <summary>Writes a line saying what it would draw.</summary>
    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            Debug.Log($"Gizmos: wire sphere at {center}, radius {radius}, {color}");
        }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Debug.Log($"Gizmos: line from {from} to {to}, {color}");
        }
    }
}
