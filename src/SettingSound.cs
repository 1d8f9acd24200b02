/*
 * Sound settings dialog. It reads the saved "PlayMusic" and "PlayEffect" flags (default on) into
 * toggles, then calls the toggle handlers to sync the sliders. Every toggle or slider change is
 * saved immediately through SecurityPlayerPrefs, and there is no apply step. Music changes also
 * tell the AudioVolumeControl on the "BGM_AudioSource" object to update.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingSound : MonoBehaviour
{
    public Text textTitle;

    public Text textMusicToggle;

    public Text textEffectToggle;

    public Toggle comMusicToggle;

    public Toggle comEffectToggle;

    public Slider comMusicVolume;

    public Slider comEffectVolume;

    private AudioVolumeControl m_BGM_AudioSource;

    // Use this for initialization
    void Awake()
	{
        // An object named "BGM_AudioSource" with an AudioVolumeControl must exist in the scene.
        // Otherwise this line throws before the toggles are set up.
        m_BGM_AudioSource = GameObject.Find("BGM_AudioSource").GetComponent<AudioVolumeControl>();
        SetText();

		int nRetValue = ObnoTro.SecurityPlayerPrefs.GetInt("PlayMusic", 1);
		comMusicToggle.isOn = (nRetValue == 1) ? true : false;
		nRetValue = ObnoTro.SecurityPlayerPrefs.GetInt("PlayEffect", 1);
		comEffectToggle.isOn = (nRetValue == 1) ? true : false;

		// Calling the handlers syncs each slider's interactable state and value with the loaded
		// flag. They also write that flag back to the stored settings.
		ToggleMusic();
		ToggleEffect();
	}

    private void SetText()
    {
        textTitle.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(558);
        textMusicToggle.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(559);
        textEffectToggle.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(560);
    }

    public void ToggleMusic()
	{
		// When music is on, the slider is restored from the saved "MusicVolume" (default 1.0).
		// When it is off, the slider is locked at 0. This method never writes "MusicVolume"
		// itself.
		if( comMusicToggle.isOn )
		{
			ObnoTro.SecurityPlayerPrefs.SetInt( "PlayMusic", 1 );
			comMusicVolume.interactable = true;
			comMusicVolume.value = ObnoTro.SecurityPlayerPrefs.GetFloat("MusicVolume", 1.0f);
		}
		else
		{
			ObnoTro.SecurityPlayerPrefs.SetInt( "PlayMusic", 0 );
			comMusicVolume.interactable = false;
			comMusicVolume.value = 0.0f;
		}

        // Called in both branches, so the background music is updated whenever the toggle changes.
        m_BGM_AudioSource.ChangeBGVolume();
	}

	/// <summary>
	/// Works like ToggleMusic but for effects. No audio object is notified here.
	/// </summary>
	public void ToggleEffect()
	{
		if( comEffectToggle.isOn )
		{
			ObnoTro.SecurityPlayerPrefs.SetInt( "PlayEffect", 1 );
			comEffectVolume.interactable = true;
			comEffectVolume.value = ObnoTro.SecurityPlayerPrefs.GetFloat("EffectVolume", 1.0f);
		}
		else
		{
			ObnoTro.SecurityPlayerPrefs.SetInt( "PlayEffect", 0 );
			comEffectVolume.interactable = false;
			comEffectVolume.value = 0.0f;
		}
	}

	/// <summary>
	/// Saves the slider's current value as the music volume and notifies the background audio.
	/// </summary>
	public void ChangeMusicVolume()
	{
		ObnoTro.SecurityPlayerPrefs.SetFloat( "MusicVolume", comMusicVolume.value );

        m_BGM_AudioSource.ChangeBGVolume();
    }

	public void ChangeEffectVolume()
	{
		ObnoTro.SecurityPlayerPrefs.SetFloat( "EffectVolume", comEffectVolume.value );
	}

    public void Click_SettingCancel()
    {
        Destroy(this.gameObject);
    }
}
