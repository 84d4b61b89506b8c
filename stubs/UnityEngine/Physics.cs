// Stand-in for Unity's 2D and 3D colliders and Physics2D: axis-aligned boxes in world units, a
// point test for raycasts and the pointer, and 2D trigger messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual (Vector3 min, Vector3 max) Box => (transform.position, transform.position);
        internal bool Live => enabled && this && gameObject.activeInHierarchy;
        internal bool Holds(Vector3 p)
        {
            var (min, max) = Box;
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;
        }
        internal static (Vector3, Vector3) BoxOf(Transform t, Vector3 offset, Vector3 size)
        {
            var s = t.lossyScale;
            var c = t.position + Vector3.Scale(offset, s);
            // Depth is always zero here and Holds never tests z, so every box is a flat rectangle
            // in x and y, unlike Unity's 3D BoxCollider, whose bounds have depth.
            var half = new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), 0) * 0.5f;
            return (c - half, c + half);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
        internal override (Vector3 min, Vector3 max) Box => BoxOf(transform, center, size);
    }

    public class Collider2D : Collider
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public Vector2 offset;
        internal override (Vector3 min, Vector3 max) Box => BoxOf(transform, offset, size);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) => hit.collider;
    }

    public static class Physics2D
    {
        // Every raycast here is a point test: the front-most 2D collider holding the origin.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = (Collider2D)Pick(origin, false), point = origin };

        // The front-most (lowest z; the later one on a tie) live collider holding the point.
        internal static Collider Pick(Vector3 point, bool any3D)
        {
            Collider best = null;
            foreach (var c in Host.components.OfType<Collider>().ToList())
            {
                if (!c.Live || !c.Holds(point) || (!any3D && !(c is Collider2D))) continue;
                if (best == null || c.transform.position.z <= best.transform.position.z) best = c;
            }
            return best;
        }

        internal static void Triggers(HashSet<(Collider2D, Collider2D)> touching)
        {
            var live = Host.components.OfType<Collider2D>().Where(c => c.Live).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    var (a, b) = (live[i], live[j]);
                    // Only isTrigger is checked here, while Unity also needs a Rigidbody2D on one
                    // of the two colliders before it sends trigger messages.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    var (amin, amax) = a.Box;
                    var (bmin, bmax) = b.Box;
                    if (amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y) now.Add((a, b));
                }
            foreach (var (a, b) in now)
            {
                var msg = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Host.Send(a.gameObject, msg, b);
                Host.Send(b.gameObject, msg, a);
            }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
            {
                if (a) Host.Send(a.gameObject, "OnTriggerExit2D", b);
                if (b) Host.Send(b.gameObject, "OnTriggerExit2D", a);
            }
            touching.Clear();
            touching.UnionWith(now);
        }
    }
}
