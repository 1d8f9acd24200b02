/*
 * Downloads or loads from cache the asset bundle for the item-purchase selection UI and mounts it
 * under this object. Awake builds the platform-specific bundle URL and starts the BundleLoader
 * coroutine. Each frame Update mirrors the loader's state into a status text and a radial progress
 * bar, sets a quit flag on either load error code, and once loading is complete reparents the
 * bundle's "CanvasSub" object and stretches it to fill this object.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;

public class LoadBuyItemSelectUI : MonoBehaviour
{
	/// <summary>
	/// Both objects are found by name in Awake; GameObject.Find returns only active objects, so
	/// they must be active at that moment.
	/// </summary>
	private GameObject m_comDataLoadingUI;
	private GameObject m_comRadialProgressBar;
	private bool m_bLoadingAssetsBundle;
	private bool m_bCompleteLoadAssetsBundle;
	public BundleLoader m_comBundleLoader;
	public Text	m_LoadStateText;
	/// <summary>
	/// Set on a load error; the next Update quits the application before doing anything else.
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
		// "CanvasSub" is the name the loaded UI is later looked up by in Update, so it must match
		// the root name inside the bundle.
		m_comBundleLoader.Init(szAssetBundleURL, (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_ItemBuyUI(), "CanvasSub");
		StartCoroutine(m_comBundleLoader.DownloadAndCache());
	}

	/// <summary>
	/// The URL is server URL + server path + platform folder + bundle file, e.g. the Android form
	/// ends in "/Android/UI/selectui_buyitem.unity3d". Platforms not listed, such as a Windows
	/// player build, leave the platform segment empty.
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
		szPackageURL	= string.Format("/selectui_buyitem.unity3d");
		szBundleFullURL = string.Format("{0}{1}{2}{3}", szPatchServerURL, szPatchServerPath, szPlatform, szPackageURL);
		return szBundleFullURL;
	}

	// Update is called once per frame

	void Update ()
	{
		if (m_bExitProcess == true)
		{
			Application.Quit();
			return;
		}


		if (m_bLoadingAssetsBundle == true)
		{
			m_LoadStateText.text = m_comBundleLoader.GetLoadBundleStateString();
			// The progress bar is shown only during the download and async-asset-load phases, each
			// with its own colour and label; in any other state it is hidden.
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
			// The error check runs before the completion check, so an error seen on this frame
			// still leads to the quit on the next frame.
			if (m_comBundleLoader.GetBundleReturnCode() == BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD ||
				m_comBundleLoader.GetBundleReturnCode() == BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_ASSET_ASYNC)
			{
				m_bExitProcess = true;
			}
			if (m_comBundleLoader.IsCompleteBundleLoad() == true)
			{
				m_bLoadingAssetsBundle = false;
			}
		}
		if (m_bLoadingAssetsBundle == false)
		{
			if (m_bCompleteLoadAssetsBundle == false)
			{
				// If "CanvasSub" is not found yet, m_bCompleteLoadAssetsBundle stays false and the
				// lookup repeats on every frame.
				GameObject temp = GameObject.Find("CanvasSub");
				if (temp)
				{
					temp.transform.SetParent(gameObject.transform);
					RectTransform	rc = temp.GetComponent<RectTransform>();
					// Zero offsets with anchors 0..1 stretch the loaded canvas to fill this object
					// exactly; localScale is reset after reparenting.
					rc.offsetMin = new Vector2(0.0f, 0.0f);
					rc.offsetMax = new Vector2(0.0f, 0.0f);
					rc.anchorMin = new Vector2(0.0f, 0.0f);
					rc.anchorMax = new Vector2(1.0f, 1.0f);
					temp.transform.localScale = Vector3.one;
					// The loading UI is hidden only after the loaded canvas has been mounted.
					m_comDataLoadingUI.SetActive(false);
					m_bCompleteLoadAssetsBundle = true;
				}
			}
		}
	}
}
