// Part of the engine stand-in (UnityEngine): Rigidbody, a body moved by velocity, forces and gravity at each fixed step (no collisions).
using System;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic, ContinuousSpeculative }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
        public bool useGravity = true, isKinematic;
        public RigidbodyConstraints constraints;
        /// <summary>
        /// Interpolation and the collision detection mode are stored but never read by Step; Unity
        /// uses them to smooth the transform between steps and to test for collisions.
        /// </summary>
        public RigidbodyInterpolation interpolation;
        public CollisionDetectionMode collisionDetectionMode;
        Vector3 m_Velocity, m_AngularVelocity, m_Accel, m_DeltaV, m_AngAccel, m_DeltaW;
        bool m_Sleeping;

        public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; m_Sleeping = false; } }
        public Vector3 angularVelocity { get { return m_AngularVelocity; } set { m_AngularVelocity = value; m_Sleeping = false; } }
        /// <summary>
        /// Setting position writes the transform at once here; Unity moves the body and updates the
        /// transform only after the next physics step.
        /// </summary>
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public bool freezeRotation
        {
            get { return (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation; }
            set { constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation; }
        }

        public void Sleep() { m_Sleeping = true; m_Velocity = m_AngularVelocity = m_Accel = m_DeltaV = m_AngAccel = m_DeltaW = Vector3.zero; }
        public void WakeUp() { m_Sleeping = false; }

        // Forces act at the next fixed step, as in the engine; the moment of inertia is taken as the mass.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { Add(force, mode, ref m_Accel, ref m_DeltaV); }
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { Add(torque, mode, ref m_AngAccel, ref m_DeltaW); }
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - transform.position, force), mode);
        }

        void Add(Vector3 v, ForceMode mode, ref Vector3 accel, ref Vector3 delta)
        {
            if (isKinematic) return;
            m_Sleeping = false;
            switch (mode)
            {
                case ForceMode.Force: accel += v / mass; break;
                case ForceMode.Acceleration: accel += v; break;
                case ForceMode.Impulse: delta += v / mass; break;
                default: delta += v; break;
            }
        }

        internal void Step(float dt)
        {
            if (isKinematic || m_Sleeping) { m_Accel = m_DeltaV = m_AngAccel = m_DeltaW = Vector3.zero; return; }
            Vector3 v = m_Velocity + m_Accel * dt + m_DeltaV, w = m_AngularVelocity + m_AngAccel * dt + m_DeltaW;
            m_Accel = m_DeltaV = m_AngAccel = m_DeltaW = Vector3.zero;
            if (useGravity) v += Physics.gravity * dt;
            v *= Math.Clamp(1f - drag * dt, 0f, 1f);
            w *= Math.Clamp(1f - angularDrag * dt, 0f, 1f);
            if (w.magnitude > maxAngularVelocity) w = w.normalized * maxAngularVelocity;
            for (int i = 0; i < 3; i++)
            {
                if ((constraints & (RigidbodyConstraints)(2 << i)) != 0) v[i] = 0f;
                if ((constraints & (RigidbodyConstraints)(16 << i)) != 0) w[i] = 0f;
            }
            m_Velocity = v; m_AngularVelocity = w;
            if (v.x != 0f || v.y != 0f || v.z != 0f) transform.position += v * dt;
            float angle = w.magnitude * dt * (180f / (float)Math.PI);
            if (angle > 0f) transform.rotation = Quaternion.AngleAxis(angle, w) * transform.rotation;
        }
    }
}
