/*
 * Drives the tutorial data loading screen. Awake finds the loading UI and the radial progress bar
 * by name. It builds a bundle URL from the patch server settings, the platform and the system
 * language, then starts the BundleLoader coroutine with the name "CanvasSub". Each frame, Update
 * polls the loader: it mirrors the loader's state text, shows the progress bar during the download
 * and asset-load states, and flags an exit on either error code so that the next frame logs and
 * quits. Once loading completes, Update searches for "CanvasSub", reparents and stretches it under
 * this object, and hides the loading UI. Two flags order the phases: loading, then attaching, then
 * done.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;
using System.Text;


using LitJson;


/// <summary>
/// 튜토리얼 데이터 로딩을 처리 하는 UI
/// </summary>
public class LoadTutorialUI : MonoBehaviour
{
    /// <summary>
    /// 로딩 UI 연동을 위한 용도.
    /// </summary>
    GameObject m_comDataLoadingUI;

    /// <summary>
    /// Found by name in Awake; Update shows it only while the loader is downloading or loading
    /// assets, and hides it in every other state.
    /// </summary>
    GameObject m_comRadialProgressBar;


    /// <summary>
    /// 에셋 번들을 로딩하는지 체크하는 변수.
    /// </summary>
    bool m_bLoadingAssetsBundle;

    /// <summary>
    /// 에셋 번들 로딩 완료 되었는지 체크하는 변수.
    /// </summary>
    bool m_bCompleteLoadAssetsBundle;

    /// <summary>
    /// 번들 로더.
    /// </summary>
    public BundleLoader m_comBundleLoader;




    /// <summary>
    /// Assigned in the Inspector; Awake writes to it before doing anything else, so it must be set
    /// when the component wakes.
    /// </summary>
    public Text m_LoadStateText;



    /// <summary>
    /// Set by Update when the loader reports an error and checked at the top of the next frame, so
    /// the quit happens one frame after the error is seen.
    /// </summary>
    bool m_bExitProcess;



    void Awake()
    {
        // GameObject.Find returns only active objects, so this object and the progress bar must be
        // active when Awake runs.
        m_comDataLoadingUI = GameObject.Find("DataLoadingUI");

        m_bExitProcess = false;

        m_comRadialProgressBar = GameObject.Find("RadialProgressBar");

        m_bLoadingAssetsBundle = true;
        m_bCompleteLoadAssetsBundle = false;

        m_LoadStateText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(155);



        string urlString = GetBundleURL();
        // The third argument must match the name Update searches for once loading completes.
        m_comBundleLoader.Init(urlString, (int)(SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_AppTutorialSelectUI()), "CanvasSub");
        StartCoroutine(m_comBundleLoader.DownloadAndCache());



        SingletonMonoBehaviour<GraphicQuality>.Instance.ChangeOriginalQuality();
    }


    string GetBundleURL()
    {
        string serverURL = string.Empty;
        string serverPath = string.Empty;
        string bundleUIPath = string.Empty;
        string languagePath = string.Empty;
        string resultURL = string.Empty;

        serverURL = SingletonMonoBehaviour<GameModeMana>.Instance.GetPatchServerURL();
        serverPath = SingletonMonoBehaviour<GameModeMana>.Instance.GetPatchServerPath();
        // Platforms not listed here, such as a Windows standalone player, leave bundleUIPath
        // empty, so the URL goes straight from the server path to the file name.
        if (Application.platform == RuntimePlatform.Android)
        {
            bundleUIPath = string.Format("/Android/UI");
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            bundleUIPath = string.Format("/Windows/UI");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer
            || Application.platform == RuntimePlatform.OSXEditor
            || Application.platform == RuntimePlatform.OSXPlayer
            || Application.platform == RuntimePlatform.tvOS)
        {
            bundleUIPath = string.Format("/iOS/UI");
        }
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            languagePath = string.Format("/selectui_tutorial_korean.unity3d");
        }
        else if (Application.systemLanguage == SystemLanguage.English)
        {
            languagePath = string.Format("/selectui_tutorial_english.unity3d");
        }
        else if (Application.systemLanguage == SystemLanguage.Chinese
            || Application.systemLanguage == SystemLanguage.ChineseSimplified
            || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            languagePath = string.Format("/selectui_tutorial_chinese.unity3d");
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            languagePath = string.Format("/selectui_tutorial_japanese.unity3d");
        }
        else
        {
            languagePath = string.Format("/selectui_tutorial_english.unity3d");
        }

        // With serverURL "A" and serverPath "B" on Android in Korean, this yields
        // "AB/Android/UI/selectui_tutorial_korean.unity3d"; no separator is added between the
        // first two parts.
        resultURL = string.Format("{0}{1}{2}{3}", serverURL, serverPath, bundleUIPath, languagePath);

        return resultURL;
    }



    // Update is called once per frame
    void Update()
    {        
        if (m_bExitProcess)
        {
            SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]데이터 로딩 실패 종료 처리 완료");

            Application.Quit();
            return;
        }

        if (m_bLoadingAssetsBundle)
        {
            m_LoadStateText.text = m_comBundleLoader.GetLoadBundleStateString();

            if (m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD
                || m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC)
            {
                m_comRadialProgressBar.SetActive(true);

                if (m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD)
                {
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetProgressColor(new Color(255 / 255f, 6 / 255f, 197 / 255f, 1));
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetLoadingText("download");
                }
                else if (m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC)
                {
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetProgressColor(new Color(255 / 255f, 217 / 255f, 6 / 255f, 1));
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetLoadingText("loading");
                }

                m_comRadialProgressBar.GetComponent<ProgressBar>().SetCurrentAmount(m_comBundleLoader.GetDownloadProgress());
            }
            else
            {
                m_comRadialProgressBar.SetActive(false);
            }

            // The loading flag stays set here, so the completion check below still runs this
            // frame; the quit itself happens in the next Update.
            if (m_comBundleLoader.GetBundleReturnCode() == BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD
            || m_comBundleLoader.GetBundleReturnCode() == BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_ASSET_ASYNC)
            {
                SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]데이터 로딩 실패 종료 처리  " + m_comBundleLoader.GetBundleReturnCode());

                m_bExitProcess = true;
            }

            // Clearing the flag lets the attach block below run in this same frame.
            if (m_comBundleLoader.IsCompleteBundleLoad())
            {
                m_bLoadingAssetsBundle = false;
            }
        }
        if (!m_bLoadingAssetsBundle && !m_bCompleteLoadAssetsBundle)
        {
            // If no object named CanvasSub exists yet, this search repeats every frame until one
            // appears.
            GameObject tmpGameObject = GameObject.Find("CanvasSub");
            if (tmpGameObject)
            {
                tmpGameObject.transform.SetParent(this.gameObject.transform);

                RectTransform comRectTransform = tmpGameObject.GetComponent<RectTransform>();
                // Zero offsets with anchors spanning 0 to 1 stretch the canvas to fill this
                // object's rect.
                comRectTransform.offsetMin = new Vector2(0, 0);
                comRectTransform.offsetMax = new Vector2(0, 0);
                comRectTransform.anchorMin = new Vector2(0, 0);
                comRectTransform.anchorMax = new Vector2(1, 1);

                // SetParent keeps the world position by default, which can change the local scale,
                // so the scale is reset to one.
                tmpGameObject.transform.localScale = Vector3.one;

                m_comDataLoadingUI.SetActive(false);

                // Latches this block so the canvas is attached and the loading UI hidden only
                // once.
                m_bCompleteLoadAssetsBundle = true;
            }
        }
    }
}
