// Stand-in for the Unity engine's 2D physics, boxes only: bodies fall and move by their velocity,
// are pushed out of solid colliders along the shallower axis, and touching pairs get the
// Enter and Exit messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        private static readonly HashSet<int> ignored = new HashSet<int>();
        private static Dictionary<long, Collider2D[]> touching = new Dictionary<long, Collider2D[]>();
        private const float Contact = 0.01f;

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) ignored.Add(LayerPair(layer1, layer2));
            else ignored.Remove(LayerPair(layer1, layer2));
        }

        // One key for a pair of layers, whichever order they come in.
        private static int LayerPair(int layer1, int layer2)
        {
            return System.Math.Min(layer1, layer2) * 32 + System.Math.Max(layer1, layer2);
        }

        private static bool Ignored(Collider2D a, Collider2D b)
        {
            return ignored.Contains(LayerPair(a.gameObject.layer, b.gameObject.layer));
        }

        // The first active collider on a mask layer touching the box between the two corners.
        public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask)
        {
            Vector2 centre = (pointA + pointB) * 0.5f;
            Vector2 half = new Vector2(Mathf.Abs(pointA.x - pointB.x) / 2, Mathf.Abs(pointA.y - pointB.y) / 2);
            foreach (BoxCollider2D c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector2 o = Overlap(Centre(c), Half(c), centre, half);
                if (o.x >= 0 && o.y >= 0) return c;
            }
            return null;
        }

        internal static void Reset()
        {
            gravity = new Vector2(0, -9.81f);
            ignored.Clear();
            touching.Clear();
        }

        private static List<BoxCollider2D> Colliders()
        {
            return Engine.Scene().SelectMany(g => g.components).OfType<BoxCollider2D>().Where(c => c.enabled).ToList();
        }

        // The nearest Rigidbody2D above the collider, or null for a static one.
        private static Rigidbody2D Body(Component c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                Rigidbody2D b = t.gameObject.rigidbody2D;
                if (b != null) return b;
            }
            return null;
        }

        private static Vector2 Centre(BoxCollider2D c)
        {
            Vector3 s = c.transform.lossyScale;
            return c.transform.position + Vector3.Scale(c.offset, s);
        }

        private static Vector2 Half(BoxCollider2D c)
        {
            Vector3 s = c.transform.lossyScale;
            return new Vector2(Mathf.Abs(c.size.x * s.x) / 2, Mathf.Abs(c.size.y * s.y) / 2);
        }

        // How far two boxes overlap on each axis; negative is the gap between them.
        private static Vector2 Overlap(Vector2 c1, Vector2 h1, Vector2 c2, Vector2 h2)
        {
            return new Vector2(h1.x + h2.x - Mathf.Abs(c1.x - c2.x), h1.y + h2.y - Mathf.Abs(c1.y - c2.y));
        }

        internal static void Step()
        {
            float dt = Time.deltaTime;
            List<Rigidbody2D> bodies = Engine.Scene().Select(g => g.rigidbody2D).Where(b => b != null).ToList();
            // Bodies only fall and move by their velocity: angularVelocity, inertia and drag play
            // no part and nothing rotates, unlike Unity's dynamic bodies.
            foreach (Rigidbody2D b in bodies)
            {
                b.velocity = b.velocity + gravity * (b.gravityScale * dt);
                b.transform.position = b.transform.position + (Vector3)(b.velocity * dt);
            }

            List<BoxCollider2D> colliders = Colliders();
            Dictionary<BoxCollider2D, Rigidbody2D> owners = colliders.ToDictionary(c => c, c => Body(c));
            foreach (BoxCollider2D a in colliders.Where(c => owners[c] != null && !c.isTrigger))
                foreach (BoxCollider2D b in colliders.Where(c => !c.isTrigger && owners[c] != owners[a] && !Ignored(a, c)))
                {
                    Vector2 ca = Centre(a), cb = Centre(b);
                    Vector2 o = Overlap(ca, Half(a), cb, Half(b));
                    if (o.x <= 0 || o.y <= 0) continue;
                    Rigidbody2D body = owners[a];
                    Vector2 v = body.velocity;
                    int axis = o.x < o.y ? 0 : 1;
                    float dir = ca[axis] < cb[axis] ? -1 : 1;
                    Vector3 p = body.transform.position;
                    p[axis] += dir * o[axis];
                    body.transform.position = p;
                    // Only the velocity into the other box along the push axis is zeroed, with no
                    // friction or bounce, unlike Unity's default physics material, which applies
                    // some friction.
                    if (v[axis] * dir < 0) v[axis] = 0;
                    body.velocity = v;
                }

            Dictionary<long, Collider2D[]> now = new Dictionary<long, Collider2D[]>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    if (owners[a] == owners[b] || Ignored(a, b)) continue;
                    Vector2 o = Overlap(Centre(a), Half(a), Centre(b), Half(b));
                    if (o.x > -Contact && o.y > -Contact)
                        now[(long)a.order << 32 | (uint)b.order] = new Collider2D[] { a, b };
                }
            foreach (KeyValuePair<long, Collider2D[]> pair in now)
                if (!touching.ContainsKey(pair.Key)) Send(pair.Value, "Enter");
            foreach (KeyValuePair<long, Collider2D[]> pair in touching)
                if (!now.ContainsKey(pair.Key) && pair.Value.All(c => c.gameObject.live)) Send(pair.Value, "Exit");
            touching = now;
        }

        // Sends the trigger or collision message to the scripts of both objects.
        private static void Send(Collider2D[] pair, string phase)
        {
            bool trigger = pair[0].isTrigger || pair[1].isTrigger;
            for (int i = 0; i < 2; i++)
            {
                Collider2D self = pair[i], other = pair[1 - i];
                if (!self.gameObject.live) continue;
                object arg = trigger ? (object)other : new Collision2D { collider = other };
                foreach (Component c in self.gameObject.components.ToList())
                    if (c is MonoBehaviour && ((Behaviour)c).enabled)
                        Engine.Call(c, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", arg);
            }
        }
    }
}
