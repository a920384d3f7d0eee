// A stand-in for the Unity engine, written for this project; it is not the engine. Plain physics:
// every collider is an axis-aligned box (rotation ignored), bodies fall and move by their velocity,
// overlaps send trigger and collision messages, and joints keep their settings but exert nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();
        /// <summary>The pairs that overlapped in the last step, and whether one of them is a trigger.</summary>
        static Dictionary<Tuple<Collider, Collider>, bool> touching = new Dictionary<Tuple<Collider, Collider>, bool>();

        public static void IgnoreCollision(Collider collider1, Collider collider2) { ignored.Add(Tuple.Create(collider1, collider2)); }

        internal static bool Ignored(Collider a, Collider b) { return ignored.Contains(Tuple.Create(a, b)) || ignored.Contains(Tuple.Create(b, a)); }

        internal static List<Collider> Colliders()
        {
            return Engine.ActiveComponents<Collider>().Where(c => c.enabled && !c.destroyed).ToList();
        }

        /// <summary>The nearest box the ray enters within maxDistance; a box that holds the origin or is on layer 2 is skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            if (d == Vector3.zero) return false;
            float nearest = maxDistance;
            foreach (Collider c in Colliders())
            {
                Bounds b = c.bounds;
                if (b.Contains(origin) || c.gameObject.layer == 2) continue;
                float t = b.Enter(origin, d);
                if (t < 0 || t > nearest) continue;
                nearest = t;
                // Only the collider is filled in; Unity's hit also reports the point, normal and
                // distance.
                hitInfo = new RaycastHit { collider = c };
            }
            return hitInfo.collider != null;
        }

        internal static void Step()
        {
            foreach (Rigidbody body in Engine.ActiveComponents<Rigidbody>())
            {
                // Drag and the FreezePosition constraints are not applied here; Unity slows bodies
                // by their drag and holds frozen position axes still.
                if (body.isKinematic) continue;
                if (body.useGravity) body.velocity += gravity * Time.deltaTime;
                body.transform.position += body.velocity * Time.deltaTime;
            }
            List<Collider> all = Colliders();
            Dictionary<Tuple<Collider, Collider>, bool> now = new Dictionary<Tuple<Collider, Collider>, bool>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(a, b);
                    // Trigger messages pass between any two overlapping colliders, even when
                    // neither has a Rigidbody; Unity needs a Rigidbody or CharacterController on
                    // one of them.
                    bool was = touching.ContainsKey(pair), trigger = a.isTrigger || b.isTrigger;
                    now[pair] = trigger;
                    if (trigger)
                    {
                        string message = was ? "OnTriggerStay" : "OnTriggerEnter";
                        Send(a, message, b);
                        Send(b, message, a);
                    }
                    else if (!was && !Ignored(a, b) && (a.rigidbody || b.rigidbody))
                    {
                        Vector3 relative = Velocity(a) - Velocity(b);
                        Send(a, "OnCollisionEnter", new Collision { relativeVelocity = relative, gameObject = b.gameObject });
                        Send(b, "OnCollisionEnter", new Collision { relativeVelocity = -relative, gameObject = a.gameObject });
                    }
                }
            foreach (KeyValuePair<Tuple<Collider, Collider>, bool> parted in touching)
            {
                Collider a = parted.Key.Item1, b = parted.Key.Item2;
                if (!parted.Value || now.ContainsKey(parted.Key) || !all.Contains(a) || !all.Contains(b)) continue;
                Send(a, "OnTriggerExit", b);
                Send(b, "OnTriggerExit", a);
            }
            touching = now;
        }

        static Vector3 Velocity(Collider c)
        {
            CharacterController controller = c as CharacterController;
            if (controller != null) return controller.velocity;
            return c.rigidbody ? c.rigidbody.velocity : Vector3.zero;
        }

        static void Send(Collider to, string message, object about)
        {
            to.gameObject.Send(message, about, true, SendMessageOptions.DontRequireReceiver);
        }

        internal static void Reset() { ignored.Clear(); touching.Clear(); }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
        public GameObject gameObject;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual Bounds Local() { return new Bounds(); }

        /// <summary>The world box: the local box moved to the object's position and scaled by its lossy scale.</summary>
        public Bounds bounds
        {
            get
            {
                Bounds local = Local();
                Vector3 s = transform.lossyScale;
                s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
                Vector3 c = local.center, size = local.size;
                return new Bounds(transform.position + new Vector3(c.x * s.x, c.y * s.y, c.z * s.z), new Vector3(size.x * s.x, size.y * s.y, size.z * s.z));
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Bounds Local() { return new Bounds(center, size); }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override Bounds Local() { return new Bounds(center, new Vector3(2, 2, 2) * radius); }
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float height = 2;
        public float radius = 0.5f;
        public bool isGrounded;
        public Vector3 velocity;

        internal override Bounds Local() { return new Bounds(center, new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius)); }

        /// <summary>Moves by motion; sinking into the top of a solid box below the middle sets it on that top, grounded.</summary>
        public void Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            // Walls and ceilings do not stop the move; Unity's Move collides with them and slides
            // along them.
            transform.position = start + motion;
            Bounds me = bounds;
            float top = float.NegativeInfinity;
            foreach (Collider c in Physics.Colliders())
            {
                if (c.gameObject == gameObject || c.isTrigger || Physics.Ignored(this, c)) continue;
                Bounds b = c.bounds;
                if (b.max.y > me.min.y && b.max.y <= me.center.y && b.min.x < me.max.x && me.min.x < b.max.x && b.min.z < me.max.z && me.min.z < b.max.z)
                    top = Math.Max(top, b.max.y);
            }
            isGrounded = top > float.NegativeInfinity;
            if (isGrounded) transform.position += Vector3.up * (top - me.min.y);
            velocity = Time.deltaTime > 0 ? (transform.position - start) / Time.deltaTime : Vector3.zero;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;
        public bool freezeRotation;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force)
        {
            if (!isKinematic) velocity += force / mass * Time.deltaTime;
        }
    }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32 }

    public class Joint : Component
    {
        public Rigidbody connectedBody;
        public float breakForce = Mathf.Infinity;
    }

    public class HingeJoint : Joint
    {
        public JointLimits limits;
    }

    public class SpringJoint : Joint
    {
        public float spring, damper, minDistance, maxDistance;
    }

    public class CharacterJoint : Joint
    {
        public SoftJointLimit lowTwistLimit, highTwistLimit, swing1Limit, swing2Limit;
    }

    public class FixedJoint : Joint { }

    public struct JointLimits
    {
        public float max;
    }

    public struct SoftJointLimit
    {
        public float limit, damper;
    }
}
