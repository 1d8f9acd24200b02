// Stand-in for Unity's physics (PhysX is not here), a plain approximation: the colliders.
// MeshCollider and BoxCollider are world-space triangle sets (a box is 12 triangles), rebuilt
// when the transform or the shape changes; a MeshCollider keeps the triangles of the mesh as it
// was when sharedMesh was assigned (reassign to rebuild, as in Unity). SphereCollider and
// CapsuleCollider are exact shapes. Every collider is hit by raycasts from its outside only.
using System;
using System.Collections.Generic;
using UnityStandIn.PhysicsStandIn;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        bool m_Enabled = true;
        PhysicMaterial m_SharedMaterial;
        PhysicMaterial m_Instance;
        float m_ContactOffset = 0.01f;
        [NonSerialized] TriangleSet m_Cache;
        [NonSerialized] PoseKey m_Pose = new PoseKey();
        [NonSerialized] int m_CacheVersion = -1;
        [NonSerialized] internal int m_Version;

        protected Collider() { PhysicsWorld.Add(this); }

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public PhysicMaterial sharedMaterial
        {
            get { return m_SharedMaterial; }
            set { m_SharedMaterial = value; }
        }

        /// <summary>This collider's own material: on the first get, a copy of the shared one (or of
        /// the default material) named "&lt;name&gt; (Instance)", which then becomes the shared one.</summary>
        public PhysicMaterial material
        {
            get
            {
                if ((object)m_Instance == null || !ReferenceEquals(m_SharedMaterial, m_Instance))
                {
                    PhysicMaterial source = m_SharedMaterial ?? new PhysicMaterial("Default");
                    m_Instance = source.Copy(source.name + " (Instance)");
                    m_SharedMaterial = m_Instance;
                }
                return m_Instance;
            }
            set { m_SharedMaterial = value; }
        }

        public float contactOffset
        {
            get { return m_ContactOffset; }
            set { m_ContactOffset = value > 0f ? value : 0f; }
        }

        /// <summary>The Rigidbody this collider belongs to (on its object or a parent).</summary>
        internal Rigidbody AttachedBody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.m_Parent)
                {
                    Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
                    if (!ReferenceEquals(rb, null)) return rb;
                }
                return null;
            }
        }

        /// <summary>Takes part in queries and contacts: enabled, on a live active object.</summary>
        internal bool Live
        {
            get
            {
                GameObject go = m_GameObject;
                return m_Enabled && !m_Destroyed && !ReferenceEquals(go, null) && !go.m_IsAsset && go.activeInHierarchy;
            }
        }

        /// <summary>World triangles, or null for the exact shapes. Cached by pose and shape version.</summary>
        internal TriangleSet Triangles()
        {
            if (!LocalShape(out Vector3[] verts, out int[] tris)) return null;
            if (m_Cache == null || m_CacheVersion != m_Version || !m_Pose.Same(transform))
            {
                m_Cache = new TriangleSet(verts, tris, transform);
                m_Pose.Store(transform);
                m_CacheVersion = m_Version;
            }
            return m_Cache;
        }

        /// <summary>The local triangles of a mesh or box collider; false for the exact shapes.</summary>
        internal virtual bool LocalShape(out Vector3[] vertices, out int[] triangles)
        {
            vertices = null;
            triangles = null;
            return false;
        }

        /// <summary>Closest hit of the ray (d unit) nearer than best.t.</summary>
        internal virtual bool RaycastShape(D3 o, D3 d, ref ShapeHit best)
        {
            TriangleSet set = Triangles();
            if (set == null) return false;
            return set.Raycast(o, d, ref best);
        }

        /// <summary>For exact shapes: the closest surface point to p and the outward normal there.</summary>
        internal virtual bool ClosestSurface(D3 p, out D3 point, out D3 normal, out double distance)
        {
            point = normal = D3.Zero;
            distance = double.PositiveInfinity;
            return false;
        }

        internal virtual void Bounds(out D3 min, out D3 max)
        {
            TriangleSet set = Triangles();
            if (set == null || set.Count == 0) { min = new D3(1, 1, 1); max = new D3(-1, -1, -1); return; }
            min = set.Min;
            max = set.Max;
        }
    }

    public class MeshCollider : Collider
    {
        Mesh m_SharedMesh;
        bool m_Assigned;
        Vector3[] m_Vertices;
        int[] m_Triangles;
        [NonSerialized] Mesh m_FromFilter;
        [NonSerialized] int m_FromFilterCount = -1;

        /// <summary>Assigning takes a copy of the mesh's triangles for queries; later edits of the
        /// mesh are seen only after it is assigned again (Unity's rule).</summary>
        public Mesh sharedMesh
        {
            get { return m_SharedMesh; }
            set
            {
                m_SharedMesh = value;
                m_Assigned = true;
                Snapshot(value);
            }
        }

        void Snapshot(Mesh mesh)
        {
            if ((object)mesh == null) { m_Vertices = null; m_Triangles = null; }
            else { m_Vertices = mesh.vertices; m_Triangles = mesh.triangles; }
            m_Version++;
        }

        internal override bool LocalShape(out Vector3[] vertices, out int[] triangles)
        {
            if (!m_Assigned)
            {
                // Never assigned: use the MeshFilter's mesh on the same object, as a collider set
                // up in the editor would.
                MeshFilter mf = gameObject.GetComponent<MeshFilter>();
                Mesh mesh = ReferenceEquals(mf, null) ? null : mf.sharedMesh;
                int count = (object)mesh == null ? -1 : mesh.vertexCount;
                if (!ReferenceEquals(mesh, m_FromFilter) || count != m_FromFilterCount)
                {
                    m_FromFilter = mesh;
                    m_FromFilterCount = count;
                    Snapshot(mesh);
                }
            }
            vertices = m_Vertices;
            triangles = m_Triangles;
            return vertices != null && triangles != null && triangles.Length >= 3;
        }
    }

    public class BoxCollider : Collider
    {
        Vector3 m_Center = new Vector3(0f, 0f, 0f);
        Vector3 m_Size = new Vector3(1f, 1f, 1f);
        [NonSerialized] Vector3[] m_Vertices;
        [NonSerialized] int m_BuiltVersion = -1;

        static readonly int[] s_Triangles = BuildTriangles();

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; m_Version++; }
        }

        public Vector3 size
        {
            get { return m_Size; }
            set { m_Size = value; m_Version++; }
        }

        // Corner i has x = +half when bit 0 is set, y when bit 1, z when bit 2.
        static Vector3 Corner(int i) { return new Vector3((i & 1) != 0 ? 0.5f : -0.5f, (i & 2) != 0 ? 0.5f : -0.5f, (i & 4) != 0 ? 0.5f : -0.5f); }

        static int[] BuildTriangles()
        {
            // Each face: its four corners in order around the face; the two triangles are turned
            // so that Cross(b-a, c-a) points out of the box.
            int[][] faces =
            {
                new[] { 1, 3, 7, 5 }, new[] { 0, 2, 6, 4 },   // +x, -x
                new[] { 2, 3, 7, 6 }, new[] { 0, 1, 5, 4 },   // +y, -y
                new[] { 4, 5, 7, 6 }, new[] { 0, 1, 3, 2 },   // +z, -z
            };
            Vector3[] outward = { Vector3.right, Vector3.left, Vector3.up, Vector3.down, Vector3.forward, Vector3.back };
            List<int> list = new List<int>();
            for (int f = 0; f < 6; f++)
            {
                int[] q = faces[f];
                foreach (int[] tri in new[] { new[] { q[0], q[1], q[2] }, new[] { q[0], q[2], q[3] } })
                {
                    Vector3 a = Corner(tri[0]), b = Corner(tri[1]), c = Corner(tri[2]);
                    if (Vector3.Dot(Vector3.Cross(b - a, c - a), outward[f]) < 0f) list.AddRange(new[] { tri[0], tri[2], tri[1] });
                    else list.AddRange(tri);
                }
            }
            return list.ToArray();
        }

        internal override bool LocalShape(out Vector3[] vertices, out int[] triangles)
        {
            if (m_Vertices == null || m_BuiltVersion != m_Version)
            {
                m_Vertices = new Vector3[8];
                for (int i = 0; i < 8; i++) m_Vertices[i] = m_Center + Vector3.Scale(Corner(i), m_Size);
                m_BuiltVersion = m_Version;
            }
            vertices = m_Vertices;
            triangles = s_Triangles;
            return true;
        }

        internal override bool RaycastShape(D3 o, D3 d, ref ShapeHit best)
        {
            if (!base.RaycastShape(o, d, ref best)) return false;
            best.triangle = -1;
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        float m_Radius = 0.5f;
        Vector3 m_Center = new Vector3(0f, 0f, 0f);

        public float radius { get { return m_Radius; } set { m_Radius = value; } }
        public Vector3 center { get { return m_Center; } set { m_Center = value; } }

        internal D3 WorldCenter { get { return new D3(transform.TransformPoint(m_Center)); } }

        internal double WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return Math.Abs(m_Radius) * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        internal override bool RaycastShape(D3 o, D3 d, ref ShapeHit best)
        {
            D3 c = WorldCenter;
            if (!Geo.RaySphere(o, d, c, WorldRadius, best.t, out double t)) return false;
            best.t = t;
            best.point = o + d * t;
            best.normal = (best.point - c).Normalized;
            best.triangle = -1;
            return true;
        }

        internal override bool ClosestSurface(D3 p, out D3 point, out D3 normal, out double distance)
        {
            D3 c = WorldCenter;
            double r = WorldRadius;
            D3 delta = p - c;
            double len = delta.Length;
            normal = len > 1e-12 ? delta / len : new D3(0, 1, 0);
            point = c + normal * r;
            distance = len - r;
            return true;
        }

        internal override void Bounds(out D3 min, out D3 max)
        {
            D3 c = WorldCenter;
            double r = WorldRadius;
            min = c - new D3(r, r, r);
            max = c + new D3(r, r, r);
        }
    }

    /// <summary>A capsule along its direction axis (0 = x, 1 = y, 2 = z), scaled by the transform.</summary>
    public class CapsuleCollider : Collider
    {
        float m_Radius = 0.5f, m_Height = 2f;
        int m_Direction = 1;
        Vector3 m_Center = new Vector3(0f, 0f, 0f);

        public float radius { get { return m_Radius; } set { m_Radius = value; } }
        public float height { get { return m_Height; } set { m_Height = value; } }
        public int direction { get { return m_Direction; } set { m_Direction = value; } }
        public Vector3 center { get { return m_Center; } set { m_Center = value; } }

        void World(out D3 a, out D3 b, out double r)
        {
            Vector3 s = transform.lossyScale;
            float sa = Math.Abs(m_Direction == 0 ? s.x : m_Direction == 2 ? s.z : s.y);
            float so = m_Direction == 0 ? Math.Max(Math.Abs(s.y), Math.Abs(s.z))
                     : m_Direction == 2 ? Math.Max(Math.Abs(s.x), Math.Abs(s.y))
                     : Math.Max(Math.Abs(s.x), Math.Abs(s.z));
            r = Math.Abs(m_Radius) * so;
            double half = Math.Max(0.0, m_Height * sa * 0.5 - r);
            Vector3 axis = m_Direction == 0 ? Vector3.right : m_Direction == 2 ? Vector3.forward : Vector3.up;
            D3 c = new D3(transform.TransformPoint(m_Center));
            D3 w = new D3(transform.rotation * axis).Normalized;
            a = c - w * half;
            b = c + w * half;
        }

        internal override bool RaycastShape(D3 o, D3 d, ref ShapeHit best)
        {
            World(out D3 a, out D3 b, out double r);
            if (!Geo.RayCapsule(o, d, a, b, r, best.t, out double t)) return false;
            best.t = t;
            best.point = o + d * t;
            best.normal = (best.point - Geo.ClosestOnSegment(best.point, a, b)).Normalized;
            best.triangle = -1;
            return true;
        }

        internal override bool ClosestSurface(D3 p, out D3 point, out D3 normal, out double distance)
        {
            World(out D3 a, out D3 b, out double r);
            D3 q = Geo.ClosestOnSegment(p, a, b);
            D3 delta = p - q;
            double len = delta.Length;
            normal = len > 1e-12 ? delta / len : new D3(0, 1, 0);
            point = q + normal * r;
            distance = len - r;
            return true;
        }

        internal override void Bounds(out D3 min, out D3 max)
        {
            World(out D3 a, out D3 b, out double r);
            min = D3.Min(a, b) - new D3(r, r, r);
            max = D3.Max(a, b) + new D3(r, r, r);
        }
    }
}
