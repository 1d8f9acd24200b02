/*
 * Downloads a fixed queue of fourteen asset bundles one at a time, shows per-bundle and overall
 * progress, and then loads the MainMenu scene. Awake builds the queue from the patch server URL, a
 * per-platform folder and per-bundle version numbers supplied by GameModeMana. Update then drives
 * everything as a frame-polled state machine. Nothing is fetched until the player answers Yes in a
 * data-network dialog, and No quits the application. NextDownloadPatch starts each entry after a
 * short delay, then Update polls that entry's Multi_BundleLoader until it reports completion,
 * which advances the shared index, or an error, which quits on the next frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml.Serialization;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using com.kleberswf.lib.core;

/// <summary>
/// Scene objects named DataLoadingUI and TotalDownload_RadialProgressBar must exist when Awake
/// runs, and m_LoadStateText must be assigned in the Inspector; a missing progress bar or text
/// throws a null reference during Awake.
/// </summary>
public class PatchProcessing : MonoBehaviour
{
	/// <summary>
	/// One queued bundle; InitDownladBudleList fills one per index, and NextDownloadPatch and
	/// Update read it back when that index comes up.
	/// </summary>
	public class PATCH_LIST
	{
		/// <summary>
		/// When false the entry is never fetched; NextDownloadPatch marks its loader complete so
		/// the queue still steps over it, and it still counts toward overall progress.
		/// </summary>
		public bool						bDownloadBundle;				// 다운로드 여부
		/// <summary>
		/// Built as server URL + server path + platform folder + file name, e.g. on Android entry 0
		/// ends in /Android/UI/selectui_main.unity3d.
		/// </summary>
		public string					strBundleURL;					// 다운로드 URL
		/// <summary>
		/// Taken from GameModeMana's per-bundle version getter, cast to int and handed to the
		/// loader's Init together with the URL.
		/// </summary>
		public int						nDownloadBundleVersion;			// 다운로드할 번들의 버전 번호
		/// <summary>
		/// Created for every entry, downloaded or not, because Update queries the loader at the
		/// current index every frame regardless of bDownloadBundle.
		/// </summary>
		public Multi_BundleLoader		m_comMultiBundleLoader;
		public bool						bInsertGameObject;				// 다운로드후 게임 오브젝트 삽입 유무
		/// <summary>
		/// Passed to the loader's Init; set only for the trophy entries at indices 9 to 13 and
		/// empty for the rest.
		/// </summary>
		public string					strInsertGameObjectName;		// 번들에 있는 전체 프리팹 이름
	}

	private GameObject					m_comDataLoadingUI;
	private GameObject					m_comRadialProgressBar;

	//-- Bundle 오브젝트
	List<PATCH_LIST>					m_listDownloadPatch;					// 다운받을 패치 리스트
	/// <summary>
	/// Shared by NextDownloadPatch and Update: it selects the entry being loaded, is the numerator
	/// of the overall progress, and advances only when that entry's loader reports completion.
	/// </summary>
	short								m_nCurrnetDownLoadPatchIndex;			// 현재 다운받는 패치 인덱스
	/// <summary>
	/// Set to 14 in InitDownladBudleList; when the index reaches it, loading is finished.
	/// </summary>
	short								m_nTotalDownloadPatchCount;				// 전체 다운받을 패치 개수

	
	/// <summary>
	/// True from Awake until the last entry completes; gates the polling block in Update.
	/// </summary>
	private bool						m_bLoadingAssetsBundle;					// 로딩 중 유무
	/// <summary>
	/// Set when the switch to MainMenu is issued, so that final branch runs only once.
	/// </summary>
	private bool						m_bCompleteLoadAssetsBundle;			// 로딩 완료 유무
	public Text							m_LoadStateText;						// 데이터 로딩 상태 메시지

	/// <summary>
	/// Raised in Update when the current loader returns an error code; the check sits before the
	/// polling block, so the quit happens on the following frame.
	/// </summary>
	private bool						m_bExitProcess;							// 에러가 발생하여 종료

	// 패치파일 다운로드 시작 안정화를 위한 딜레이
	private bool						m_bReadyPatchDownload;
	/// <summary>
	/// Time.time at Awake; the first download waits until 1 second has passed since then, which may
	/// already be true by the time the player answers the network dialog.
	/// </summary>
	private float						m_fStartReadyPatchDownload;
	/// <summary>
	/// Armed after the start delay and after each completed entry; NextDownloadPatch fires once
	/// 0.15 seconds have passed since m_fStartReadyNextDownload.
	/// </summary>
	private bool						m_bReadyNextDownload;
	private float						m_fStartReadyNextDownload;

	/// <summary>
	/// Set only after a message box has actually been shown, so Update keeps calling the dialog
	/// function each frame until CanvasSub and the MessageBox component are found.
	/// </summary>
	private bool						m_bShowAgreeDataNetwork;				// 데이터 네트워크 이용 유무 대화상자 보여줌 유무
	/// <summary>
	/// Only AgreeDataNetworkYes sets this; until then Update returns early and nothing is
	/// downloaded.
	/// </summary>
	private bool						m_bAgreeDataNetwork;					// 데이터 네트워크 이용 유무

	// Game Process
	//====================================================================================================
	// Awake
	//====================================================================================================
	private void Awake()
	{
		// Both lookups must succeed before InitDownladBudleList, which calls into the progress bar
		// component; DataLoadingUI is hidden once loading ends.
		m_comDataLoadingUI = GameObject.Find("DataLoadingUI");
		m_comRadialProgressBar = GameObject.Find("TotalDownload_RadialProgressBar");


		// Reset before InitDownladBudleList, which passes the index to SetPatchCount.
		m_nCurrnetDownLoadPatchIndex = 0;
		m_nTotalDownloadPatchCount = 0;

		m_bExitProcess = false;
		m_bLoadingAssetsBundle = true;
		m_bCompleteLoadAssetsBundle = false;
		// Update later overwrites this text every frame with the current loader's state string.
		m_LoadStateText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(155);     // 에셋 번들을 로딩 합니다.

		// Starts the 1-second start delay from now; the per-entry delay stays disarmed until the
		// start delay expires.
		m_bReadyPatchDownload = true;
		m_fStartReadyPatchDownload = Time.time;
		m_bReadyNextDownload = false;
		m_fStartReadyNextDownload = Time.time;

		// 다운받을 패치 리스트 초기화
		InitDownladBudleList();

		// With both flags false, the first Update shows the network dialog.
		m_bShowAgreeDataNetwork = false;
		m_bAgreeDataNetwork = false;
	}

	//====================================================================================================
	// 데이터 네트워크 이용 유무 대화상자 출력 함수
	//====================================================================================================
	private void ShowUseDataNetworkQuestion()
	{
		// The dialog is parented to CanvasSub; if CanvasSub is missing nothing is shown and the
		// flag stays false, so Update calls this again next frame.
		GameObject comCanvasSub = GameObject.Find("CanvasSub");
		if (comCanvasSub)
		{
			// Clones the message box prefab supplied by GameModeMana, cast to GameObject.
			GameObject comMessageBox = GameObject.Instantiate((GameObject)SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
			MessageBox scMessageBox = comMessageBox.GetComponent<MessageBox>();
			if (scMessageBox)
			{
				// Zero local position and unit scale keep the box centred at normal size after
				// reparenting under the canvas.
				scMessageBox.transform.SetParent(comCanvasSub.transform);
				scMessageBox.transform.localPosition = Vector3.zero;
				scMessageBox.transform.localScale = Vector3.one;
				// The body is three string-table lines joined with CRLF and shown left-aligned.
				string strMessage = string.Format("{0}\r\n{1}\r\n{2}",
					SingletonMonoBehaviour<StringTable>.Instance.GetString(852),		// 추가 데이터를 다운로드 받기 위하여
					SingletonMonoBehaviour<StringTable>.Instance.GetString(853),		// 네트워크를 이용하시겠습니까?
					SingletonMonoBehaviour<StringTable>.Instance.GetString(854));		// - 로딩상태를 보고 Wifi네트워크를 이용하세요.
				// Yes and No route to AgreeDataNetworkYes and AgreeDataNetworkNo; the third button
				// has empty text and a null callback.
				scMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_QUESTION, MessageBox.BUTTON_TYPE.BT_YESNO,
					SingletonMonoBehaviour<StringTable>.Instance.GetString(855),		// 데이터네트워크 이용
					strMessage,
					SingletonMonoBehaviour<StringTable>.Instance.GetString(209),		// YES
					SingletonMonoBehaviour<StringTable>.Instance.GetString(210),		// NO
					string.Empty, AgreeDataNetworkYes, AgreeDataNetworkNo, null, TextAnchor.MiddleLeft);

				m_bShowAgreeDataNetwork = true;
			}
		}			
	}

	//====================================================================================================
	// 데이터 네트워크 이용 YES 대화상자 버튼 함수
	//====================================================================================================
	public void AgreeDataNetworkYes()
	{
		// Unblocks Update; the first download still waits for the 1-second start delay and the
		// 0.15-second per-entry delay.
		m_bAgreeDataNetwork = true;
	}

	//====================================================================================================
	// 데이터 네트워크 이용 NO 대화상자 버튼 함수
	//====================================================================================================
	public void AgreeDataNetworkNo()
	{
		SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]데이터 로딩 실패 종료 처리 완료");
		// Ends the application without downloading anything; Application.Quit has no effect in the
		// Unity editor.
		Application.Quit();
	}

	//====================================================================================================
	// 다운받을 패치 리스트 초기화
	//====================================================================================================
	void InitDownladBudleList()
	{
		short			i;
		string			strServerURL = string.Empty;				// 패치 서버 URL
		string			strServerPath = string.Empty;				// 패치 서버 경로
		string			strTempPath = string.Empty;					// 임시 경로

		string			strPath_Scen_MainUI = string.Empty;			// UI 메인 메뉴
		string			strPath_Scen_MemberInfoUI = string.Empty;	// UI 회원정보 메뉴
		string			strPath_Scen_BuyItemUI = string.Empty;		// UI 상점 아이템 구입 메뉴
		string			strPath_Scen_HaveTrophyUI = string.Empty;	// UI 트로피 관리 메뉴
		string			strPath_Scen_SelectTutorialUI = string.Empty;	// UI 앱튜토리얼 메뉴
		string			strPath_Scen_SelectPlayerCCUI = string.Empty;	// UI 선수정보 메뉴
		string			strPath_Scen_DrivingRangeCC = string.Empty;	// Terrain 내부 연습장
		string			strPath_Scen_QuaveVexCC = string.Empty;		// Terrain 펀골프 한타게임
		string			strPath_Scen_ExerciseCC = string.Empty;		// Terrain 펀골프 챌린지 게임
		string			strPath_Scen_Net_Trophy = string.Empty;		// 트로피 게임 네트워크
		string			strPath_Scen_Normal_Trophy = string.Empty;	// 트로피 게임 노멀
		string			strPath_Scen_Special_Trophy = string.Empty;	// 트로피 게임 스페셜
		string			strPath_Scen_WorldChampionship_Trophy = string.Empty;	// 트로피 게임 세계선수권
		string			strPath_Scen_ClubChampionship_Trophy = string.Empty;	// 트로피 게임 클럽선수권
		string			strBundleFileName = string.Empty;			// 번들 파일 이름

		// Every URL begins with these two strings concatenated with no separator; each platform
		// folder string starts with a slash.
		strServerURL = SingletonMonoBehaviour<GameModeMana>.Instance.GetPatchServerURL();
		strServerPath = SingletonMonoBehaviour<GameModeMana>.Instance.GetPatchServerPath();

		// All six UI entries share one UI folder and all five trophy entries share one Trophy
		// folder per platform. Android, the Windows editor and the Apple targets (iOS, macOS
		// editor and player, tvOS) each get their own root. Any other platform, such as a Windows
		// standalone player, leaves every folder string empty, so URLs go straight from the server
		// path to the file name.
		if (Application.platform == RuntimePlatform.Android)
		{
			strPath_Scen_MainUI = string.Format(@"/Android/UI");
			strPath_Scen_MemberInfoUI= string.Format(@"/Android/UI");
			strPath_Scen_BuyItemUI = string.Format(@"/Android/UI");
			strPath_Scen_HaveTrophyUI = string.Format(@"/Android/UI");
			strPath_Scen_SelectTutorialUI = string.Format(@"/Android/UI");
			strPath_Scen_SelectPlayerCCUI = string.Format(@"/Android/UI");
			strPath_Scen_DrivingRangeCC = string.Format(@"/Android/DrivingRange");
			strPath_Scen_QuaveVexCC = string.Format(@"/Android/QuaveVex");
			strPath_Scen_ExerciseCC = string.Format(@"/Android/ExerciseCC");
			strPath_Scen_Net_Trophy = string.Format(@"/Android/Trophy");
			strPath_Scen_Normal_Trophy = string.Format(@"/Android/Trophy");
			strPath_Scen_Special_Trophy = string.Format(@"/Android/Trophy");
			strPath_Scen_WorldChampionship_Trophy = string.Format(@"/Android/Trophy");
			strPath_Scen_ClubChampionship_Trophy = string.Format(@"/Android/Trophy");
		}
		else if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			strPath_Scen_MainUI = string.Format(@"/Windows/UI");
			strPath_Scen_MemberInfoUI = string.Format(@"/Windows/UI");
			strPath_Scen_BuyItemUI = string.Format(@"/Windows/UI");
			strPath_Scen_HaveTrophyUI = string.Format(@"/Windows/UI");
			strPath_Scen_SelectTutorialUI = string.Format(@"/Windows/UI");
			strPath_Scen_SelectPlayerCCUI = string.Format(@"/Windows/UI");
			strPath_Scen_DrivingRangeCC = string.Format(@"/Windows/DrivingRange");
			strPath_Scen_QuaveVexCC = string.Format(@"/Windows/QuaveVex");
			strPath_Scen_ExerciseCC = string.Format(@"/Windows/ExerciseCC");
			strPath_Scen_Net_Trophy = string.Format(@"/Windows/Trophy");
			strPath_Scen_Normal_Trophy = string.Format(@"/Windows/Trophy");
			strPath_Scen_Special_Trophy = string.Format(@"/Windows/Trophy");
			strPath_Scen_WorldChampionship_Trophy = string.Format(@"/Windows/Trophy");
			strPath_Scen_ClubChampionship_Trophy = string.Format(@"/Windows/Trophy");
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.tvOS)
		{
			strPath_Scen_MainUI = string.Format(@"/iOS/UI");
			strPath_Scen_MemberInfoUI = string.Format(@"/iOS/UI");
			strPath_Scen_BuyItemUI = string.Format(@"/iOS/UI");
			strPath_Scen_HaveTrophyUI = string.Format(@"/iOS/UI");
			strPath_Scen_SelectTutorialUI = string.Format(@"/iOS/UI");
			strPath_Scen_SelectPlayerCCUI = string.Format(@"/iOS/UI");
			strPath_Scen_DrivingRangeCC = string.Format(@"/iOS/DrivingRange");
			strPath_Scen_QuaveVexCC = string.Format(@"/iOS/QuaveVex");
			strPath_Scen_ExerciseCC = string.Format(@"/iOS/ExerciseCC");
			strPath_Scen_Net_Trophy = string.Format(@"/iOS/Trophy");
			strPath_Scen_Normal_Trophy = string.Format(@"/iOS/Trophy");
			strPath_Scen_Special_Trophy = string.Format(@"/iOS/Trophy");
			strPath_Scen_WorldChampionship_Trophy = string.Format(@"/iOS/Trophy");
			strPath_Scen_ClubChampionship_Trophy = string.Format(@"/iOS/Trophy");
		}

		// Must match the switch cases below: an index without a case keeps bDownloadBundle false
		// and reuses the previous entry's folder and file name, because those locals persist
		// across iterations.
		m_nTotalDownloadPatchCount = (short)14;

		// Initialises the progress bar with 14 entries at index 0.
		m_comRadialProgressBar.GetComponent<TotalPatchProgressBar>().SetPatchCount(m_nTotalDownloadPatchCount, m_nCurrnetDownLoadPatchIndex);

		m_listDownloadPatch = new List<PATCH_LIST>();

		// 다운로드 경로 설정
		for (i = 0; i < m_nTotalDownloadPatchCount; i++)
		{
			PATCH_LIST	comPatchList = new PATCH_LIST();
			// Entries are appended in index order, so m_listDownloadPatch[i] is the one just
			// added.
			m_listDownloadPatch.Add(comPatchList);


			// Each case sets the file name, version and flags for one bundle. Entries 4, 9, 11, 12
			// and 13 have bDownloadBundle false, so 9 of the 14 are actually fetched.
			switch (i)
			{
				case 0:		// UI 메인 메뉴
					m_listDownloadPatch[i].bDownloadBundle = true;
					strTempPath = strPath_Scen_MainUI;
					strBundleFileName = @"/selectui_main.unity3d";
					m_listDownloadPatch[i].nDownloadBundleVersion = (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_MainUI();
					m_listDownloadPatch[i].bInsertGameObject = false;
					m_listDownloadPatch[i].strInsertGameObjectName = string.Empty;
					break;
				case 1:		// UI 회원정보 메뉴
					m_listDownloadPatch[i].bDownloadBundle = true;
					strTempPath = strPath_Scen_MemberInfoUI;
					strBundleFileName = @"/selectui_memberinfo.unity3d";
					m_listDownloadPatch[i].nDownloadBundleVersion = (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_MemberInfoUI();
					m_listDownloadPatch[i].bInsertGameObject = false;
					m_listDownloadPatch[i].strInsertGameObjectName = string.Empty;
					break;
				case 2:		// UI 상점 아이템 구입 메뉴
					m_listDownloadPatch[i].bDownloadBundle = true;
					strTempPath = strPath_Scen_BuyItemUI;
					strBundleFileName = @"/selectui_buyitem.unity3d";
					m_listDownloadPatch[i].nDownloadBundleVersion = (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_ItemBuyUI();
					m_listDownloadPatch[i].bInsertGameObject = false;
					m_listDownloadPatch[i].strInsertGameObjectName = string.Empty;
					break;
				case 3:		// UI 트로피 관리 메뉴
					m_listDownloadPatch[i].bDownloadBundle = true;
					strTempPath = strPath_Scen_HaveTrophyUI;
					strBundleFileName = @"/selectui_havetrophy.unity3d";
					m_listDownloadPatch[i].nDownloadBundleVersion = (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_HaveTrophySelectUI();
					m_listDownloadPatch[i].bInsertGameObject = false;
					m_listDownloadPatch[i].strInsertGameObjectName = string.Empty;
					break;
				case 4:		// UI 앱튜토리얼 메뉴
					m_listDownloadPatch[i].bDownloadBundle = false;
					strTempPath = strPath_Scen_SelectTutorialUI;
					strBundleFileName = @"/selectui_tutorial.unity3d";
					m_listDownloadPatch[i].nDownloadBundleVersion = (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_AppTutorialSelectUI();
					m_listDownloadPatch[i].bInsertGameObject = false;
					m_listDownloadPatch[i].strInsertGameObjectName = string.Empty;
					break;
				case 5:		// UI 선수정보 메뉴
					m_listDownloadPatch[i].bDownloadBundle = true;
					strTempPath = strPath_Scen_SelectPlayerCCUI;
					strBundleFileName = @"/selectui_playerccselect.unity3d";
					m_listDownloadPatch[i].nDownloadBundleVersion = (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_PalyerCourseSelectUI();
					m_listDownloadPatch[i].bInsertGameObject = false;
					m_listDownloadPatch[i].strInsertGameObjectName = string.Empty;
					break;
				case 6:		// Terrain 내부 연습장
					m_listDownloadPatch[i].bDownloadBundle = true;
					strTempPath = strPath_Scen_DrivingRangeCC;
					strBundleFileName = @"/terrain_drivingrange.unity3d";
					m_listDownloadPatch[i].nDownloadBundleVersion  = (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_DrivingRangeCC();
					m_listDownloadPatch[i].bInsertGameObject = false;
					m_listDownloadPatch[i].strInsertGameObjectName = string.Empty;
					break;
				case 7:		// Terrain 펀골프 한타게임
					m_listDownloadPatch[i].bDownloadBundle = true;
					strTempPath = strPath_Scen_QuaveVexCC;
					strBundleFileName = @"/terrain_quavevex.unity3d";
					m_listDownloadPatch[i].nDownloadBundleVersion  = (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_QuaveVexCC();
					m_listDownloadPatch[i].bInsertGameObject = false;
					m_listDownloadPatch[i].strInsertGameObjectName = string.Empty;
					break;
				case 8:		// Terrain 펀골프 챌린지 게임
					m_listDownloadPatch[i].bDownloadBundle = true;
					strTempPath = strPath_Scen_ExerciseCC;
					strBundleFileName = @"/terrain_exercise.unity3d";
					m_listDownloadPatch[i].nDownloadBundleVersion = (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_ExerciseCC();
					m_listDownloadPatch[i].bInsertGameObject = false;
					m_listDownloadPatch[i].strInsertGameObjectName = string.Empty;
					break;
				case 9:		// 트로피 게임 네트워크
					m_listDownloadPatch[i].bDownloadBundle = false;
					strTempPath = strPath_Scen_Net_Trophy;
					strBundleFileName = @"/Trophy_Network_Game.unity3d";
					m_listDownloadPatch[i].nDownloadBundleVersion = (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetTropyPatchVersion_Network();
					m_listDownloadPatch[i].bInsertGameObject = false;
					m_listDownloadPatch[i].strInsertGameObjectName = "Trophy_Network_Game";
					break;
				case 10:	// 트로피 게임 노멀
					m_listDownloadPatch[i].bDownloadBundle = true;
					strTempPath = strPath_Scen_Normal_Trophy;
					strBundleFileName = @"/Trophy_Normal_Game.unity3d";
					m_listDownloadPatch[i].nDownloadBundleVersion = (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetTropyPatchVersion_Normal();
					m_listDownloadPatch[i].bInsertGameObject = false;
					m_listDownloadPatch[i].strInsertGameObjectName = "Trophy_Normal_Game";
					break;
				case 11:	// 트로피 게임 스페셜
					m_listDownloadPatch[i].bDownloadBundle = false;
					strTempPath = strPath_Scen_Special_Trophy;
					strBundleFileName = @"/Trophy_Special_Game.unity3d";
					m_listDownloadPatch[i].nDownloadBundleVersion = (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetTropyPatchVersion_Special();
					m_listDownloadPatch[i].bInsertGameObject = false;
					m_listDownloadPatch[i].strInsertGameObjectName = "Trophy_Special_Game";
					break;
				case 12:	// 트로피 게임 세계선수권
					m_listDownloadPatch[i].bDownloadBundle = false;
					strTempPath = strPath_Scen_WorldChampionship_Trophy;
					strBundleFileName = @"/Trophy_WorldChampionship_Game.unity3d";
					m_listDownloadPatch[i].nDownloadBundleVersion = (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetTropyPatchVersion_WorldChampionship();
					m_listDownloadPatch[i].bInsertGameObject = false;
					m_listDownloadPatch[i].strInsertGameObjectName = "Trophy_WorldChampionship_Game";
					break;
				case 13:	// 트로피 게임 클럽선수권
					m_listDownloadPatch[i].bDownloadBundle = false;
					strTempPath = strPath_Scen_ClubChampionship_Trophy;
					strBundleFileName = @"/Trophy_ClubChampionship_Game.unity3d";
					m_listDownloadPatch[i].nDownloadBundleVersion = (int)SingletonMonoBehaviour<GameModeMana>.Instance.GetTropyPatchVersion_ClubChampionship();
					m_listDownloadPatch[i].bInsertGameObject = false;
					m_listDownloadPatch[i].strInsertGameObjectName = "Trophy_ClubChampionship_Game";
					break;
			}

			// For example, on iOS entry 6 becomes server URL + server path +
			// /iOS/DrivingRange/terrain_drivingrange.unity3d.
			m_listDownloadPatch[i].strBundleURL = string.Format("{0}{1}{2}{3}", strServerURL, strServerPath, strTempPath, strBundleFileName);
			// A fresh loader for each entry; it is initialised only when NextDownloadPatch reaches
			// this index.
			m_listDownloadPatch[i].m_comMultiBundleLoader = new Multi_BundleLoader();
		}
	}

	//====================================================================================================
	// 다음 Asset Bundle 다운로드
	//====================================================================================================
	void NextDownloadPatch()
	{
		// The guards keep the index inside the list; once all 14 entries are done the call does
		// nothing.
		if (0 > m_nCurrnetDownLoadPatchIndex)
			return;
		if (m_nCurrnetDownLoadPatchIndex >= m_nTotalDownloadPatchCount)
			return;

		short		Index = m_nCurrnetDownLoadPatchIndex;

		// Skipped entries are marked complete directly, so Update's completion branch can advance
		// past them in the same frame without any network access.
		if (m_listDownloadPatch[Index].bDownloadBundle)
		{
			// DownloadAndCache runs as a coroutine owned by this component, so it stops if this
			// object is destroyed or deactivated.
			m_listDownloadPatch[Index].m_comMultiBundleLoader.Init(m_listDownloadPatch[Index].strBundleURL, m_listDownloadPatch[Index].nDownloadBundleVersion, m_listDownloadPatch[Index].bInsertGameObject, m_listDownloadPatch[Index].strInsertGameObjectName);
			StartCoroutine(m_listDownloadPatch[Index].m_comMultiBundleLoader.DownloadAndCache());
		}
		else
			m_listDownloadPatch[Index].m_comMultiBundleLoader.SetCompleteBundleLoad(true);
	}

	//====================================================================================================
	// Update
	//====================================================================================================
	private void Update()
	{
		// 데이터 네트워크 이용 유무 확인
		if (m_bAgreeDataNetwork == false)
		{
			// The dialog is created once; while waiting for an answer, Update returns here every
			// frame.
			if (m_bShowAgreeDataNetwork == false)
				ShowUseDataNetworkQuestion();
			return;
		}

		// 패치파일 다운로드 시작 안정화를 위한 딜레이
		if (m_bReadyPatchDownload == true)
		{
			// Start delay: the first entry is not requested until 1 second after Awake, and then
			// the 0.15-second per-entry delay is armed from this frame.
			if ((Time.time - m_fStartReadyPatchDownload) >= 1.0f)
			{
				m_bReadyPatchDownload = false;
				m_bReadyNextDownload = true;
				m_fStartReadyNextDownload = Time.time;
			}
			else
				return;
		}

		if (m_bReadyNextDownload == true)
		{
			// Per-entry delay: NextDownloadPatch fires once for the current index; during the
			// wait, the polling below still runs on that index.
			if ((Time.time - m_fStartReadyNextDownload) >= 0.15f)
			{
				NextDownloadPatch();

				m_bReadyNextDownload = false;
			}
		}

		// The error exit is checked before polling, so an error flagged in one frame quits on the
		// next.
		if (m_bExitProcess == true)
		{
			SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]데이터 로딩 실패 종료 처리 완료");
			Application.Quit();
			return;
		}


		// Asset Bundle 다운로드
		if (m_bLoadingAssetsBundle == true)
		{
			// The status text comes straight from the current loader every frame.
			m_LoadStateText.text = m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.GetLoadBundleStateString();

			// The radial bar is shown only while the loader is in the cache-or-download or
			// async-asset-load state.
			if (m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.GetBundleStateValue() == Multi_BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD ||
				m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.GetBundleStateValue() == Multi_BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC)
			{
				m_comRadialProgressBar.SetActive(true);

				if (m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.GetBundleStateValue() == Multi_BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD)
				{
					// Nothing
				}
				else if (m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.GetBundleStateValue() == Multi_BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC)
				{
					// Nothing
				}

				// Overall percent = (index + single / 100) / count * 100; e.g. index 3 with the
				// bundle at 50 gives (3 + 0.5) / 14 * 100 = 25.
				float fSingleProgress = m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.GetDownloadProgress();
				m_comRadialProgressBar.GetComponent<TotalPatchProgressBar>().SetCurrentSingleAmount((float)fSingleProgress);
				float fTotalProgress = ((float)m_nCurrnetDownLoadPatchIndex / (float)m_nTotalDownloadPatchCount + (fSingleProgress / 100.0f) * (1.0f / m_nTotalDownloadPatchCount)) * 100;
				m_comRadialProgressBar.GetComponent<TotalPatchProgressBar>().SetCurrentTotalAmount((float)fTotalProgress);
				m_comRadialProgressBar.GetComponent<TotalPatchProgressBar>().SetPatchCount(m_nTotalDownloadPatchCount, m_nCurrnetDownLoadPatchIndex);
			}

			// Either error code sets the exit flag; the completion check below still runs in this
			// frame.
			if (m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.GetBundleReturnCode() == Multi_BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD || m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.GetBundleReturnCode() == Multi_BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_ASSET_ASYNC)
			{
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]데이터 로딩 실패 종료 처리  " + m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.GetBundleReturnCode());
				m_bExitProcess = true;
			}

			// On completion the single bar is forced to 100, so the total reads (index + 1) / 14 *
			// 100, e.g. 100 for the last entry at index 13.
			if (m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.IsCompleteBundleLoad() == true)
			{
				//-- 싱글 프로그래스바 100프로로 세팅
				float fSingleProgress = 100.0f;
				m_comRadialProgressBar.GetComponent<TotalPatchProgressBar>().SetCurrentSingleAmount((float)fSingleProgress);
				float fTotalProgress = ((float)m_nCurrnetDownLoadPatchIndex / (float)m_nTotalDownloadPatchCount + (fSingleProgress / 100.0f) * (1.0f / m_nTotalDownloadPatchCount)) * 100;
				m_comRadialProgressBar.GetComponent<TotalPatchProgressBar>().SetCurrentTotalAmount((float)fTotalProgress);
				m_comRadialProgressBar.GetComponent<TotalPatchProgressBar>().SetPatchCount(m_nTotalDownloadPatchCount, m_nCurrnetDownLoadPatchIndex);

				//-- 프리팹 불러오기
				if (m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].bInsertGameObject)
				{
					// Moves the bundle's root object under TrophyBundleRoot, stretches its
					// RectTransform to fill the parent with zero offsets and a centred pivot, then
					// hides it. The object must have a RectTransform.
					GameObject comDownLoadBoundleGameObject = m_listDownloadPatch[m_nCurrnetDownLoadPatchIndex].m_comMultiBundleLoader.GetBundleGameObject();
					GameObject comTrophyBundleRoot = GameObject.Find("TrophyBundleRoot");
					if (comDownLoadBoundleGameObject && comTrophyBundleRoot)
					{
						comDownLoadBoundleGameObject.transform.SetParent(comTrophyBundleRoot.transform);
						RectTransform rect = comDownLoadBoundleGameObject.GetComponent<RectTransform>();
						rect.offsetMin = new Vector2(0.0f, 0.0f);
						rect.offsetMax = new Vector2(0.0f, 0.0f);

						rect.anchorMin = new Vector2(0.0f, 0.0f);
						rect.anchorMax = new Vector2(1.0f, 1.0f);
						
						rect.pivot = new Vector2(0.5f, 0.5f);
						comDownLoadBoundleGameObject.transform.localPosition = Vector3.zero;
						comDownLoadBoundleGameObject.transform.localScale = Vector3.one;
						comDownLoadBoundleGameObject.SetActive(false);

						if (m_nCurrnetDownLoadPatchIndex == 7)
							SingletonMonoBehaviour<GameModeMana>.Instance.SetTrophyNetworkGameObject(comDownLoadBoundleGameObject);
						else if (m_nCurrnetDownLoadPatchIndex == 8)
							SingletonMonoBehaviour<GameModeMana>.Instance.SetTrophyNormalGameObject(comDownLoadBoundleGameObject);
						else if (m_nCurrnetDownLoadPatchIndex == 9)
							SingletonMonoBehaviour<GameModeMana>.Instance.SetTrophySpecialGameObject(comDownLoadBoundleGameObject);
						else if (m_nCurrnetDownLoadPatchIndex == 10)
							SingletonMonoBehaviour<GameModeMana>.Instance.SetTrophyWorldChampionshipGameObject(comDownLoadBoundleGameObject);
						else if (m_nCurrnetDownLoadPatchIndex == 11)
							SingletonMonoBehaviour<GameModeMana>.Instance.SetTrophyClubChampionshipGameObject(comDownLoadBoundleGameObject);
					}
				}

				// Advancing the index is the only way forward. After the last entry, loading
				// stops; otherwise the 0.15-second delay is re-armed for the next entry.
				m_nCurrnetDownLoadPatchIndex++;
				if (m_nCurrnetDownLoadPatchIndex >= m_nTotalDownloadPatchCount)
					m_bLoadingAssetsBundle = false;
				else
				{
					m_bReadyNextDownload = true;
					m_fStartReadyNextDownload = Time.time;
				}
			}
		}

		// Runs once after all entries complete; if CanvasSub is not found it retries every frame
		// and the scene never changes.
		if(m_bLoadingAssetsBundle == false && m_bCompleteLoadAssetsBundle == false)
		{
			GameObject		comCanvasSub = GameObject.Find("CanvasSub");
			if (comCanvasSub)
			{
				// CanvasSub is reparented under this object and stretched to fill it with unit
				// scale before the loading UI is hidden.
				comCanvasSub.transform.SetParent(this.gameObject.transform);
				RectTransform rect = comCanvasSub.GetComponent<RectTransform>();

				rect.offsetMin = new Vector2(0.0f, 0.0f);
				rect.offsetMax = new Vector2(0.0f, 0.0f);

				rect.anchorMin = new Vector2(0.0f, 0.0f);
				rect.anchorMax = new Vector2(1.0f, 1.0f);

				comCanvasSub.transform.localScale = Vector3.one;
				m_comDataLoadingUI.SetActive(false);

				// The flag is set before LoadScene so later Update calls on this object do not
				// request the scene again.
				m_bCompleteLoadAssetsBundle = true;

				SceneManager.LoadScene("MainMenu");
			}
		}
	}
}
