// Stand-in for Unity, written for this project: colliders as boxes, raycasts and bodies. No physics
// engine: a body moves only when code moves it, and the host places it where Unity's would.
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force }

    internal struct Box
    {
        public Vector2 min, max;

        public bool Overlaps(Box o) { return min.x <= o.max.x && o.min.x <= max.x && min.y <= o.max.y && o.min.y <= max.y; }
        public bool Contains(Vector2 p) { return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y; }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        protected abstract Vector2 Extent { get; }

        /// <summary>The world box: size times |scale| around position + offset.</summary>
        internal Box Box
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 half = new Vector2(Extent.x * System.Math.Abs(s.x), Extent.y * System.Math.Abs(s.y)) / 2;
                Vector2 centre = (Vector2)transform.position + offset;
                return new Box { min = centre - half, max = centre + half };
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        protected override Vector2 Extent { get { return size; } }
    }

    /// <summary>
    /// Treated as a plain box, without the rounded ends of Unity's capsule.
    /// </summary>
    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        protected override Vector2 Extent { get { return size; } }
    }

    public class Collision2D
    {
        public Collision2D(Collider2D other) { collider = other; }
        public Collider2D collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public float gravityScale = 1;
        public float mass = 1;
        public bool freezeRotation;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force / mass * Time.fixedDeltaTime;
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        /// <summary>The nearest collider whose box the segment crosses, skipping those that hold the origin.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D { distance = float.MaxValue };
            // layerMask is ignored here; Unity hits only colliders on the masked layers.
            foreach (Collider2D c in Engine.SceneComponents().OfType<Collider2D>().Where(c => c.enabled))
            {
                Box box = c.Box;
                // A box holding the origin is skipped here, while by default Unity hits such a
                // collider at distance zero.
                if (box.Contains(origin)) continue;
                // direction is not normalized, so enter and distance count in lengths of
                // direction; Unity normalizes it and measures in world units.
                float enter = 0, exit = distance;
                if (!Slab(origin.x, direction.x, box.min.x, box.max.x, ref enter, ref exit)) continue;
                if (!Slab(origin.y, direction.y, box.min.y, box.max.y, ref enter, ref exit)) continue;
                if (enter < hit.distance) hit = new RaycastHit2D { collider = c, distance = enter };
            }
            return hit;
        }

        static bool Slab(float o, float d, float min, float max, ref float enter, ref float exit)
        {
            if (d == 0) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            enter = System.Math.Max(enter, System.Math.Min(t1, t2));
            exit = System.Math.Min(exit, System.Math.Max(t1, t2));
            return enter <= exit;
        }
    }
}
