// Stand-in for the Unity engine: 2D colliders, bodies and the area query. Nothing is moved by
// physics here: the host moves the hero and delivers contacts.
using System;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        protected abstract Vector2 LocalSize { get; }

        public Bounds bounds
        {
            get
            {
                var scale = transform.lossyScale;
                var size = new Vector3(Math.Abs(LocalSize.x * scale.x), Math.Abs(LocalSize.y * scale.y), 0);
                return new Bounds(transform.TransformPoint(offset), size);
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        protected override Vector2 LocalSize => size;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        protected override Vector2 LocalSize => new Vector2(radius * 2, radius * 2);
    }

    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public RigidbodyType2D bodyType { get; set; }
        public bool freezeRotation { get; set; }
        public float mass { get; set; } = 1;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : 0.02f);
    }

    /// <summary>What a contact between two solid colliders tells each side about the other.</summary>
    public class Collision2D
    {
        public Collision2D(Collider2D other) { collider = other; }
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Rigidbody2D rigidbody => collider.GetComponent<Rigidbody2D>();
    }

    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);

        /// <summary>An active collider on a layer in the mask whose bounds overlap the box between the corners.</summary>
        public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask = -1)
        {
            float left = Math.Min(pointA.x, pointB.x), right = Math.Max(pointA.x, pointB.x);
            float bottom = Math.Min(pointA.y, pointB.y), top = Math.Max(pointA.y, pointB.y);
            return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0)
                .FirstOrDefault(c => c.bounds is var b && b.min.x <= right && b.max.x >= left && b.min.y <= top && b.max.y >= bottom);
        }
    }
}
