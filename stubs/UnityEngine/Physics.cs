// Stand-in for the Unity engine (not Unity itself): box colliders, rigid bodies, ray and sphere casts
// and trigger messages, plain and unrotated; no real physics engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform => collider.transform;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        // The box about the object's position, unrotated.
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal Vector3 min => transform.position + center - size / 2;
        internal Vector3 max => transform.position + center + size / 2;
        internal bool usable => enabled && gameObject.activeInHierarchy;
    }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public bool freezeRotation;
        Vector3 force;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Impulse)
            {
                velocity += force;
            }
            else
            {
                this.force += force;
            }
        }

        // Gravity, forces and drag change the velocity; the body moves by it and lands on the top of a
        // solid collider that it reaches from above.
        internal void Step(float dt)
        {
            velocity += (Physics.gravity + force) * dt;
            force = Vector3.zero;
            velocity *= Mathf.Clamp01(1 - drag * dt);
            Collider own = GetComponent<Collider>();
            float bottomBefore = own ? own.min.y : transform.position.y;
            transform.position += velocity * dt;
            foreach (Collider other in Physics.Colliders().Where(c => !c.isTrigger && c.gameObject != gameObject))
            {
                Vector3 low = own ? own.min : transform.position, high = own ? own.max : transform.position;
                if (low.x < other.max.x && high.x > other.min.x && low.z < other.max.z && high.z > other.min.z
                    && bottomBefore >= other.max.y - 1e-3f && low.y < other.max.y)
                {
                    transform.position += Vector3.up * (other.max.y - low.y);
                    velocity.y = System.Math.Max(velocity.y, 0);
                }
            }
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static List<Collider> Colliders() => GameObject.all.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.usable).ToList();

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => Cast(origin, 0, direction, maxDistance, layerMask, out _);

        /// <summary>
        /// Passing -1 includes every layer here, Ignore Raycast too, whereas Unity's default mask
        /// for SphereCast leaves that layer out.
        /// </summary>
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Cast(origin, radius, direction, maxDistance, -1, out hitInfo);

        // The nearest box, grown by radius, that the ray meets within maxDistance, skipping boxes that
        // hold the start point and objects whose layer is not in the mask.
        static bool Cast(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask, out RaycastHit hit)
        {
            hit = default;
            Vector3 d = direction.normalized;
            foreach (Collider c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Vector3 min = c.min, max = c.max;
                // Only boxes that hold the centre point are skipped here. A box the sphere already
                // overlaps is reported at distance 0, unlike Unity's SphereCast, which does not
                // detect colliders it overlaps at the start.
                if (Within(origin, min, max))
                {
                    continue;
                }
                min -= Vector3.one * radius;
                max += Vector3.one * radius;
                float near = 0, far = maxDistance;
                for (int k = 0; k < 3 && near <= far; k++)
                {
                    if (System.Math.Abs(d[k]) < 1e-6f)
                    {
                        far = origin[k] < min[k] || origin[k] > max[k] ? -1 : far;
                        continue;
                    }
                    float t1 = (min[k] - origin[k]) / d[k], t2 = (max[k] - origin[k]) / d[k];
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near <= far && (hit.collider == null || near < hit.distance))
                {
                    hit = new RaycastHit { collider = c, distance = near };
                }
            }
            return hit.collider != null;
        }

        static bool Within(Vector3 p, Vector3 min, Vector3 max) => p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;

        internal static void Simulate(float dt)
        {
            foreach (Rigidbody body in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
            {
                body.Step(dt);
            }
            List<Collider> colliders = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Trigger pairs here need no Rigidbody, whereas Unity sends trigger messages
                    // only when at least one of the two objects has one.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.min.x < b.max.x && a.max.x > b.min.x
                        && a.min.y < b.max.y && a.max.y > b.min.y && a.min.z < b.max.z && a.max.z > b.min.z)
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider a, Collider b) in now.Except(touching).ToList())
            {
                Send(a, b, "OnTriggerEnter");
            }
            // A pair that parts because a collider was disabled or its object left gets no exit.
            foreach ((Collider a, Collider b) in touching.Except(now).Where(p => p.Item1.usable && p.Item2.usable).ToList())
            {
                Send(a, b, "OnTriggerExit");
            }
            touching = now;
        }

        static void Send(Collider a, Collider b, string message)
        {
            a.gameObject.SendMessage(message, b);
            b.gameObject.SendMessage(message, a);
        }
    }
}
