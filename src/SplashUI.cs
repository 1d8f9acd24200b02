using ObnoTro;

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the intro and, for Korean system language, the age-rating notice, then loads InitApp once
/// m_ReadyTime seconds pass.
/// </summary>
public class SplashUI : MonoBehaviour
{
    public enum _SPLASH_UI_TYPE
    {
        SUT_MIDERA,
        SUT_QUAVEVEX,
    }

    public GameObject m_comMideRaSplash;
    public GameObject m_comGameRating;
    public GameObject m_comQuaveVexIntro;

    private float m_fStartTime;

    public float m_ReadyTime = 5.0f;

    _SPLASH_UI_TYPE m_SplashUIType;

    void Awake()
    {
        // Must run before anything reads or writes SecurityPlayerPrefs, so it sits first in Awake.
        SecurityPlayerPrefs.Init("PLAYER_PREFS_SECRET_KEY_PLACEHOLDER");

        // 화질체크... 단 1번만 실행한다.
        GraphicQuality.Instance.Init();
        // Runs after Init on the same instance; Awake runs once per load of this scene.
        GraphicQuality.Instance.ChangeOriginalQuality();

        // Starts in the QuaveVex state, so the three-second MideRa branch in Update is never taken
        // from here.
        m_SplashUIType = _SPLASH_UI_TYPE.SUT_QUAVEVEX;

        m_comMideRaSplash.SetActive(false);
        m_comQuaveVexIntro.SetActive(true);

        SystemLanguage _language = Application.systemLanguage;

        if (_language == SystemLanguage.Korean)
        {
            m_comGameRating.SetActive(true);
        }
        else
        {
            m_comGameRating.SetActive(false);
        }

        // Both states measure elapsed time from this point; each state change resets it.
        m_fStartTime = Time.time;

        string szType = "K-1 회원권 (QuaveVex)(펀골프)";
        szType = szType.Replace("(QuaveVex)", string.Empty);
        szType = szType.Replace("(펀골프)", string.Empty);

    }

    // Update is called once per frame
    void Update()
    {
        if (m_SplashUIType == _SPLASH_UI_TYPE.SUT_MIDERA)
        {
            if (Time.time - m_fStartTime >= 3.0f)
            {
                m_SplashUIType = _SPLASH_UI_TYPE.SUT_QUAVEVEX;

                m_comMideRaSplash.SetActive(false);
                m_comQuaveVexIntro.SetActive(true);
                m_fStartTime = Time.time;
                // Once the intro takes over from the MideRa splash, the wait shortens from the
                // inspector value to three seconds.
                m_ReadyTime = 3.0f;
            }
        }
        else if (m_SplashUIType == _SPLASH_UI_TYPE.SUT_QUAVEVEX)
        {
            if (Time.time - m_fStartTime >= m_ReadyTime)
            {
                // Has no guard, so it runs on every frame until the scene changes.
                SceneManager.LoadScene("InitApp");
            }
        }
    }
}
