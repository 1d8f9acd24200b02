/*
 * Downloads, or loads from cache, the member-info UI asset bundle for the current platform and
 * mounts it under this object. Awake builds the bundle URL and starts the loader's
 * DownloadAndCache coroutine. Update then polls the loader each frame and mirrors its state text
 * and progress onto a radial progress bar. When the loader reports completion, Update finds the
 * object named CanvasSub, stretches it over this object and hides the loading screen. A load error
 * sets a flag that quits the application on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;


public class LoadMemberInfoSelectUI : MonoBehaviour {

    GameObject m_comDataLoadingUI;
    GameObject m_comRadialProgressBar;


    bool        m_bLoadingAssetsBundle;
    bool        m_bCompleteLoadAssetsBundle;
    public BundleLoader        m_comBundleLoader;

    public Text         m_LoadStateText;
    bool m_bExitProcess;


    void Awake()
    {
        // Both objects are looked up by name once, and GameObject.Find only returns active
        // objects, so they must be active in the scene when Awake runs.
        m_comDataLoadingUI = GameObject.Find("DataLoadingUI");

        m_bExitProcess = false;
        m_comRadialProgressBar = GameObject.Find("RadialProgressBar");


        m_bLoadingAssetsBundle = true;
        m_bCompleteLoadAssetsBundle = false;
        m_LoadStateText.text = StringTable.Instance.GetString((int)StringTable.eStringTableType.LOADING_DOWNLOAD_DATA);

        string strBundleURL = GetBundleURL();
        // The loader gets this UI's patch version and the name CanvasSub, which is the same name
        // Update later searches for.
        m_comBundleLoader.Init(strBundleURL, (int)GameModeMana.Instance.GetEtcPatchVersion_MemberInfoUI(), "CanvasSub");
        StartCoroutine(m_comBundleLoader.DownloadAndCache());
    }

    string GetBundleURL()
    {
        string strPatchServerURL = string.Empty;
        string strPatchServerPath = string.Empty;
        string strPlatform = string.Empty;
        string strAssetBundleFileName = string.Empty;
        string strBundleURL = string.Empty;


        strPatchServerURL = GameModeMana.Instance.GetPatchServerURL();
        strPatchServerPath = GameModeMana.Instance.GetPatchServerPath();

        // Only Android, the Windows editor and Apple platforms add a folder. On any other platform
        // strPlatform stays empty, and the URL goes straight from the server path to the file
        // name.
        if (Application.platform == RuntimePlatform.Android) strPlatform = string.Format("/Android/UI");
        else if (Application.platform == RuntimePlatform.WindowsEditor) strPlatform = string.Format("/Windows/UI");
        else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor ||
                    Application.platform == RuntimePlatform.OSXPlayer ||
                    Application.platform == RuntimePlatform.tvOS) strPlatform = string.Format("/iOS/UI");

        strAssetBundleFileName = string.Format("/selectui_memberinfo.unity3d");

        // Example: on Android the result is {server URL}{server
        // path}/Android/UI/selectui_memberinfo.unity3d.
        strBundleURL = string.Format("{0}{1}{2}{3}", strPatchServerURL, strPatchServerPath, strPlatform, strAssetBundleFileName);

        return strBundleURL;
    }

    void Update()
    {
        // Exit Process.
        if(m_bExitProcess == true)
        {
            // Application.Quit does nothing in the editor, so there Update keeps returning here
            // every frame.
            Application.Quit();
            return;
        }

        // Loading AssetsBundle.
        if (m_bLoadingAssetsBundle)
        {
            m_LoadStateText.text = m_comBundleLoader.GetLoadBundleStateString();

            // The bar is shown only during these two stages and is hidden in every other state.
            if(m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD || m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC)
            {
                m_comRadialProgressBar.SetActive(true);

                if(m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD)
                {
                    // Each channel is divided by 255 because Color takes floats from 0 to 1, and
                    // each stage gets its own colour and label.
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetProgressColor(new Color(255 / 255f, 6 / 255f, 197 / 255f, 255 / 255f));
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetLoadingText("download");
                }
                else if (m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC)
                {
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetProgressColor(new Color(255 / 255f, 217 / 255f, 6 / 255f, 255 / 255f));
                    m_comRadialProgressBar.GetComponent<ProgressBar>().SetLoadingText("loading");
                }
                m_comRadialProgressBar.GetComponent<ProgressBar>().SetCurrentAmount(m_comBundleLoader.GetDownloadProgress());
            }
            else
            {
                m_comRadialProgressBar.SetActive(false);
            }

            // Either error code ends loading by quitting, and the exit check at the top of Update
            // acts on the following frame.
            if(m_comBundleLoader.GetBundleReturnCode() == BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD || m_comBundleLoader.GetBundleReturnCode() == BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_ASSET_ASYNC)
            {
                // Exit Process.
                m_bExitProcess = true;
            }

            if(m_comBundleLoader.IsCompleteBundleLoad() == true)
            {
                // Completion stops polling the loader; the block below then runs each frame until
                // the canvas is mounted.
                m_bLoadingAssetsBundle = false;
            }
        }


        // Loading Complete.
        if (m_bLoadingAssetsBundle == false && m_bCompleteLoadAssetsBundle == false)
        {
            GameObject UICanvas = GameObject.Find("CanvasSub");
            // If CanvasSub is not found yet, nothing changes and the search repeats on the next
            // frame.
            if(UICanvas != null)
            {
                UICanvas.transform.SetParent(this.gameObject.transform);

                // RectTransform 설정.
                RectTransform rtSplash = UICanvas.GetComponent<RectTransform>();
                // Zero offsets with anchors from (0,0) to (1,1) make the canvas fill the whole
                // rectangle of its new parent.
                rtSplash.offsetMin = new Vector2(0, 0);
                rtSplash.offsetMax = new Vector2(0, 0);
                rtSplash.anchorMin = new Vector2(0, 0);
                rtSplash.anchorMax = new Vector2(1, 1);

                // Reparenting keeps the world scale by default, so the local scale is reset to 1.
                UICanvas.transform.localScale = Vector3.one;
                // Disalbe DataLoadingUI.
                m_comDataLoadingUI.SetActive(false);

                // Complete.
                m_bCompleteLoadAssetsBundle = true;
            }
        }
    }
}
