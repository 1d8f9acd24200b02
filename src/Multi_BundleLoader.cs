/*
 * Downloads an asset bundle through Unity's cache. When Init was given true for the insert flag,
 * it also loads one named GameObject, creates a copy at the origin and keeps that copy for
 * GetBundleGameObject. With the flag false it only brings the bundle into the cache, unloads it
 * and reports success. The caller runs Init, starts DownloadAndCache as a coroutine and polls the
 * state, code, display string, progress and completion flag. Only the early states change the
 * display string, while every return code rewrites it.
 */
using UnityEngine;
using System.Collections;
using com.kleberswf.lib.core;

public class Multi_BundleLoader : MonoBehaviour {
	
	/// <summary>
	/// BSV_START is never set by the coroutine; from BSV_LOAD_ASSET_ASYNC on, a state change leaves
	/// the display string as it was.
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
	
	private	AssetBundle bundle;								// 번들
	private int m_nVersion;									// 버전정보
	private float m_fLoadProgress;
	
	/// <summary>
	/// Turns true on both success paths, with or without an asset load, and is cleared when a run
	/// starts.
	/// </summary>
	private bool m_bCompleteBundleLoad;

	/// <summary>
	/// When false, DownloadAndCache loads no asset, and the only lasting effect of a run is the
	/// cached bundle.
	/// </summary>
	private bool m_bInsertLoadBundle;

	/// <summary>
	/// The created copy; Init does not clear it, so after a failed run it still holds what an
	/// earlier successful run created, or null.
	/// </summary>
	private GameObject m_comBundleGameObject;
	
	/////////////////////////////////////////////////////////////////////////////////////////////////////
	// 함수선언
	/////////////////////////////////////////////////////////////////////////////////////////////////////
	
	public void Init(string bundleURL ,int version, bool bInsertLoadBunle, string strLoadAssetAsyncName)
	{
		
		// Resets status and stores the URL, version, flag and asset name read by DownloadAndCache,
		// so it must run before the coroutine starts.
		m_nBundleStateValue = BUNDLE_STATE_VALUE.BSV_NULL ;
		m_nBundleReturnCode = BUNDLE_RETRUN_CODE.BRC_NULL ;
		m_strLoadBundleState = string.Empty ;
		
		m_strBundleURL = bundleURL;
		this.m_nVersion = version;
		
		m_strLoadAssetAsyncName = strLoadAssetAsyncName;
		
		m_bCompleteBundleLoad = false ;

		m_bInsertLoadBundle = bInsertLoadBunle;
	}
	
	private void SetBundleStateValue( BUNDLE_STATE_VALUE value  )
	{
		m_nBundleStateValue = value ;
		
		switch( value )
		{
		case BUNDLE_STATE_VALUE.BSV_NULL :  				m_strLoadBundleState = string.Empty; 							break ;
		case BUNDLE_STATE_VALUE.BSV_CLEAN_CACHE :			m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(154); break ;
		case BUNDLE_STATE_VALUE.BSV_CHECK_CACHE_READY :		m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(155); break ;
		case BUNDLE_STATE_VALUE.BSV_START :					m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(156); break ;
		case BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD : 	m_strLoadBundleState = 	SingletonMonoBehaviour<StringTable>.Instance.GetString(157); break ;
		// These four states change only the stored value; the display string keeps its last text,
		// such as the download entry or a return-code entry.
		case BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC :		break ;
		case BUNDLE_STATE_VALUE.BSV_INSTANTIATE :			break ;
		case BUNDLE_STATE_VALUE.BSV_BUNDLE_UNLOAD :		break ;
		case BUNDLE_STATE_VALUE.BSV_FINISH :				break ;
		}
	}
	public BUNDLE_STATE_VALUE GetBundleStateValue(){ return m_nBundleStateValue ; }
	
	private void SetBundleReturnCode( BUNDLE_RETRUN_CODE code )
	{
		m_nBundleReturnCode = code ;
		
		// Every code rewrites the display string, so a successful run ends showing the BRC_OK
		// entry even though BSV_FINISH sets none.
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
	/// Coroutine to be run with StartCoroutine; after disposing the request it ends with no extra
	/// frame wait or garbage collection.
	/// </summary>
	public IEnumerator DownloadAndCache()
	{
		bool bSuccess = false;
		
		m_bCompleteBundleLoad = false ;
		
		SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_CLEAN_CACHE ) ;
		
		SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_CHECK_CACHE_READY ) ;
		
		// Waits in 0.1 s steps until Unity's cache can be used, marking BRC_CACHE_NOT_READY on
		// each pass.
		while (!Caching.ready)
		{
			SetBundleReturnCode( BUNDLE_RETRUN_CODE.BRC_CACHE_NOT_READY) ;
			yield return new WaitForSeconds(0.1f);
		}
		
		SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD ) ;
		// Start a download of the given URL
		WWW www = WWW.LoadFromCacheOrDownload(m_strBundleURL,m_nVersion);
		
		// One frame passes before the first error check, so an error reported at once is caught
		// here.
		yield return null ;	
		// An early error skips the failure block: state stays BSV_LOAD_CACHE_OR_DOWNLOAD, the flag
		// stays false and the code is BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD.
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
			// Copies progress each frame, so 0.75 shows as 75; an error during the download sets
			// the error code and exits by break.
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
			
			if( string.IsNullOrEmpty(www.error) )
			{
				// Load and retrieve the AssetBundle
				m_fLoadProgress = www.progress * 100;
				
				// Checked again because the loop can also end by break rather than completion.
				if (true == www.isDone)
				{
					bundle = www.assetBundle ;
					m_fLoadProgress = 100f;
					
					// The flag decides whether an object is created; either branch unloads the
					// bundle before reporting BRC_OK.
					if( true == m_bInsertLoadBundle )
					{
						SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC ) ;
						
						// Only an asset with exactly this name, as a GameObject, is requested; it
						// is checked after one frame.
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
							// Jumps to 100 for the finished download, then follows the load
							// progress, so 0.2 shows as 20.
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
							// A missing asset leaves obj null. The bundle is then unloaded and
							// the load is reported as failed below.
							if( null == obj )
							{
								// No return code is set here; the failure block below sets
								// BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD.
								SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]bundle.LoadAssetAsync 오류");
								bundle.Unload(false) ;
							}
							else
							{
								// The copy is kept in the field so callers can reach it through
								// GetBundleGameObject, and it gets the asset's own name.
								m_comBundleGameObject = (GameObject)Instantiate(obj, new Vector3(0,0,0), Quaternion.identity);
								m_comBundleGameObject.name = m_strLoadAssetAsyncName ;
								
								SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_BUNDLE_UNLOAD ) ;
								
								// Unload(false) frees the bundle data but leaves the loaded asset
								// and the stored copy intact.
								bundle.Unload(false) ;
							
								SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_FINISH ) ;
								SetBundleReturnCode( BUNDLE_RETRUN_CODE.BRC_OK) ;
								m_bCompleteBundleLoad = true ;
								
								bSuccess = true ;
							}
						}
					}
					else
					{
						// Bundle is freed without loading anything; the cached file stays for
						// later runs with the same version.
						SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_BUNDLE_UNLOAD ) ;
						
						bundle.Unload(false) ;
						SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_FINISH ) ;
						SetBundleReturnCode( BUNDLE_RETRUN_CODE.BRC_OK) ;
						m_bCompleteBundleLoad = true ;
						
						bSuccess = true ;
					}
				
				}
			}
			
			// Covers a null request, a missing asset, an error during download and a download that
			// ended without isDone, giving BSV_FINISH and the download error code.
			if( false == bSuccess )
			{
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]에셋번들 로딩 실패");
				SetBundleStateValue( BUNDLE_STATE_VALUE.BSV_FINISH ) ;
				SetBundleReturnCode( BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD) ;
			}
		}
		
		// Unload the AssetBundles compressed contents to conserve memory
		www.Dispose() ;
	}
	
	/// <summary>
	/// Returns null until a run with the flag on creates a copy.
	/// </summary>
	public GameObject GetBundleGameObject(){ return m_comBundleGameObject ; }
}
