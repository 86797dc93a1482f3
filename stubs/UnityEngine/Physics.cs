// Stand-in for Unity's physics types (Unity engine, not available here): Rigidbody, ForceMode,
// Collider, BoxCollider, SphereCollider and Collision. A non-kinematic Rigidbody on an active object
// is moved in each fixed step by its velocity, gravity (-9.81 on y when useGravity), drag and the
// forces added. After the bodies move, each fixed step tests the enabled colliders on active objects
// for overlap (sphere-sphere and sphere-box, with their transforms; a sphere on a body is swept from
// where it was the step before, as continuous detection does, unless it jumped over 2 m) and sends
// OnTriggerEnter/Stay/Exit(Collider) when one of the pair is a trigger and one has a Rigidbody, to
// the scripts of both objects (and of the body's object). There are no contacts or OnCollision
// messages (the game uses none).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>How AddForce applies a force.</summary>
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5,
    }

    /// <summary>A body moved by the simple physics step: velocity, gravity, drag and forces.</summary>
    public class Rigidbody : Component
    {
        private static readonly Vector3 s_gravity = new Vector3(0f, -9.81f, 0f);
        private Vector3 m_pendingAcceleration;

        public Vector3 velocity { get; set; }

        /// <summary>Radians per second about each axis.</summary>
        public Vector3 angularVelocity { get; set; }

        public float mass { get; set; } = 1f;

        public float drag { get; set; }

        public float angularDrag { get; set; } = 0.05f;

        public bool useGravity { get; set; } = true;

        public bool isKinematic { get; set; }

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

        /// <summary>Force and Acceleration act over the next fixed step; Impulse and VelocityChange change the velocity now.</summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            float l_mass = mass <= 0 ? 1f : mass;
            switch (mode)
            {
                case ForceMode.Force: m_pendingAcceleration += force / l_mass; break;
                case ForceMode.Acceleration: m_pendingAcceleration += force; break;
                case ForceMode.Impulse: velocity += force / l_mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }

        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

        public void MovePosition(Vector3 position) { transform.position = position; }

        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

        internal void Step(float a_fDeltaTime)
        {
            Vector3 l_acceleration = m_pendingAcceleration;
            m_pendingAcceleration = Vector3.zero;
            if (isKinematic) return;
            Vector3 l_velocity = velocity + l_acceleration * a_fDeltaTime;
            if (useGravity) l_velocity += s_gravity * a_fDeltaTime;
            if (drag > 0) l_velocity *= Math.Max(0f, 1f - drag * a_fDeltaTime);
            velocity = l_velocity;
            Vector3 l_angular = angularVelocity;
            if (angularDrag > 0) angularVelocity = l_angular = l_angular * Math.Max(0f, 1f - angularDrag * a_fDeltaTime);
            Transform l_t = transform;
            l_t.position += l_velocity * a_fDeltaTime;
            float l_speed = l_angular.magnitude;
            if (l_speed > 1e-6f) l_t.rotation = Quaternion.AngleAxis(l_speed * a_fDeltaTime * Mathf.Rad2Deg, l_angular / l_speed) * l_t.rotation;
        }

        internal override void OnAttached() { EngineLoop.s_rigidbodies.Add(this); }

        internal override void OnDetached() { EngineLoop.s_rigidbodies.Remove(this); }
    }

    /// <summary>A collision shape, tested for trigger overlaps each fixed step.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public bool isTrigger { get; set; }

        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        internal override void OnAttached() { Triggers.s_colliders.Add(this); }

        internal override void OnDetached() { Triggers.s_colliders.Remove(this); }
    }

    /// <summary>A box-shaped collider.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;

        /// <summary>The point of the box (in the world) nearest to a_point.</summary>
        internal Vector3 ClosestPoint(Vector3 a_point)
        {
            Transform l_t = transform;
            Vector3 l_half = Vector3.Scale(size, l_t.lossyScale) * 0.5f;
            Vector3 l_centre = l_t.TransformPoint(center);
            Vector3 l_d = a_point - l_centre;
            Vector3[] l_axes = { l_t.rotation * Vector3.right, l_t.rotation * Vector3.up, l_t.rotation * Vector3.forward };
            float[] l_extents = { Math.Abs(l_half.x), Math.Abs(l_half.y), Math.Abs(l_half.z) };
            Vector3 l_closest = l_centre;
            for (int i = 0; i < 3; i++)
            {
                l_closest += l_axes[i] * Mathf.Clamp(Vector3.Dot(l_d, l_axes[i]), -l_extents[i], l_extents[i]);
            }
            return l_closest;
        }
    }

    /// <summary>A sphere-shaped collider.</summary>
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;

        internal Vector3 WorldCentre { get { return transform.TransformPoint(center); } }

        internal float WorldRadius
        {
            get { Vector3 l_s = transform.lossyScale; return radius * Math.Max(Math.Abs(l_s.x), Math.Max(Math.Abs(l_s.y), Math.Abs(l_s.z))); }
        }
    }

    /// <summary>The trigger overlaps of each fixed step and the messages they send.</summary>
    internal static class Triggers
    {
        internal static readonly List<Collider> s_colliders = new List<Collider>();
        private static HashSet<(Collider, Collider)> s_overlapping = new HashSet<(Collider, Collider)>();
        private static readonly Dictionary<SphereCollider, Vector3> s_lastCentres = new Dictionary<SphereCollider, Vector3>();
        private const float c_fTeleport = 2f;

        internal static void Reset()
        {
            s_colliders.Clear();
            s_overlapping.Clear();
            s_lastCentres.Clear();
        }

        private static bool Live(Collider a_c)
        {
            return !a_c.m_destroyed && a_c.enabled && !a_c.m_gameObject.m_isAsset && a_c.m_gameObject.activeInHierarchy;
        }

        /// <summary>Finds the pairs overlapping now and sends Enter, Stay and Exit.</summary>
        internal static void Step()
        {
            List<Collider> l_live = s_colliders.FindAll(Live);
            Dictionary<SphereCollider, (Vector3, Vector3)> l_paths = new Dictionary<SphereCollider, (Vector3, Vector3)>();
            foreach (Collider l_c in l_live)
            {
                if (l_c is SphereCollider l_sphere)
                {
                    Vector3 l_now = l_sphere.WorldCentre, l_was;
                    if (!s_lastCentres.TryGetValue(l_sphere, out l_was) || l_sphere.attachedRigidbody == null || (l_now - l_was).magnitude > c_fTeleport) l_was = l_now;
                    l_paths[l_sphere] = (l_was, l_now);
                    s_lastCentres[l_sphere] = l_now;
                }
            }
            HashSet<(Collider, Collider)> l_now2 = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < l_live.Count; i++)
            {
                for (int j = i + 1; j < l_live.Count; j++)
                {
                    Collider l_a = l_live[i], l_b = l_live[j];
                    if (!(l_a.isTrigger || l_b.isTrigger) || (l_a.attachedRigidbody == null && l_b.attachedRigidbody == null)) continue;
                    if (l_a.m_gameObject == l_b.m_gameObject || !Overlap(l_a, l_b, l_paths)) continue;
                    l_now2.Add((l_a, l_b));
                }
            }
            HashSet<(Collider, Collider)> l_before = s_overlapping;
            s_overlapping = l_now2;
            foreach ((Collider, Collider) l_pair in l_now2)
            {
                Send(l_pair, l_before.Contains(l_pair) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            foreach ((Collider, Collider) l_pair in l_before)
            {
                if (!l_now2.Contains(l_pair) && Live(l_pair.Item1) && Live(l_pair.Item2)) Send(l_pair, "OnTriggerExit");
            }
        }

        private static bool Overlap(Collider a_a, Collider a_b, Dictionary<SphereCollider, (Vector3, Vector3)> a_paths)
        {
            SphereCollider l_sphere = a_a as SphereCollider ?? a_b as SphereCollider;
            if (l_sphere == null) return false;
            Collider l_other = l_sphere == a_a ? a_b : a_a;
            (Vector3 l_from, Vector3 l_to) = a_paths[l_sphere];
            float l_r = l_sphere.WorldRadius;
            // Sampled along the step's path at less than the radius apart.
            int l_samples = 1 + (int)Math.Ceiling((l_to - l_from).magnitude / Math.Max(l_r, 0.01f));
            for (int s = 1; s <= l_samples; s++)
            {
                Vector3 l_p = Vector3.Lerp(l_from, l_to, (float)s / l_samples);
                if (l_other is SphereCollider l_s2)
                {
                    if ((l_s2.WorldCentre - l_p).magnitude <= l_r + l_s2.WorldRadius) return true;
                }
                else if (l_other is BoxCollider l_box && (l_box.ClosestPoint(l_p) - l_p).magnitude <= l_r)
                {
                    return true;
                }
            }
            return false;
        }

        private static void Send((Collider, Collider) a_pair, string a_strMessage)
        {
            SendTo(a_pair.Item1, a_pair.Item2, a_strMessage);
            SendTo(a_pair.Item2, a_pair.Item1, a_strMessage);
        }

        private static void SendTo(Collider a_self, Collider a_other, string a_strMessage)
        {
            Rigidbody l_body = a_self.attachedRigidbody;
            SendToObject(a_self.m_gameObject, a_other, a_strMessage);
            if (l_body != null && l_body.m_gameObject != a_self.m_gameObject) SendToObject(l_body.m_gameObject, a_other, a_strMessage);
        }

        private static void SendToObject(GameObject a_go, Collider a_other, string a_strMessage)
        {
            foreach (Component l_comp in a_go.m_components.ToArray())
            {
                if (!(l_comp is MonoBehaviour l_mb) || l_mb.m_destroyed) continue;
                System.Reflection.MethodInfo l_method = Messages.Find(l_mb.GetType(), a_strMessage, 1);
                if (l_method != null) Messages.Invoke(l_mb, l_method, new object[] { a_other });
            }
        }
    }

    /// <summary>What OnCollisionEnter would be given (never sent here).</summary>
    public class Collision
    {
        public Collider collider { get; internal set; }

        public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }

        public Transform transform { get { return collider == null ? null : collider.transform; } }

        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }

        public Vector3 relativeVelocity { get; internal set; }
    }
}
