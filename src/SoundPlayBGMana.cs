/*
 * Plays a randomly chosen background AudioSource, then repeats forever: Update polls about once a
 * second until that source stops, draws a random delay between the min and max wait times, and
 * plays another random source once the delay passes. m_bPlayBGSound is false while a sound plays
 * and true while waiting.
 */
using UnityEngine;

public class SoundPlayBGMana : MonoBehaviour
{

    public AudioSource m_audioAddressMain;
    public AudioSource[] m_audioBG;

    private AudioSource m_audioCurrentPlay;

    float m_fPlaySoundCheckIntervalTime;
    public float m_fMinPlayWaitTime;
    public float m_fMaxPlayWaitTime;

    private bool m_bPlayBGSound;
    private float m_fWaitPlayTime;
    private float m_fProcessWaitPlay;

	// Use this for initialization
	void Awake ()
    {
        m_fPlaySoundCheckIntervalTime = 0f;
        // Swapping keeps the Random.Range bounds ordered, so min 10 and max 5 become 5 and 10.
        if (m_fMinPlayWaitTime > m_fMaxPlayWaitTime)
        {
            float fTemp = m_fMinPlayWaitTime;
            m_fMinPlayWaitTime = m_fMaxPlayWaitTime;
            m_fMaxPlayWaitTime = fTemp;
        }
        PlayAddressMainBG();
        PlayBGSound();
	}
	
	// Update is called once per frame
	void Update ()
    {
        //배경음 플레이 끝났으면 일정 딜레이 후에 다시 플레이
        if (!m_bPlayBGSound)
        {
            m_fPlaySoundCheckIntervalTime += Time.deltaTime;
            // Checks isPlaying only after a full second of accumulated frame time, not on every
            // frame.
            if (m_fPlaySoundCheckIntervalTime < 1f)
            {
                return;
            }
            m_fPlaySoundCheckIntervalTime = 0f;
            if (m_audioCurrentPlay.isPlaying)
            {
                return;
            }

            m_bPlayBGSound = true;

            // Float Random.Range includes both ends, so with 5 and 10 the delay falls anywhere
            // from 5 to 10 seconds.
            m_fWaitPlayTime = Random.Range(m_fMinPlayWaitTime, m_fMaxPlayWaitTime);
            m_fProcessWaitPlay = 0f;
        }

        else
        {
            m_fProcessWaitPlay += Time.deltaTime;

            if (m_fProcessWaitPlay >= m_fWaitPlayTime)
            {
                PlayBGSound();
            }
        }
	}

    void PlayBGSound()
    {
        int iRandomNum = 0;
        // Integer Random.Range excludes its upper bound, so with three sources the index is 0, 1
        // or 2.
        iRandomNum = Random.Range(0, m_audioBG.Length);

        m_audioCurrentPlay = m_audioBG[iRandomNum];
        m_audioCurrentPlay.Play();

        // Clearing the flag sends Update back to polling for the new sound's end, so the waiting
        // branch does not call this again every frame.
        m_bPlayBGSound = false;
    }

    void PlayAddressMainBG()
    {
    }
}
