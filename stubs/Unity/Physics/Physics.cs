// Stand-in for Unity's physics (PhysX is not here), a plain approximation: Physics.gravity and
// Physics.Raycast. A raycast returns the closest hit among the enabled colliders of active
// objects whose layer is in the mask (triggers included); mesh and box triangles are one-sided
// (Physics.queriesHitBackfaces = false: a ray from below a surface does not hit it), and a ray
// that starts inside a sphere or capsule does not hit that collider.
using System.Collections.Generic;
using UnityStandIn.PhysicsStandIn;

namespace UnityEngine
{
    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        static Vector3 s_Gravity = new Vector3(0f, -9.81f, 0f);

        public static Vector3 gravity
        {
            get { return s_Gravity; }
            set { s_Gravity = value; }
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default(RaycastHit);
            D3 d = new D3(direction);
            double len = d.Length;
            if (len < 1e-12 || !(maxDistance >= 0f)) return false;
            d = d / len;
            D3 o = new D3(origin);
            ShapeHit best = new ShapeHit { t = maxDistance };
            Collider found = null;
            List<Collider> all = PhysicsWorld.Colliders();
            for (int i = 0; i < all.Count; i++)
            {
                Collider c = all[i];
                GameObject go = c.m_GameObject;
                if (ReferenceEquals(go, null) || ((1 << (go.layer & 31)) & layerMask) == 0 || !c.Live) continue;
                if (c.RaycastShape(o, d, ref best)) found = c;
            }
            if (found == null) return false;
            hitInfo = new RaycastHit(best.point.ToVector3(), best.normal.ToVector3(), (float)best.t, found);
            return true;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }
    }

    public struct RaycastHit
    {
        Vector3 m_Point, m_Normal;
        float m_Distance;
        Collider m_Collider;

        internal RaycastHit(Vector3 point, Vector3 normal, float distance, Collider collider)
        {
            m_Point = point;
            m_Normal = normal;
            m_Distance = distance;
            m_Collider = collider;
        }

        public Vector3 point { get { return m_Point; } set { m_Point = value; } }
        public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
        public float distance { get { return m_Distance; } set { m_Distance = value; } }
        public Collider collider { get { return m_Collider; } }
        public Transform transform { get { return m_Collider == null ? null : m_Collider.transform; } }
    }
}
