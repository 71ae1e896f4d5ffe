// Stand-in for the Unity engine's physics, plainly: rigid bodies that move by forces, gravity and
// drag; box colliders as boxes along the world axes; triggers; solid contact that stops a body and
// sends OnCollisionEnter; rays against solid colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse, VelocityChange }
    public enum RigidbodyConstraints { None, FreezeRotation }

    public sealed class Rigidbody : Component
    {
        public float mass = 1, drag;
        public bool useGravity = true;
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        internal Vector3 force;

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force) force += f;
            else velocity += mode == ForceMode.Impulse ? f / mass : f;
        }
        public void AddRelativeForce(float x, float y, float z) { AddForce(transform.rotation * new Vector3(x, y, z)); }
        public void AddRelativeForce(Vector3 f, ForceMode mode) { AddForce(transform.rotation * f, mode); }
        /// <summary>
        /// Any body within the radius gets the full force f, pointing away from the point (straight
        /// up when exactly on it). Unity's explosion force weakens with distance and also turns the
        /// body.
        /// </summary>
        public void AddExplosionForce(float f, Vector3 at, float radius)
        {
            Vector3 away = transform.position - at;
            if (away.magnitude <= radius) AddForce((away.magnitude > 0 ? away.normalized : Vector3.up) * f);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual Vector3 half { get { return Vector3.zero; } }
        internal virtual Vector3 middle { get { return transform.position; } }
        internal Rigidbody body
        {
            get { for (Transform t = transform; t != null; t = t.parent) if (t.GetComponent<Rigidbody>() is Rigidbody r) return r; return null; }
        }
        internal bool Overlaps(Collider o, float slack = 0)
        {
            Vector3 d = middle - o.middle, h = half + o.half;
            return Math.Abs(d.x) < h.x + slack && Math.Abs(d.y) < h.y + slack && Math.Abs(d.z) < h.z + slack;
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        /// <summary>
        /// The box's extent comes from scale and size alone and never rotates, so every box stays
        /// aligned to the world axes. A Unity BoxCollider rotates with its transform.
        /// </summary>
        internal override Vector3 half { get { return Vector3.Scale(transform.lossyScale, size) / 2; } }
        internal override Vector3 middle { get { return transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center); } }
    }

    /// <summary>What OnCollisionEnter receives; the scripts read nothing of it.</summary>
    public sealed class Collision { }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        internal const float step = 0.02f;
        internal static float pending;
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>(), inside = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() { return Engine.All<Collider>().FindAll(c => c.enabled); }

        /// <summary>One fixed step: bodies move, solid contact stops them, then contact and trigger messages.</summary>
        internal static void Simulate()
        {
            List<Collider> colliders = Colliders();
            HashSet<(Collider, Collider)> nowTouching = new HashSet<(Collider, Collider)>(), nowInside = new HashSet<(Collider, Collider)>();
            Dictionary<Collider, Rigidbody> bodyOf = new Dictionary<Collider, Rigidbody>();
            foreach (Collider c in colliders) bodyOf[c] = c.body;
            foreach (Rigidbody r in Engine.All<Rigidbody>())
            {
                r.velocity += r.force / r.mass * step + (r.useGravity ? gravity * step : Vector3.zero);
                r.velocity *= Math.Max(0, 1 - r.drag * step);
                r.force = Vector3.zero;
                r.transform.position += r.velocity * step;
                foreach (Collider a in colliders)
                {
                    if (bodyOf[a] != r) continue;
                    foreach (Collider b in colliders)
                    {
                        if (bodyOf[b] == r || nowInside.Contains((b, a)) || nowTouching.Contains((b, a))) continue;
                        if (a.isTrigger || b.isTrigger) { if (a.Overlaps(b)) nowInside.Add((a, b)); continue; }
                        if (a.Overlaps(b)) PushOut(r, a, b);
                        if (a.Overlaps(b, 0.05f)) nowTouching.Add((a, b));
                    }
                }
            }
            foreach ((Collider a, Collider b) in nowTouching)
                if (!touching.Contains((a, b)))
                {
                    Send(a, "OnCollisionEnter", new Collision());
                    Send(b, "OnCollisionEnter", new Collision());
                }
            // Triggers get only Enter and Stay, and solid contact only OnCollisionEnter. Unlike
            // Unity, no OnTriggerExit, OnCollisionStay or OnCollisionExit is ever sent.
            foreach ((Collider a, Collider b) in nowInside)
            {
                string message = inside.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                Send(a, message, b);
                Send(b, message, a);
            }
            touching = nowTouching;
            inside = nowInside;
        }

        /// <summary>Moves the body out of b along the axis of least depth and stops it on that axis.</summary>
        static void PushOut(Rigidbody r, Collider a, Collider b)
        {
            Vector3 d = a.middle - b.middle, h = a.half + b.half;
            float[] depth = { h.x - Math.Abs(d.x), h.y - Math.Abs(d.y), h.z - Math.Abs(d.z) };
            int axis = depth[1] <= depth[0] && depth[1] <= depth[2] ? 1 : depth[0] <= depth[2] ? 0 : 2;
            float[] dir = { d.x, d.y, d.z }, v = { r.velocity.x, r.velocity.y, r.velocity.z };
            float[] push = new float[3];
            push[axis] = Math.Sign(dir[axis] == 0 ? 1 : dir[axis]) * depth[axis];
            if (v[axis] * push[axis] < 0) v[axis] = 0;
            r.transform.position += new Vector3(push[0], push[1], push[2]);
            r.velocity = new Vector3(v[0], v[1], v[2]);
        }

        /// <summary>To the collider's own object and to its body's object, as Unity sends them.</summary>
        static void Send(Collider to, string message, object arg)
        {
            to.gameObject.SendMessage(message, arg);
            Rigidbody r = to.body;
            if (r != null && r.gameObject != to.gameObject) r.gameObject.SendMessage(message, arg);
        }

        /// <summary>The nearest solid collider along the ray; one that holds the ray's start is skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            Vector3 dir = direction.normalized;
            foreach (Collider c in Colliders())
            {
                // Triggers are always skipped, whereas Unity's Raycast by default hits them too.
                if (c.isTrigger) continue;
                Vector3 lo = c.middle - c.half, hi = c.middle + c.half;
                float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z }, l = { lo.x, lo.y, lo.z }, u = { hi.x, hi.y, hi.z };
                float near = 0, far = float.MaxValue;
                bool inBox = true;
                for (int i = 0; i < 3; i++)
                {
                    inBox &= o[i] >= l[i] && o[i] <= u[i];
                    if (Math.Abs(d[i]) < 1e-6f) { if (o[i] < l[i] || o[i] > u[i]) far = -1; continue; }
                    float t1 = (l[i] - o[i]) / d[i], t2 = (u[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inBox && near <= far && near < hit.distance) hit = new RaycastHit { distance = near, collider = c };
            }
            return hit.collider != null;
        }
    }
}
