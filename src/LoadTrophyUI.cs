/*
 * Downloads or loads from cache the asset bundle for the trophy selection UI and attaches it under
 * this object. Awake builds the URL from the patch server settings and the platform, then starts
 * the BundleLoader coroutine with the trophy UI patch version. Update polls the loader each frame:
 * it shows the state text and a coloured radial progress bar during download and asset loading,
 * writes a debug log and quits the application on either error code, and once loading completes
 * moves "CanvasSub" under this object and hides the loading UI.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

public class LoadTrophyUI : MonoBehaviour
{
	private GameObject m_comDataLoadingUI;
	private GameObject m_comRadialProgressBar;
	private bool m_bLoadingAssetsBundle;
	private bool m_bCompleteLoadAssetsBundle;
	public	BundleLoader m_comBundleLoader;
	public	Text	m_LoadStateText;
	/// <summary>
	/// Set when the loader reports an error; the next Update writes a log line and quits before any
	/// other work.
	/// </summary>
	private	bool	m_bExitProcess;

	void Awake ()
	{
		m_comDataLoadingUI	= GameObject.Find("DataLoadingUI");
		m_bExitProcess = false;
		m_comRadialProgressBar = GameObject.Find("RadialProgressBar");
		m_bLoadingAssetsBundle = true;
		m_bCompleteLoadAssetsBundle = false;
		m_LoadStateText.text	= SingletonMonoBehaviour<StringTable>.Instance.GetString(155);
		string	szAssetBundleURL 	= GetBundleURL();
		m_comBundleLoader.Init(szAssetBundleURL, (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_HaveTrophySelectUI(), "CanvasSub");
		StartCoroutine(m_comBundleLoader.DownloadAndCache());
	}

	/// <summary>
	/// The result has the form server URL + path + platform folder +
	/// "/selectui_havetrophy.unity3d"; on platforms not listed the platform segment is empty.
	/// </summary>
	string	GetBundleURL()
	{
		string		szPatchServerURL 	= string.Empty;
		string		szPatchServerPath 	= string.Empty;
		string		szPlatform			= string.Empty;
		string		szPackageURL		= string.Empty;
		string		szBundleFullURL		= string.Empty;
		szPatchServerURL	= SingletonMonoBehaviour<GameModeMana>.Instance.GetPatchServerURL();
		szPatchServerPath	= SingletonMonoBehaviour<GameModeMana>.Instance.GetPatchServerPath();
		if(UnityEngine.Application.platform == RuntimePlatform.Android)
		{
			szPlatform	= string.Format("/Android/UI");
		}
		else if(UnityEngine.Application.platform == RuntimePlatform.WindowsEditor)
		{
			szPlatform = string.Format("/Windows/UI");
		}
		else if(UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer ||
				UnityEngine.Application.platform == RuntimePlatform.OSXEditor ||
				UnityEngine.Application.platform == RuntimePlatform.OSXPlayer ||
				UnityEngine.Application.platform == RuntimePlatform.tvOS)
		{
			szPlatform = string.Format("/iOS/UI");
		}
		szPackageURL	= string.Format("/selectui_havetrophy.unity3d");
		szBundleFullURL = string.Format("{0}{1}{2}{3}", szPatchServerURL, szPatchServerPath, szPlatform, szPackageURL);
		return szBundleFullURL;
	}

	// Update is called once per frame

	void Update ()
	{
		if (m_bExitProcess == true)
		{
			SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]데이터 로딩 실패 종료 처리 완료");
			Application.Quit();
			return;
		}
		if (m_bLoadingAssetsBundle == true)
		{
			m_LoadStateText.text = m_comBundleLoader.GetLoadBundleStateString();
			// Download and asset-load phases get distinct colours and labels; any other state
			// hides the bar.
			if (m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD ||
				m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC)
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
			if (m_comBundleLoader.GetBundleReturnCode() == BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD ||
				m_comBundleLoader.GetBundleReturnCode() == BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_ASSET_ASYNC)
			{
				// The return code is appended to the log so the failing phase can be told apart.
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]데이터 로딩 실패 종료 처리  " + m_comBundleLoader.GetBundleReturnCode());
				m_bExitProcess = true;
			}
			// Completion only ends polling; the mount below can take several frames if "CanvasSub"
			// is not yet findable.
			if (m_comBundleLoader.IsCompleteBundleLoad() == true)
			{
				m_bLoadingAssetsBundle = false;
			}
		}
		if (m_bLoadingAssetsBundle == false)
		{
			if (m_bCompleteLoadAssetsBundle == false)
			{
				// Looked up by the name passed to Init in Awake; until found, this lookup repeats
				// each frame.
				GameObject temp = GameObject.Find("CanvasSub");
				if (temp)
				{
					temp.transform.SetParent(gameObject.transform);
					RectTransform	rc = temp.GetComponent<RectTransform>();
					// Zero offsets with full anchors make the loaded canvas cover this object's
					// rect.
					rc.offsetMin = new Vector2(0.0f, 0.0f);
					rc.offsetMax = new Vector2(0.0f, 0.0f);
					rc.anchorMin = new Vector2(0.0f, 0.0f);
					rc.anchorMax = new Vector2(1.0f, 1.0f);
					temp.transform.localScale = Vector3.one;
					m_comDataLoadingUI.SetActive(false);
					m_bCompleteLoadAssetsBundle = true;
				}
			}
		}
	}
}
