/*
 * Applies the saved effect settings to this object's AudioSource: flag 1 unmutes it at scene
 * volume times the saved EffectVolume, flag 0 mutes it, and any other flag value changes nothing.
 */
using UnityEngine;

public class AudioEffectVolumeControl : MonoBehaviour {

    AudioSource m_adSrc;

    float m_fOriginalEffectVolumeSize;

	// Use this for initialization
    void Awake() {
        m_adSrc = gameObject.GetComponent<AudioSource>();
        // Kept as the base so repeat calls give the same result: a scene volume of 0.8 times a
        // saved 0.5 stays 0.4.
        m_fOriginalEffectVolumeSize = m_adSrc.volume;

        ChangeEffectVolume();
	}

    public void ChangeEffectVolume()
    {
        int isPlayingEffect = ObnoTro.SecurityPlayerPrefs.GetInt("PlayEffect", 1);
        float fEffectVolumeValue = ObnoTro.SecurityPlayerPrefs.GetFloat("EffectVolume", 1f);

        if (isPlayingEffect == 1)
        {   
            m_adSrc.mute = false;
            m_adSrc.volume = m_fOriginalEffectVolumeSize * fEffectVolumeValue;
        }
        else if( isPlayingEffect == 0 )
        {
            m_adSrc.mute = true;
        }
    }

}
