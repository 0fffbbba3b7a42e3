// Stand-in for the Unity engine: rigidbodies, box colliders, contacts and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Rigidbody, this one has no mass, isKinematic or constraints, so Step moves
    /// every body and each one falls whenever useGravity is set.
    /// </summary>
    public enum ForceMode { Force, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public float drag;
        internal Vector3? moveTo;

        public Vector3 velocity { get; set; }

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        // The mass is 1, so an impulse is a change of velocity.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += mode == ForceMode.Force ? force * Time.fixedDeltaTime : force;
        public void MovePosition(Vector3 position) => moveTo = position;
    }

    // A box of the given size times the object's scale, not turned.
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        internal Vector3 min, max;
        internal Rigidbody body;

        // Takes the box where the object stands now.
        internal void Measure()
        {
            Vector3 half = new Vector3(Math.Abs(size.x * transform.localScale.x), Math.Abs(size.y * transform.localScale.y), Math.Abs(size.z * transform.localScale.z)) / 2;
            min = transform.position - half;
            max = transform.position + half;
            body = null;
            for (Transform t = transform; t != null && body == null; t = t.parent) body = t.GetComponent<Rigidbody>();
        }

        internal bool Overlaps(Collider other) =>
            min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y && min.z < other.max.z && other.min.z < max.z;

        internal bool Contains(Vector3 p) =>
            min.x < p.x && p.x < max.x && min.y < p.y && p.y < max.y && min.z < p.z && p.z < max.z;
    }

    public class Collision
    {
        internal Collision(Collider other) { collider = other; }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        public static void IgnoreCollision(Collider a, Collider b)
        {
            ignored.Add((a, b));
            ignored.Add((b, a));
        }

        /// <summary>
        /// This tests only the axis-aligned boxes from Measure, and the hit carries just point and
        /// distance; Unity's RaycastHit also gives the collider and normal.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float nearest = maxDistance;
            bool found = false;
            foreach (Collider c in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && !c.Contains(origin)))
            {
                float enter = 0, exit = float.PositiveInfinity;
                float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z }, lo = { c.min.x, c.min.y, c.min.z }, hi = { c.max.x, c.max.y, c.max.z };
                for (int i = 0; i < 3; i++)
                {
                    if (v[i] == 0)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) exit = -1;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / v[i], t2 = (hi[i] - o[i]) / v[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    found = true;
                }
            }
            if (found) hitInfo = new RaycastHit { point = origin + d * nearest, distance = nearest };
            return found;
        }

        internal static List<Collider> Colliders()
        {
            List<Collider> all = Engine.Active<Collider>();
            all.ForEach(c => c.Measure());
            return all;
        }

        internal static void Clear()
        {
            ignored.Clear();
            contacts.Clear();
        }

        // Moves the bodies and agents, then sends the trigger and collision messages.
        internal static void Step(float dt)
        {
            foreach (Rigidbody body in Engine.Active<Rigidbody>())
            {
                if (body.useGravity) body.velocity += new Vector3(0, -9.81f, 0) * dt;
                body.velocity *= Math.Max(0, 1 - body.drag * dt);
                // No contact response follows, so bodies pass through one another and through
                // static boxes; Unity pushes overlapping non-trigger colliders apart.
                body.position = (body.moveTo ?? body.position) + body.velocity * dt;
                body.moveTo = null;
            }
            foreach (AI.NavMeshAgent agent in Engine.Active<AI.NavMeshAgent>())
                agent.Walk(dt);

            List<Collider> all = Colliders();
            var now = new List<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Layers are not checked here, so any two layers can touch, unlike Unity's
                    // layer collision matrix.
                    if (a.body == null && b.body == null || a.body == b.body || ignored.Contains((a, b)) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                }
            var previous = contacts;
            contacts = new HashSet<(Collider, Collider)>(now);
            foreach (var (a, b) in now)
            {
                bool fresh = !previous.Contains((a, b));
                if (a.isTrigger || b.isTrigger)
                {
                    string message = fresh ? "OnTriggerEnter" : "OnTriggerStay";
                    Engine.Send(a.gameObject, message, b);
                    Engine.Send(b.gameObject, message, a);
                }
                else if (fresh)
                {
                    // Solid contacts report only their entry, while Unity also sends
                    // OnCollisionStay and OnCollisionExit.
                    Engine.Send(a.gameObject, "OnCollisionEnter", new Collision(b));
                    Engine.Send(b.gameObject, "OnCollisionEnter", new Collision(a));
                }
            }
            // An object that was deactivated or destroyed leaves its pairs without an exit.
            foreach (var (a, b) in previous.Where(p => !contacts.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)).ToList())
            {
                if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || ignored.Contains((a, b))) continue;
                Engine.Send(a.gameObject, "OnTriggerExit", b);
                Engine.Send(b.gameObject, "OnTriggerExit", a);
            }
        }
    }
}
