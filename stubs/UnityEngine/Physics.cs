// Stand-in for Unity's physics types (Unity engine, not available here): Rigidbody, ForceMode,
// Collider, BoxCollider, SphereCollider and Collision. There is no collision detection (so no
// OnTrigger/OnCollision messages); a non-kinematic Rigidbody on an active object is moved in each
// fixed step by its velocity, gravity (-9.81 on y when useGravity), drag and the forces added.
using System;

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

    /// <summary>A collision shape; kept for its enabled and isTrigger flags.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public bool isTrigger { get; set; }

        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
    }

    /// <summary>A box-shaped collider.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;
    }

    /// <summary>A sphere-shaped collider.</summary>
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;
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
