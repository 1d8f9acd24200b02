/*
 * Downloads an asset bundle through Unity's cache, loads one named GameObject from it, places a
 * copy at the origin and then unloads the bundle. A caller runs Init first, then starts
 * DownloadAndCache as a coroutine and polls the getters each frame. The coroutine steps through
 * BUNDLE_STATE_VALUE values and records a BUNDLE_RETRUN_CODE. Both setters write the same shared
 * display string from the StringTable, so that string shows whichever of the two was set last.
 * Progress is kept on a 0 to 100 scale, and the completion flag turns true only once the copy has
 * been created.
 */
using UnityEngine;
using System.Collections;
using com.kleberswf.lib.core;

public class BundleLoader : MonoBehaviour {

	/// <summary>
	/// Steps of DownloadAndCache in the order it sets them; BSV_START is listed but the coroutine
	/// never sets it.
	/// </summary>
	public enum BUNDLE_STATE_VALUE
	{
		BSV_NULL =0,
		BSV_CLEAN_CACHE ,
		BSV_CHECK_CACHE_READY,
		BSV_START,
		BSV_LOAD_CACHE_OR_DOWNLOAD,
		BSV_LOAD_ASSET_ASYNC,
		BSV_INSTANTIATE,
		BSV_BUNDLE_UNLOAD,
		BSV_FINISH,
	};

	/// <summary>
	/// Outcome of the last run; it stays BRC_NULL until the coroutine sets a code, and it becomes
	/// BRC_OK only after the copy is created.
	/// </summary>
	public enum BUNDLE_RETRUN_CODE
	{
		BRC_NULL =0,
		BRC_OK ,
		BRC_CACHE_NOT_READY ,
		BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD ,
		BRC_ERROR_LOAD_ASSET_ASYNC ,
	};

	private BUNDLE_STATE_VALUE m_nBundleStateValue ;			// 번들 로딩 상태값 
	private BUNDLE_RETRUN_CODE m_nBundleReturnCode;			// 번들 로딩 에러 코드값
	private string m_strLoadBundleState;					// 번들 로딩 상태를 스트링으로 변환해서 리턴해 준다.

	public string m_strBundleURL;
	private string m_strLoadAssetAsyncName;					// 번들 로딩후 에셋으로 생성되어질 오브젝트 이름

	/// <summary>
	/// Held from the finished download until Unload(false); assets already loaded from it, and
	/// their copies, stay valid after that unload.
	/// </summary>
	private	AssetBundle bundle;								// 번들
	/// <summary>
	/// Passed to LoadFromCacheOrDownload: a cached copy is used only when its stored version
	/// matches this number, otherwise the file is downloaded again.
	/// </summary>
	private int m_nVersion;									// 버전정보
	/// <summary>
	/// Percent from 0 to 100, shared by the download and the asset load, so it can drop back after
	/// reaching 100.
	/// </summary>
	private float m_fLoadProgress;

	private bool m_bCompleteBundleLoad;

	/////////////////////////////////////////////////////////////////////////////////////////////////////
	// 함수선언
	/////////////////////////////////////////////////////////////////////////////////////////////////////

	public void Init(string bundleURL ,int version , string strLoadAssetAsyncName)
	{

		// Resets the state, the code and the display string, and stores the URL, version and asset
		// name that DownloadAndCache reads, so it must run first; progress is not reset here.
		m_nBundleStateValue = BUNDLE_STATE_VALUE.BSV_NULL ;
		m_nBundleReturnCode = BUNDLE_RETRUN_CODE.BRC_NULL ;
		m_strLoadBundleState = string.Empty ;

        m_strBundleURL = bundleURL;
        this.m_nVersion = version;

        m_strLoadAssetAsyncName = strLoadAssetAsyncName;
		
		m_bCompleteBundleLoad = false ;
	}

	private void SetBundleStateValue( BUNDLE_STATE_VALUE value  )
	{
		m_nBundleStateValue = value ;

		// Each state maps to its own StringTable id; BSV_FINISH uses the same id that
		// SetBundleReturnCode uses for BRC_OK and BRC_NULL.
		switch( value )
		{
		case BUNDLE_STATE_VALUE.BSV_NULL :  				m_strLoadBundleState = string.Empty; 							break ;
		case BUNDLE_STATE_VALUE.BSV_CLEAN_CACHE :			m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(154); break ;
		case BUNDLE_STATE_VALUE.BSV_CHECK_CACHE_READY :		m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(155); break ;
		case BUNDLE_STATE_VALUE.BSV_START :					m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(156); break ;
		case BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD : 	m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(157); break ;
		case BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC :			m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(158); break ;
		case BUNDLE_STATE_VALUE.BSV_INSTANTIATE :				m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(159); break ;
		case BUNDLE_STATE_VALUE.BSV_BUNDLE_UNLOAD :			m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(160); break ;
		case BUNDLE_STATE_VALUE.BSV_FINISH :					m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(161); break ;
		}
	}
	public BUNDLE_STATE_VALUE GetBundleStateValue(){ return m_nBundleStateValue ; }

	private void SetBundleReturnCode( BUNDLE_RETRUN_CODE code )
	{
		m_nBundleReturnCode = code ;
		
		// Overwrites the text set by SetBundleStateValue, so after BRC_CACHE_NOT_READY the string
		// shows the cache message until the next state change.
		switch( code )
		{
		case BUNDLE_RETRUN_CODE.BRC_NULL :						m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(161); break ;
		case BUNDLE_RETRUN_CODE.BRC_OK :						m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(161); break ;
		case BUNDLE_RETRUN_CODE.BRC_CACHE_NOT_READY :			m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(162); break ;
		case BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD :	m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(163); break ;
		case BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_ASSET_ASYNC :		m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(164); break ;
		}		
	}
	public BUNDLE_RETRUN_CODE GetBundleReturnCode(){ return m_nBundleReturnCode ; }
	public string GetLoadBundleStateString(){ return m_strLoadBundleState ; }

	/// <summary>
	/// Lets the caller clear the flag after using the loaded object; DownloadAndCache also clears
	/// it when it starts.
	/// </summary>
	public void SetCompleteBundleLoad(bool bComplete){ m_bCompleteBundleLoad = bComplete ; }
	public bool IsCompleteBundleLoad(){ return m_bCompleteBundleLoad ; }

	/////////////////////////////////////////////////////////////////////////////////////////////////////
	// 함수 정의
	/////////////////////////////////////////////////////////////////////////////////////////////////////


	public float GetDownloadProgress()
	{
		return m_fLoadProgress;
	}

	/// <summary>
	/// Coroutine to be run with StartCoroutine; it yields no result, so callers read the outcome
	/// only through the getters.
	/// </summary>
	public IEnumerator DownloadAndCache()
	{
		bool bSuccess = false;
		
		m_bCompleteBundleLoad = false ;

		// Both states are set in the same frame, so a caller polling between frames sees only
		// BSV_CHECK_CACHE_READY.
		SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_CLEAN_CACHE ) ;

		SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_CHECK_CACHE_READY ) ;

		// Polls every 0.1 s until Unity's cache can be used; the code stays BRC_CACHE_NOT_READY
		// afterwards until a later step sets another.
		while (!Caching.ready)
		{
			SetBundleReturnCode( BUNDLE_RETRUN_CODE.BRC_CACHE_NOT_READY) ;
			
			yield return new WaitForSeconds(0.1f);
		}

		SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD ) ;
		// Start a download of the given URL
		WWW www = WWW.LoadFromCacheOrDownload(m_strBundleURL,m_nVersion);

		// Waits one frame so that an error reported as soon as the request starts can be checked
		// below.
		yield return null ;		
		
		// On an early error the rest is skipped, including the failure block: state stays
		// BSV_LOAD_CACHE_OR_DOWNLOAD, the flag stays false and the code is
		// BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD.
		if( string.IsNullOrEmpty(www.error) == false )
		{
			SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]DownloadAndCache - 6 : " + www.error);

			// Caching 된 상태에서 패러미터를 변경했을경우 Error 가 발생할 경우 에러 처리
			SetBundleReturnCode( BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD) ;

			yield return new WaitForSeconds(0.1f);
		}
		else
		{
			m_fLoadProgress = 0f ;
			// Copies download progress each frame, so a progress of 0.42 gives 42; an error during
			// the download sets the error code and leaves the loop.
			while( false == www.isDone )
			{
				if( string.IsNullOrEmpty(www.error) == false )
				{
					SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]DownloadAndCache - 7-2 : " + www.error);

					// 게임 실행 중에 Progress 변경시에..
					SetBundleReturnCode( BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD) ;
					yield return null;
					break;
				}
				m_fLoadProgress = www.progress * 100;
				yield return null ;
			}
			
			// isDone is checked again because the loop above can also end by break.
			if( string.IsNullOrEmpty(www.error) )
			{
				// Load and retrieve the AssetBundle
				m_fLoadProgress = www.progress * 100;

				if (true == www.isDone)
				{
					bundle = www.assetBundle ;
					m_fLoadProgress = 100f;
					
					
					
					SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC ) ;
					
					// Asks only for the asset with exactly this name, as a GameObject; the request
					// is checked one frame later.
					AssetBundleRequest request = bundle.LoadAssetAsync( m_strLoadAssetAsyncName ,  typeof(GameObject));
					
					yield return null;
					
					if( null == request )
					{
						SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]bundle.LoadAssetAsync 오류");
						SetBundleReturnCode( BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_ASSET_ASYNC) ;
						yield return null ;
					}
					else
					{
						// Shows 100 for the finished download, then drops to the load progress
						// inside the loop, so 0.3 gives 30.
						m_fLoadProgress = 100f ;
						while (!request.isDone)
						{
							m_fLoadProgress = request.progress * 100 ;
							
							yield return null;
						}

						// 세팅을 해주고 해당 값을 확인하자!
						m_fLoadProgress = request.progress * 100 ;
						SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_INSTANTIATE ) ;
						
						GameObject obj = request.asset as GameObject;
						// If no GameObject with this name is in the bundle, obj is null; the
						// bundle is unloaded and the load ends as a failure.
						if( null == obj )
						{
							SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]bundle.LoadAssetAsync 오류");
							// The failure block below replaces this code with
							// BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD, because bSuccess stays false.
							SetBundleReturnCode( BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_ASSET_ASYNC) ;
							bundle.Unload(false) ;
						}
						else
						{
							// The copy gets the asset's name instead of the default name ending in
							// "(Clone)".
							GameObject Temp = (GameObject)Instantiate(obj, new Vector3(0,0,0), Quaternion.identity);
							Temp.name = m_strLoadAssetAsyncName ;
							
							SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_BUNDLE_UNLOAD ) ;

							
							// Unload(false) frees the bundle but keeps the loaded asset, so the
							// new copy stays intact.
							bundle.Unload(false) ;
							SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_FINISH ) ;
							SetBundleReturnCode( BUNDLE_RETRUN_CODE.BRC_OK) ;
							// Set last, after BSV_FINISH and BRC_OK, so a caller that sees true
							// also finds those values.
							m_bCompleteBundleLoad = true ;
							
							bSuccess = true ;
						}
					}
				}
			}

			// Covers a null request, a missing asset, an error during download and a download that
			// ended without isDone; each of them ends with BSV_FINISH and
			// BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD.
			if( false == bSuccess )
			{
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]에셋번들 로딩 실패");
				SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_FINISH ) ;
				SetBundleReturnCode( BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD) ;
			}
		}

		// Unload the AssetBundles compressed contents to conserve memory
		www.Dispose() ;
		www = null ;

		// After one more frame, forces a full garbage collection and waits for finalizers, which
		// holds the main thread for that time.
		yield return null;
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();
	}
}
