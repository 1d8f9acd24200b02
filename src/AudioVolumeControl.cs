/*
 * Applies the saved music settings to this object's AudioSource: PlayMusic 1 unmutes it at scene
 * volume times MusicVolume, 0 mutes it, and other values change nothing.
 */
using UnityEngine;

public class AudioVolumeControl : MonoBehaviour {

    AudioSource m_adSrc;

    float m_fOriginalVolumeSize;

	// Use this for initialization
	void Awake() {
        m_adSrc = gameObject.GetComponent<AudioSource>();
        // Read once in Awake, so the scene volume stays the base however often ChangeBGVolume
        // runs.
        m_fOriginalVolumeSize = m_adSrc.volume;

        ChangeBGVolume();
	}

    public void ChangeBGVolume()
    {
        int isPlayingMusic = ObnoTro.SecurityPlayerPrefs.GetInt("PlayMusic", 1);
        float fMusicVolumeValue = ObnoTro.SecurityPlayerPrefs.GetFloat("MusicVolume", 1f);

        if (isPlayingMusic == 1)
        {   
            m_adSrc.mute = false;
            m_adSrc.volume = m_fOriginalVolumeSize * fMusicVolumeValue;
        }
        else if( isPlayingMusic == 0 )
        {   
            m_adSrc.mute = true;
        }
    }
}
