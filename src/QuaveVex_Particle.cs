/*
 * Shows at most one of six effects at a time under a shared root object, each with an optional
 * sound. Init finds the root and the six effects by name and hides them. ShowQuaveVex_Particle
 * hides everything, then turns on the root and the chosen effect at the given position,
 * fast-forwarded, and starts its sound.
 */
using UnityEngine;

public class QuaveVex_Particle : MonoBehaviour {
    const byte QUAVEVEX_PARTICLE_COUNT = 6;
    // Indexes of QuaveVex_Particle_Exp1 to Exp6.
    public enum _QUAVEVEX_PARTICLE { FP_Px_DART_GOD = 0, FP_Px_DART_MISS, FP_Px_DART_RING, FP_Px_DART_SMALLDRING, FP_Px_DART_INNER, FP_Px_DART_DOUBLE }
    GameObject  m_comParticleRoot;
    GameObject[]  m_comParticleList;
    AudioSource[] m_comAudioSource;

    public void Init()
    {
        m_comParticleList = new GameObject[QUAVEVEX_PARTICLE_COUNT];
        m_comAudioSource  = new AudioSource[QUAVEVEX_PARTICLE_COUNT];
        // Each of the six QuaveVex_Particle_Exp1 to Exp6 objects must exist in the scene, or
        // reading its AudioSource throws.
        m_comParticleRoot = GameObject.Find("QuaveVex_Particle");
        for(byte nCount = 0; nCount < QUAVEVEX_PARTICLE_COUNT; ++nCount)
        {
            string szParticleName;
            szParticleName = string.Format("QuaveVex_Particle_Exp{0}", nCount + 1);
            m_comParticleList[nCount] = GameObject.Find(szParticleName);
            m_comAudioSource[nCount]  = m_comParticleList[nCount].GetComponent<AudioSource>();
        }
        HideQuaveVex_Particle();
    }

    public void HideQuaveVex_Particle()
    {
        m_comParticleRoot.SetActive(false);
        for (byte nCount = 0; nCount < QUAVEVEX_PARTICLE_COUNT; ++nCount) {
            m_comParticleList[nCount].SetActive(false);
        }   
    }

    public void ShowQuaveVex_Particle(short showIndex, Vector3 showPosi)
    {
        // Hiding everything first means a new call replaces the effect already showing.
        m_comParticleRoot.SetActive(false);
        for (byte nCount = 0; nCount < QUAVEVEX_PARTICLE_COUNT; ++nCount) {
            m_comParticleList[nCount].SetActive(false);
        }
        // A negative or too large showIndex shows nothing.
        if (0 <= showIndex && showIndex < m_comParticleList.Length) {
            m_comParticleRoot.SetActive(true);
            m_comParticleList[showIndex].SetActive(true);
            m_comParticleList[showIndex].transform.position = showPosi;
            ParticleSystem comParticleSystem = m_comParticleList[showIndex].GetComponent<ParticleSystem>();
            // Setting time and simulating one second starts the effect one second into its run.
            comParticleSystem.time = 1.0f;
            comParticleSystem.Simulate(1.0f);
            comParticleSystem.Play();
            // An effect without an AudioSource plays silently, and a sound already playing is not
            // restarted.
            if (m_comAudioSource[showIndex] != null)
            {
                if (!m_comAudioSource[showIndex].isPlaying)
                {
                    m_comAudioSource[showIndex].Play();
                }
            }

        }
    }
}
