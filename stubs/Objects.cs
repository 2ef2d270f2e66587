// Stand-in for the Unity engine's objects: GameObject, its components, MonoBehaviour with its
// coroutines, Transform and Camera. Plain, for running src/ without the engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>The first one on an active object in the scene, or null.</summary>
        public static T FindObjectOfType<T>()
        {
            return Scene.Objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        /// <summary>An active copy of the original with copies of its components, which wakes and
        /// starts in the next frame.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.awake = clone.started = false;
                copy.Attach(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>The object leaves the scene at the end of the frame.</summary>
        public static void Destroy(GameObject gameObject)
        {
            gameObject.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        /// <summary>A new object is in the scene at once.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>Like the engine, refuses a type that is neither a component nor an interface.</summary>
        public T GetComponent<T>()
        {
            if (!typeof(T).IsInterface && !typeof(Component).IsAssignableFrom(typeof(T)))
            {
                throw new System.ArgumentException(typeof(T).Name + " is not a component type");
            }
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool awake, started;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the named IEnumerator method up to its first yield; the scene resumes it.</summary>
        public void StartCoroutine(string methodName)
        {
            Scene.Resume(this, (IEnumerator)Scene.Method(GetType(), methodName).Invoke(this, null));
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

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>Turns by Euler angles in degrees, in the object's own space.</summary>
        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void Rotate(float x, float y, float z)
        {
            Rotate(new Vector3(x, y, z));
        }

        /// <summary>Moves in the object's own space.</summary>
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;

        /// <summary>The active camera on an object tagged "MainCamera".</summary>
        public static Camera main => Scene.Objects.Where(o => o.activeSelf && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Pixel x and y, and z as the distance along the camera's forward, to a world point.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            float halfHeight = orthographic ? orthographicSize : screen.z * (float)System.Math.Tan(fieldOfView * System.Math.PI / 360);
            float halfWidth = halfHeight * Screen.width / Screen.height;
            var local = new Vector3((screen.x / Screen.width * 2 - 1) * halfWidth, (screen.y / Screen.height * 2 - 1) * halfHeight, screen.z);
            return transform.position + transform.rotation * local;
        }
    }
}
