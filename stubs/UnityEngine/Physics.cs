// Stand-in for the Unity engine (not Unity's code): plain 2D physics, no physics engine.
// Bodies gain gravity and move, solid boxes stop a falling body on their top, overlapping boxes
// send trigger messages, and rays find the boxes that they enter.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public sealed class Rigidbody2D : Component {
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1f;
    }

    public abstract class Collider2D : Component {
        public bool isTrigger;
        internal abstract Vector2 min { get; }
        internal abstract Vector2 max { get; }

        public bool OverlapPoint(Vector2 point) {
            return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
        }

        internal bool Overlaps(Collider2D other) {
            return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y;
        }
    }

    /// <summary>Its box is the position plus offset, size wide and high.</summary>
    public sealed class BoxCollider2D : Collider2D {
        public Vector2 size = Vector2.one;
        public Vector2 offset;
        internal override Vector2 min => (Vector2)transform.position + offset - size / 2;
        internal override Vector2 max => (Vector2)transform.position + offset + size / 2;
    }

    /// <summary>Named by a script's empty handler; no collision message is sent.</summary>
    public sealed class Collision2D { }

    public struct RaycastHit2D {
        public Collider2D collider;
        public float distance;
    }

    public static class Physics2D {
        private const float gravity = -9.81f;
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Each box that the ray enters within distance, nearest first; one it starts inside counts at 0.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance) {
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D box in Object.FindObjectsOfType<Collider2D>()) {
                float enter = 0, leave = distance;
                if (Slab(origin.x, direction.x, box.min.x, box.max.x, ref enter, ref leave)
                    && Slab(origin.y, direction.y, box.min.y, box.max.y, ref enter, ref leave) && leave > 0) {
                    hits.Add(new RaycastHit2D { collider = box, distance = enter });
                }
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        private static bool Slab(float origin, float direction, float low, float high, ref float enter, ref float leave) {
            if (direction == 0) {
                return origin >= low && origin <= high;
            }
            float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
            enter = Math.Max(enter, Math.Min(t1, t2));
            leave = Math.Min(leave, Math.Max(t1, t2));
            return enter <= leave;
        }

        /// <summary>One step: bodies move, land on solid boxes and gain gravity; then trigger messages.</summary>
        internal static void Simulate(float step) {
            Collider2D[] boxes = Object.FindObjectsOfType<Collider2D>();
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) {
                Collider2D box = body.GetComponent<Collider2D>();
                bool falls = !body.isKinematic && box && !box.isTrigger && body.velocity.y < 0;
                float bottom = box ? box.min.y : 0;
                body.transform.position += (Vector3)(body.velocity * step);
                if (falls) {
                    foreach (Collider2D floor in boxes) {
                        if (floor.gameObject != body.gameObject && !floor.isTrigger && bottom >= floor.max.y - 1e-4f
                            && box.min.y < floor.max.y && box.min.x < floor.max.x && floor.min.x < box.max.x) {
                            body.transform.position += new Vector3(0, floor.max.y - box.min.y);
                            body.velocity.y = 0;
                        }
                    }
                }
                if (!body.isKinematic) {
                    body.velocity.y += gravity * body.gravityScale * step;
                }
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Length; i++) {
                for (int j = i + 1; j < boxes.Length; j++) {
                    Collider2D a = boxes[i], b = boxes[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b)) {
                        string message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                        now.Add((a, b));
                        Engine.Send(a.gameObject, message, b);
                        Engine.Send(b.gameObject, message, a);
                    }
                }
            }
            touching = now;
        }
    }
}
