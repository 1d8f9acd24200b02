// Stand-in for Unity's physics (PhysX is not here), a plain approximation: the Rigidbody. It keeps
// Unity's state and defaults (mass 1, drag 0, angularDrag 0.05, maxAngularVelocity 7, gravity on,
// awake when created); the motion itself is PhysicsWorld's step (Simulation.cs). The position is
// the transform's: setting one sets the other.
using UnityStandIn.PhysicsStandIn;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        Vector3 m_Velocity, m_AngularVelocity;
        float m_Mass = 1f, m_Drag, m_AngularDrag = 0.05f, m_MaxAngularVelocity = 7f;
        bool m_UseGravity = true, m_IsKinematic;
        internal bool m_Sleeping;
        internal float m_SleepTimer, m_SleepSpeed;
        [System.NonSerialized] internal System.Collections.Generic.HashSet<Collider> m_Touching;

        public Rigidbody() { PhysicsWorld.Add(this); }

        static bool IsZero(Vector3 v) { return v.x == 0f && v.y == 0f && v.z == 0f; }

        /// <summary>Setting a non-zero velocity wakes the body.</summary>
        public Vector3 velocity
        {
            get { return m_Velocity; }
            set
            {
                m_Velocity = value;
                if (!IsZero(value)) WakeUp();
            }
        }

        /// <summary>Clamped to maxAngularVelocity; a non-zero value wakes the body.</summary>
        public Vector3 angularVelocity
        {
            get { return m_AngularVelocity; }
            set
            {
                m_AngularVelocity = ClampSpin(value);
                if (!IsZero(value)) WakeUp();
            }
        }

        internal Vector3 ClampSpin(Vector3 w)
        {
            float m = w.magnitude;
            return m > m_MaxAngularVelocity && m > 0f ? w * (m_MaxAngularVelocity / m) : w;
        }

        internal void SetState(Vector3 v, Vector3 w)
        {
            m_Velocity = v;
            m_AngularVelocity = ClampSpin(w);
        }

        public float mass { get { return m_Mass; } set { m_Mass = value > 1e-7f ? value : 1e-7f; } }
        public float drag { get { return m_Drag; } set { m_Drag = value > 0f ? value : 0f; } }
        public float angularDrag { get { return m_AngularDrag; } set { m_AngularDrag = value > 0f ? value : 0f; } }
        public float maxAngularVelocity { get { return m_MaxAngularVelocity; } set { m_MaxAngularVelocity = value > 0f ? value : 0f; } }
        public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
        public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public Quaternion rotation
        {
            get { return transform.rotation; }
            set { transform.rotation = value; }
        }

        /// <summary>Stops the body (velocities become zero) until something wakes it.</summary>
        public void Sleep()
        {
            m_Sleeping = true;
            m_SleepTimer = 0f;
            m_Velocity = new Vector3(0f, 0f, 0f);
            m_AngularVelocity = new Vector3(0f, 0f, 0f);
        }

        public void WakeUp()
        {
            m_Sleeping = false;
            m_SleepTimer = 0f;
            PhysicsWorld.Hook();
        }

        // Forces and torques are applied at once as a velocity change of force / mass (the game only
        // passes zero vectors). A non-zero one wakes the body.
        public void AddForce(Vector3 force)
        {
            if (IsZero(force)) return;
            m_Velocity = m_Velocity + force / m_Mass;
            WakeUp();
        }

        public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }

        public void AddTorque(Vector3 torque)
        {
            if (IsZero(torque)) return;
            m_AngularVelocity = ClampSpin(m_AngularVelocity + torque / m_Mass);
            WakeUp();
        }

        public void AddRelativeTorque(Vector3 torque) { AddTorque(transform.rotation * torque); }
    }
}
