/*
 * Holds app-wide client state in one singleton MonoBehaviour: play mode, shot and mission kinds,
 * login type, patch server paths, per-asset patch versions, UI prefab references, trophy base data
 * and the daily practice and mission record. Init must run before most members are used. It reads
 * the saved date, derives today's practice and mission availability by comparing that saved day
 * with today, then stamps the current time and loads the prefabs. Practice shots and mission
 * results update the daily record, persist it through SecurityPlayerPrefs and send a request
 * through ClientPacketHelper. The callbacks build reward text from StringTable ids and show it
 * with ShowRequireItemUI.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using ObnoTro;
using UnityEngine.Purchasing;
using Stores;
using Facebook.Unity;
using com.kleberswf.lib.core;

/// <summary>
/// Deriving from SingletonMonoBehaviour&lt;GameModeMana&gt; is what lets this class's own code, and
/// other code, reach it as SingletonMonoBehaviour&lt;GameModeMana&gt;.Instance. LoadDateTime uses
/// that path for its log call.
/// </summary>
public class GameModeMana : SingletonMonoBehaviour<GameModeMana>
{
    /// <summary>
    /// Values are stored as plain ints under the "QuaveVexLoginType" key. LT_NONE is 99 rather than
    /// the next ordinal, so adding members after LT_WECHAT does not shift it. Persisted values must
    /// stay stable once written.
    /// </summary>
    public enum LOGIN_TYPE
    {
        LT_QUAVEVEX = 0,
        LT_GOOGLE,
        LT_FACEBOOK,
        LT_WECHAT,
        LT_NONE = 99,
    }
    /// <summary>
    /// Loaded from prefs in LoadLoginType and written back only by SaveLoginType. SetLoginType
    /// alone changes it for the current session only.
    /// </summary>
    private LOGIN_TYPE m_LoginType;

    /// <summary>
    /// Holds a URL and a path for the default server, plus a separate pair for the China variant.
    /// The pairs are read independently, so callers choose which pair to use.
    /// </summary>
    public struct _PATCH_SERVER_INFO
    {
        public string strURL;
        public string strPath;
        public string strURL_CHINA;
        public string strPath_CHINA;
    }
    /// <summary>
    /// InitPatchServerInfo fills this with defaults during Init. AnswerCoursePatchPathInfo replaces
    /// all four fields at once.
    /// </summary>
    private _PATCH_SERVER_INFO m_oPatchServerInfo;

    // 기타 패치 버전 정보
    public struct _ETC_PATCH_VERSION_INFO
    {
        /// <summary>
        /// Every field is uint, but AnswerEtcPatchVersionInfo fills them from ushort list entries,
        /// so no stored value exceeds 65535. Field order here does not match the list positions;
        /// the mapping is fixed inside AnswerEtcPatchVersionInfo.
        /// </summary>
        public uint nPatchProcessingVersion;
        public uint nMainUIVersion;
        public uint nMemberUIVersion;
        public uint nItemBuyUIVersion;
        public uint nPlayerCourseSelectUIVersion;
        public uint nHaveTrophyUIVersion;
        public uint nAppTutorialUIVersion;
        public uint nDrivingRangeCCVersion;
        public uint nQuaveVexCCVersion;
        public uint nExerciseCCVersion;

        public uint nStringTable_KoreanVersion;
        public uint nStringTable_EnglishVersion;
        public uint nStringTable_ChineseVersion;
        public uint nStringTable_JapaneseVersion;
        public uint nQuaveVexAppVersion;
        public uint nQuaveVexAppVersion_CHINA;
        public uint nTrophy_Network;
        public uint nTrophy_Normal;
        public uint nTrophy_Special;
        public uint nTrophy_WorldChampionship;
        public uint nTrophy_ClubChampionship;
    }
    /// <summary>
    /// All fields are zeroed in Init. Any field whose list position the last
    /// AnswerEtcPatchVersionInfo call did not reach keeps its previous value.
    /// </summary>
    private _ETC_PATCH_VERSION_INFO m_oEtcPatchVersionInfo;

    /// <summary>
    /// The groups are contiguous: network 0–6, normal 7–16, special 17–19, world championship 20–29
    /// and club championship 30–39. GetTrophyType casts PacketTrophyAward.nTrophyIdx straight into
    /// this enum, so the numbering must match that field.
    /// </summary>
    public enum TROPHY_TYPE
    {
        TT_NETWORK_1 = 0, // 네트워크 1
        TT_NETWORK_2, // 네트워크 2
        TT_NETWORK_3, // 네트워크 3
        TT_NETWORK_4, // 네트워크 4
        TT_NETWORK_5, // 네트워크 5
        TT_NETWORK_6, // 네트워크 6
        TT_NETWORK_7, // 네트워크 7

        TT_NORMAL_1,    // 노말게임 1
        TT_NORMAL_2,    // 노말게임 2
        TT_NORMAL_3,    // 노말게임 3
        TT_NORMAL_4,    // 노말게임 4
        TT_NORMAL_5,    // 노말게임 5
        TT_NORMAL_6,    // 노말게임 6
        TT_NORMAL_7,    // 노말게임 7
        TT_NORMAL_8,    // 노말게임 8
        TT_NORMAL_9,    // 노말게임 9
        TT_NORMAL_10,   // 노말게임 10

        TT_SPECIAL_1,   // 특수모드 1
        TT_SPECIAL_2,   // 특수모드 2
        TT_SPECIAL_3,   // 특수모드 3

        TT_WORLDCHAMP_1,   // 월드챔피언쉽 1
        TT_WORLDCHAMP_2,   // 월드챔피언쉽 2
        TT_WORLDCHAMP_3,   // 월드챔피언쉽 3
        TT_WORLDCHAMP_4,   // 월드챔피언쉽 4
        TT_WORLDCHAMP_5,   // 월드챔피언쉽 5
        TT_WORLDCHAMP_6,   // 월드챔피언쉽 6
        TT_WORLDCHAMP_7,   // 월드챔피언쉽 7
        TT_WORLDCHAMP_8,   // 월드챔피언쉽 8
        TT_WORLDCHAMP_9,   // 월드챔피언쉽 9
        TT_WORLDCHAMP_10,   // 월드챔피언쉽 10

        TT_CLUBCHAMP_1,   // 클럽챔피언쉽 1
        TT_CLUBCHAMP_2,   // 클럽챔피언쉽 2
        TT_CLUBCHAMP_3,   // 클럽챔피언쉽 3
        TT_CLUBCHAMP_4,   // 클럽챔피언쉽 4
        TT_CLUBCHAMP_5,   // 클럽챔피언쉽 5
        TT_CLUBCHAMP_6,   // 클럽챔피언쉽 6
        TT_CLUBCHAMP_7,   // 클럽챔피언쉽 7
        TT_CLUBCHAMP_8,   // 클럽챔피언쉽 8
        TT_CLUBCHAMP_9,   // 클럽챔피언쉽 9
        TT_CLUBCHAMP_10,   // 클럽챔피언쉽 10

        /// <summary>
        /// Equals 40, one past TT_CLUBCHAMP_10, so it can serve as a count of the real trophy
        /// slots.
        /// </summary>
        TT_LAST_INDEX,
        /// <summary>
        /// Returned by GetTrophyType when the list is null or the index is out of range. The large
        /// gap keeps it apart from any real slot.
        /// </summary>
        TT_MAX = 999,

        // Names the trophy screens use for the group bounds above (ObnoTro.TROPHY_IDX numbering).
        TT_NETWORKGAME_1 = TT_NETWORK_1, TT_NETWORKGAME_7 = TT_NETWORK_7,
        /// <summary>
        /// Each alias has the same numeric value as a group member. A switch therefore can't list
        /// both an alias and its twin, and Enum.ToString on such a value may return either name.
        /// </summary>
        TT_FIRST_SUJECTIVE = TT_NETWORK_1, TT_END_COURSE_AVERAGE_SCORE = TT_NETWORK_7,
        TT_FAST_PLAY_GAME = TT_NORMAL_1, TT_WEAK_WIND = TT_NORMAL_10,
        TT_FIRST_HOLE_IN_ONE = TT_SPECIAL_1, TT_FIFTEENTH_HOLE_IN_ONE = TT_SPECIAL_3,
        TT_WORLD_CHAMPIONSHIP_1 = TT_WORLDCHAMP_1, TT_WORLD_CHAMPIONSHIP_10 = TT_WORLDCHAMP_10,
        TT_EASY_SWING_TROPHY = TT_WORLDCHAMP_1, TT_PERFECT_TROPHY = TT_WORLDCHAMP_10,
        TT_CLUB_CHAMPIONSHIP_1 = TT_CLUBCHAMP_1, TT_CLUB_CHAMPIONSHIP_10 = TT_CLUBCHAMP_10,
        TT_HOLT_PAUL = TT_CLUBCHAMP_1, TT_BIKINI = TT_CLUBCHAMP_10,
    }
    // Mission names compared with GetMissionKind(), so typed as GolfParameter.MISSION_KIND.
    public static class MISSION_KIND { public const GolfParameter.MISSION_KIND MK_NORMAL = GolfParameter.MISSION_KIND.MK_NULL; }
    /// <summary>
    /// Inside GameModeMana an unqualified MISSION_KIND resolves to the nested static class above,
    /// not the enum, which is why the methods here always write GolfParameter.MISSION_KIND. Both
    /// constants equal MK_NULL.
    /// </summary>
    public static class DEF_MIDX_KIND { public const GolfParameter.MISSION_KIND DEF_DEFAULT = GolfParameter.MISSION_KIND.MK_NULL; }
    /// <summary>
    /// The flags are ints holding 1 or 0 rather than bools because they round-trip through
    /// SecurityPlayerPrefs.SetInt and GetInt. bPossible* means the practice still counts today.
    /// bSendSuccess* records that the 50-shot success was already reported, so it is sent once per
    /// day.
    /// </summary>
    public struct _TODAY_EXERCISES_INFO
    {
        public int bPossibleDriverShot;	// 드라이버 가능 여부
        public int bPossibleIronShot;		// 아이언샷 가능 여부
        public int bPossibleShortShot;		// 쇼트게임 가능 여부
        public int bPossiblePuttingShot;	// 퍼팅샷 가능 여부
        public int nDriverShotCount;		// 드라이버 샷 카운트
        public int nIronShotCount;		// 아이언샷 카운트
        public int nShortShotCount;		// 쇼트게임 카운트
        public int nPuttingShotCount;		// 퍼팅샷 카운트
        public int bSendSuccessDriverShot; // 드라이버 미션 성공
        public int bSendSuccessIronShot; // 아이언샷 미션 성공
        public int bSendSuccessShortShot; // 쇼트 미션 성공
        public int bSendSuccessPuttingShot; // 퍼팅 미션 성공
    }
    //target battle bullseye dart
    public struct _TODAY_MISSION_INFO
    {
        /// <summary>
        /// Each field is 1 while that mission can still be entered today and 0 once it has been
        /// joined, finished or failed. Like the practice flags, they are stored as ints.
        /// </summary>
        public int bPossibleTargetBattle;	// 타겟 배틀 가능 여부
        public int bPossiblePuttingBullseye;		// 퍼팅 불스아이 가능 여부
        public int bPossibleGolfDart;		// 골프 다트 가능 여부
    }
    // 오늘의 게임
    public struct _TODAY_GAME_INFO
    {
        /// <summary>
        /// Before LoadDateTime runs, this holds default(DateTime). The daily load methods compare
        /// only its date part with today's date.
        /// </summary>
        public DateTime lastDate;                // 마지막으로 저장된 날짜 정보
        public _TODAY_EXERCISES_INFO oTodayExercises;  // 오늘의 게임 - 연습모드
        public _TODAY_MISSION_INFO oTodayMission; // 오늘의 게임 - 트로피 미션
    }
    /// <summary>
    /// Rebuilt as a fresh struct in Init, then filled by the load methods. Because it is a struct,
    /// GetTodayGame returns a copy.
    /// </summary>
    private _TODAY_GAME_INFO m_TodayGame; // 오늘의 게임

    // UI
    public GameObject m_UI_MessageBox;		// 일반적으로 사용되는 메세지 박스 UI
    /// <summary>
    /// These public prefab fields may show up in the inspector, but Init overwrites each one with
    /// Resources.Load, so values set there are replaced once Init runs.
    /// </summary>
    public GameObject m_UI_GameExitPopup;	// 게임 종료 버튼 UI
    public GameObject m_UI_AcquireItemUI;		// 게임 아이템을 획득 하는 UI
    public GameObject m_UI_WaiteCircle;		// 대기 표시 UI
    public GameObject m_UI_Popup_Description;	    // 설명창
	public GameObject m_UI_Popup_GameSetting;	    // 설정창
    public GameObject m_UI_Popup_Attendance;		// 출석체크 UI
    public GameObject m_UI_Popup_SettingSound;	    // 사운드 설정창
    public GameObject m_UI_Popup_SettingGraphic;	// 그래픽 설정창
    public GameObject m_UI_Popup_AccessTerms; // 서비스이용 약관

    public GameObject m_UI_Popup_UseMulligan; // 멀리건 사용 팝업
    public GameObject m_UI_Popup_PlayGameFinish; // 게임 종료 팝업


    /// <summary>
    /// Loaded from Resources in Init and handed out by GetParticle_BunkerShoteffet as a prefab, not
    /// as a scene instance.
    /// </summary>
    private GameObject m_Particle_BunkerShotEffect;		// 벙커샷 이팩트

	/// <summary>
	/// Set by SetGameMode and returned unchanged by GetGameMode. Init does not touch it, so it
	/// keeps the enum default until set.
	/// </summary>
	GolfParameter.PLAYMODE_ENUM m_nPlayMode;    // 룸에서 플레이할 모드
	/// <summary>
	/// A cached copy of MobileClient's status. GetClientNetworkStatus refreshes it on every call,
	/// so reading the field directly may return a stale value.
	/// </summary>
	private ClientStatus m_ClientNetworkStatus = ClientStatus.Disconnected;
	/// <summary>
	/// Starts at PGS_STANBY and changes only through SetPlayGameState.
	/// </summary>
	private GolfParameter.PLAYGAME_STATE m_nPlayGameState = GolfParameter.PLAYGAME_STATE.PGS_STANBY;

	/// <summary>
	/// Written by SetDRShotKind and only read back by GetDRShotKind. The separate
	/// m_bDoChangeDRShotKind flag records whether a change is pending.
	/// </summary>
	GolfParameter.DR_SHOT_KIND m_DRShotKind;      // 드라이브 샷 종류
	/// <summary>
	/// ProcessTodayMission and ProcessFailedTodayMission branch on this field rather than on a
	/// parameter, so SetMissionKind must be called with the current mission before either one runs.
	/// </summary>
	GolfParameter.MISSION_KIND m_MissionKind;
	/// <summary>
	/// Reset to false in Init. Otherwise it only changes through SetChangeDRShotKind.
	/// </summary>
	bool m_bDoChangeDRShotKind = false;

    // Trophy
    private List<PacketTrophyAward> m_listTrophyBaseInfo;
    /// <summary>
    /// Scene objects registered by the Set*GameObject methods. They are cleared to null in Init and
    /// are not owned or destroyed here.
    /// </summary>
    private GameObject comTrophyNetworkGame;
    private GameObject comTrophyNormalGame;
    private GameObject comTrophySpecialGame;
    private GameObject comTrophyWorldChampionshipGame;
    private GameObject comTrophyClubChampionshipGame;

	// 멤버 속성을 이런식으로 처리 하면 걍 public 으로 넘기면 되지 않나 싶지만 기튼 이유로 get set 을 사용한다.

	public void Init()
	{
        // Lets the player keep updating while the app is not in focus, a Unity-wide setting rather
        // than one for this object.
        Application.runInBackground = true;
        m_ClientNetworkStatus = ClientStatus.Disconnected;
        // Starting from a zeroed struct means every practice and mission field is zero until the
        // load methods below assign it.
        m_TodayGame = new _TODAY_GAME_INFO();

        // Order matters here. The two daily loads compare the previous session's saved day, read
        // by LoadDateTime, with today. SaveDateTime then overwrites it with now. If SaveDateTime
        // ran first, the saved day would always equal today and no daily reset or lockout would
        // ever fire.
        LoadDateTime();
        LoadTodayExercisesInfo();
        LoadTodayMissonInfo();

        // Stamps the current time so the next launch compares against this session's day.
        SaveDateTime();

        // Restores the login type persisted by a previous SaveLoginType, with Facebook values
        // mapped to LT_NONE.
        LoadLoginType();
		InitPatchServerInfo();
		InitEtcPatchVersionInfo();

		// Resources.Load returns null when no asset exists at the path, and the cast keeps that
		// null. A missing prefab surfaces later, when a caller instantiates it.
		m_UI_MessageBox = (GameObject)Resources.Load("MultipurposeUIPrefeb/MessageBox/MessagePopupWindowRoot");
		m_UI_GameExitPopup = (GameObject)Resources.Load("MultipurposeUIPrefeb/MessageBox/PopupWindow/GameExitPopup");
		m_UI_AcquireItemUI = (GameObject)Resources.Load("MultipurposeUIPrefeb/MessageBox/AcquireItemRoot");
		m_UI_WaiteCircle = (GameObject)Resources.Load("Wait/WaitCircle");
		m_UI_Popup_Description = (GameObject)Resources.Load("MultipurposeUIPrefeb/MessageBox/Popup_Description");
		m_UI_Popup_GameSetting = (GameObject)Resources.Load("MultipurposeUIPrefeb/MessageBox/Popup_GameSetting_Root");
		m_UI_Popup_Attendance = (GameObject)Resources.Load("MultipurposeUIPrefeb/MessageBox/Attendance_Popup_Root");
		m_UI_Popup_SettingSound = (GameObject)Resources.Load("MultipurposeUIPrefeb/MessageBox/PopupWindow/SettingSound_Root");
		m_UI_Popup_SettingGraphic = (GameObject)Resources.Load("MultipurposeUIPrefeb/MessageBox/PopupWindow/SettingGraphic_Root");
		m_UI_Popup_AccessTerms = (GameObject)Resources.Load("MultipurposeUIPrefeb/MessageBox/PopupWindow/AccessTerms_Root");

        // Both popup prefabs come from the same PopupWindow folder as the sound, graphic and terms
        // popups above.
        m_UI_Popup_UseMulligan = (GameObject)Resources.Load("MultipurposeUIPrefeb/MessageBox/PopupWindow/PopupWindow_UseMulligan");
        m_UI_Popup_PlayGameFinish = (GameObject)Resources.Load("MultipurposeUIPrefeb/MessageBox/PopupWindow/PopupWindow_PlayGameFinish");

        // Stored as a prefab reference; callers are expected to instantiate it.
        m_Particle_BunkerShotEffect = (GameObject)Resources.Load("Effect/ShotEffect/BunkerShot_Effect");

		// Clearing the flag here means a pending drive-shot change does not carry over from before
		// a re-initialisation.
		m_bDoChangeDRShotKind = false;

		// Trophy
		m_listTrophyBaseInfo = new List<PacketTrophyAward>();

		// The trophy base list is replaced by a new empty list and the trophy objects are
		// forgotten, so anything registered before Init has to be registered again.
		comTrophyNetworkGame = null;
		comTrophyNormalGame = null;
		comTrophySpecialGame = null;
		comTrophyWorldChampionshipGame = null;
		comTrophyClubChampionshipGame = null;
	}

	/// <summary>
	/// Accepts a message and discards it, so calls such as the one in LoadDateTime produce no
	/// output.
	/// </summary>
	public void DebugLog(object message)
	{
	}
	// 게임모드 설정
	public void SetGameMode(GolfParameter.PLAYMODE_ENUM playMode)
	{
		// Only stores the mode. Nothing else in this class reads m_nPlayMode except GetGameMode.
		m_nPlayMode = playMode;
	}
	// 게임모드 확인
	public GolfParameter.PLAYMODE_ENUM GetGameMode()
	{
		return m_nPlayMode;
	}

	public void SetDRShotKind(GolfParameter.DR_SHOT_KIND DRShotKind)
	{
		m_DRShotKind = DRShotKind;
	}
	public GolfParameter.DR_SHOT_KIND GetDRShotKind()
	{
		return m_DRShotKind;
	}

	public void SetMissionKind(GolfParameter.MISSION_KIND missionKind)
	{
		m_MissionKind = missionKind;
	}
	public GolfParameter.MISSION_KIND GetMissionKind()
	{
		return m_MissionKind;
	}

	public void SetPlayGameState(GolfParameter.PLAYGAME_STATE oPlayGameState)
    {
        m_nPlayGameState = oPlayGameState;
    }
    public GolfParameter.PLAYGAME_STATE GetPlayGameState()
    {
        return m_nPlayGameState;
    }

    /// <summary>
    /// Sets the flag that IsChangeDRShotKind returns. Nothing here clears it except Init or another
    /// call with false.
    /// </summary>
    public void SetChangeDRShotKind(bool bDoChange)
	{
		m_bDoChangeDRShotKind = bDoChange;
	}

	public bool IsChangeDRShotKind()
	{
		return m_bDoChangeDRShotKind;
	}

    // Use this for initialization
    protected override void Awake ()
	{
		// Only forwards to the singleton base. Prefab loading and reading saved state happen in
		// Init, so the getters below return null until Init has run.
		base.Awake ();       	
	}

	/// <summary>
	/// Each UI getter returns the prefab asset loaded in Init, not a live instance. Callers must
	/// Instantiate it, as ShowRequireItemUI and ShowPopupDescriptionWindow do.
	/// </summary>
	public GameObject GetMessageBoxUI_GameObject()
	{
		return m_UI_MessageBox;
	}
	public GameObject GetGameExitPopup_GameObject()
	{
		return m_UI_GameExitPopup;
	}
	public GameObject GetAcquireItemUI_GameObject()
	{
		return m_UI_AcquireItemUI;
	}
	public GameObject GetWaitCircle_GameObject()
	{
		return m_UI_WaiteCircle;
	}
	public GameObject GetPopupDescription_GameObject()
	{
		return m_UI_Popup_Description;
	}

	public GameObject GetPopupGameSetting_GameObject()
	{
		return m_UI_Popup_GameSetting;
	}

	public GameObject GetPopupAttendance_GameObject()
	{
		return m_UI_Popup_Attendance;
	}
	public GameObject GetPopupSettingSound_GameObject()
	{
		return m_UI_Popup_SettingSound;
	}
	public GameObject GetPopupSettingGraphic_GameObject()
	{
		return m_UI_Popup_SettingGraphic;
	}
	public GameObject GetPopupAccessTerms_GameObject()
	{
		return m_UI_Popup_AccessTerms;
	}

    // 확률 뽑기, 마리건
    public GameObject GetPopupUseMulligan_GameObject()
    {
        return m_UI_Popup_UseMulligan;
    }

    // 게임 끝나서 나올 팝업
    public GameObject GetPopupPlayGameFinish_GameObject()
    {
        return m_UI_Popup_PlayGameFinish;
    }

    /// <summary>
    /// Returns the loaded bunker-shot effect prefab, which is null if the Resources path was
    /// missing.
    /// </summary>
    public GameObject GetParticle_BunkerShoteffet()
    {
        return m_Particle_BunkerShotEffect;
    }


	//----------------------------
    private void InitPatchServerInfo()
    {
		// 기본적으로 한국 서버 정보를 가지고 있다.
		m_oPatchServerInfo.strURL = "http://203.0.113.166";
        // Both the default and the China pair start with the same values. They only diverge after
        // AnswerCoursePatchPathInfo supplies separate ones.
        m_oPatchServerInfo.strPath = "/QuaveVex_Patch";
        m_oPatchServerInfo.strURL_CHINA = "http://203.0.113.166";
        m_oPatchServerInfo.strPath_CHINA = "/QuaveVex_Patch";
    }
    /// <summary>
    /// Replaces all four patch-server fields with the supplied values, without checking them, so
    /// null or empty arguments are stored as given.
    /// </summary>
    public void AnswerCoursePatchPathInfo(string strCourseUrl, string strCoursePath, string strCourseUrl_CHINA, string strCoursePath_CHINA)
    {
        m_oPatchServerInfo.strURL = strCourseUrl;
        m_oPatchServerInfo.strPath = strCoursePath;

        m_oPatchServerInfo.strURL_CHINA = strCourseUrl_CHINA;
        m_oPatchServerInfo.strPath_CHINA = strCoursePath_CHINA;
    }
    public string GetPatchServerURL()
    {
        return m_oPatchServerInfo.strURL;
    }
	/// <summary>
	/// Returns the default-region path through a local copy, which gives the same result as reading
	/// the field directly.
	/// </summary>
	public string GetPatchServerPath()
	{
        string strPath = string.Empty;
        strPath = m_oPatchServerInfo.strPath;
        return strPath;
	}
    public string GetPatchServerURL_CHINA()
    {
        return m_oPatchServerInfo.strURL_CHINA;
    }
    public string GetPatchServerPath_CHINA()
    {
        return m_oPatchServerInfo.strPath_CHINA;
    }
    //--------------------------------
    public void MobileClientStatusDelegate(ClientStatus newStatus)
	{
		// Refreshes the cached status from the MobileClient singleton's current ClientStatus, so
		// the value stored is whatever MobileClient reports at call time.
		m_ClientNetworkStatus = SingletonMonoBehaviour<MobileClient>.Instance.ClientStatus;
	}
	/// <summary>
	/// 네트워크 상태 반환 함수
	/// </summary>
	public ClientStatus GetClientNetworkStatus()
	{
		// An assignment expression evaluates to the assigned value. Each call therefore updates
		// the cache and returns MobileClient's current status in one step.
		return m_ClientNetworkStatus = SingletonMonoBehaviour<MobileClient>.Instance.ClientStatus;
	}
	/// <summary>
	/// 로그인 타입 정보 로드
	/// </summary>
	public void LoadLoginType()
	{
		// When the key is absent the default is LT_NONE. Any stored int is cast without range
		// checks, so an unknown number becomes an undefined LOGIN_TYPE value.
		m_LoginType = (LOGIN_TYPE)SecurityPlayerPrefs.GetInt("QuaveVexLoginType", (int)LOGIN_TYPE.LT_NONE);
		// A stored LT_FACEBOOK is mapped to LT_NONE in memory only. The stored int is left
		// unchanged until SaveLoginType writes it over.
		if (m_LoginType == LOGIN_TYPE.LT_FACEBOOK) m_LoginType = LOGIN_TYPE.LT_NONE; // 페이스북 타입은 삭제 // 만일을 대비해서..
	}
	/// <summary>
	/// 로그인 타입 정보 저장
	/// </summary>
	public void SaveLoginType()
	{
		// Persists whatever m_LoginType currently holds, including LT_NONE.
		SecurityPlayerPrefs.SetInt("QuaveVexLoginType", (int)m_LoginType);
	}
	/// <summary>
	/// 로그인 타입 정보 설정
	/// </summary>
	public void SetLoginType(LOGIN_TYPE loginType)
	{
		// Changes the in-memory value only. Call SaveLoginType to keep it across launches.
		m_LoginType = loginType;
	}
	/// <summary>
	/// 로그인 타입 정보 반환
	/// </summary>
	public LOGIN_TYPE GetLoginType()
	{
		return m_LoginType;
	}

	/// <summary>
	/// Called from Init, so every version reads as 0 until AnswerEtcPatchVersionInfo supplies
	/// values.
	/// </summary>
	private void InitEtcPatchVersionInfo()
	{
		m_oEtcPatchVersionInfo.nPatchProcessingVersion = 0;
		m_oEtcPatchVersionInfo.nMainUIVersion = 0;
		m_oEtcPatchVersionInfo.nMemberUIVersion = 0;
		m_oEtcPatchVersionInfo.nItemBuyUIVersion = 0;
		m_oEtcPatchVersionInfo.nPlayerCourseSelectUIVersion = 0;
		m_oEtcPatchVersionInfo.nHaveTrophyUIVersion = 0;
		m_oEtcPatchVersionInfo.nAppTutorialUIVersion = 0;
		m_oEtcPatchVersionInfo.nDrivingRangeCCVersion = 0;
		m_oEtcPatchVersionInfo.nQuaveVexCCVersion = 0;
		m_oEtcPatchVersionInfo.nExerciseCCVersion = 0;

		m_oEtcPatchVersionInfo.nStringTable_KoreanVersion = 0;
		m_oEtcPatchVersionInfo.nStringTable_EnglishVersion = 0;
		m_oEtcPatchVersionInfo.nStringTable_ChineseVersion = 0;
		m_oEtcPatchVersionInfo.nStringTable_JapaneseVersion = 0;
		m_oEtcPatchVersionInfo.nQuaveVexAppVersion = 0;
		m_oEtcPatchVersionInfo.nQuaveVexAppVersion_CHINA = 0;

		m_oEtcPatchVersionInfo.nTrophy_Network = 0;
		m_oEtcPatchVersionInfo.nTrophy_Normal = 0;
		m_oEtcPatchVersionInfo.nTrophy_Special = 0;
		m_oEtcPatchVersionInfo.nTrophy_WorldChampionship = 0;
		m_oEtcPatchVersionInfo.nTrophy_ClubChampionship = 0;
	}
	/// <summary>
	/// Maps list positions to fields one at a time. Each guard checks Count, so a short list
	/// updates only its leading positions and leaves the rest unchanged. For example, a list of 8
	/// entries sets the main, member, item-buy and course-select UI versions, the three CC versions
	/// and nPatchProcessingVersion from index 7. The string-table, app, trophy, have-trophy and
	/// tutorial versions keep their old values. verList must not be null.
	/// </summary>
	public void AnswerEtcPatchVersionInfo(List<ushort> verList)
	{
		// Index 0 goes to the main UI version even though nPatchProcessingVersion is the first
		// field in the struct. The list order is defined here, not by the struct layout.
		if (verList.Count >= 1)
		{
			m_oEtcPatchVersionInfo.nMainUIVersion = verList[0];
		}
		if (verList.Count >= 2)
		{
			m_oEtcPatchVersionInfo.nMemberUIVersion = verList[1];
		}
		if (verList.Count >= 3)
		{
			m_oEtcPatchVersionInfo.nItemBuyUIVersion = verList[2];
		}
		if (verList.Count >= 4)
		{
			m_oEtcPatchVersionInfo.nPlayerCourseSelectUIVersion = verList[3];
		}
		if (verList.Count >= 5)
		{
			m_oEtcPatchVersionInfo.nDrivingRangeCCVersion = verList[4];
		}
		if (verList.Count >= 6)
		{
			m_oEtcPatchVersionInfo.nQuaveVexCCVersion = verList[5];
		}
		if (verList.Count >= 7)
		{
			m_oEtcPatchVersionInfo.nExerciseCCVersion = verList[6];
		}
		// Position 7 fills nPatchProcessingVersion, placed after the three CC versions in the
		// list.
		if (verList.Count >= 8)
		{
			m_oEtcPatchVersionInfo.nPatchProcessingVersion = verList[7];
		}
		if (verList.Count >= 9)
		{
			m_oEtcPatchVersionInfo.nStringTable_KoreanVersion = verList[8];
		}
		if (verList.Count >= 10)
		{
			m_oEtcPatchVersionInfo.nStringTable_EnglishVersion = verList[9];
		}
		if (verList.Count >= 11)
		{
			m_oEtcPatchVersionInfo.nStringTable_ChineseVersion = verList[10];
		}
		if (verList.Count >= 12)
		{
			m_oEtcPatchVersionInfo.nStringTable_JapaneseVersion = verList[11];
		}
		if (verList.Count >= 13)
		{
			m_oEtcPatchVersionInfo.nQuaveVexAppVersion = verList[12];
		}
		if (verList.Count >= 14)
		{
			m_oEtcPatchVersionInfo.nQuaveVexAppVersion_CHINA = verList[13];
		}
		if (verList.Count >= 15)
		{
			m_oEtcPatchVersionInfo.nTrophy_Network = verList[14];
		}
		if (verList.Count >= 16)
		{
			m_oEtcPatchVersionInfo.nTrophy_Normal = verList[15];
		}
		if (verList.Count >= 17)
		{
			m_oEtcPatchVersionInfo.nTrophy_Special = verList[16];
		}
		if (verList.Count >= 18)
		{
			m_oEtcPatchVersionInfo.nTrophy_WorldChampionship = verList[17];
		}
		if (verList.Count >= 19)
		{
			m_oEtcPatchVersionInfo.nTrophy_ClubChampionship = verList[18];
		}

		// Positions 19 and 20 were placed after the trophy versions, so the have-trophy and
		// tutorial UI versions need a list of at least 20 or 21 entries.
		if ( verList.Count >= 20 )
		{
			m_oEtcPatchVersionInfo.nHaveTrophyUIVersion = verList[19];
		}
		if( verList.Count >= 21 )
		{
			m_oEtcPatchVersionInfo.nAppTutorialUIVersion = verList[20];
		}

		return;
	}

	/// <summary>
	/// Each version getter returns one cached field unchanged. A value of 0 means either that the
	/// field was never supplied or that the list entry was 0.
	/// </summary>
	public uint GetEtcPatchVersion_PatchProcessing()
	{
		return m_oEtcPatchVersionInfo.nPatchProcessingVersion;
	}
	public uint GetEtcPatchVersion_MainUI()
	{
		return m_oEtcPatchVersionInfo.nMainUIVersion;
	}
	public uint GetEtcPatchVersion_MemberInfoUI()
	{
		return m_oEtcPatchVersionInfo.nMemberUIVersion;
	}
	public uint GetEtcPatchVersion_ItemBuyUI()
	{
		return m_oEtcPatchVersionInfo.nItemBuyUIVersion;
	}
	public uint GetEtcPatchVersion_PalyerCourseSelectUI()
	{
		return m_oEtcPatchVersionInfo.nPlayerCourseSelectUIVersion;
	}
	public uint GetEtcPatchVersion_HaveTrophySelectUI()
	{
		return m_oEtcPatchVersionInfo.nHaveTrophyUIVersion;
	}
	public uint GetEtcPatchVersion_AppTutorialSelectUI()
	{
		return m_oEtcPatchVersionInfo.nAppTutorialUIVersion;
	}
	public uint GetEtcPatchVersion_DrivingRangeCC()
	{
		return m_oEtcPatchVersionInfo.nDrivingRangeCCVersion;
	}
	public uint GetEtcPatchVersion_QuaveVexCC()
	{
		return m_oEtcPatchVersionInfo.nQuaveVexCCVersion;
	}
	public uint GetEtcPatchVersion_ExerciseCC()
	{
		return m_oEtcPatchVersionInfo.nExerciseCCVersion;
	}
	public uint GetEtcPatchVersion_StringKoreaTable()
	{
		return m_oEtcPatchVersionInfo.nStringTable_KoreanVersion;
	}
	/// <summary>
	/// Returns nStringTable_EnglishVersion. The two getters after it return the Chinese and
	/// Japanese string-table versions in the same way.
	/// </summary>
	public uint GetEtcPatchVersion_EnglishKoreaTable()
	{
		return m_oEtcPatchVersionInfo.nStringTable_EnglishVersion;
	}
	public uint GetEtcPatchVersion_ChineseKoreaTable()
	{
		return m_oEtcPatchVersionInfo.nStringTable_ChineseVersion;
	}
	public uint GetEtcPatchVersion_JapaneseKoreaTable()
	{
		return m_oEtcPatchVersionInfo.nStringTable_JapaneseVersion;
	}
	public uint GetEtcPatchVersion_QuaveVexAppBundleVersionCode()
	{
		return m_oEtcPatchVersionInfo.nQuaveVexAppVersion;
	}
	public uint GetEtcPatchVersion_QuaveVexAppBundleVersionCode_CHINA()
	{
		return m_oEtcPatchVersionInfo.nQuaveVexAppVersion_CHINA;
	}
	public uint GetTropyPatchVersion_Network()
	{
		return m_oEtcPatchVersionInfo.nTrophy_Network;
	}
	public uint GetTropyPatchVersion_Normal()
	{
		return m_oEtcPatchVersionInfo.nTrophy_Normal;
	}
	public uint GetTropyPatchVersion_Special()
	{
		return m_oEtcPatchVersionInfo.nTrophy_Special;
	}
	public uint GetTropyPatchVersion_WorldChampionship()
	{
		return m_oEtcPatchVersionInfo.nTrophy_WorldChampionship;
	}
	public uint GetTropyPatchVersion_ClubChampionship()
	{
		return m_oEtcPatchVersionInfo.nTrophy_ClubChampionship;
	}


    // 시간 저장 불러오기
    //----------------------------------------------------------------
    public void LoadDateTime()
    {
        // Each part falls back to the matching part of DateTime.Now when its key is absent. On a
        // first launch lastDate therefore comes out as roughly now, which the daily loads treat as
        // "same day".
        int Year = SecurityPlayerPrefs.GetInt("QuaveVex_Date_Year",   DateTime.Now.Year);
        int Month = SecurityPlayerPrefs.GetInt("QuaveVex_Date_Month", DateTime.Now.Month);
        int Day = SecurityPlayerPrefs.GetInt("QuaveVex_Date_Day",     DateTime.Now.Day);
        int Hour = SecurityPlayerPrefs.GetInt("QuaveVex_Date_Hour",   DateTime.Now.Hour);
        int Minute = SecurityPlayerPrefs.GetInt("QuaveVex_Date_Minute", DateTime.Now.Minute);
        int Second = SecurityPlayerPrefs.GetInt("QuaveVex_Date_Second", DateTime.Now.Second);
        // Builds lastDate from the six stored ints. The parts are stored separately by
        // SaveDateTime, so both methods must use the same six keys.
        m_TodayGame.lastDate = new DateTime(Year, Month, Day, Hour, Minute, Second);

        // Passes the restored date to DebugLog, which discards it.
        SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프] 마지막 저장 날짜 : " + m_TodayGame.lastDate);
    }
    // 시간 저장
    public void SaveDateTime()
    {
        // Updates the in-memory lastDate as well as the stored parts. After Init it holds the
        // current launch time, not the previous session's.
        m_TodayGame.lastDate = DateTime.Now;

        SecurityPlayerPrefs.SetInt("QuaveVex_Date_Year", m_TodayGame.lastDate.Year);
        SecurityPlayerPrefs.SetInt("QuaveVex_Date_Month", m_TodayGame.lastDate.Month);
        SecurityPlayerPrefs.SetInt("QuaveVex_Date_Day", m_TodayGame.lastDate.Day);

        SecurityPlayerPrefs.SetInt("QuaveVex_Date_Hour", m_TodayGame.lastDate.Hour);
        SecurityPlayerPrefs.SetInt("QuaveVex_Date_Minute", m_TodayGame.lastDate.Minute);
        SecurityPlayerPrefs.SetInt("QuaveVex_Date_Second", m_TodayGame.lastDate.Second);
    }

    // 오늘의 연습 정보 저장 및 불러오기
    //----------------------------------------------------------------
    public void ResetExercisesInfo()
    {
        // 오늘의 연습 정보 리셋
        m_TodayGame.oTodayExercises.bPossibleDriverShot = 1;
        // Sets all four practices back to available with zero counts and clears the reported
        // flags. It changes memory only, so SaveTodayExersisesInfo must follow to keep it.
        m_TodayGame.oTodayExercises.bPossibleIronShot = 1;
        m_TodayGame.oTodayExercises.bPossibleShortShot = 1;
        m_TodayGame.oTodayExercises.bPossiblePuttingShot = 1;
        m_TodayGame.oTodayExercises.nDriverShotCount = 0;
        m_TodayGame.oTodayExercises.nIronShotCount = 0;
        m_TodayGame.oTodayExercises.nShortShotCount = 0;
        m_TodayGame.oTodayExercises.nPuttingShotCount = 0;
        m_TodayGame.oTodayExercises.bSendSuccessDriverShot = 0;
        m_TodayGame.oTodayExercises.bSendSuccessIronShot = 0;
        m_TodayGame.oTodayExercises.bSendSuccessShortShot = 0;
        m_TodayGame.oTodayExercises.bSendSuccessPuttingShot = 0;
    }
    /// <summary>
    /// Only the four MK_TODAY_PRACTICE_* kinds change anything; other kinds are ignored. The values
    /// are not persisted here.
    /// </summary>
    public void SetPossibleExercises(GolfParameter.MISSION_KIND missionType, int bPossible, int nShotCount)
    {
        switch (missionType)
        {
            case GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER:
                m_TodayGame.oTodayExercises.bPossibleDriverShot = bPossible;
                m_TodayGame.oTodayExercises.nDriverShotCount = nShotCount;
                break;
            case GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_IRON:
                m_TodayGame.oTodayExercises.bPossibleIronShot = bPossible;
                m_TodayGame.oTodayExercises.nIronShotCount = nShotCount;
                break;
            case GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_SHORTGAME:
                m_TodayGame.oTodayExercises.bPossibleShortShot = bPossible;
                m_TodayGame.oTodayExercises.nShortShotCount = nShotCount;
                break;
            case GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_PUTTING:
                m_TodayGame.oTodayExercises.bPossiblePuttingShot = bPossible;
                m_TodayGame.oTodayExercises.nPuttingShotCount = nShotCount;
                break;
        }
    }
    /// <summary>
    /// Compares calendar days only, by zeroing the time parts. If the saved day is after today,
    /// every practice is locked for the day. If it is before today, every practice is unlocked with
    /// zero counts. If it is the same day, the stored values are read back. The first two branches
    /// save immediately, so the stored record matches what is in memory.
    /// </summary>
    public void LoadTodayExercisesInfo()
    {
        // 날짜 체크
        //--------------------------------
        // 최저 저장 날짜가 오늘보다 미래라면 모두 불가능으로 해야한다.
        if (new DateTime(m_TodayGame.lastDate.Year, m_TodayGame.lastDate.Month, m_TodayGame.lastDate.Day, 0, 0, 0) > new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0))
        {
            // Reached when the device date is earlier than the last saved date. Every practice
            // becomes unavailable, and the counts and reported flags are zeroed.
            m_TodayGame.oTodayExercises.bPossibleDriverShot = 0;
            m_TodayGame.oTodayExercises.bPossibleIronShot = 0;
            m_TodayGame.oTodayExercises.bPossibleShortShot = 0;
            m_TodayGame.oTodayExercises.bPossiblePuttingShot = 0;
            m_TodayGame.oTodayExercises.nDriverShotCount = 0;
            m_TodayGame.oTodayExercises.nIronShotCount = 0;
            m_TodayGame.oTodayExercises.nShortShotCount = 0;
            m_TodayGame.oTodayExercises.nPuttingShotCount = 0;
            m_TodayGame.oTodayExercises.bSendSuccessDriverShot = 0;
            m_TodayGame.oTodayExercises.bSendSuccessIronShot = 0;
            m_TodayGame.oTodayExercises.bSendSuccessShortShot = 0;
            m_TodayGame.oTodayExercises.bSendSuccessPuttingShot = 0;

            SaveTodayExersisesInfo();
        }
        // 날짜가 다음 날이라면 모두 가능으로 한다.
        else if (new DateTime(m_TodayGame.lastDate.Year, m_TodayGame.lastDate.Month, m_TodayGame.lastDate.Day, 0, 0, 0) < new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0))
        {
            // A new day: every practice is available again and the counts restart from 0. For
            // example, a saved day of yesterday with a driver count of 50 becomes a count of 0
            // with bPossibleDriverShot set to 1.
            m_TodayGame.oTodayExercises.bPossibleDriverShot = 1;
            m_TodayGame.oTodayExercises.bPossibleIronShot = 1;
            m_TodayGame.oTodayExercises.bPossibleShortShot = 1;
            m_TodayGame.oTodayExercises.bPossiblePuttingShot = 1;
            m_TodayGame.oTodayExercises.nDriverShotCount = 0;
            m_TodayGame.oTodayExercises.nIronShotCount = 0;
            m_TodayGame.oTodayExercises.nShortShotCount = 0;
            m_TodayGame.oTodayExercises.nPuttingShotCount = 0;
            m_TodayGame.oTodayExercises.bSendSuccessDriverShot = 0;
            m_TodayGame.oTodayExercises.bSendSuccessIronShot = 0;
            m_TodayGame.oTodayExercises.bSendSuccessShortShot = 0;
            m_TodayGame.oTodayExercises.bSendSuccessPuttingShot = 0;

            SaveTodayExersisesInfo();
        }
        else
        {
            // Same day: each field is read from its key. Missing keys default to available, a
            // count of 0 and not yet reported.
            m_TodayGame.oTodayExercises.bPossibleDriverShot = SecurityPlayerPrefs.GetInt("QuaveVex_TodayExercises_PossibleDriverShot", 1);
            m_TodayGame.oTodayExercises.bPossibleIronShot = SecurityPlayerPrefs.GetInt("QuaveVex_TodayExercises_PossibleIronShot", 1);
            m_TodayGame.oTodayExercises.bPossibleShortShot = SecurityPlayerPrefs.GetInt("QuaveVex_TodayExercises_PossibleShortShot", 1);
            m_TodayGame.oTodayExercises.bPossiblePuttingShot = SecurityPlayerPrefs.GetInt("QuaveVex_TodayExercises_PossiblePuttingShot", 1);
            m_TodayGame.oTodayExercises.nDriverShotCount = SecurityPlayerPrefs.GetInt("QuaveVex_TodayExercises_DriverShotCount", 0);
            m_TodayGame.oTodayExercises.nIronShotCount = SecurityPlayerPrefs.GetInt("QuaveVex_TodayExercises_IronShotCount", 0);
            m_TodayGame.oTodayExercises.nShortShotCount = SecurityPlayerPrefs.GetInt("QuaveVex_TodayExercises_ShortShotCount", 0);
            m_TodayGame.oTodayExercises.nPuttingShotCount = SecurityPlayerPrefs.GetInt("QuaveVex_TodayExercises_PuttingShotCount", 0);
            m_TodayGame.oTodayExercises.bSendSuccessDriverShot = SecurityPlayerPrefs.GetInt("QuaveVex_TodayExercises_SendDriverShot", 0);
            m_TodayGame.oTodayExercises.bSendSuccessIronShot = SecurityPlayerPrefs.GetInt("QuaveVex_TodayExercises_SendIronShot", 0);
            m_TodayGame.oTodayExercises.bSendSuccessShortShot = SecurityPlayerPrefs.GetInt("QuaveVex_TodayExercises_SendShortShot", 0);
            m_TodayGame.oTodayExercises.bSendSuccessPuttingShot = SecurityPlayerPrefs.GetInt("QuaveVex_TodayExercises_SendPuttingShot", 0);
        }
    }
    /// <summary>
    /// Writes all twelve practice fields under the keys LoadTodayExercisesInfo reads. Any rename
    /// must change both methods.
    /// </summary>
    public void SaveTodayExersisesInfo()
    {
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayExercises_PossibleDriverShot", m_TodayGame.oTodayExercises.bPossibleDriverShot);
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayExercises_PossibleIronShot", m_TodayGame.oTodayExercises.bPossibleIronShot);
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayExercises_PossibleShortShot", m_TodayGame.oTodayExercises.bPossibleShortShot);
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayExercises_PossiblePuttingShot", m_TodayGame.oTodayExercises.bPossiblePuttingShot);
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayExercises_DriverShotCount", m_TodayGame.oTodayExercises.nDriverShotCount);
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayExercises_IronShotCount", m_TodayGame.oTodayExercises.nIronShotCount);
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayExercises_ShortShotCount", m_TodayGame.oTodayExercises.nShortShotCount);
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayExercises_PuttingShotCount", m_TodayGame.oTodayExercises.nPuttingShotCount);
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayExercises_SendDriverShot", m_TodayGame.oTodayExercises.bSendSuccessDriverShot);
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayExercises_SendIronShot", m_TodayGame.oTodayExercises.bSendSuccessIronShot);
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayExercises_SendShortShot", m_TodayGame.oTodayExercises.bSendSuccessShortShot);
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayExercises_SendPuttingShot", m_TodayGame.oTodayExercises.bSendSuccessPuttingShot);
    }
    // 오늘의 연습 정보 업데이트 함수
    public void ProcessTodayExercisesShotCount(GolfParameter.MISSION_KIND missionType, Transform transform)
    {

		// Each call counts one shot for the given practice kind, saves, and sends the new count
		// along with whether the 50-shot goal was just reached. bSendSuccess becomes true only on
		// the call that first reaches 50 while not yet reported.
		bool bSendSuccess = false;	// 성공 유무
		int nReceiveShotCount = 0;	// 받아올 횟수


        // The member GUID is read once, before the request, and passed along with it.
        ulong nMemberGuid = ItemManager.Instance.GetMemberGUID();
        // The event type starts as 2 so the driver case and any unmatched kind both send 2. The
        // other practices set 3, 4 or 5.
        int nSendEventType = 2;		// 드라이버
        switch (missionType)
        {
            case GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER:
                m_TodayGame.oTodayExercises.nDriverShotCount++;
				nReceiveShotCount = m_TodayGame.oTodayExercises.nDriverShotCount;

				// Example: with nDriverShotCount at 49 and bSendSuccessDriverShot at 0, this call
				// raises the count to 50 and flags success. The next call reaches 51 but sees
				// bSendSuccessDriverShot at 1, so bSendSuccess stays false. Counting continues
				// past 50 either way.
				if (m_TodayGame.oTodayExercises.nDriverShotCount >= 50 && m_TodayGame.oTodayExercises.bSendSuccessDriverShot == 0)
                {
                    bSendSuccess = true;
                    nSendEventType = 2;
                    m_TodayGame.oTodayExercises.bPossibleDriverShot = 0;
                    m_TodayGame.oTodayExercises.bSendSuccessDriverShot = 1;
                }
                break;
            case GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_IRON:
                m_TodayGame.oTodayExercises.nIronShotCount++;
				nReceiveShotCount = m_TodayGame.oTodayExercises.nIronShotCount;

				// The event type is assigned before the threshold check. Every iron shot therefore
				// reports type 3, whether or not it reaches the goal.
				nSendEventType = 3;
                if (m_TodayGame.oTodayExercises.nIronShotCount >= 50 && m_TodayGame.oTodayExercises.bSendSuccessIronShot == 0)
                {
                    bSendSuccess = true;
                    m_TodayGame.oTodayExercises.bPossibleIronShot = 0;
                    m_TodayGame.oTodayExercises.bSendSuccessIronShot = 1;
                }
                break;
            case GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_SHORTGAME:
                m_TodayGame.oTodayExercises.nShortShotCount++;
				nReceiveShotCount = m_TodayGame.oTodayExercises.nShortShotCount;

				nSendEventType = 4;
                if (m_TodayGame.oTodayExercises.nShortShotCount >= 50 && m_TodayGame.oTodayExercises.bSendSuccessShortShot == 0)
                {
                    bSendSuccess = true;
                    m_TodayGame.oTodayExercises.bPossibleShortShot = 0;
                    m_TodayGame.oTodayExercises.bSendSuccessShortShot = 1;
                }
                break;
            case GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_PUTTING:
                m_TodayGame.oTodayExercises.nPuttingShotCount++;
				nReceiveShotCount = m_TodayGame.oTodayExercises.nPuttingShotCount;

				nSendEventType = 5;
                if (m_TodayGame.oTodayExercises.nPuttingShotCount >= 50 && m_TodayGame.oTodayExercises.bSendSuccessPuttingShot == 0)
                {
                    bSendSuccess = true;
                    m_TodayGame.oTodayExercises.bPossiblePuttingShot = 0;
                    m_TodayGame.oTodayExercises.bSendSuccessPuttingShot = 1;
                }
                break;
            default:
                break;
        }

        // Saving happens before the request, so the incremented count and success flags persist
        // even if the request fails or its callback never runs.
        SaveTodayExersisesInfo();

        // The request is sent on every call, including calls for non-practice kinds, where
        // nReceiveShotCount stays 0. The lambda captures bSendSuccess and nSendEventType as they
        // are at this point.
        SingletonMonoBehaviour<ClientPacketHelper>.Instance.RequestTodayExamSuccessInfoToGUID(nMemberGuid, nSendEventType, bSendSuccess, nReceiveShotCount,
                (bool bResult, ulong nUserGuid, int nEventType, PacketTodayEventExam eventItem) =>
                {
                    // The reward popup appears only when this call just reached the goal, the
                    // request reports success and the returned event type matches the one sent. A
                    // reply for a different event is ignored.
                    if (bSendSuccess && bResult && nSendEventType == nEventType)
                    {
                        string strTitle = SingletonMonoBehaviour<StringTable>.Instance.GetString(372); // "응모 성공"

                        string strAcquireItemMsg = string.Empty;
                        string strEventResultMsg = string.Empty;
                        string strItemResultMsg = string.Empty;

                        // A format string that wraps the inserted name in a rich-text color tag.
                        // It emphasises the practice name inside StringTable entry 380.
                        string strEmphasize = "<color=#fd5a37ff>{0}</color>"; // 강조 컬러

                        // Event types 2 to 5 share template 380 and differ only in the inserted
                        // name id: 27, 29, 31 or 33. Types 0 and 1 use plain entries, and any
                        // other type leaves the event text empty.
                        switch (eventItem.eventType)
                        {
                            case 0:
                                strEventResultMsg = SingletonMonoBehaviour<StringTable>.Instance.GetString(376); // "보너스 이벤트"
                                break;
                            case 1:
                                strEventResultMsg = SingletonMonoBehaviour<StringTable>.Instance.GetString(379); // "캐릭터 랜덤뽑기"
                                break;
                            case 2:
                                strEventResultMsg = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(380), string.Format(strEmphasize, SingletonMonoBehaviour<StringTable>.Instance.GetString(27)));
                                break;
                            case 3:
                                strEventResultMsg = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(380), string.Format(strEmphasize, SingletonMonoBehaviour<StringTable>.Instance.GetString(29)));
                                break;
                            case 4:
                                strEventResultMsg = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(380), string.Format(strEmphasize, SingletonMonoBehaviour<StringTable>.Instance.GetString(31)));
                                break;
                            case 5:
                                strEventResultMsg = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(380), string.Format(strEmphasize, SingletonMonoBehaviour<StringTable>.Instance.GetString(33)));
                                break;
                            default:
                                break;
                        }

                        strAcquireItemMsg += strEventResultMsg;

                        // Only item type 0 changes local state, by adding eventItem.itemCount
                        // balls through ItemManager. Types 1 and 2 only produce message text.
                        switch (eventItem.itemType)
                        {
                            case 0:
                                strItemResultMsg = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(382), eventItem.itemCount); // "보상으로 {0}개의 골프볼을 지급했습니다."
								// Adds the reward balls locally as soon as the reply arrives,
								// before the popup is shown.
								ItemManager.Instance.AddBallItem(eventItem.itemCount);
                                break;
                            case 1:
                                strItemResultMsg = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(383), eventItem.itemCount); // "보상으로 {0} COIN을 지급했습니다."
                                break;
                            case 2:
                                strItemResultMsg = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(384), eventItem.itemCount); // "보상으로 {0} CASH을 지급했습니다."
								break;
                            default:
                                break;
                        }

                        // The event line and the item line are joined with CRLF. The item line is
                        // wrapped in its own color tag.
                        strAcquireItemMsg += "\r\n";
                        strAcquireItemMsg += "<color=#006491ff>" + strItemResultMsg + "</color>";

                        // Shows the combined message as a success, with a showTime of 5, under the
                        // Transform passed in by the caller.
                        ShowRequireItemUI(true, strTitle, strAcquireItemMsg, 5, transform);

                    }
                }
            );
    }
    /// <summary>
    /// Makes all three missions available again in memory. SaveTodayMissonInfo must be called to
    /// keep the change.
    /// </summary>
    public void ResetMissionInfo()
    {
        // 오늘의 미션 정보 리셋
        m_TodayGame.oTodayMission.bPossibleTargetBattle = 1;
        m_TodayGame.oTodayMission.bPossiblePuttingBullseye = 1;
        m_TodayGame.oTodayMission.bPossibleGolfDart = 1;
    }
    /// <summary>
    /// Only the three MK_TODAY_MISSION_* kinds are handled; other kinds are ignored. The change is
    /// not saved.
    /// </summary>
    public void SetPossibleMission(GolfParameter.MISSION_KIND missionType, int bPossible)
    {
        switch (missionType)
        {
            case GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF:
                m_TodayGame.oTodayMission.bPossibleTargetBattle = bPossible;
                break;
            case GolfParameter.MISSION_KIND.MK_TODAY_MISSION_BULLSEYE:
                m_TodayGame.oTodayMission.bPossiblePuttingBullseye = bPossible;
                break;
            case GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART:
                m_TodayGame.oTodayMission.bPossibleGolfDart = bPossible;
                break;
        }
    }
    /// <summary>
    /// Uses the same day comparison as LoadTodayExercisesInfo. Here, though, the stored values are
    /// read back after either branch too. Because both branches save first, the read returns
    /// exactly what they set. On the same day it returns the existing stored flags.
    /// </summary>
    public void LoadTodayMissonInfo()        
    {
        // 날짜 체크
        //--------------------------------
        // 최저 저장 날짜가 오늘보다 미래라면 모두 불가능으로 해야한다.
        if (new DateTime(m_TodayGame.lastDate.Year, m_TodayGame.lastDate.Month, m_TodayGame.lastDate.Day, 0, 0, 0) > new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0))
        {
            // A saved day later than today locks all three missions, and that lockout is written
            // to storage.
            m_TodayGame.oTodayMission.bPossibleTargetBattle = 0;
            m_TodayGame.oTodayMission.bPossiblePuttingBullseye = 0;
            m_TodayGame.oTodayMission.bPossibleGolfDart = 0;

            SaveTodayMissonInfo();
        }
        // 날짜가 다음 날이라면 모두 가능으로 한다.
        else if (new DateTime(m_TodayGame.lastDate.Year, m_TodayGame.lastDate.Month, m_TodayGame.lastDate.Day, 0, 0, 0) < new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0))
        {
            // Reached on a later calendar day. Every mission becomes available again and the
            // change is saved before the read below.
            m_TodayGame.oTodayMission.bPossibleTargetBattle = 1;
            m_TodayGame.oTodayMission.bPossiblePuttingBullseye = 1;
            m_TodayGame.oTodayMission.bPossibleGolfDart = 1;

            SaveTodayMissonInfo();
        }

        // Runs in all three cases, with defaults of 1 for keys never written, so a first launch
        // treats every mission as available.
        m_TodayGame.oTodayMission.bPossibleTargetBattle = SecurityPlayerPrefs.GetInt("QuaveVex_TodayMission_PossibleTargetBattle", 1);
        m_TodayGame.oTodayMission.bPossiblePuttingBullseye = SecurityPlayerPrefs.GetInt("QuaveVex_TodayMission_PossiblePuttingBullseye", 1);
        m_TodayGame.oTodayMission.bPossibleGolfDart = SecurityPlayerPrefs.GetInt("QuaveVex_TodayMission_PossibleGolfDart", 1);

    }
    /// <summary>
    /// Writes the three mission flags under the keys LoadTodayMissonInfo reads.
    /// </summary>
    public void SaveTodayMissonInfo()
    {
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayMission_PossibleTargetBattle", m_TodayGame.oTodayMission.bPossibleTargetBattle);
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayMission_PossiblePuttingBullseye", m_TodayGame.oTodayMission.bPossiblePuttingBullseye);
        SecurityPlayerPrefs.SetInt("QuaveVex_TodayMission_PossibleGolfDart", m_TodayGame.oTodayMission.bPossibleGolfDart);
    }
    /// <summary>
    /// Reports the result of the mission in m_MissionKind, not of one passed in. The chosen mission
    /// is marked used and saved either way. Then one of two requests is sent: a success request
    /// whose callback shows the reward, or a participation request whose callback shows an entry
    /// notice.
    /// </summary>
    public void ProcessTodayMission(bool bTodayMissionSuccess, Transform transform)
    {
        bool bSendSuccess = false;
        ulong nMemberGuid = ItemManager.Instance.GetMemberGUID();
        int nSendEventType = 6;
        // Target golf maps to event type 6, bullseye to 7 and dart to 8. If m_MissionKind matches
        // none of them, no flag changes and type 6 is still sent.
        switch (m_MissionKind)
        {
            case GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF:
                if (bTodayMissionSuccess)
                {
                    bSendSuccess = true;
                }
                nSendEventType = 6;
                m_TodayGame.oTodayMission.bPossibleTargetBattle = 0;
                break;
            case GolfParameter.MISSION_KIND.MK_TODAY_MISSION_BULLSEYE:
                if (bTodayMissionSuccess)
                {
                    bSendSuccess = true;
                }
                nSendEventType = 7;
                m_TodayGame.oTodayMission.bPossiblePuttingBullseye = 0;
                break;
            case GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART:
                if (bTodayMissionSuccess)
                {
                    bSendSuccess = true;
                }
                nSendEventType = 8;
                m_TodayGame.oTodayMission.bPossibleGolfDart = 0;
                break;
        }

        // Saving precedes the request, so the mission stays locked for the day whether or not the
        // request succeeds.
        SaveTodayMissonInfo();

        // bSendSuccess equals bTodayMissionSuccess when m_MissionKind is one of the three
        // missions, and stays false otherwise.
        if (bSendSuccess)       // 성공했다면.
        {
            // The third argument tells the request this was a successful attempt. The callback
            // receives a PacketEventItem rather than the PacketTodayEventExam used for practice.
            SingletonMonoBehaviour<ClientPacketHelper>.Instance.RequestTodayMissionSuccessInfoToGUID(nMemberGuid, nSendEventType, true,
                (bool bResult, ulong nUserGuid, int nEventType, PacketEventItem eventItem) =>
                {
                    string strAcquireItemMsg = string.Empty;
                    string strEventResultMsg = string.Empty;
                    string strEmphasize = "<color=#fd5a37ff>{0}</color>"; // 강조 컬러

                    // The reward is shown only if the request succeeded and the reply's event type
                    // equals the one sent.
                    if (bResult && nSendEventType == nEventType)
                    {
                        string strTitle = SingletonMonoBehaviour<StringTable>.Instance.GetString(372); // "응모 성공"


                        strAcquireItemMsg = string.Empty;
                        strEventResultMsg = string.Empty;
                        string strItemResultMsg = string.Empty;

                        strEmphasize = "<color=#fd5a37ff>{0}</color>"; // 강조 컬러

                        // Event types 6, 7 and 8 insert names 36, 38 and 40 into template 381. Any
                        // other type leaves the event line empty while the item line is still
                        // added.
                        switch (eventItem.eventType)
                        {
                            case 6:
                                strEventResultMsg = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(381), string.Format(strEmphasize, SingletonMonoBehaviour<StringTable>.Instance.GetString(36))); // "타겟배틀"
                                break;
                            case 7:
                                strEventResultMsg = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(381), string.Format(strEmphasize, SingletonMonoBehaviour<StringTable>.Instance.GetString(38))); // "불스아이"
                                break;
                            case 8:
                                strEventResultMsg = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(381), string.Format(strEmphasize, SingletonMonoBehaviour<StringTable>.Instance.GetString(40))); // "다트골프"
                                break;
                            default:
                                break;
                        }

                        strAcquireItemMsg += strEventResultMsg;

                        switch (eventItem.itemType)
                        {
                            case 0:
                                strItemResultMsg = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(382), eventItem.itemCount); // "보상으로 {0}개의 골프볼을 지급했습니다."
                                ItemManager.Instance.AddBallItem(eventItem.itemCount);
                                break;
                            case 1:
                                strItemResultMsg = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(383), eventItem.itemCount); // "보상으로 {0} COIN을 지급했습니다."
                                break;
                            case 2:
                                strItemResultMsg = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(384), eventItem.itemCount); // "보상으로 {0} CASH을 지급했습니다."
                                break;
                            default:
                                break;
                        }

                        strAcquireItemMsg += "\r\n";
                        strAcquireItemMsg += "<color=#006491ff>" + strItemResultMsg + "</color>";

                        ShowRequireItemUI(true, strTitle, strAcquireItemMsg, 5, transform);
                    }
                }
            );
        }
        else
        {
            // For a failed attempt the request carries false. Its callback does not compare event
            // types and reacts only to bResult.
            SingletonMonoBehaviour<ClientPacketHelper>.Instance.RequestTodayMissionSuccessInfoToGUID(nMemberGuid, nSendEventType, false,
                    (bool bResult, ulong nUserGuid, int nEventType, PacketEventItem eventItem) =>
                    {
                        string strAcquireItemMsg = string.Empty;
                        string strEventResultMsg = string.Empty;
                        string strEmphasize = "<color=#fd5a37ff>{0}</color>"; // 강조 컬러

                        // Only a successful request produces the notice. A failed request leaves
                        // the player without any popup.
                        if (bResult)
                        {
                            // Switches on the captured nSendEventType, not the reply's type, to
                            // pick the mission name.
                            switch (nSendEventType)
                            {
                                case 6:
                                    strEventResultMsg = SingletonMonoBehaviour<StringTable>.Instance.GetString(36); // "타겟배틀"
                                    break;
                                case 7:
                                    strEventResultMsg = SingletonMonoBehaviour<StringTable>.Instance.GetString(38); // "불스아이"
                                    break;
                                case 8:
                                    strEventResultMsg = SingletonMonoBehaviour<StringTable>.Instance.GetString(40); // "다트골프"
                                    break;
                                default:
                                    break;
                            }

                            // Template 386 receives the mission name wrapped in the emphasis color
                            // tag.
                            strAcquireItemMsg = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(386), string.Format(strEmphasize, strEventResultMsg)); // "{0}에 응모하셨습니다."

                            Game_ReadyUI scriptGameWaitUI = GameObject.Find("Canvas").GetComponent<Game_ReadyUI>();
                            // Passes false for bSuccess with title entry 35, so AcquireItemUI gets
                            // the non-success variant for five units of showTime.
                            ShowRequireItemUI(false, SingletonMonoBehaviour<StringTable>.Instance.GetString(35), strAcquireItemMsg, 5, transform);

                        }
                    }
                );
        }

    }
    // 미션을 실패했을 경우 처리
    public void ProcessFailedTodayMission()
    {
        // 유저 GUID 는 보내주지만 사실상 버려진다.
        // 왜냐하면 패킷이라는 제약사항 때문에 두개의 명령어로 분리할 수가 없고 커넥션마다 GUID 는 주어 지기 때문이다.
        ulong nUserGuid = ItemManager.Instance.GetMemberGUID();
        // Only marks the current mission as used and saves it. Unlike ProcessTodayMission, it
        // sends no request and shows no UI.
        switch (m_MissionKind)
        {
            case GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF:
                m_TodayGame.oTodayMission.bPossibleTargetBattle = 0;
                break;
            case GolfParameter.MISSION_KIND.MK_TODAY_MISSION_BULLSEYE:
                m_TodayGame.oTodayMission.bPossiblePuttingBullseye = 0;
                break;
            case GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART:
                m_TodayGame.oTodayMission.bPossibleGolfDart = 0;
                break;
        }

        SaveTodayMissonInfo();
    }
    // 오늘의 미션을 참여 해보자.
    public void JoinTodayMision(GolfParameter.MISSION_KIND missionType )
    {
        // Marks the mission used and saves at once, when it is joined. The flag therefore stays at
        // 0 even if no result is ever reported through ProcessTodayMission.
        switch (missionType)
        {
            case GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF:
                m_TodayGame.oTodayMission.bPossibleTargetBattle = 0;
                break;
            case GolfParameter.MISSION_KIND.MK_TODAY_MISSION_BULLSEYE:
                m_TodayGame.oTodayMission.bPossiblePuttingBullseye = 0;
                break;
            case GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART:
                m_TodayGame.oTodayMission.bPossibleGolfDart = 0;
                break;
        }
        SaveTodayMissonInfo();
    }

    /// <summary>
    /// Returns a copy of the struct. Editing the returned value has no effect until it is passed
    /// back through SetTodayGame.
    /// </summary>
    public _TODAY_GAME_INFO GetTodayGame()
    {
        return m_TodayGame;
    }
    /// <summary>
    /// Replaces the whole record, lastDate included, without saving. Follow with the Save methods
    /// to persist it.
    /// </summary>
    public void SetTodayGame(_TODAY_GAME_INFO todayGameInfo)
    {
        m_TodayGame = todayGameInfo;
    }

    // 결과창.
    public void ShowRequireItemUI(bool bSuccess, string strTitle, string strAcquireItemMsg, float showTime, Transform transformRoot, AcquireItemUI.OnCallBackFunc callbackFunc = null)
    {
        // Instantiates the acquire-item prefab loaded in Init. If Init has not run or the prefab
        // failed to load, the field is null and Instantiate throws.
        GameObject objUI = Instantiate(m_UI_AcquireItemUI) as GameObject;
        AcquireItemUI scriptAcquireItemUI = objUI.GetComponent<AcquireItemUI>();
        // Uses Unity's object truth test. When the prefab lacks AcquireItemUI, the new instance is
        // left in the scene root, not parented and not shown.
        if (scriptAcquireItemUI)
        {
            // SetParent keeps the world position by default, so the local position and scale are
            // reset afterwards to place the popup at the root's origin at unit scale.
            scriptAcquireItemUI.transform.SetParent(transformRoot);
            scriptAcquireItemUI.transform.localPosition = Vector3.zero;
            scriptAcquireItemUI.transform.localScale = Vector3.one;

            scriptAcquireItemUI.ShowAcquireItem(bSuccess, strTitle, strAcquireItemMsg, showTime, callbackFunc);
        }
    }
    /// <summary>
    /// Uses the same instantiate, parent and reset sequence as ShowRequireItemUI, then passes the
    /// title and description to Popup_Description.SetText.
    /// </summary>
    public void ShowPopupDescriptionWindow(string textTitle, string textDesc, Transform transformRoot)
    {
        GameObject objUI = Instantiate(m_UI_Popup_Description) as GameObject;
        Popup_Description scriptAcquireItemUI = objUI.GetComponent<Popup_Description>();
        if (scriptAcquireItemUI)
        {
            scriptAcquireItemUI.transform.SetParent(transformRoot);
            scriptAcquireItemUI.transform.localPosition = Vector3.zero;
            scriptAcquireItemUI.transform.localScale = Vector3.one;

            scriptAcquireItemUI.SetText(textTitle, textDesc);
        }
    }

    //---- Tropy Section.
    public void ClearTrophyBaseList()
    {
        // Does nothing before Init has created the list. Afterwards it empties whichever list is
        // currently held, which may be one handed in through SetTrophyBaseList.
        if (null == m_listTrophyBaseInfo) return;

        m_listTrophyBaseInfo.Clear();
    }

    /// <summary>
    /// Stores the caller's list reference rather than copying it, so later changes the caller makes
    /// to that list are seen here. Before Init the call is ignored.
    /// </summary>
    public void SetTrophyBaseList(List <PacketTrophyAward> listTrophyBaseInfo)
    {
        if (null == m_listTrophyBaseInfo) return;

        m_listTrophyBaseInfo = listTrophyBaseInfo;
    }

    /// <summary>
    /// Appends without checking for duplicate trophy indices. FindTrophyBaseInfoFromTrophyIndex
    /// returns the first match.
    /// </summary>
    public void AddTrophyBaseInfo( PacketTrophyAward oTrophyBaseInfo)
    {
        if (null == m_listTrophyBaseInfo) return;

        m_listTrophyBaseInfo.Add(oTrophyBaseInfo);
    }

    /// <summary>
    /// The count is cast to short to match the short indices used by the lookups below.
    /// </summary>
    public short GetTrophyBaseInfoCount()
    {
        if( null == m_listTrophyBaseInfo ) return 0;

        return (short)(m_listTrophyBaseInfo.Count);
    }

    /// <summary>
    /// Searches by the nTrophyIdx value stored in each entry, not by list position. It returns null
    /// for a negative index, a null list or no match.
    /// </summary>
    public PacketTrophyAward FindTrophyBaseInfoFromTrophyIndex(short trophyIdx)
    {
        if( 0 > trophyIdx ) return null;
        if( null == m_listTrophyBaseInfo ) return null;

        // A linear scan that returns the first entry whose nTrophyIdx equals the argument.
        for(short i = 0; i < m_listTrophyBaseInfo.Count; ++i )
        {
            if( trophyIdx == m_listTrophyBaseInfo[i].nTrophyIdx )
            {
                return m_listTrophyBaseInfo[i];
            }
        }

        return null;
    }

    //----
    public PacketTrophyAward GetTrophyBaseInfoFromTrophyIndex(short idx)
    {
        // 0. Null Pointer 방어
        if (null == m_listTrophyBaseInfo) return null;
        // 1. 범위 체크
        if(idx < 0 || idx >= m_listTrophyBaseInfo.Count) { return null; }

        // Despite its name, this looks up by list position. After the null check and the
        // 0..Count-1 range check, it returns that entry.
        return m_listTrophyBaseInfo[idx];
    }

    /// <summary>
    /// Reads the entry at list position idx and converts its nTrophyIdx to TROPHY_TYPE. It returns
    /// TT_MAX if the list is null or idx is out of range.
    /// </summary>
    public TROPHY_TYPE GetTrophyType(short idx)
    {
        // 0. Null Pointer 방어
        if (null == m_listTrophyBaseInfo) return TROPHY_TYPE.TT_MAX;
        // 1. 범위 체크
        if (idx < 0 || idx >= m_listTrophyBaseInfo.Count) { return TROPHY_TYPE.TT_MAX; }

        // The cast does not validate the value. An nTrophyIdx outside 0–39 yields an undefined
        // TROPHY_TYPE, and the text lookups below return an empty string for it.
        return (TROPHY_TYPE)(m_listTrophyBaseInfo[idx].nTrophyIdx);
    }


    // 트로피 오브젝트 설정.
    public void SetTrophyNetworkGameObject(GameObject comObj)
    {
        // The trophy object setters and getters store and return references only. Whatever was set
        // last, including null, is returned.
        comTrophyNetworkGame = comObj;
    }

    public GameObject GetTrophyNetworkGameObject()
    {
        return comTrophyNetworkGame;
    }

    public void SetTrophyNormalGameObject(GameObject comObj)
    {
        comTrophyNormalGame = comObj;
    }

    public GameObject GetTrophyNormalGameObject()
    {
        return comTrophyNormalGame;
    }

    public void SetTrophySpecialGameObject(GameObject comObj)
    {
        comTrophySpecialGame = comObj;
    }

    public GameObject GetTrophySpecialGameObject()
    {
        return comTrophySpecialGame;
    }

    public void SetTrophyWorldChampionshipGameObject(GameObject comObj)
    {
        comTrophyWorldChampionshipGame = comObj;
    }

    public GameObject GetTrophyWorldChampionshipGameObject()
    {
        return comTrophyWorldChampionshipGame;
    }

    public void SetTrophyClubChampionshipGameObject(GameObject comObj)
    {
        comTrophyClubChampionshipGame = comObj;
    }

    public GameObject GetTrophyClubChampionshipGameObject()
    {
        return comTrophyClubChampionshipGame;
    }


    // 트로피 오브젝트 획득.
    public string GetTrophyName(TROPHY_TYPE typeTrophy)
    {
        // Starts empty, and that is the result for every type without a table entry.
        string strTrophyName = string.Empty;

        // Only TT_NORMAL_2 to TT_NORMAL_7, TT_NORMAL_9 and TT_NORMAL_10 return text, using
        // StringTable ids 688 to 695 in that order. For example, GetTrophyType returning 8 selects
        // TT_NORMAL_2, so the name comes from entry 688. All other cases return empty.
        switch (typeTrophy)
        {
            case TROPHY_TYPE.TT_NETWORK_1:      // 네트워크 1
                break;

            case TROPHY_TYPE.TT_NETWORK_2:      // 네트워크 2
                break;

            case TROPHY_TYPE.TT_NETWORK_3:      // 네트워크 3
                break;

            case TROPHY_TYPE.TT_NETWORK_4:      // 네트워크 4
                break;

            case TROPHY_TYPE.TT_NETWORK_5:      // 네트워크 5
                break;

            case TROPHY_TYPE.TT_NETWORK_6:      // 네트워크 6
                break;

            case TROPHY_TYPE.TT_NETWORK_7:      // 네트워크 7
                break;

            case TROPHY_TYPE.TT_NORMAL_1:       // 노말게임 1
                break;

            case TROPHY_TYPE.TT_NORMAL_2:       // 노말게임 2
                strTrophyName = SingletonMonoBehaviour<StringTable>.Instance.GetString(688);    // "[펀골프]타겟스톤"
                break;

            case TROPHY_TYPE.TT_NORMAL_3:       // 노말게임 3
                strTrophyName = SingletonMonoBehaviour<StringTable>.Instance.GetString(689);    // "[펀골프]다트골프"
                break;

            case TROPHY_TYPE.TT_NORMAL_4:       // 노말게임 4
                strTrophyName = SingletonMonoBehaviour<StringTable>.Instance.GetString(690);    // "[펀골프]퍼팅사격장"
                break;

            case TROPHY_TYPE.TT_NORMAL_5:       // 노말게임 5
                strTrophyName = SingletonMonoBehaviour<StringTable>.Instance.GetString(691);    // "[펀골프]타겟배틀"
                break;

            case TROPHY_TYPE.TT_NORMAL_6:       // 노말게임 6
                strTrophyName = SingletonMonoBehaviour<StringTable>.Instance.GetString(692);
                break;

            case TROPHY_TYPE.TT_NORMAL_7:       // 노말게임 7
                strTrophyName = SingletonMonoBehaviour<StringTable>.Instance.GetString(693);    // [펀골프]라스베가스 A코스
                break;

            case TROPHY_TYPE.TT_NORMAL_8:       // 노말게임 8
                break;

            case TROPHY_TYPE.TT_NORMAL_9:       // 노말게임 9
                strTrophyName = SingletonMonoBehaviour<StringTable>.Instance.GetString(694);     // [펀골프]이태리 A코스
                break;

            case TROPHY_TYPE.TT_NORMAL_10:       // 노말게임 10
                strTrophyName = SingletonMonoBehaviour<StringTable>.Instance.GetString(695);    // [펀골프]한국의 남해
                break;

            case TROPHY_TYPE.TT_SPECIAL_1:       // 특수모드 1
                break;

            case TROPHY_TYPE.TT_SPECIAL_2:       // 특수모드 2
                break;

            case TROPHY_TYPE.TT_SPECIAL_3:       // 특수모드 3
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_1:   // 월드챔피언쉽 1
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_2:   // 월드챔피언쉽 2
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_3:   // 월드챔피언쉽 3
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_4:   // 월드챔피언쉽 4
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_5:   // 월드챔피언쉽 5
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_6:   // 월드챔피언쉽 6
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_7:   // 월드챔피언쉽 7
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_8:   // 월드챔피언쉽 8
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_9:   // 월드챔피언쉽 9
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_10:  // 월드챔피언쉽 10
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_1:    // 클럽챔피언쉽 1
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_2:    // 클럽챔피언쉽 2
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_3:    // 클럽챔피언쉽 3
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_4:    // 클럽챔피언쉽 4
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_5:    // 클럽챔피언쉽 5
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_6:    // 클럽챔피언쉽 6
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_7:    // 클럽챔피언쉽 7
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_8:    // 클럽챔피언쉽 8
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_9:    // 클럽챔피언쉽 9
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_10:   // 클럽챔피언쉽 10
                break;

            default:
                break;
        }

        return strTrophyName;
    }
    /// <summary>
    /// Covers the same eight normal trophies as GetTrophyName, mapped to ids 704 to 711 in the same
    /// order. Every other type returns an empty string.
    /// </summary>
    public string GetTrophyDesc(TROPHY_TYPE typeTrophy)
    {
        string strTrophyDesc = string.Empty;

        switch (typeTrophy)
        {
            case TROPHY_TYPE.TT_NETWORK_1:      // 네트워크 1
                break;

            case TROPHY_TYPE.TT_NETWORK_2:      // 네트워크 2
                break;

            case TROPHY_TYPE.TT_NETWORK_3:      // 네트워크 3
                break;

            case TROPHY_TYPE.TT_NETWORK_4:      // 네트워크 4
                break;

            case TROPHY_TYPE.TT_NETWORK_5:      // 네트워크 5
                break;

            case TROPHY_TYPE.TT_NETWORK_6:      // 네트워크 6
                break;

            case TROPHY_TYPE.TT_NETWORK_7:      // 네트워크 7
                break;

            case TROPHY_TYPE.TT_NORMAL_1:       // 노말게임 1
                break;

            case TROPHY_TYPE.TT_NORMAL_2:       // 노말게임 2
                strTrophyDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(704);        // "......특수 트로피입니다."
                break;

            case TROPHY_TYPE.TT_NORMAL_3:       // 노말게임 3
                strTrophyDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(705);        // "......특수 트로피입니다."
                break;

            case TROPHY_TYPE.TT_NORMAL_4:       // 노말게임 4
                strTrophyDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(706);        // "......특수 트로피입니다."
                break;

            case TROPHY_TYPE.TT_NORMAL_5:       // 노말게임 5
                strTrophyDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(707);        // "......특수 트로피입니다."
                break;

            case TROPHY_TYPE.TT_NORMAL_6:       // 노말게임 6
                strTrophyDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(708);        // "......특수 트로피입니다.
                break;

            case TROPHY_TYPE.TT_NORMAL_7:       // 노말게임 7
                strTrophyDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(709);         // "......특수 트로피입니다."
                break;

            case TROPHY_TYPE.TT_NORMAL_8:       // 노말게임 8
                break;

            case TROPHY_TYPE.TT_NORMAL_9:       // 노말게임 9
                strTrophyDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(710);        // "......특수 트로피입니다."
                break;

            case TROPHY_TYPE.TT_NORMAL_10:       // 노말게임 10
                strTrophyDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(711);           // "......특수 트로피입니다.
                break;

            case TROPHY_TYPE.TT_SPECIAL_1:       // 특수모드 1
                break;

            case TROPHY_TYPE.TT_SPECIAL_2:       // 특수모드 2
                break;

            case TROPHY_TYPE.TT_SPECIAL_3:       // 특수모드 3
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_1:   // 월드챔피언쉽 1
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_2:   // 월드챔피언쉽 2
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_3:   // 월드챔피언쉽 3
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_4:   // 월드챔피언쉽 4
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_5:   // 월드챔피언쉽 5
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_6:   // 월드챔피언쉽 6
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_7:   // 월드챔피언쉽 7
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_8:   // 월드챔피언쉽 8
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_9:   // 월드챔피언쉽 9
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_10:   // 월드챔피언쉽10
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_1:    // 클럽챔피언쉽1
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_2:    // 클럽챔피언쉽2
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_3:    // 클럽챔피언쉽3
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_4:    // 클럽챔피언쉽4
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_5:    // 클럽챔피언쉽5
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_6:    // 클럽챔피언쉽6
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_7:    // 클럽챔피언쉽7
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_8:    // 클럽챔피언쉽8
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_9:    // 클럽챔피언쉽9
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_10:   // 클럽챔피언쉽10
                break;

            default:
                break;
        }

        return strTrophyDesc;
    }
    /// <summary>
    /// Returns StringTable text, not a number. The same eight normal trophies map to ids 720 to
    /// 727, and every other type gives an empty string.
    /// </summary>
    public string GetTrophyAwardCount(TROPHY_TYPE typeTrophy)
    {
        string strTrophyAwardCount = string.Empty;

        switch (typeTrophy)
        {
            case TROPHY_TYPE.TT_NETWORK_1:      // 네트워크 1
                break;

            case TROPHY_TYPE.TT_NETWORK_2:      // 네트워크 2
                break;

            case TROPHY_TYPE.TT_NETWORK_3:      // 네트워크 3
                break;

            case TROPHY_TYPE.TT_NETWORK_4:      // 네트워크 4
                break;

            case TROPHY_TYPE.TT_NETWORK_5:      // 네트워크 5
                break;

            case TROPHY_TYPE.TT_NETWORK_6:      // 네트워크 6
                break;

            case TROPHY_TYPE.TT_NETWORK_7:      // 네트워크 7
                break;

            case TROPHY_TYPE.TT_NORMAL_1:       // 노말게임 1
                break;

            case TROPHY_TYPE.TT_NORMAL_2:       // 노말게임 2
                strTrophyAwardCount = SingletonMonoBehaviour<StringTable>.Instance.GetString(720);  // 늘상 동일함..
                break;

            case TROPHY_TYPE.TT_NORMAL_3:       // 노말게임 3
                strTrophyAwardCount = SingletonMonoBehaviour<StringTable>.Instance.GetString(721);  // 상황에 따라 달라짐...
                break;

            case TROPHY_TYPE.TT_NORMAL_4:       // 노말게임 4
                strTrophyAwardCount = SingletonMonoBehaviour<StringTable>.Instance.GetString(722);
                break;

            case TROPHY_TYPE.TT_NORMAL_5:       // 노말게임 5
                strTrophyAwardCount = SingletonMonoBehaviour<StringTable>.Instance.GetString(723);
                break;

            case TROPHY_TYPE.TT_NORMAL_6:       // 노말게임 6
                strTrophyAwardCount = SingletonMonoBehaviour<StringTable>.Instance.GetString(724);
                break;

            case TROPHY_TYPE.TT_NORMAL_7:       // 노말게임 7
                strTrophyAwardCount = SingletonMonoBehaviour<StringTable>.Instance.GetString(725);
                break;

            case TROPHY_TYPE.TT_NORMAL_8:       // 노말게임 8
                break;

            case TROPHY_TYPE.TT_NORMAL_9:       // 노말게임 9
                strTrophyAwardCount = SingletonMonoBehaviour<StringTable>.Instance.GetString(726);
                break;

            case TROPHY_TYPE.TT_NORMAL_10:       // 노말게임 10
                strTrophyAwardCount = SingletonMonoBehaviour<StringTable>.Instance.GetString(727);
                break;

            case TROPHY_TYPE.TT_SPECIAL_1:       // 특수모드 1
                break;

            case TROPHY_TYPE.TT_SPECIAL_2:       // 특수모드 2
                break;

            case TROPHY_TYPE.TT_SPECIAL_3:       // 특수모드 3
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_1:   // 월드챔피언쉽 1
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_2:   // 월드챔피언쉽 2
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_3:   // 월드챔피언쉽 3
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_4:   // 월드챔피언쉽 4
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_5:   // 월드챔피언쉽 5
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_6:   // 월드챔피언쉽 6
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_7:   // 월드챔피언쉽 7
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_8:   // 월드챔피언쉽 8
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_9:   // 월드챔피언쉽 9
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_10:  // 월드챔피언쉽 10
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_1:    // 클럽챔피언쉽 1
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_2:    // 클럽챔피언쉽 2
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_3:    // 클럽챔피언쉽 3
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_4:    // 클럽챔피언쉽 4
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_5:    // 클럽챔피언쉽 5
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_6:    // 클럽챔피언쉽 6
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_7:    // 클럽챔피언쉽 7
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_8:    // 클럽챔피언쉽 8
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_9:    // 클럽챔피언쉽 9
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_10:   // 클럽챔피언쉽 10
                break;

            default:
                break;
        }

        return strTrophyAwardCount;
    }
    /// <summary>
    /// The same eight normal trophies map to ids 712 to 719 in order, which lie between the
    /// description and award-count ranges. Every other type returns empty.
    /// </summary>
    public string GetTrophyAwardDesc(TROPHY_TYPE typeTrophy)
    {
        string strTrophyAwardDesc = string.Empty;

        switch (typeTrophy)
        {
            case TROPHY_TYPE.TT_NETWORK_1:      // 네트워크 1
                break;

            case TROPHY_TYPE.TT_NETWORK_2:      // 네트워크 2
                break;

            case TROPHY_TYPE.TT_NETWORK_3:      // 네트워크 3
                break;

            case TROPHY_TYPE.TT_NETWORK_4:      // 네트워크 4
                break;

            case TROPHY_TYPE.TT_NETWORK_5:      // 네트워크 5
                break;

            case TROPHY_TYPE.TT_NETWORK_6:      // 네트워크 6
                break;

            case TROPHY_TYPE.TT_NETWORK_7:      // 네트워크 7
                break;

            case TROPHY_TYPE.TT_NORMAL_1:       // 노말게임 1
                break;

            case TROPHY_TYPE.TT_NORMAL_2:       // 노말게임 2
                strTrophyAwardDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(712);
                break;

            case TROPHY_TYPE.TT_NORMAL_3:       // 노말게임 3
                strTrophyAwardDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(713);
                break;

            case TROPHY_TYPE.TT_NORMAL_4:       // 노말게임 4
                strTrophyAwardDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(714);
                break;

            case TROPHY_TYPE.TT_NORMAL_5:       // 노말게임 5
                strTrophyAwardDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(715);
                break;

            case TROPHY_TYPE.TT_NORMAL_6:       // 노말게임 6
                strTrophyAwardDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(716);
                break;

            case TROPHY_TYPE.TT_NORMAL_7:       // 노말게임 7
                strTrophyAwardDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(717);
                break;

            case TROPHY_TYPE.TT_NORMAL_8:       // 노말게임 8
                break;

            case TROPHY_TYPE.TT_NORMAL_9:       // 노말게임 9
                strTrophyAwardDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(718);
                break;

            case TROPHY_TYPE.TT_NORMAL_10:       // 노말게임 10
                strTrophyAwardDesc = SingletonMonoBehaviour<StringTable>.Instance.GetString(719);
                break;

            case TROPHY_TYPE.TT_SPECIAL_1:       // 특수모드 1
                break;

            case TROPHY_TYPE.TT_SPECIAL_2:       // 특수모드 2
                break;

            case TROPHY_TYPE.TT_SPECIAL_3:       // 특수모드 3
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_1:   // 월드챔피언쉽 1
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_2:   // 월드챔피언쉽 2
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_3:   // 월드챔피언쉽 3
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_4:   // 월드챔피언쉽 4
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_5:   // 월드챔피언쉽 5
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_6:   // 월드챔피언쉽 6
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_7:   // 월드챔피언쉽 7
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_8:   // 월드챔피언쉽 8
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_9:   // 월드챔피언쉽 9
                break;

            case TROPHY_TYPE.TT_WORLDCHAMP_10:  // 월드챔피언쉽 10
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_1:    // 클럽챔피언쉽 1
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_2:    // 클럽챔피언쉽 2
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_3:    // 클럽챔피언쉽 3
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_4:    // 클럽챔피언쉽 4
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_5:    // 클럽챔피언쉽 5
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_6:    // 클럽챔피언쉽 6
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_7:    // 클럽챔피언쉽 7
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_8:    // 클럽챔피언쉽 8
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_9:    // 클럽챔피언쉽 9
                break;

            case TROPHY_TYPE.TT_CLUBCHAMP_10:   // 클럽챔피언쉽 10
                break;

            default:
                break;
        }

        return strTrophyAwardDesc;
    }

    // 앱 정보 메서드.
    public int GetApplicationVersion()
    {
        // Returns the public field below. The method does not read the installed build's version.
        return m_nApplicationVersion;
    }
    /// <summary>
    /// A public field on a MonoBehaviour is serialized by Unity, so a value saved on the scene or
    /// prefab object can override this initializer.
    /// </summary>
    public int m_nApplicationVersion = 48;
}
