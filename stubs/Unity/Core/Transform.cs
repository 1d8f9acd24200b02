// Stand-in for Unity (the engine is not here): Transform hierarchy with local and world pose,
// SetParent keeping the world pose, and RectTransform's layout values (data only).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        Vector3 m_LocalPosition = new Vector3(0f, 0f, 0f);
        Quaternion m_LocalRotation = new Quaternion(0f, 0f, 0f, 1f);
        Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);

        internal void CopyPose(Transform other)
        {
            m_LocalPosition = other.m_LocalPosition;
            m_LocalRotation = other.m_LocalRotation;
            m_LocalScale = other.m_LocalScale;
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_Parent != null) t = t.m_Parent;
                return t;
            }
        }

        public int childCount { get { return m_Children.Count; } }
        public Transform GetChild(int index) { return m_Children[index]; }
        public IEnumerator GetEnumerator() { return new List<Transform>(m_Children).GetEnumerator(); }

        /// <summary>
        /// Only direct children are searched, for an exact name, unlike Unity, where a name
        /// containing '/' is read as a path and followed down the hierarchy.
        /// </summary>
        public Transform Find(string n)
        {
            foreach (Transform c in m_Children) if (c.name == n) return c;
            return null;
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == this) return;
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = newParent;
            if (newParent != null) newParent.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = m_Parent != null ? m_Parent.lossyScale : new Vector3(1f, 1f, 1f);
                m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
        }

        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = TransformMath.Normalize(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return TransformMath.ToEuler(m_LocalRotation); }
            set { m_LocalRotation = TransformMath.FromEuler(value); }
        }

        public Vector3 eulerAngles
        {
            get { return TransformMath.ToEuler(rotation); }
            set { rotation = TransformMath.FromEuler(value); }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = m_LocalScale;
                for (Transform p = m_Parent; p != null; p = p.m_Parent)
                    s = new Vector3(s.x * p.m_LocalScale.x, s.y * p.m_LocalScale.y, s.z * p.m_LocalScale.z);
                return s;
            }
        }

        public Quaternion rotation
        {
            get
            {
                Quaternion q = m_LocalRotation;
                for (Transform p = m_Parent; p != null; p = p.m_Parent)
                    q = TransformMath.Mul(p.m_LocalRotation, q);
                return q;
            }
            set
            {
                Quaternion q = TransformMath.Normalize(value);
                m_LocalRotation = m_Parent == null ? q : TransformMath.Mul(TransformMath.Inverse(m_Parent.rotation), q);
            }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 local)
        {
            Vector3 s = new Vector3(local.x * m_LocalScale.x, local.y * m_LocalScale.y, local.z * m_LocalScale.z);
            Vector3 r = TransformMath.Rotate(m_LocalRotation, s);
            Vector3 p = new Vector3(r.x + m_LocalPosition.x, r.y + m_LocalPosition.y, r.z + m_LocalPosition.z);
            return m_Parent == null ? p : m_Parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 p = m_Parent == null ? world : m_Parent.InverseTransformPoint(world);
            Vector3 d = new Vector3(p.x - m_LocalPosition.x, p.y - m_LocalPosition.y, p.z - m_LocalPosition.z);
            Vector3 r = TransformMath.Rotate(TransformMath.Inverse(m_LocalRotation), d);
            return new Vector3(Div(r.x, m_LocalScale.x), Div(r.y, m_LocalScale.y), Div(r.z, m_LocalScale.z));
        }

        public Vector3 forward { get { return TransformMath.Rotate(rotation, new Vector3(0f, 0f, 1f)); } }
        public Vector3 right { get { return TransformMath.Rotate(rotation, new Vector3(1f, 0f, 0f)); } }
        public Vector3 up { get { return TransformMath.Rotate(rotation, new Vector3(0f, 1f, 0f)); } }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 m = Matrix4x4.identity;
                m.SetTRS(position, rotation, lossyScale);
                return m;
            }
        }

        public void Rotate(Vector3 eulers)
        {
            m_LocalRotation = TransformMath.Normalize(TransformMath.Mul(m_LocalRotation, TransformMath.FromEuler(eulers)));
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 p = position;
            float dx = worldPosition.x - p.x, dy = worldPosition.y - p.y, dz = worldPosition.z - p.z;
            float flat = (float)System.Math.Sqrt(dx * dx + dz * dz);
            if (flat == 0f && dy == 0f) return;
            float yaw = (float)(System.Math.Atan2(dx, dz) * 180.0 / System.Math.PI);
            float pitch = (float)(-System.Math.Atan2(dy, flat) * 180.0 / System.Math.PI);
            rotation = TransformMath.FromEuler(new Vector3(pitch, yaw, 0f));
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// These two offsets are stored as they are set and touch nothing else, unlike Unity, where
        /// they are derived from anchoredPosition, sizeDelta and the anchors and setting them
        /// changes those.
        /// </summary>
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        /// <summary>
        /// The size here is always sizeDelta, with anchors and parent ignored, unlike Unity, where
        /// stretched anchors add a share of the parent's size. With pivot 0.5,0.5 and sizeDelta
        /// 100,100 this gives x=-50, y=-50, width 100, height 100.
        /// </summary>
        public Rect rect
        {
            get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
        }
    }

    /// <summary>Quaternion helpers the transform needs.</summary>
    internal static class TransformMath
    {
        internal static Quaternion Mul(Quaternion a, Quaternion b) { return a * b; }
        internal static Quaternion Inverse(Quaternion q) { return Quaternion.Inverse(q); }
        internal static Vector3 Rotate(Quaternion q, Vector3 v) { return q * v; }
        internal static Quaternion FromEuler(Vector3 e) { return Quaternion.Euler(e); }
        internal static Vector3 ToEuler(Quaternion q) { return q.eulerAngles; }

        internal static Quaternion Normalize(Quaternion q)
        {
            double n = System.Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            if (n < 1e-9) return new Quaternion(0f, 0f, 0f, 1f);
            return new Quaternion((float)(q.x / n), (float)(q.y / n), (float)(q.z / n), (float)(q.w / n));
        }
    }
}
