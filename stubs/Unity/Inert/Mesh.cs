// Stand-in for Unity's Mesh and MeshFilter (the engine is not here). The mesh keeps real vertex
// and triangle arrays, since raycasts and colliders read them; the array getters return copies,
// as Unity does. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        int[] m_Triangles = new int[0];
        Vector2[] m_Uv = new Vector2[0];
        Vector3[] m_Normals = new Vector3[0];
        Color[] m_Colors = new Color[0];

        // The MeshFilter whose own instance this is (see MeshFilter.mesh).
        internal MeshFilter owner;

        public Mesh() { name = ""; }

        public int vertexCount { get { return m_Vertices.Length; } }

        // Setting a different number of vertices resizes the other per-vertex arrays, as in Unity.
        public Vector3[] vertices
        {
            get { return (Vector3[])m_Vertices.Clone(); }
            set
            {
                Vector3[] v = value == null ? new Vector3[0] : (Vector3[])value.Clone();
                if (v.Length != m_Vertices.Length)
                {
                    if (m_Uv.Length > 0) System.Array.Resize(ref m_Uv, v.Length);
                    if (m_Normals.Length > 0) System.Array.Resize(ref m_Normals, v.Length);
                    if (m_Colors.Length > 0) System.Array.Resize(ref m_Colors, v.Length);
                }
                m_Vertices = v;
            }
        }

        public int[] triangles
        {
            get { return (int[])m_Triangles.Clone(); }
            set { m_Triangles = value == null ? new int[0] : (int[])value.Clone(); }
        }

        public Vector2[] uv
        {
            get { return (Vector2[])m_Uv.Clone(); }
            set { m_Uv = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
        }

        public Vector3[] normals
        {
            get { return (Vector3[])m_Normals.Clone(); }
            set { m_Normals = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
        }

        public Color[] colors
        {
            get { return (Color[])m_Colors.Clone(); }
            set { m_Colors = value == null ? new Color[0] : (Color[])value.Clone(); }
        }

        public void SetColors(List<Color> inColors) { colors = inColors == null ? null : inColors.ToArray(); }

        public void Clear()
        {
            m_Vertices = new Vector3[0];
            m_Triangles = new int[0];
            m_Uv = new Vector2[0];
            m_Normals = new Vector3[0];
            m_Colors = new Color[0];
        }

        // Area-weighted face normals summed per vertex, then normalized.
        public void RecalculateNormals()
        {
            Vector3[] n = new Vector3[m_Vertices.Length];
            for (int i = 0; i + 2 < m_Triangles.Length; i += 3)
            {
                int a = m_Triangles[i], b = m_Triangles[i + 1], c = m_Triangles[i + 2];
                Vector3 face = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
                n[a] = n[a] + face;
                n[b] = n[b] + face;
                n[c] = n[c] + face;
            }
            for (int i = 0; i < n.Length; i++) n[i] = Vector3.Normalize(n[i]);
            m_Normals = n;
        }

        // No bounds are kept (the game never reads them).
        public void RecalculateBounds() { }

        public void Optimize() { }

        internal Mesh Duplicate()
        {
            Mesh m = new Mesh();
            m.m_Vertices = (Vector3[])m_Vertices.Clone();
            m.m_Triangles = (int[])m_Triangles.Clone();
            m.m_Uv = (Vector2[])m_Uv.Clone();
            m.m_Normals = (Vector3[])m_Normals.Clone();
            m.m_Colors = (Color[])m_Colors.Clone();
            return m;
        }
    }

    public class MeshFilter : Component
    {
        Mesh m_SharedMesh;

        public Mesh sharedMesh
        {
            get { return m_SharedMesh; }
            set { m_SharedMesh = value; }
        }

        // As in Unity, the first get hands out this filter's own copy of the shared mesh (a new
        // empty mesh if none) and puts it in its place; later gets return that copy.
        public Mesh mesh
        {
            get
            {
                if (!((object)m_SharedMesh != null && ReferenceEquals(m_SharedMesh.owner, this)))
                {
                    Mesh copy = m_SharedMesh != null ? m_SharedMesh.Duplicate() : new Mesh();
                    copy.name = m_SharedMesh != null ? m_SharedMesh.name + " Instance" : "";
                    copy.owner = this;
                    m_SharedMesh = copy;
                }
                return m_SharedMesh;
            }
            set
            {
                m_SharedMesh = value;
                if ((object)value != null) value.owner = this;
            }
        }
    }
}
