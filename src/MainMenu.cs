/*
 * Runs the main menu scene. Start fills the localized labels, hides the three sub-panels, shows
 * the member nickname and ball count, and resets the shared player list to a single master player.
 * Update refreshes the ball count every frame and fires a queued launch callback once its delay
 * has passed. Button handlers load a scene directly, open a panel, or show a loading overlay and
 * queue an On... method that sets the shared mode singletons and loads the play scene. The
 * QuaveVex, exercise course and stroke entries first check the ball count and show a buy-or-close
 * message box when it is zero or less.
 */
using UnityEngine;
using System.Collections;
using System;
using com.kleberswf.lib.core;
using FenneRio;
using GooglePlayGames;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// 메인메뉴 화면 메인 스크립트
public class MainMenu : MonoBehaviour
{
	/// <summary>
	/// Looked up by name in Start rather than assigned in the inspector. It stays null if no active
	/// object named "UserInfo_Text" exists, and SetUserInfo and SetGPGSUserInfo then return without
	/// doing anything.
	/// </summary>
	private GameObject m_comUserInfo_Text;
	public GameObject m_comTutorial;
	public GameObject m_comTodayPracticeRoot;
	public GameObject m_comTodayMissionRoot;
	public GameObject m_comTodayChallengeRoot;
	/// <summary>
	/// Bound in Start through GameObject.Find(...).GetComponent&lt;Text&gt;() and rewritten every
	/// frame by SetItemInfo, which Update calls.
	/// </summary>
	private Text m_comItemInfo_Ball_Text;

	/// <summary>
	/// Shown as soon as a deferred launch is clicked; m_comLoading_2 is shown later, when the
	/// queued On... callback actually runs.
	/// </summary>
	public GameObject m_comLoading;
	public GameObject m_comLoading_2;

	public GameObject m_comPrecautionsPopup;

	// 센서/파라미터 입력 UI
	private GameObject	m_comSetTittleSensorParameterUI;

	// 출석 보상 횟수
	private int m_nAttendRegularly;
	/// <summary>
	/// Filled once by SetText from fixed string table IDs; each of these must be assigned in the
	/// inspector because SetText writes them without null checks.
	/// </summary>
	public Text		textItemStoreTitle;
	public Text		textHaveTrophyTitle;
	public Text		textQuaveVexSwingAnalysisTitle;
	public Text		textParaticeTitle;
	public Text		textParaticeMsg;
	public Text		textQuaveVexTitle;
	public Text		textQuaveVexMsg;
	public Text		textExerciseTitle;
	public Text		textExerciseMsg;
	public Text		textStrokeTitle;
	public Text		textStrokeMsg;
	public Text		textLogoMsg2;
	// Today Practice
	public Button TodayPractice_Driver_100_BTN;
	/// <summary>
	/// Click_TodayPractice enables each button and sets its mark's alpha to 1 when the matching
	/// today-practice flag equals 1; otherwise it disables the button and dims the mark to alpha
	/// 0.2.
	/// </summary>
	public Button TodayPractice_Iron_200_BTN;
	public Button TodayPractice_ShortGame_100_BTN;
	public Button TodayPractice_Putting_100_BTN;

	public Image TodayPractice_Driver_100_Mark;
	public Image TodayPractice_Iron_200_Mark;
	public Image TodayPractice_ShortGame_100_Mark;
	public Image TodayPractice_Putting_100_Mark;

	// Today Mission
	public Button TodayMission_Target_100_BTN;
	/// <summary>
	/// Set by Click_TodayMission with the same rule as the practice buttons: flag equal to 1 means
	/// interactable with full alpha, any other value means disabled with alpha 0.2.
	/// </summary>
	public Button TodayMission_BullsEye_50_BTN;
	public Button TodayMission_Dart_50_BTN;

	public Image TodayMission_Target_100_Mark;
	public Image TodayMission_BullsEye_50_Mark;
	public Image TodayMission_Dart_50_Mark;

	/// <summary>
	/// m_bReadyPlay, m_fShowPrecautionPopupTime and m_callbackNextFunc are written together by
	/// every deferred Click_ handler. A second click within the 4 seconds replaces the callback and
	/// restarts the timer, so only the most recent choice launches.
	/// </summary>
	private bool m_bReadyPlay;
	private float m_fShowPrecautionPopupTime;
	/// <summary>
	/// Parameterless signature for the queued launch methods (OnDrivingRange, OnExerciseCC,
	/// OnTodayPractice_..., OnTodayMission_...).
	/// </summary>
	public delegate void OnCallBackFunc();
	private OnCallBackFunc m_callbackNextFunc;

	public GameObject m_comQuaveVexSwingAnalysis;

	//Initialization
	void Awake ()
	{
		// Puts the shared play state into standby before anything else on this scene initializes.
		SingletonMonoBehaviour< GameModeMana >.Instance.SetPlayGameState(GolfParameter.PLAYGAME_STATE.PGS_STANBY);

		// Both overlays start hidden when the menu is entered; they are only turned on again by
		// the deferred launch path.
		m_comLoading.SetActive(false);
		if( m_comLoading_2 != null )					m_comLoading_2.SetActive(false);

		// Clears any pending launch so Update does nothing until a click queues one.
		m_bReadyPlay = false;
		m_fShowPrecautionPopupTime = 0.0f;
		m_callbackNextFunc = null;
	}

	//Use this for initialization
	void Start ()
	{
		// Runs before any lookup below, so every inspector-assigned label gets its localized text
		// on the first frame.
		SetText();

		// The tutorial entry is hidden whenever the device's system language is Japanese; for
		// every other language it keeps its scene state.
		if( null != m_comTutorial && Application.systemLanguage == SystemLanguage.Japanese )
		{
			m_comTutorial.SetActive( false );
		}

		// Member Information
		m_comUserInfo_Text = GameObject.Find("UserInfo_Text");
		// Hidden here and shown again by SetUserInfo later in this same Start when the object was
		// found.
		if( m_comUserInfo_Text != null )				m_comUserInfo_Text.SetActive( false );

		// All three sub-panels start closed; Click_TodayPractice, Click_TodayMission and
		// Click_ChallengeMode are what open them.
		m_comTodayPracticeRoot.SetActive( false );
		m_comTodayMissionRoot.SetActive( false );
		m_comTodayChallengeRoot.SetActive( false );

		// 센서/파라미터 입력 UI
		m_comSetTittleSensorParameterUI = GameObject.Find("SetTittleSensorParameter");
		// GameObject.Find only sees active objects, so the reference is cached while the panel is
		// still active and then hidden. Click_SetTittleSensorParameterUI reopens it through this
		// cached field.
		if( m_comSetTittleSensorParameterUI != null )	m_comSetTittleSensorParameterUI.SetActive( false );
		SingletonMonoBehaviour<TittleParameterValue>.Instance.Init();

		// CC
		SingletonMonoBehaviour<CCEnv>.Instance.Init();

		// Item
		m_comItemInfo_Ball_Text = GameObject.Find("ItemInfo_Ball_Text").GetComponent<Text>();

		// Member
		m_nAttendRegularly = ObnoTro.SecurityPlayerPrefs.GetInt("AttendaceCount", 0);
		// Logs the consecutive attendance count read just above from the key "AttendaceCount",
		// which is 0 when the key is absent.
		SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]회원의 연속 출석일 수 : " + m_nAttendRegularly);

		// 멤버 정보 세팅
		SetUserInfo();

		// 아이템 정보 세팅
		SetItemInfo();

		// InputPlayer 초기화
		SingletonMonoBehaviour<InputPlayerMana>.Instance.DeleteAllPlayer();
		// Master
		SingletonMonoBehaviour<InputPlayerMana>.Instance.SetMasterPlayerInfo(SingletonMonoBehaviour<ItemManager>.Instance.GetMemberNickname(),
																GolfParameter._TEE_BOX_TYPE.TBT_WHITE,
																GolfParameter.HAND_INDEX.HAND_RIGHT,
																GolfParameter.PLAYER_GRADE.PD_AMATEUR,
																true,		// Auto
																true);	// Input
	}

	// Update is called once per frame
	void Update ()
	{
		// Item Update
		SetItemInfo();

		// Polled every frame; it is true only between a deferred Click_ handler and the frame in
		// which its callback fires.
		if( m_bReadyPlay == true )
		{
			// Deferred launch: a Click_ handler sets m_bReadyPlay, stamps Time.time and stores the
			// target method, and the call fires once at least 4 seconds have passed. m_bReadyPlay
			// is cleared just before the call, so each On... method runs its mode setup and scene
			// load only once.
			if( Time.time - m_fShowPrecautionPopupTime >= 4.0f )
			{
				m_bReadyPlay = false;
				if( m_callbackNextFunc != null )			m_callbackNextFunc();
			}
		}
	}

	/////////////////////////////////// 텍스트 ////////////////////////////////////

	public void		SetText()
	{
		// Start calls this once, so the labels keep these strings until SetText is called again.
		textItemStoreTitle.text		= SingletonMonoBehaviour<StringTable>.Instance.GetString(548);
		textHaveTrophyTitle.text	= SingletonMonoBehaviour<StringTable>.Instance.GetString(744);

		textQuaveVexSwingAnalysisTitle.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(861);

		textParaticeTitle.text		= SingletonMonoBehaviour<StringTable>.Instance.GetString(305);
		textParaticeMsg.text		= SingletonMonoBehaviour<StringTable>.Instance.GetString(302);

		textQuaveVexTitle.text		= SingletonMonoBehaviour<StringTable>.Instance.GetString(306);
		textQuaveVexMsg.text			= SingletonMonoBehaviour<StringTable>.Instance.GetString(303);

		textExerciseTitle.text		= SingletonMonoBehaviour<StringTable>.Instance.GetString(406);
		textExerciseMsg.text		= SingletonMonoBehaviour<StringTable>.Instance.GetString(407);

		textStrokeTitle.text		= SingletonMonoBehaviour<StringTable>.Instance.GetString(307);
		textStrokeMsg.text			= SingletonMonoBehaviour<StringTable>.Instance.GetString(304);

		textLogoMsg2.text			= SingletonMonoBehaviour<StringTable>.Instance.GetString(309);
	}

	////////////////////////////// 멤버, 아이템 관련 //////////////////////////////

	// 개인정보 세팅하기
	public void SetUserInfo()
	{
		// Without the label there is nothing to show, and the player-slot rename below is skipped
		// too.
		if( null == m_comUserInfo_Text )
			return;
		m_comUserInfo_Text.SetActive( true );
		Text comTextUI = m_comUserInfo_Text.GetComponent<Text>();
		// The nickname from ItemManager goes both to the label and to player index 0. In Start
		// this runs before DeleteAllPlayer, and the master player is then re-added with the same
		// nickname.
		comTextUI.text = SingletonMonoBehaviour<ItemManager>.Instance.GetMemberNickname();

		SingletonMonoBehaviour<InputPlayerMana>.Instance.ModifyPlayerNickName(0, comTextUI.text);
	}

	// Google Play Game 정보
	public void StartGPGS_LoginStart()
	{
		// Activation must come before Authenticate so that Social.localUser is the Play Games
		// user, which SetGPGSUserInfo casts to PlayGamesLocalUser.
		GPGSActivate();
		// The callback runs asynchronously. On success the label and player slot 0 take the Play
		// Games user name; on failure only a log line is written and the label is left as it was.
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]You've successfully logged in");
				SetGPGSUserInfo();
			} else {
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]Login failed for some reasom");
			}
		});
	}

	// Google Play Game 정보
	public void GPGSActivate()
	{
		// Turns on the plugin's own debug logging before the platform is made active.
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
	}

	// 개인정보 세팅하기
	public void SetGPGSUserInfo()
	{
		if( null == m_comUserInfo_Text )
			return;
		m_comUserInfo_Text.SetActive( true );

		Text comTextUI = m_comUserInfo_Text.GetComponent<Text>();
		// The cast requires GPGSActivate to have run; it is reached here only through the
		// successful Authenticate callback.
		comTextUI.text = string.Format("{0}", ((PlayGamesLocalUser)Social.localUser).userName );

		SingletonMonoBehaviour<InputPlayerMana>.Instance.ModifyPlayerNickName(0, comTextUI.text);
	}

	// 로그인 시작
	IEnumerator coLogin()
	{
		m_comUserInfo_Text.SetActive( true );
	
		while( string.IsNullOrEmpty( ((PlayGamesLocalUser)Social.localUser).Email ) )
		{
			yield return null;
		}
		Text comTextUI = m_comUserInfo_Text.GetComponent<Text>();
		comTextUI.text = string.Format("{0} / {1} / {2}", (((PlayGamesLocalUser)Social.localUser).userName),
														  (((PlayGamesLocalUser)Social.localUser).id),
														  (((PlayGamesLocalUser)Social.localUser).Email) );
		yield return null;
	}

	// 아이템 정보 세팅하기
	public void SetItemInfo()
	{
		// A positive count is formatted with "#,###", so 12345 shows as "12,345". Zero or a
		// negative count writes "0" explicitly, because "#,###" formats zero as an empty string.
		if( SingletonMonoBehaviour<ItemManager>.Instance.GetBallItemCount() > 0 )
		{
			m_comItemInfo_Ball_Text.text = string.Format("{0:#,###}", SingletonMonoBehaviour<ItemManager>.Instance.GetBallItemCount());
		}else
		{
			m_comItemInfo_Ball_Text.text = "0";
		}
	}

	////////////////////////// 멤버, 아이템 관련 이벤트 //////////////////////////

	#region ButtonClickEvent

	// 멤버 정보
	public void Click_MemberInfo()
	{
		// Single-mode load, which replaces this menu scene.
		SceneManager.LoadScene("MemberInfo");
	}

////////////////////////////////// 사용자 파라미터 //////////////////////////////////

	// 센서/파라미터 입력 UI
	public void Click_SetTittleSensorParameterUI()
	{
		// The panel is reopened from the reference cached in Start. It then runs its own
		// Click_SelectClub so it opens on club selection.
		m_comSetTittleSensorParameterUI.SetActive( true );
		SetTittleParameterUI comScript = m_comSetTittleSensorParameterUI.GetComponent<SetTittleParameterUI>();
		comScript.Click_SelectClub();
	}

	// 센서/파라미터 입력 UI : 종료하기
	public void Click_UserSensorInfo_Exit()
	{
		// Only hides the panel; the parameter singleton keeps whatever was set.
		m_comSetTittleSensorParameterUI.SetActive( false );
	}

////////////////////////////////// 아이템 구매 //////////////////////////////////

	// 공 아이템 구매하기 클릭
	public void Click_BuyItem(int nBuyItemKind)
	{
		// When ItemManager reports that buying is not possible, an information box shows strings
		// 276, 277 and 278 plus the init purchase result code, with one OK button and no
		// callbacks. The method then returns without storing a kind or changing scene.
		if( false == SingletonMonoBehaviour<ItemManager>.Instance.IsPossibleBuyItem() )
		{
			// The box is created from the shared prefab, parented under this menu, and reset to
			// local position zero and scale one, so it sits centered at unit scale whatever the
			// parent's transform.
			GameObject comInstance = (GameObject)Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
			MessageBox comMessageBox = comInstance.GetComponent<MessageBox>();
			if( comMessageBox )
			{
				comMessageBox.transform.SetParent(gameObject.transform);
				comMessageBox.transform.localPosition = Vector3.zero;
				comMessageBox.transform.localScale = Vector3.one;

				string strMessage = string.Format("{0}\r\n{1}\r\n\r\n{2} {3}",	SingletonMonoBehaviour<StringTable>.Instance.GetString(  276),
																				SingletonMonoBehaviour<StringTable>.Instance.GetString(  277),
																				SingletonMonoBehaviour<StringTable>.Instance.GetString(  278),
																				SingletonMonoBehaviour<ItemManager>.Instance.GetInitPurchaseResultCode() );
				comMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_INFORMATION,
											MessageBox.BUTTON_TYPE.BT_OK,
											SingletonMonoBehaviour<StringTable>.Instance.GetString( 279 ),
											strMessage,
											SingletonMonoBehaviour<StringTable>.Instance.GetString( 168 ),
											string.Empty,
											string.Empty,
											null, null, null);
			}
			return;
		}

		// The kind reaches the BuyItem scene only through PlayerPrefs. callbackFunc_BuyBallItem
		// passes 0 and callbackFunc_Buy18HoleTicketItem passes 2.
		PlayerPrefs.SetInt("BuyItemKind", nBuyItemKind);							// 구매할 아이템 종류, 0:Ball, 1:Ticket, 2:Ticket18

		SceneManager.LoadScene("BuyItem");
	}

	/// <summary>
	/// Direct scene load with no checks or overlay.
	/// </summary>
	public void Click_HaveTrophy()
	{
		SceneManager.LoadScene("HaveTrophy");
	}

	/// <summary>
	/// Direct scene load; the button for it is hidden in Start for a Japanese system language.
	/// </summary>
	public void Click_Tutorial()
	{
		SceneManager.LoadScene("TutorialMain");
	}

	public void Click_QuaveVexSwingAnalysis()
	{
		// The two flags ask the Android plugin to open the store page when the package is missing
		// or when launching it fails.
		string strPackageName = "biz.quavevex.swinganalysis";
		bool bShowDownloadMarketIfNotFoundPackageName = true;
		bool bShowDownloadMarketIfFailedToExecute = true;

		bool bRet = SingletonMonoBehaviour<DefaultAndroidPlugin>.Instance.ExecuteOtherApp(strPackageName,
																							bShowDownloadMarketIfNotFoundPackageName,
																							bShowDownloadMarketIfFailedToExecute);
		// A false return shows a stop-icon box with strings 862 and 863 and a single OK button;
		// nothing else changes.
		if( false == bRet )
		{
			// 구글 마켓 이동 실패 팝업창
			GameObject comInstance = (GameObject)Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
			MessageBox comMessageBox = comInstance.GetComponent<MessageBox>();
			if( comMessageBox )
			{
				comMessageBox.transform.SetParent(gameObject.transform);
				comMessageBox.transform.localPosition = Vector3.zero;
				comMessageBox.transform.localScale = Vector3.one;

				comMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_STOP,
											MessageBox.BUTTON_TYPE.BT_OK,
											SingletonMonoBehaviour<StringTable>.Instance.GetString( 862 ),
											SingletonMonoBehaviour<StringTable>.Instance.GetString( 863 ),
											SingletonMonoBehaviour<StringTable>.Instance.GetString( 168 ),
											string.Empty,
											string.Empty,
											null, null, null);
			}
		}
	}

	// 연습장
	public void Click_DrivingRange()
	{
		// Unlike the QuaveVex, exercise and stroke entries, the driving range has no ball-count
		// check before queueing its launch.
		SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]Click_DrivingRange");

		if( null != m_comLoading )				m_comLoading.SetActive(true);

		m_bReadyPlay = true;
		m_fShowPrecautionPopupTime = Time.time;
		// Update calls OnDrivingRange once at least 4 seconds have passed since this click.
		m_callbackNextFunc = OnDrivingRange;
	}
	void OnDrivingRange()
	{
		// Every launcher here uses the same order: mode, then mission kind (MK_NULL here), then
		// CCEnv.Init before the CC index and data version setters, then CGameCCEnv.Init, then the
		// quality change and the scene load.
		if( null != m_comLoading_2 )				m_comLoading_2.SetActive(true);

		SingletonMonoBehaviour< GameModeMana >.Instance.SetGameMode(GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE);
		SingletonMonoBehaviour<GameModeMana>.Instance.SetMissionKind(GolfParameter.MISSION_KIND.MK_NULL);
		SingletonMonoBehaviour<CCEnv>.Instance.Init();
		SingletonMonoBehaviour<CCEnv>.Instance.SetCCIndex(0);													// CC Index
		// The data version is the driving-range patch version from GameModeMana, cast to int.
		SingletonMonoBehaviour<CCEnv>.Instance.SetCCDataVersion((int)SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_DrivingRangeCC() );		// Data Version
		SingletonMonoBehaviour<CGameCCEnv>.Instance.Init();

		SingletonMonoBehaviour<GraphicQuality>.Instance.ChangeCurrentQuality();
		SceneManager.LoadScene("DrivingRange");
	}

	// 펀골프
	public void Click_QuaveVex()
	{
		SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]Click_QuaveVex");

		// A count of zero or less shows a yes/no box. The first callback,
		// callbackFunc_BuyBallItem, opens purchase with kind 0; the second, callbackFunc_OK, is
		// empty, so the user stays on the menu.
		if( 0 >= SingletonMonoBehaviour<ItemManager>.Instance.GetBallItemCount() )
		{
			GameObject comInstance = (GameObject)Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
			MessageBox comMessageBox = comInstance.GetComponent<MessageBox>();
			if( comMessageBox )
			{
				comMessageBox.transform.SetParent(gameObject.transform);
				comMessageBox.transform.localPosition = Vector3.zero;
				comMessageBox.transform.localScale = Vector3.one;
				comMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_NO_BALL_ITEM,
											MessageBox.BUTTON_TYPE.BT_YESNO,
											SingletonMonoBehaviour<StringTable>.Instance.GetString( 280 ),
											string.Format("{0}\r\n{1}", SingletonMonoBehaviour<StringTable>.Instance.GetString( 281 ), SingletonMonoBehaviour<StringTable>.Instance.GetString( 282 )),
											SingletonMonoBehaviour<StringTable>.Instance.GetString( 283 ),
											SingletonMonoBehaviour<StringTable>.Instance.GetString( 284 ),
											string.Empty,
											callbackFunc_BuyBallItem, callbackFunc_OK, null);
			}
			return;
		}

		// Once the count check passes, this mode is set up immediately, with no overlay or
		// 4-second delay, and goes to SettingPlayerCCInfo instead of a play scene.
		SingletonMonoBehaviour<GameModeMana>.Instance.SetGameMode(GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX);
		SingletonMonoBehaviour<GameModeMana>.Instance.SetMissionKind(GolfParameter.MISSION_KIND.MK_NULL);

		SingletonMonoBehaviour<CCEnv>.Instance.Init();
		SingletonMonoBehaviour<CCEnv>.Instance.SetCCIndex(0);													// CC Index
		// Same CC setup order as OnDrivingRange, but with the QuaveVex patch version as the data
		// version.
		SingletonMonoBehaviour<CCEnv>.Instance.SetCCDataVersion((int)SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_QuaveVexCC() );		// Data Version
		SingletonMonoBehaviour<CGameCCEnv>.Instance.Init();

		SceneManager.LoadScene("SettingPlayerCCInfo");
	}

	// 연습용 CC
	public void Click_ExerciseCC()
	{
		SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]Click_DrivingRange");

		if( 0 >= SingletonMonoBehaviour<ItemManager>.Instance.GetBallItemCount() )
		{
			GameObject comInstance = (GameObject)Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
			MessageBox comMessageBox = comInstance.GetComponent<MessageBox>();
			if( comMessageBox )
			{
				comMessageBox.transform.SetParent(gameObject.transform);
				comMessageBox.transform.localPosition = Vector3.zero;
				comMessageBox.transform.localScale = Vector3.one;
				comMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_NO_BALL_ITEM,
											MessageBox.BUTTON_TYPE.BT_YESNO,
											SingletonMonoBehaviour<StringTable>.Instance.GetString( 280 ),
											string.Format("{0}\r\n{1}", SingletonMonoBehaviour<StringTable>.Instance.GetString( 281 ), SingletonMonoBehaviour<StringTable>.Instance.GetString( 282 )),
											SingletonMonoBehaviour<StringTable>.Instance.GetString( 283 ),
											SingletonMonoBehaviour<StringTable>.Instance.GetString( 284 ),
											string.Empty,
											callbackFunc_BuyBallItem, callbackFunc_OK, null);
			}
			return;
		}

		// After the ball check passes, this entry takes the same deferred path as the driving
		// range and runs OnExerciseCC via Update.
		if( m_comLoading != null )
		{
			m_comLoading.SetActive(true);
		}

		m_bReadyPlay = true;
		m_fShowPrecautionPopupTime = Time.time;
		m_callbackNextFunc = OnExerciseCC;
	}
	void OnExerciseCC()
	{
		if( null != m_comLoading_2 )				m_comLoading_2.SetActive(true);

		// Stroke exercise mode with CC index 0 and the exercise patch version, loading StrokeGame
		// rather than SettingPlayerCCInfo.
		SingletonMonoBehaviour< GameModeMana >.Instance.SetGameMode(GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE_EXERSICE);
		SingletonMonoBehaviour<GameModeMana>.Instance.SetMissionKind(GolfParameter.MISSION_KIND.MK_NULL);
		SingletonMonoBehaviour<CCEnv>.Instance.Init();
		SingletonMonoBehaviour<CCEnv>.Instance.SetCCIndex(0);													// CC Index
		SingletonMonoBehaviour<CCEnv>.Instance.SetCCDataVersion((int)SingletonMonoBehaviour<GameModeMana>.Instance.GetEtcPatchVersion_ExerciseCC() );		// Data Version
		SingletonMonoBehaviour<CGameCCEnv>.Instance.Init();

		SingletonMonoBehaviour<GraphicQuality>.Instance.ChangeCurrentQuality();
		SceneManager.LoadScene("StrokeGame");
	}

	// 스트로크플레이
	public void Click_Stroke()
	{
		SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]Click_Stroke");

		// Same ball gate as Click_QuaveVex, except that the box's second button label uses string
		// 299 instead of 284.
		if( 0 >= SingletonMonoBehaviour<ItemManager>.Instance.GetBallItemCount() )
		{
			GameObject comInstance = (GameObject)Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
			MessageBox comMessageBox = comInstance.GetComponent<MessageBox>();
			if( comMessageBox )
			{
				comMessageBox.transform.SetParent(gameObject.transform);
				comMessageBox.transform.localPosition = Vector3.zero;
				comMessageBox.transform.localScale = Vector3.one;
				comMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_NO_BALL_ITEM,
											MessageBox.BUTTON_TYPE.BT_YESNO,
											SingletonMonoBehaviour<StringTable>.Instance.GetString( 280 ),
											string.Format("{0}\r\n{1}", SingletonMonoBehaviour<StringTable>.Instance.GetString( 281 ), SingletonMonoBehaviour<StringTable>.Instance.GetString( 282 )),
											SingletonMonoBehaviour<StringTable>.Instance.GetString( 283 ),
											SingletonMonoBehaviour<StringTable>.Instance.GetString( 299 ),
											string.Empty,
											callbackFunc_BuyBallItem, callbackFunc_OK, null);
			}
			return;
		}

		// Stroke play only reinitializes CCEnv and CGameCCEnv and sets no CC index or data version
		// before going to SettingPlayerCCInfo immediately.
		SingletonMonoBehaviour< GameModeMana >.Instance.SetGameMode(GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE);
		SingletonMonoBehaviour<GameModeMana>.Instance.SetMissionKind(GolfParameter.MISSION_KIND.MK_NULL);
		SingletonMonoBehaviour<CCEnv>.Instance.Init();
		SingletonMonoBehaviour<CGameCCEnv>.Instance.Init();

		SceneManager.LoadScene("SettingPlayerCCInfo");
	}

	// 오늘의 연습
	public void Click_TodayPractice()
	{
		if( null != m_comTodayPracticeRoot )
		{
			// Each availability flag is compared with 1, so any other value, not just 0, disables
			// that practice entry.
			GameModeMana._TODAY_GAME_INFO _sTodayGameInfo = SingletonMonoBehaviour< GameModeMana >.Instance.GetTodayGame();

			if( 1 == _sTodayGameInfo.oTodayExercises.bPossibleDriverShot )			
			{
				TodayPractice_Driver_100_BTN.interactable = true;
				TodayPractice_Driver_100_Mark.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}else
			{
				TodayPractice_Driver_100_BTN.interactable = false;
				TodayPractice_Driver_100_Mark.color = new Color(1.0f, 1.0f, 1.0f, 0.2f);
			}

			if( 1 == _sTodayGameInfo.oTodayExercises.bPossibleIronShot )			
			{
				TodayPractice_Iron_200_BTN.interactable = true;
				TodayPractice_Iron_200_Mark.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}else
			{
				TodayPractice_Iron_200_BTN.interactable = false;
				TodayPractice_Iron_200_Mark.color = new Color(1.0f, 1.0f, 1.0f, 0.2f);
			}

			if( 1 == _sTodayGameInfo.oTodayExercises.bPossibleShortShot )			
			{
				TodayPractice_ShortGame_100_BTN.interactable = true;
				TodayPractice_ShortGame_100_Mark.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}else
			{
				TodayPractice_ShortGame_100_BTN.interactable = false;
				TodayPractice_ShortGame_100_Mark.color = new Color(1.0f, 1.0f, 1.0f, 0.2f);
			}

			if( 1 == _sTodayGameInfo.oTodayExercises.bPossiblePuttingShot )			
			{
				TodayPractice_Putting_100_BTN.interactable = true;
				TodayPractice_Putting_100_Mark.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}else
			{
				TodayPractice_Putting_100_BTN.interactable = false;
				TodayPractice_Putting_100_Mark.color = new Color(1.0f, 1.0f, 1.0f, 0.2f);
			}

			// The panel is shown only after all four buttons have been set from the flags.
			m_comTodayPracticeRoot.SetActive( true );

			// UI 설정
			MainMenu_TodayPractice comScript = m_comTodayPracticeRoot.GetComponent<MainMenu_TodayPractice>();
			if( comScript )
			{
				// Enable
				GameModeMana._TODAY_GAME_INFO _sTodayGameInfo2 = SingletonMonoBehaviour< GameModeMana >.Instance.GetTodayGame();
				comScript.SetPracticeState(	_sTodayGameInfo2.oTodayExercises.bPossibleDriverShot, _sTodayGameInfo2.oTodayExercises.nDriverShotCount,
											_sTodayGameInfo2.oTodayExercises.bPossibleIronShot, _sTodayGameInfo2.oTodayExercises.nIronShotCount,
											_sTodayGameInfo2.oTodayExercises.bPossibleShortShot, _sTodayGameInfo2.oTodayExercises.nShortShotCount,
											_sTodayGameInfo2.oTodayExercises.bPossiblePuttingShot, _sTodayGameInfo2.oTodayExercises.nPuttingShotCount);
			}
		}
	}

	public void Click_TodayPractice_Back()
	{
		if( null != m_comTodayPracticeRoot )
		{
			m_comTodayPracticeRoot.SetActive( false );
		}
	}

	public void Click_TodayPractice_Driver_100()
	{
		if( null != m_comLoading )				m_comLoading.SetActive(true);

		m_bReadyPlay = true;
		m_fShowPrecautionPopupTime = Time.time;
		m_callbackNextFunc = OnTodayPractice_Driver_100;
	}
	void OnTodayPractice_Driver_100()
	{
		if( null != m_comLoading_2 )				m_comLoading_2.SetActive(true);

		// Today practice shares the driving range mode and scene but sets a mission kind and skips
		// the CCEnv setup, leaving the CC state from Start.
		SingletonMonoBehaviour<GameModeMana>.Instance.SetGameMode(GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE);
		SingletonMonoBehaviour<GameModeMana>.Instance.SetMissionKind(GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER);
		SingletonMonoBehaviour<GraphicQuality>.Instance.ChangeCurrentQuality();
		SceneManager.LoadScene("DrivingRange");

		// LoadScene switches at the end of the frame, so this hide still runs on the current
		// panel.
		if( null != m_comTodayPracticeRoot )
		{
			m_comTodayPracticeRoot.SetActive( false );
		}
	}

	public void Click_TodayPractice_Iron_200()
	{
		if( null != m_comLoading )				m_comLoading.SetActive(true);

		m_bReadyPlay = true;
		m_fShowPrecautionPopupTime = Time.time;
		m_callbackNextFunc = OnTodayPractice_Iron_200;
	}
	void OnTodayPractice_Iron_200()
	{
		if( null != m_comLoading_2 )				m_comLoading_2.SetActive(true);
		
		// Same as the driver practice except for the iron mission kind.
		SingletonMonoBehaviour<GameModeMana>.Instance.SetGameMode(GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE);
		SingletonMonoBehaviour<GameModeMana>.Instance.SetMissionKind(GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_IRON);
		SingletonMonoBehaviour<GraphicQuality>.Instance.ChangeCurrentQuality();
		SceneManager.LoadScene("DrivingRange");

		if( null != m_comTodayPracticeRoot )
		{
			m_comTodayPracticeRoot.SetActive( false );
		}
	}

	public void Click_TodayPractice_ShortGame_100()
	{
		if( null != m_comLoading )				m_comLoading.SetActive(true);

		m_bReadyPlay = true;
		m_fShowPrecautionPopupTime = Time.time;
		m_callbackNextFunc = OnTodayPractice_ShortGame_100;
	}
	void OnTodayPractice_ShortGame_100()
	{
		if( null != m_comLoading_2 )				m_comLoading_2.SetActive(true);
		
		// Same as the driver practice except for the short-game mission kind.
		SingletonMonoBehaviour<GameModeMana>.Instance.SetGameMode(GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE);
		SingletonMonoBehaviour<GameModeMana>.Instance.SetMissionKind(GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_SHORTGAME);
		SingletonMonoBehaviour<GraphicQuality>.Instance.ChangeCurrentQuality();
		SceneManager.LoadScene("DrivingRange");

		if( null != m_comTodayPracticeRoot )
		{
			m_comTodayPracticeRoot.SetActive( false );
		}
	}

	public void Click_TodayPractice_Putting_100()
	{
		if( null != m_comLoading )				m_comLoading.SetActive(true);

		m_bReadyPlay = true;
		m_fShowPrecautionPopupTime = Time.time;
		m_callbackNextFunc = OnTodayPractice_Putting_100;
	}
	void OnTodayPractice_Putting_100()
	{
		if( null != m_comLoading_2 )				m_comLoading_2.SetActive(true);
		
		// Same as the driver practice except for the putting mission kind.
		SingletonMonoBehaviour<GameModeMana>.Instance.SetGameMode(GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE);
		SingletonMonoBehaviour<GameModeMana>.Instance.SetMissionKind(GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_PUTTING);
		SingletonMonoBehaviour<GraphicQuality>.Instance.ChangeCurrentQuality();
		SceneManager.LoadScene("DrivingRange");

		if( null != m_comTodayPracticeRoot )
		{
			m_comTodayPracticeRoot.SetActive( false );
		}
	}

	// 오늘의 미션
	public void Click_TodayMission()
	{
		if( null != m_comTodayMissionRoot )
		{
			GameModeMana._TODAY_GAME_INFO _sTodayGameInfo = SingletonMonoBehaviour< GameModeMana >.Instance.GetTodayGame();

			// Same rule as today practice: only a flag equal to 1 enables the mission entry.
			if( 1 == _sTodayGameInfo.oTodayMission.bPossibleTargetBattle )
			{
				TodayMission_Target_100_BTN.interactable = true;
				TodayMission_Target_100_Mark.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}else
			{
				TodayMission_Target_100_BTN.interactable = false;
				TodayMission_Target_100_Mark.color = new Color(1.0f, 1.0f, 1.0f, 0.2f);
			}

			if( 1 == _sTodayGameInfo.oTodayMission.bPossiblePuttingBullseye )			
			{
				TodayMission_BullsEye_50_BTN.interactable = true;
				TodayMission_BullsEye_50_Mark.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}else
			{
				TodayMission_BullsEye_50_BTN.interactable = false;
				TodayMission_BullsEye_50_Mark.color = new Color(1.0f, 1.0f, 1.0f, 0.2f);
			}

			if( 1 == _sTodayGameInfo.oTodayMission.bPossibleGolfDart )			
			{
				TodayMission_Dart_50_BTN.interactable = true;
				TodayMission_Dart_50_Mark.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}else
			{
				TodayMission_Dart_50_BTN.interactable = false;
				TodayMission_Dart_50_Mark.color = new Color(1.0f, 1.0f, 1.0f, 0.2f);
			}

			// The panel is shown after its three buttons are configured; no panel script is
			// updated here, unlike today practice.
			m_comTodayMissionRoot.SetActive( true );
		}
	}

	public void Click_TodayMission_Back()
	{
		if( null != m_comTodayMissionRoot )
		{
			m_comTodayMissionRoot.SetActive( false );
		}
	}

	// 타켓스코어 100
	public void Click_TodayMission_TargetScore_100()
	{
		if( null != m_comLoading )				m_comLoading.SetActive(true);

		m_bReadyPlay = true;
		m_fShowPrecautionPopupTime = Time.time;
		m_callbackNextFunc = OnTodayMission_TargetScore_100;
	}
	void OnTodayMission_TargetScore_100()
	{
		// Loading, Mission
		if( null != m_comLoading_2 )				m_comLoading_2.SetActive(true);
		
		// Mode
		SingletonMonoBehaviour<GameModeMana>.Instance.SetGameMode(GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX);
		// Missions run in QuaveVex mode and load the QuaveVex scene directly, skipping
		// SettingPlayerCCInfo and any CC setup.
		SingletonMonoBehaviour<GameModeMana>.Instance.SetMissionKind(GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF);
		SingletonMonoBehaviour<GraphicQuality>.Instance.ChangeCurrentQuality();
		SceneManager.LoadScene("QuaveVex");

		// Runs after the LoadScene call but in the same frame, so the mission is joined before the
		// scene actually switches.
		SingletonMonoBehaviour<GameModeMana>.Instance.JoinTodayMision(GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF);

		if( null != m_comTodayMissionRoot )
		{
			m_comTodayMissionRoot.SetActive( false );
		}
	}

	// 불스아이틀 50
	public void Click_TodayMission_BullseyeScore_50()
	{
		if( null != m_comLoading )				m_comLoading.SetActive(true);

		m_bReadyPlay = true;
		m_fShowPrecautionPopupTime = Time.time;
		m_callbackNextFunc = OnTodayMission_BullseyeScore_50;
	}
	void OnTodayMission_BullseyeScore_50()
	{
		// Loading, Mission
		if( null != m_comLoading_2 )				m_comLoading_2.SetActive(true);

		// Mode
		SingletonMonoBehaviour<GameModeMana>.Instance.SetGameMode(GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX);
		// Same sequence as the target mission, using the bullseye mission kind for both the mode
		// setting and the join.
		SingletonMonoBehaviour<GameModeMana>.Instance.SetMissionKind(GolfParameter.MISSION_KIND.MK_TODAY_MISSION_BULLSEYE);
		SingletonMonoBehaviour<GraphicQuality>.Instance.ChangeCurrentQuality();
		SceneManager.LoadScene("QuaveVex");

		SingletonMonoBehaviour<GameModeMana>.Instance.JoinTodayMision(GolfParameter.MISSION_KIND.MK_TODAY_MISSION_BULLSEYE);

		if( null != m_comTodayMissionRoot )
		{
			m_comTodayMissionRoot.SetActive( false );
		}
	}

	// 다트 50
	public void Click_TodayMission_DartScore_50()
	{
		if( null != m_comLoading )				m_comLoading.SetActive(true);

		m_bReadyPlay = true;
		m_fShowPrecautionPopupTime = Time.time;
		m_callbackNextFunc = OnTodayMission_DartScore_50;
	}
	void OnTodayMission_DartScore_50()
	{
		// Loading, Mission
		if( null != m_comLoading_2 )				m_comLoading_2.SetActive(true);

		// Mode
		SingletonMonoBehaviour<GameModeMana>.Instance.SetGameMode(GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX);
		// Same sequence as the target mission, using the dart mission kind for both the mode
		// setting and the join.
		SingletonMonoBehaviour<GameModeMana>.Instance.SetMissionKind(GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART);
		SingletonMonoBehaviour<GraphicQuality>.Instance.ChangeCurrentQuality();
		SceneManager.LoadScene("QuaveVex");

		SingletonMonoBehaviour<GameModeMana>.Instance.JoinTodayMision(GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART);

		if( null != m_comTodayMissionRoot )
		{
			m_comTodayMissionRoot.SetActive( false );
		}
	}

	// 챌린지모드
	public void Click_ChallengeMode()
	{
		// Only opens the challenge panel; no today-game flags are read for it here.
		if( null != m_comTodayChallengeRoot )
		{
			m_comTodayChallengeRoot.SetActive( true );
		}
	}
	#endregion


////////////////////////////// callback /////////////////////////////////

	// 볼 구매하기
	public void callbackFunc_BuyBallItem()
	{
		// Used as the yes-callback of the no-ball message boxes; opens purchase with kind 0.
		Click_BuyItem(0);															// 구매할 아이템 종류, 0:Ball, 1:Ticket, 2:Ticket18
	}
	public void callbackFunc_Buy18HoleTicketItem()
	{
		// Opens purchase with kind 2; none of the message boxes in this class use it.
		Click_BuyItem(2);															// 구매할 아이템 종류, 0:Ball, 1:Ticket, 2:Ticket18
	}

	// 닫기
	public void callbackFunc_OK()
	{

	}
}
