// Stand-in for Unity's materials, shaders and sprites (the engine is not here): named value
// holders; nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        // Unity returns null for a shader it does not have; every shader "exists" here.
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        int m_RenderQueue = -1;

        // The renderer whose own instance this is (see Renderer.material).
        internal Renderer owner;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = "";
        }

        // Copies the source's values (a null source gives a blank material).
        public Material(Material source)
        {
            name = "";
            if ((object)source == null) return;
            name = source.name;
            shader = source.shader;
            color = source.color;
            mainTextureScale = source.mainTextureScale;
            mainTextureOffset = source.mainTextureOffset;
            m_RenderQueue = source.m_RenderQueue;
            m_Floats = new Dictionary<string, float>(source.m_Floats);
        }

        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 mainTextureScale { get; set; } = new Vector2(1f, 1f);
        public Vector2 mainTextureOffset { get; set; }

        // -1 means "the shader's queue"; the default (Geometry) queue is 2000.
        public int renderQueue
        {
            get { return m_RenderQueue == -1 ? 2000 : m_RenderQueue; }
            set { m_RenderQueue = value; }
        }

        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public float GetFloat(string name) { return m_Floats.TryGetValue(name, out float v) ? v : 0f; }
    }

    // A blank placeholder image.
    public class Sprite : Object
    {
    }
}
