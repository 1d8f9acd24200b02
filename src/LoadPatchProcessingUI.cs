/*
 * Drives a patch-download screen for this scene. Awake builds a platform-specific bundle URL,
 * hands it to the BundleLoader with a patch version and the object name "CanvasSub", and starts
 * the loader's download coroutine. Update then polls the loader every frame, copying its status
 * text and progress into a radial bar. A reported load error sets a flag that quits the
 * application on the next frame. Once loading completes, the loaded "CanvasSub" object is attached
 * under this object, stretched to fill it, and the loading UI is swapped for a particle effect,
 * only once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using com.kleberswf.lib.core;

public class LoadPatchProcessingUI : MonoBehaviour {
  /// <summary>
  /// Looked up by name in Awake. GameObject.Find only returns active objects, so the loading UI and
  /// the progress bar must be active when Awake runs.
  /// </summary>
  private GameObject m_comDataLoadingUI = null;
  private GameObject m_comRadialProgressBar = null;
  /// <summary>
  /// Set to true in Awake and cleared when the loader reports completion. Together with the
  /// completion flag it moves one way: polling, then attaching the canvas once, then idle.
  /// </summary>
  private bool m_bLoadingAssetsBundle = false;
  private bool m_bCompleteLoadAssetsBundle = false;
  public BundleLoader m_comBundleLoader = null;
  public Text m_LoadStateText = null;
  public GameObject m_comPatchDownloadParticle = null;

  /// <summary>
  /// Set when the loader reports an error, so the quit happens at the top of the following Update.
  /// </summary>
  private bool m_bExitProcess = false;

  // Use this for initialization
  void Awake () {

    m_comDataLoadingUI = GameObject.Find("DataLoadingUI");
    m_bExitProcess = false;

    m_comRadialProgressBar = GameObject.Find("RadialProgressBar");
    m_bLoadingAssetsBundle = true;
    m_bCompleteLoadAssetsBundle = false;

    m_LoadStateText.text = StringTable.Instance.GetString(155);

    m_comPatchDownloadParticle.SetActive(false);

      string url = GetBundleURL();
      // The third argument must match the name that Update later passes to GameObject.Find.
      m_comBundleLoader.Init(url, (int)GameModeMana.Instance.GetEtcPatchVersion_PatchProcessing(), "CanvasSub");
      StartCoroutine(m_comBundleLoader.DownloadAndCache());

    GraphicQuality.Instance.ChangeOriginalQuality();

  }


  // PatchProcessing 씬 전용 패치 다운로드 URL 만들어 주기
  string GetBundleURL()
  {
    string url = string.Empty;
    string patchServerURL = string.Empty;
    string patchServerPath = string.Empty;
    string extName = string.Empty;
    string replaced = string.Empty;

    patchServerURL = GameModeMana.Instance.GetPatchServerURL();        // 패치 서버 URL: ex) http://10.1.1.12
    patchServerPath = GameModeMana.Instance.GetPatchServerPath();        // 패치 서버 URL Path: ex) /Live/QuaveVexPatch/Patch

    // On a platform not listed here, extName stays empty and the URL has no platform segment.
    if (Application.platform == RuntimePlatform.Android) {
      extName = string.Format("/Android/UI");
    }
    else if (Application.platform == RuntimePlatform.WindowsPlayer) {
      extName = string.Format("/Windows/UI");
    }
    else if (Application.platform == RuntimePlatform.OSXPlayer || 
        Application.platform == RuntimePlatform.OSXEditor || 
        Application.platform == RuntimePlatform.IPhonePlayer ||
        Application.platform == RuntimePlatform.tvOS) {
      extName = string.Format("/iOS/UI");
    }

    replaced = string.Format("/selectui_PatchProcessing.unity3d");

    // The parts are joined with no separators added. For example, URL + path + "/Android/UI" +
    // "/selectui_PatchProcessing.unity3d" gives one path, so each part must carry its own leading
    // slash.
    url = string.Format("{0}{1}{2}{3}", patchServerURL, patchServerPath, extName, replaced);

    return url;
  }

	// Update is called once per frame
	void Update () {
  
    if(m_bExitProcess == true)
    {
      GameModeMana.Instance.DebugLog("[펀골프]데이터 로딩 실패 종료 처리 완료");
      Application.Quit();                                       // 게임 종료
      return;
    }

    if(m_bLoadingAssetsBundle == true)
    {
      m_LoadStateText.text = m_comBundleLoader.GetLoadBundleStateString();

      // The bar is shown only in the two active states. Colour and label tell downloading apart
      // from asset loading, but both take their amount from GetDownloadProgress.
      if(m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD ||
         m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC)
      {

        m_comRadialProgressBar.SetActive(true);
        if(m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD)
        {
          m_comRadialProgressBar.GetComponent<ProgressBar>().SetProgressColor(new Color(1f, 0.023529412f, 0.77254903f, 1.0f));
          m_comRadialProgressBar.GetComponent<ProgressBar>().SetLoadingText("download");
        }
        else if(m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC)
        {
          m_comRadialProgressBar.GetComponent<ProgressBar>().SetProgressColor(new Color(1f, 0.8509804f, 0.023529412f, 1.0f));
          m_comRadialProgressBar.GetComponent<ProgressBar>().SetLoadingText("loading");
          
        }

        m_comRadialProgressBar.GetComponent<ProgressBar>().SetCurrentAmount(m_comBundleLoader.GetDownloadProgress());
      }
      else
      {
        m_comRadialProgressBar.SetActive(false);
      }


      // The error check comes before the completion check, so an error is logged even on a frame
      // where completion is also reported.
      if(m_comBundleLoader.GetBundleReturnCode() == BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD ||
         m_comBundleLoader.GetBundleReturnCode() == BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_ASSET_ASYNC)
      {
        GameModeMana.Instance.DebugLog("[펀골프]데이터 로딩 실패 종료 처리  " + m_comBundleLoader.GetBundleReturnCode());
        m_bExitProcess = true;
      }

      if(m_comBundleLoader.IsCompleteBundleLoad())
      {
        // Clearing this lets the attach block below run on the same frame.
        m_bLoadingAssetsBundle = false;
      }
    }

    // If "CanvasSub" isn't found yet, nothing changes, and the search repeats each frame until it
    // appears.
    if(m_bLoadingAssetsBundle == false && m_bCompleteLoadAssetsBundle == false)
    {
       GameObject a_comTargetObj = GameObject.Find("CanvasSub");
       if (a_comTargetObj)
       {
          // SetParent with one argument keeps world position, rotation and scale, so the rect and
          // the scale are reset below.
          a_comTargetObj.transform.SetParent(this.gameObject.transform);

          RectTransform a_comRectTransform = a_comTargetObj.GetComponent<RectTransform>();

          // Zero offsets with anchors from (0,0) to (1,1) make the rect fill its new parent
          // exactly.
          a_comRectTransform.offsetMin = new Vector2(0.0f, 0.0f);
          a_comRectTransform.offsetMax = new Vector2(0.0f, 0.0f);
          a_comRectTransform.anchorMin = new Vector2(0.0f, 0.0f);
          a_comRectTransform.anchorMax = new Vector2(1.0f, 1.0f);
          a_comTargetObj.transform.localScale = Vector3.one;

          m_comDataLoadingUI.SetActive(false);
          m_bCompleteLoadAssetsBundle = true;

          m_comPatchDownloadParticle.SetActive(true);

        }
    }
	}
}
