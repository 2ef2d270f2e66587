// Stand-in for the Unity engine's physics, kept plain: a Rigidbody moved by its velocity with no
// gravity, and sphere colliders that the scene checks for overlaps each frame.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;

        /// <summary>Adds force / mass times the frame time to the velocity.</summary>
        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * (Time.deltaTime / mass);
        }
    }

    /// <summary>A sphere round the object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision
    {
        /// <summary>The other object.</summary>
        public GameObject gameObject { get; }

        internal Collision(GameObject other)
        {
            gameObject = other;
        }
    }
}
