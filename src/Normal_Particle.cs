/*
 * Plays one-off particle effects at a position and hides each after its own duration. Init finds
 * the effect objects by name, stores them by _NORMAL_PARTICLE index and hides them. Show_Particle
 * restarts an effect and records its start time and length. Update deactivates any effect whose
 * time is up, and needs Init to have filled the timing array.
 */
using UnityEngine;

public class Normal_Particle : MonoBehaviour {
	public enum _NORMAL_PARTICLE {
		NP_BALLINWATER = 0,			// 물에 빠질 때..
		NP_SHOT_EFFECT_BUNKER,		// 벙커 샷..
		NP_MAX
	};
	/// <summary>
	/// Per-effect timing: whether it is counting down, its duration, and the Time.time it was
	/// shown.
	/// </summary>
	struct _SHOW_PARTICLE_INFO {
		public bool				bShow;
		public float			fShowTime;
		public float			fStartTime;
	};
	private GameObject[] m_comParticleList;
	private _SHOW_PARTICLE_INFO[] m_oShowParticleList;

	public void Init() {
		m_comParticleList = new GameObject[(short)_NORMAL_PARTICLE.NP_MAX];
		m_oShowParticleList = new _SHOW_PARTICLE_INFO[(short)_NORMAL_PARTICLE.NP_MAX];
		// Both objects must exist in the scene, since Hide_Particle calls SetActive on every slot.
		m_comParticleList[(short)_NORMAL_PARTICLE.NP_BALLINWATER] = GameObject.Find("Effect_Particle_BallInWater");
		m_comParticleList[(short)_NORMAL_PARTICLE.NP_SHOT_EFFECT_BUNKER] = GameObject.Find("Effect_Particle_BunkerShotEffect");
		for(byte nCount = 0; nCount < m_oShowParticleList.Length; ++nCount) {
			m_oShowParticleList[nCount].bShow = false;
			m_oShowParticleList[nCount].fShowTime = 0;
			m_oShowParticleList[nCount].fStartTime = Time.time;
		}
		
		Hide_Particle();
	}

	void Update() {
		for(byte nCount = 0; nCount < m_oShowParticleList.Length; ++nCount) {
			if(m_oShowParticleList[nCount].bShow) {
				// Example: shown at 10.0 with a duration of 2.0, it is deactivated on the first
				// frame where Time.time reaches 12.0; a duration of 0 hides it on the next frame.
				if(Time.time - m_oShowParticleList[nCount].fStartTime >= m_oShowParticleList[nCount].fShowTime) {
					m_oShowParticleList[nCount].bShow = false;
					m_comParticleList[nCount].SetActive(false);
				}
			}
		}
	}

    public void Hide_Particle() {
        for (byte nCount = 0; nCount < m_comParticleList.Length; ++nCount) {
            m_comParticleList[nCount].SetActive(false);
        }
    }

    /// <summary>
    /// fShowTime is stored so Update hides the effect once it has passed.
    /// </summary>
    public void Show_Particle(_NORMAL_PARTICLE showIndex, Vector3 showPosi, float fShowTime) {
        // Indexes outside 0 to NP_MAX - 1 are ignored.
        if (0 <= (short)showIndex && (short)showIndex < m_comParticleList.Length) {
            // Deactivating first and rewinding to time 0 restarts an effect that is still playing
            // from its beginning.
            m_comParticleList[(short)showIndex].SetActive(false);
            m_comParticleList[(short)showIndex].SetActive(true);
            m_comParticleList[(short)showIndex].transform.position = showPosi;
            ParticleSystem comParticleSystem = m_comParticleList[(short)showIndex].GetComponent<ParticleSystem>();
            comParticleSystem.time = 0.0f;
            comParticleSystem.Simulate(0);
            comParticleSystem.Play();
            m_oShowParticleList[(short)showIndex].bShow = true;
            m_oShowParticleList[(short)showIndex].fShowTime = fShowTime;
            m_oShowParticleList[(short)showIndex].fStartTime = Time.time;
        }
	}
}
