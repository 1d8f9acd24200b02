using UnityEngine;

/// <summary>
/// Gives this particle renderer its own material copy drawn at a set render queue.
/// </summary>
public class ParticleRenderQueue : MonoBehaviour {
    public short m_nRenderQueueValue = 3001;

    void Awake()
    {
        ParticleSystem partical = gameObject.GetComponent<ParticleSystem>();
        Renderer m_renderer = partical.GetComponent<Renderer>();
        // Copying the shared material keeps the queue change off other renderers that use it; 3001
        // draws after Unity's default transparent queue of 3000.
        Material m_material = new Material(m_renderer.sharedMaterial);
        m_material.renderQueue = m_nRenderQueueValue;
        m_renderer.material = m_material;
        return;
    }
}
