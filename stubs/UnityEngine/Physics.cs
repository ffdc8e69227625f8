// Stand-in for the Unity engine: 2D bodies and box colliders. Bodies move by velocity and report
// contacts; there is no collision response.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal bool sleeping;
        internal Vector2? target;

        public Vector2 position { get => transform.position; set => transform.position = value; }
        public void MovePosition(Vector2 position) => target = position;
        public void Sleep() { velocity = Vector2.zero; sleeping = true; }
        public void WakeUp() => sleeping = false;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    // An axis-aligned box at the object's position.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Engine.Colliders(layerMask).FirstOrDefault(c =>
            {
                Vector2 center = c.transform.position;
                float dx = Math.Max(Math.Abs(point.x - center.x) - c.size.x / 2, 0);
                float dy = Math.Max(Math.Abs(point.y - center.y) - c.size.y / 2, 0);
                return dx * dx + dy * dy < radius * radius;
            });
    }
}
