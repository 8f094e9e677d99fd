// Stand-in for Unity's 2D physics (Unity engine): colliders and rigidbodies for trigger detection only; nothing moves by physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezeRotation = 4,
        FreezeAll = 7,
    }

    public enum RigidbodyType2D
    {
        Dynamic = 0,
        Kinematic = 1,
    }

    public sealed class Rigidbody2D : Component
    {
        public RigidbodyConstraints2D constraints { get; set; }
        public RigidbodyType2D bodyType { get; set; }
        public float gravityScale { get; set; } = 1f;
        /// <summary>When false, its colliders take no part in triggers.</summary>
        public bool simulated { get; set; } = true;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }

        /// <summary>The Rigidbody2D on this object or its nearest ancestor.</summary>
        public Rigidbody2D attachedRigidbody => m_gameObject.GetComponentInParent<Rigidbody2D>();

        /// <summary>World box (z from the position, zero depth).</summary>
        public abstract Bounds bounds { get; }

        /// <summary>
        /// The offset is added in world units, unscaled and unrotated, whereas Unity applies it in
        /// the collider's local space, so scale and rotation change it.
        /// </summary>
        internal Vector2 WorldCenter => (Vector2)transform.position + offset;
    }

    /// <summary>World box: centre = position + offset, size × lossyScale.</summary>
    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 c = WorldCenter;
                // Rotation is ignored and the box stays axis-aligned, whereas Unity's
                // BoxCollider2D turns with its transform.
                return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0f));
            }
        }
    }

    /// <summary>World circle: centre = position + offset, radius × the larger of lossyScale x, y.</summary>
    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            }
        }

        public override Bounds bounds
        {
            get
            {
                float r = WorldRadius;
                Vector2 c = WorldCenter;
                return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(2f * r, 2f * r, 0f));
            }
        }
    }

    /// <summary>
    /// Each frame, a pair of live, enabled colliders of which at least one has a Rigidbody2D and at
    /// least one is a trigger gets OnTriggerEnter2D (on every MonoBehaviour of both objects, each
    /// given the other collider) when they start to overlap, and OnTriggerExit2D when they stop.
    /// </summary>
    public static class Physics2D
    {
        private static HashSet<(Collider2D, Collider2D)> s_touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset()
        {
            s_touching.Clear();
        }

        internal static void Step()
        {
            var colliders = new List<Collider2D>();
            var bodies = new List<Rigidbody2D>();
            foreach (var c in PlayerLoop.s_colliders.ToArray())
            {
                if (c.m_destroyed || !c.m_enabled || !c.m_gameObject.IsLive)
                {
                    continue;
                }
                var body = c.attachedRigidbody;
                if (body != null && !body.simulated)
                {
                    continue;
                }
                colliders.Add(c);
                bodies.Add(body);
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            var enters = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if ((bodies[i] == null && bodies[j] == null) || (!a.isTrigger && !b.isTrigger))
                    {
                        continue;
                    }
                    if (bodies[i] != null && ReferenceEquals(bodies[i], bodies[j]))
                    {
                        continue;
                    }
                    if (!Overlap(a, b))
                    {
                        continue;
                    }
                    var key = a.m_id < b.m_id ? (a, b) : (b, a);
                    now.Add(key);
                    if (!s_touching.Contains(key))
                    {
                        enters.Add(key);
                    }
                }
            }
            var exits = new List<(Collider2D, Collider2D)>();
            foreach (var key in s_touching)
            {
                if (!now.Contains(key))
                {
                    exits.Add(key);
                }
            }
            s_touching = now;

            foreach (var (a, b) in enters)
            {
                Send(a, "OnTriggerEnter2D", b);
                Send(b, "OnTriggerEnter2D", a);
            }
            foreach (var (a, b) in exits)
            {
                Send(a, "OnTriggerExit2D", b);
                Send(b, "OnTriggerExit2D", a);
            }
        }

        private static void Send(Collider2D receiver, string message, Collider2D other)
        {
            if (receiver.m_gameObject == null || receiver.m_gameObject.m_destroyed)
            {
                return;
            }
            foreach (var c in receiver.m_gameObject.m_components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.m_destroyed)
                {
                    Messages.Send(mb, message, other, true);
                }
            }
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
            {
                float r = ca.WorldRadius + cb.WorldRadius;
                return (ca.WorldCenter - cb.WorldCenter).sqrMagnitude < r * r;
            }
            if (a is CircleCollider2D circle)
            {
                return BoxCircle(b.bounds, circle);
            }
            if (b is CircleCollider2D circle2)
            {
                return BoxCircle(a.bounds, circle2);
            }
            Bounds x = a.bounds, y = b.bounds;
            return Math.Abs(x.center.x - y.center.x) < x.extents.x + y.extents.x
                && Math.Abs(x.center.y - y.center.y) < x.extents.y + y.extents.y;
        }

        private static bool BoxCircle(Bounds box, CircleCollider2D circle)
        {
            Vector2 c = circle.WorldCenter;
            float px = Mathf.Clamp(c.x, box.min.x, box.max.x);
            float py = Mathf.Clamp(c.y, box.min.y, box.max.y);
            float r = circle.WorldRadius;
            return (new Vector2(px, py) - c).sqrMagnitude < r * r;
        }
    }
}
