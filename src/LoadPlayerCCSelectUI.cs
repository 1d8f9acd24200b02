/*
 * Loads the player and course select screen from an asset bundle on the patch server, showing
 * progress while it does. Awake builds the platform-specific bundle URL, hands it to BundleLoader
 * along with a version from GameModeMana and the expected root name "CanvasSub", and starts the
 * download coroutine. Update then polls the loader every frame to show progress, quits the
 * application on a download or load error, and after completion moves the loaded "CanvasSub"
 * object under this one, stretched to fill it.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class LoadPlayerCCSelectUI : MonoBehaviour
{

    /// <summary>
    /// Found by name in Awake. Both objects must exist in the scene at that point.
    /// </summary>
    GameObject  m_comDataLoadingUI;
    GameObject  m_comRadialProgressBar;

    /// <summary>
    /// The first flag is true while the loader is still being polled. The second becomes true once
    /// the loaded root has been attached, which stops the Find in Update.
    /// </summary>
    bool m_bLoadingAssetsBundle;
    bool m_bCompleteLoadAssetsBundle;

    public BundleLoader m_comBundleLoader;
    public Text m_LoadStateText;

    /// <summary>
    /// Set on a loader error. The next Update calls Application.Quit, which has no effect in the
    /// editor, so the call then repeats every frame.
    /// </summary>
    bool m_bExitProcess;

    void Awake()
    {
        m_comDataLoadingUI = GameObject.Find("DataLoadingUI");
        m_bExitProcess = false;

        m_comRadialProgressBar = GameObject.Find("RadialProgressBar");
        m_bLoadingAssetsBundle = true;
        m_bCompleteLoadAssetsBundle = false;
        m_LoadStateText.text = com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(155);
        string strURL = GetBundleURL();
        // Init must run before DownloadAndCache starts, so the loader knows the URL, version and
        // root name.
        m_comBundleLoader.Init(strURL, (int)com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_PalyerCourseSelectUI(), "CanvasSub");
        StartCoroutine(m_comBundleLoader.DownloadAndCache());
    }

    string GetBundleURL()
    {
        string strServerURI = string.Empty;
        string strServerPath = string.Empty;
        string strPlatformPath = string.Empty;
        string strBundleFileName = string.Empty;
        string strBundleURL = string.Empty;

        strServerURI = com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.GetPatchServerURL();
        strServerPath = com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.GetPatchServerPath();

        // Any other platform leaves this path empty, so the URL goes straight from the server path
        // to the file name.
        if (Application.platform == RuntimePlatform.Android)
        {
            strPlatformPath = String.Format("/Android/UI");
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            strPlatformPath = String.Format("/Windows/UI");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer
            || Application.platform == RuntimePlatform.OSXEditor
            || Application.platform == RuntimePlatform.OSXPlayer
            || Application.platform == RuntimePlatform.tvOS)
        {
            strPlatformPath = String.Format("/iOS/UI");
        }
        strBundleFileName = String.Format("/selectui_playerccselect.unity3d");

        // Parts are concatenated with no separators added. Server "A", path "B" on Android gives
        // "AB/Android/UI/selectui_playerccselect.unity3d".
        strBundleURL = String.Format("{0}{1}{2}{3}", strServerURI, strServerPath, strPlatformPath, strBundleFileName);
        return strBundleURL;
    }

    void Update()
    {
        // Checked before anything else, so no further loading work happens once an error is seen.
        if (m_bExitProcess == true)
        {
            Application.Quit();
            return;
        }

        if (m_bLoadingAssetsBundle == true)
        {
            m_LoadStateText.text = m_comBundleLoader.GetLoadBundleStateString();

            // The progress bar appears only during the cache/download and async asset load states.
            // Each state gets its own colour and label.
            if (m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD
                || m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC)
            {
                m_comRadialProgressBar.SetActive(true);
                if (m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD)
                {
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetProgressColor(new Color(1.0f, 0.023529412f, 0.77254903f, 1.0f));
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetLoadingText("download");
                }
                else if (m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC)
                {
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetProgressColor(new Color(1.0f, 0.8509804f, 0.023529412f, 1.0f));
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetLoadingText("loading");
                }
                m_comRadialProgressBar.GetComponent<ProgressBar>().SetCurrentAmount(m_comBundleLoader.GetDownloadProgress());
            }
            else
            {
                m_comRadialProgressBar.SetActive(false);
            }

            if (m_comBundleLoader.GetBundleReturnCode() == BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD
                || m_comBundleLoader.GetBundleReturnCode() == BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_ASSET_ASYNC)
            {
                m_bExitProcess = true;
            }

            // Completion only stops the polling. Attaching the loaded UI happens in the block
            // below, starting this same frame.
            if (m_comBundleLoader.IsCompleteBundleLoad() == true)
            {
                m_bLoadingAssetsBundle = false;
            }
        }

        if (m_bLoadingAssetsBundle == false
            && m_bCompleteLoadAssetsBundle == false)
        {
            // Searched for by name every frame until found. If the object never appears, the
            // loading UI stays visible.
            GameObject LoadRoot = GameObject.Find("CanvasSub");
            if (LoadRoot)
            {
                LoadRoot.transform.SetParent(gameObject.transform);

                RectTransform LoadRootRectTransform = LoadRoot.GetComponent<RectTransform>();
                // Zero offsets with anchors from 0,0 to 1,1 make the loaded canvas fill this
                // object's rect.
                LoadRootRectTransform.offsetMin = new Vector2(0, 0);
                LoadRootRectTransform.offsetMax = new Vector2(0, 0);
                LoadRootRectTransform.anchorMin = new Vector2(0, 0);
                LoadRootRectTransform.anchorMax = new Vector2(1, 1);

                LoadRoot.transform.localScale = new Vector3(1, 1, 1);

                // The loading UI is hidden and the completion flag set only after attaching
                // succeeds, so the Find is not repeated.
                m_comDataLoadingUI.SetActive(false);
                m_bCompleteLoadAssetsBundle = true;
            }
        }

    }

}
