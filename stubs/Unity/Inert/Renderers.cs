// Stand-in for Unity's renderers (the engine is not here): they store what the game sets and
// draw nothing.
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material m_SharedMaterial;

        public bool enabled { get; set; } = true;
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;

        public Material sharedMaterial
        {
            get { return m_SharedMaterial; }
            set { m_SharedMaterial = value; }
        }

        // As in Unity, the first get hands out this renderer's own copy of the shared material
        // (named "... (Instance)") and puts it in its place; later gets return that copy.
        public Material material
        {
            get
            {
                if (!((object)m_SharedMaterial != null && ReferenceEquals(m_SharedMaterial.owner, this)))
                {
                    Material copy = m_SharedMaterial != null ? new Material(m_SharedMaterial) : new Material((Shader)null);
                    copy.name = (m_SharedMaterial != null ? m_SharedMaterial.name : "Default-Material") + " (Instance)";
                    copy.owner = this;
                    m_SharedMaterial = copy;
                }
                return m_SharedMaterial;
            }
            set
            {
                m_SharedMaterial = value;
                if ((object)value != null) value.owner = this;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = { Vector3.zero, new Vector3(0f, 0f, 1f) };

        public bool useWorldSpace { get; set; } = true;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;

        public int positionCount
        {
            get { return m_Positions.Length; }
            set { System.Array.Resize(ref m_Positions, value < 0 ? 0 : value); }
        }

        public void SetVertexCount(int count) { positionCount = count; }

        /// <summary>
        /// An index outside positionCount throws here; Unity only logs an error.
        /// </summary>
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }

        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }

        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }
}
