/*
 * Runs one round of play in the golf scene: it downloads or loads the course terrain asset bundle,
 * waits until the terrain exists, seats the players and starts the gameplay subsystems, then sets
 * up each shot by placing the ball, choosing a club, aiming the pole and updating the UI. Every
 * subsystem is reached through one ComponentPointer built in Awake, so Awake must run before any
 * other method here. Update polls the bundle loader each frame: a load error starts a three-second
 * exit to the main menu, and a finished load calls Init, which calls StartGame. Hole and turn
 * changes go through BeforeHole or NextHole into NextPlayer, and NextPlayer aims through
 * SearchFitShotDirAndPolePosi and ComputeShotPosiToHoleHeight.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

using com.kleberswf.lib.core;

/// <summary>
/// Scene controller that owns the loading phases and the per-shot setup. The other members work on
/// subsystems reached through m_comComPointer, not on state of their own.
/// </summary>
public class GameProcess : MonoBehaviour {

	// 해당 클래스에서 포인터 생성
    [HideInInspector]
	private ComponentPointer m_comComPointer;

	/// <summary>
	/// Found by name in Awake and shown or hidden by Update to match the loader's phase.
	/// GameObject.Find only returns active objects, so the bar has to be active when the scene
	/// starts or this stays null.
	/// </summary>
	private GameObject comRadialProgressBar;



	// bundle load
	private bool m_bLoadingAssetsBundle;
	/// <summary>
	/// Loading works in two phases. m_bLoadingAssetsBundle stays true until the loader reports
	/// completion and Init succeeds. m_bCompleteLoadAssetsBundle then turns true once a "Terrain"
	/// object can be found.
	/// </summary>
	private bool m_bCompleteLoadAssetsBundle;
	
	/// <summary>
	/// Awake calls Init and DownloadAndCache on this reference, so it must be assigned before the
	/// scene starts.
	/// </summary>
	public	BundleLoader	m_comBundleLoader;

	/// <summary>
	/// Its touch-shot values are reset at the end of every successful RefreshPlayer and NextPlayer,
	/// so each turn starts from fresh touch input.
	/// </summary>
	public TouchShotUI m_comTouchShotUI;
	
	/// <summary>
	/// Set together when a bundle error is seen. Update then stops all loading work and counts
	/// three seconds from m_fExitProcessTime before it leaves the scene.
	/// </summary>
	private bool m_bExitProcess;
	private float m_fExitProcessTime;
	
	
	

	/// <summary>
	/// These four objects are switched in opposite pairs by ShowMainCanvas and ShowTrophyCanvas.
	/// Any of them may be left unassigned, because both methods check each one first.
	/// </summary>
	public GameObject MainCamera;
	public GameObject CanvasTropyCamera;
	public GameObject Canvas;
	public GameObject CanvasTrophy;

    private void Awake()
    {
        // 포인트 객체 생성
		m_comComPointer = new ComponentPointer();
		
		// The pointer has to be set up before GetBundleURL, which reads the current game mode
		// through it to choose the bundle path.
		m_comComPointer.Init(ConnectSensor._SENSOR_TYPE.ST_TITTLE, ConnectSensor._PUTTER_SENSOR_TYPE.PST_NONE);
        
        // 초기 변수 설정
		m_bExitProcess = false;
		// Both exit fields are cleared so Update does not treat a new scene as already leaving.
		m_fExitProcessTime = 0.0f;
		


		comRadialProgressBar = GameObject.Find("RadialProgressBar");
		
		// Starts in the first loading phase. Update keeps polling the loader until Init succeeds.
		m_bLoadingAssetsBundle = true;
		m_bCompleteLoadAssetsBundle = false;
		
		// The URL depends on platform, game mode and course index. Its format is traced in
		// GetBundleURL.
		string szBundleURL = GetBundleURL();
		
		SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]" + szBundleURL);


		// The loader gets the URL, the course data version from CCEnv and the name "Terrain".
		// Update later looks for an object with that same name to confirm that the terrain is in
		// the scene.
		m_comBundleLoader.Init(szBundleURL, SingletonMonoBehaviour<CCEnv>.Instance.GetCCDataVersion(), "Terrain");

		
		// The download runs as a coroutine on this component, so it stops if this object is
		// destroyed or disabled. Update reads its progress instead of waiting on it.
		StartCoroutine(m_comBundleLoader.DownloadAndCache());


		// The play state is set to playing right away, before the bundle has loaded. Update sets
		// it back to standby only on the error exit path.
		SingletonMonoBehaviour<GameModeMana>.Instance.SetPlayGameState(GolfParameter.PLAYGAME_STATE.PGS_PLAYING);
		
		// Starts with the main camera and canvas on and the trophy views off.
		ShowMainCanvas();
    }
	
	
	/// <summary>
	/// Joins four parts: patch server URL + patch server path + platform/mode folder + bundle file
	/// name. Example: Android in stroke play with course index 7 gives
	/// "&lt;url&gt;&lt;path&gt;/Android/CC_007/terrain_007.unity3d". The {0:D3} format pads to at
	/// least three digits, so 12 becomes 012 and 1234 stays 1234.
	/// </summary>
	private string GetBundleURL()
	{
		string szBundleURL = string.Empty;
		string szPatchServerURL = string.Empty;
		string szPatchServerPath = string.Empty;
		string szCommonPath = string.Empty;
		
		// Used only by the fallback branches, for modes that have no fixed folder of their own.
		short nCCIndex = SingletonMonoBehaviour<CCEnv>.Instance.GetCCIndex();
		
		szPatchServerURL = SingletonMonoBehaviour<GameModeMana>.Instance.GetPatchServerURL();
		szPatchServerPath = SingletonMonoBehaviour<GameModeMana>.Instance.GetPatchServerPath();
		
		
		// Only Android, the Windows editor and the Apple platforms listed below get a folder. On
		// any other platform szCommonPath stays empty, and the URL goes straight from the server
		// path to the file name.
		if (Application.platform == RuntimePlatform.Android)
		{
			// Driving range, quavevex, putting test and stroke exercise each have fixed content.
			// Every other mode, stroke play included, picks its folder by course index.
			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
			{
				szCommonPath = string.Format("/Android/DrivingRange");
			}
			else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
			{
				szCommonPath = string.Format("/Android/QuaveVex");
			}
			else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING)
			{
				szCommonPath = string.Format("/Android/PuttingTest");
			}
			else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE_EXERSICE)
			{
				szCommonPath = string.Format("/Android/ExerciseCC");
			}
			else
			{
				szCommonPath = string.Format("/Android/CC_{0:D3}", nCCIndex);
			}
		}
		else if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
			{
				szCommonPath = string.Format("/Windows/DrivingRange");
			}
			else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
			{
				szCommonPath = string.Format("/Windows/QuaveVex");
			}
			else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING)
			{
				szCommonPath = string.Format("/Windows/PuttingTest");
			}
			else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE_EXERSICE)
			{
				szCommonPath = string.Format("/Windows/ExerciseCC");
			}
			else
			{
				szCommonPath = string.Format("/Windows/CC_{0:D3}", nCCIndex);
			}
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.tvOS)
		{
			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
			{
				szCommonPath = string.Format("/iOS/DrivingRange");
			}
			else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
			{
				szCommonPath = string.Format("/iOS/QuaveVex");
			}
			else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING)
			{
				szCommonPath = string.Format("/iOS/PuttingTest");
			}
			else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE_EXERSICE)
			{
				szCommonPath = string.Format("/iOS/ExerciseCC");
			}
			else
			{
				szCommonPath = string.Format("/iOS/CC_{0:D3}", nCCIndex);
			}
		}
		
		
		// The file name is picked by mode alone, not by platform, so every platform folder holds
		// the same set of file names.
		string szFileName = string.Empty;
		
		if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
		{
			szFileName = string.Format("/terrain_DrivingRange.unity3d");
		}
		else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
		{
			szFileName = string.Format("/terrain_QuaveVex.unity3d");
		}
		else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING)
		{
			szFileName = string.Format("/terrain_PuttingTest.unity3d");
		}
		else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE_EXERSICE)
		{
			szFileName = string.Format("/terrain_exercise.unity3d");
		}
		else
		{
			szFileName = string.Format("/terrain_{0:D3}.unity3d", nCCIndex);
		}
		

		szBundleURL = string.Format("{0}{1}{2}{3}", szPatchServerURL, szPatchServerPath, szCommonPath, szFileName);
		
		

		return szBundleURL;
	}



	// Update is called once per frame
	void Update ()
	{
		// While exiting, this branch always returns, so no loading UI or completion check runs
		// during the three-second wait.
		if (m_bExitProcess == true)
		{
			// Three seconds after the error, per-game memory is released and the sensor
			// disconnected, the play state goes back to standby, graphics quality is restored, and
			// the main menu scene loads.
			if (Time.time - m_fExitProcessTime >= 3.0f)
			{
				DestroyMemory();

				SingletonMonoBehaviour<GameModeMana>.Instance.SetPlayGameState(GolfParameter.PLAYGAME_STATE.PGS_STANBY);
				
				SingletonMonoBehaviour<GraphicQuality>.Instance.ChangeOriginalQuality();
				
				SceneManager.LoadScene("MainMenu");
			}
			
			return;
		}


		// Each frame while loading, the loader's state text is copied to the load-state UI, and
		// the radial bar is shown only while downloading or loading assets.
		if (m_bLoadingAssetsBundle == true)
		{
			m_comComPointer.GetDataLoadFromCacheOrDownloadStateUI_Pointer().SetDataLoadState(m_comBundleLoader.GetLoadBundleStateString());


			if (m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD || m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC)
			{
				comRadialProgressBar.SetActive(true);

				if (m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_CACHE_OR_DOWNLOAD)
				{
					// Download and asset loading each get their own bar color and label, so the
					// player can tell the two phases apart. Colors are given as 0–255 channel
					// values divided by 255.
					comRadialProgressBar.GetComponent<ProgressBar>().SetProgressColor(new Color(255/255.0f, 6/255.0f, 197/255.0f, 255/255.0f));
					comRadialProgressBar.GetComponent<ProgressBar>().SetLoadingText("download");
				}
				else if (m_comBundleLoader.GetBundleStateValue() == BundleLoader.BUNDLE_STATE_VALUE.BSV_LOAD_ASSET_ASYNC)
				{
					comRadialProgressBar.GetComponent<ProgressBar>().SetProgressColor(new Color(255/255.0f, 217/255.0f, 6/255.0f, 255/255.0f));
					comRadialProgressBar.GetComponent<ProgressBar>().SetLoadingText("loading");
				}
				
				
				// The same download progress value feeds the bar in both phases.
				comRadialProgressBar.GetComponent<ProgressBar>().SetCurrentAmount(m_comBundleLoader.GetDownloadProgress());
			}
			else
			{
				comRadialProgressBar.SetActive(false);
			}


			// An error return code from either phase only arms the exit timer. The rest of this
			// frame still runs, but from the next frame the early return in the exit branch takes
			// over.
			if (m_comBundleLoader.GetBundleReturnCode() == BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_CACHE_OR_DOWNLOAD || m_comBundleLoader.GetBundleReturnCode() == BundleLoader.BUNDLE_RETRUN_CODE.BRC_ERROR_LOAD_ASSET_ASYNC)
			{
				m_bExitProcess = true;
				m_fExitProcessTime = Time.time;
			}

		
			// If Init fails, for example while InitTerrain returns false, the loading flag stays
			// set and Init is tried again on the next frame until it succeeds.
			if (m_comBundleLoader.IsCompleteBundleLoad() == true)
			{
                if (Init())
                {
					m_bLoadingAssetsBundle = false;
                }
			}
		}
		
		// After Init succeeds, a "Terrain" object is searched for each frame until one exists.
		// Only then does IsCompleteLoadAssetsBundle report true.
		if (m_bLoadingAssetsBundle == false)
		{
			if (m_bCompleteLoadAssetsBundle == false)
			{
				GameObject goCheck = GameObject.Find("Terrain");

                if (goCheck)
                {
                    m_bCompleteLoadAssetsBundle = true;
                }
			}

		}
	}
	
	
	/// <summary>
	/// Turns true only after the bundle has loaded, Init has succeeded and a "Terrain" object
	/// exists in the scene.
	/// </summary>
	public bool IsCompleteLoadAssetsBundle()
	{
		return m_bCompleteLoadAssetsBundle;
	}



	/// <summary>
	/// Gives other components the same subsystem pointer, so they work on the same game state as
	/// this controller.
	/// </summary>
	public ComponentPointer GetComPointer()
	{
		return m_comComPointer;
	}



    /// <summary>
    /// Prepares the terrain, then starts the game. Returns false without starting anything if
    /// InitTerrain fails, which makes Update try again next frame. It returns true after StartGame
    /// has run, even when the course-mismatch message below is shown.
    /// </summary>
    public bool Init()
    {
		// 화면 초기화 변수 설정
		bool bReturn = m_comComPointer.InitTerrain();

		if (bReturn == false)
		{
			return false;
		}


		// 게임 시작을 위한 초기화 작업
		StartGame();

		
		// In stroke play and stroke exercise, the course the manager loaded must match the course
		// index in CCEnv. If they differ, a stop message is shown whose only button runs the ready
		// UI's ProcessExitGame.
		if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE_EXERSICE || m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE)
		{
			if (m_comComPointer.GetCCManager_Pointer().GetCCIndex() != SingletonMonoBehaviour<CCEnv>.Instance.GetCCIndex())
			{
				// The message box is cloned from the GameModeMana template and parented under the
				// ready UI. Local position and scale are reset so it sits centered at normal size
				// whatever the parent transform is.
				GameObject _MessageBoxUI = (GameObject)Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
				
				MessageBox _MessageBoxUIScript = _MessageBoxUI.GetComponent<MessageBox>();
				
				if (_MessageBoxUIScript)
				{
					_MessageBoxUIScript.transform.SetParent(m_comComPointer.GetGame_ReadyUI_Pointer().transform);
					_MessageBoxUIScript.transform.localPosition = Vector3.zero;
					_MessageBoxUIScript.transform.localScale = Vector3.one;
					
					_MessageBoxUIScript.ShowMessageBox(MessageBox.ICON_TYPE.IT_STOP,
					                                   MessageBox.BUTTON_TYPE.BT_OK,
					                                   SingletonMonoBehaviour<StringTable>.Instance.GetString(165),								// 연습스윙 게임
					                                   string.Format("{0}\r\n{1}", SingletonMonoBehaviour<StringTable>.Instance.GetString(166), SingletonMonoBehaviour<StringTable>.Instance.GetString(167)),	// 코스에 맞춰 연습을 진행 할 수 없습니다. 코스에 맞춰 연습하려면 연습장을 나간 후 다시 시작해주시기 바랍니다.
					                                   SingletonMonoBehaviour<StringTable>.Instance.GetString(168),	// 연습장으로 나가기
					                                   string.Empty,
					                                   string.Empty,
					                                   m_comComPointer.GetGame_ReadyUI_Pointer().ProcessExitGame,
					                                   null,
					                                   null,
					                                   TextAnchor.MiddleCenter);
				}
			}
		}

		return true;
    }

	/// <summary>
	/// Releases the user data and disconnects the sensor. Update calls it before leaving for the
	/// main menu.
	/// </summary>
	public void DestroyMemory()
	{
		m_comComPointer.GetUser_Pointer().DestroyMemory();
		m_comComPointer.GetConnectSensorDlg_Pointer().DisconnectSensor();
	}




	/// <summary>
	/// Connects the sensor, copies every entered player into the user list, then starts the user,
	/// club, course manager and ready UI in that order. After that it rebuilds the score card and
	/// runs mode-specific item setup. Ends by setting the ball to the next-hole status.
	/// </summary>
	public void StartGame()
	{
		m_comComPointer.GetConnectSensorDlg_Pointer().ConnnectSensor();
		
		
		byte uiPlayerCounting;
		byte uiLoop;
		string szPlayerName = string.Empty;
		GolfParameter._TEE_BOX_TYPE eTee = GolfParameter._TEE_BOX_TYPE.TBT_WHITE;
		GolfParameter.HAND_INDEX eHand = GolfParameter.HAND_INDEX.HAND_RIGHT;
		GolfParameter.PLAYER_GRADE eClassType = GolfParameter.PLAYER_GRADE.PD_AMATEUR;
		bool bTTeeShot = false;
		bool bPassFlag = true;
		
		// The count and the index are bytes, and each pass reads one player's name, tee, hand,
		// grade, tee-shot flag and pass flag through ref arguments. The locals are reused from one
		// pass to the next, so each read overwrites the previous player's values.
		uiPlayerCounting = SingletonMonoBehaviour<InputPlayerMana>.Instance.GetPlayerCount();
		
		for (uiLoop = 0; uiLoop < uiPlayerCounting; uiLoop++)
		{
			SingletonMonoBehaviour<InputPlayerMana>.Instance.GetPlayerInfo(uiLoop, ref szPlayerName, ref eTee, ref eHand, ref eClassType, ref bTTeeShot, ref bPassFlag);
		
			
			// Each player is added with empty first two strings, zero, false and null for the
			// trailing arguments, so only the entered player info varies between players.
			m_comComPointer.GetUser_Pointer().AddPlayer(string.Empty,
			                                            string.Empty,
			                                            szPlayerName,
			                                            eTee,
			                                            eHand,
			                                            eClassType,
			                                            bTTeeShot,
			                                            bPassFlag,
			                                            0,
			                                            false,
			                                            null);
		}
		
		
		m_comComPointer.GetUser_Pointer().StartGame();
		m_comComPointer.GetGolfClub_Pointer().StartGame();

		m_comComPointer.GetCCManager_Pointer().StartGame();

		m_comComPointer.GetGame_ReadyUI_Pointer().StartGame();
		
		// The score card is cleared first, then filled with course and par info and then player
		// info, so no rows are left over from an earlier game.
		m_comComPointer.GetGame_ScoreCardUI_Pointer().ClearScoreCard();
		m_comComPointer.GetGame_ScoreCardUI_Pointer().SetCCAndBaseParInfo();
		m_comComPointer.GetGame_ScoreCardUI_Pointer().SetPlayerInfo();

		// 펀골프 일 경우에 시작 Hole에 맞게 변경
		if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
		{
			// Quavevex and stroke play set up ItemManager with opposite flags. Only stroke play
			// also sends a start-game packet carrying the course index. Other modes skip item
			// setup entirely.
			SingletonMonoBehaviour<ItemManager>.Instance.InitStartGameValue(true, true);
			
			m_comComPointer.GetQuaveVex_Play_Pointer().StartGame();
		}
		else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE)
		{
         	// Estimate G 기능 [1/2]
			SingletonMonoBehaviour<ItemManager>.Instance.InitStartGameValue(false, false);
			SingletonMonoBehaviour<ItemManager>.Instance.RequestStartGamePacket(0, m_comComPointer.GetCCManager_Pointer().GetCCIndex());
		}

		
		m_comComPointer.GetGame_PlayUI_Pointer().ShowScoreCardUI(false);
		
		
		// Runs last, after every subsystem has started, so the ball manager begins from a fully
		// prepared game.
		m_comComPointer.GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_NEXT_HOLE);
	}
	
	public void EndGame()
	{
		m_comComPointer.GetUser_Pointer().EndGame();
	}




	// BeforeHole에 대한부분!!
	public bool BeforeHole()
	{
		bool bIsBeforeHole = false;
		
		bIsBeforeHole = m_comComPointer.GetCCManager_Pointer().BeforeHole();
		
		
		if (!bIsBeforeHole)
		{
			return bIsBeforeHole;
		}
		
		
		// The pointer, user list and pole are all moved before NextPlayer, because NextPlayer
		// reads the new hole's positions and par.
		m_comComPointer.NextHole();
		
		m_comComPointer.GetUser_Pointer().NextHole();
		
		m_comComPointer.GetPole_Pointer().NextHole();

		bIsBeforeHole = NextPlayer();
		
		return bIsBeforeHole;
	}




	
	// NextHole 관한 부분!!
	public bool NextHole()
	{
		bool bIsNextHole = false;
		bIsNextHole = m_comComPointer.GetCCManager_Pointer().NextHole();
		
		
		if (!bIsNextHole)
		{
			return false;
		}
		
		
        m_comComPointer.NextHole();

		m_comComPointer.GetUser_Pointer().NextHole();
		
		m_comComPointer.GetPole_Pointer().NextHole();

        
		bIsNextHole = NextPlayer();
		
		return bIsNextHole;
	}
	
	/// <summary>
	/// The current hole is read before User.EndHole, so the score card records the hole that is
	/// ending. The concede line is removed at the end of every hole.
	/// </summary>
	public void EndHole()
	{
		byte uiCurHole;
		
		uiCurHole = m_comComPointer.GetCCManager_Pointer().GetCurHole();
		
		m_comComPointer.GetUser_Pointer().EndHole();

        m_comComPointer.GetGame_ScoreCardUI_Pointer().EndHole(uiCurHole);

		// 코스 매니저 시트 한개 종료시 컺시 제거
		m_comComPointer.GetConcede_Pointer().DestroyConcedeLine();
	}
	
	/// <summary>
	/// Sets up the current shooter again without moving to another player. It re-places the ball,
	/// recomputes the horizontal distance to the cup, re-picks the club, re-aims the pole and
	/// refreshes the UI. Returns false when there is no current shot player.
	/// </summary>
	public bool RefreshPlayer()
	{
		bool bReturn = false;
		short nIsLastPlayerPacket = 1;
		// This index is read before NextPlayer_QuaveVex runs, and it is the value compared with
		// NULL_PLAYER_INDEX below.
		byte uiCurPlayer = m_comComPointer.GetUser_Pointer().GetCurrentShotPlayerIndex();
		
            
		// The ball is first placed at the origin. After the player checks it is moved to the
		// player's stored position.
		m_comComPointer.GetBall_Mana_Pointer().SetupBall(new Vector3(0.0f, 0.0f, 0.0f));
		
      
		// The value 1 is used below to decide whether the quavevex window is shown.
		nIsLastPlayerPacket = m_comComPointer.GetUser_Pointer().NextPlayer_QuaveVex(true);
		
        if (uiCurPlayer == m_comComPointer.GetConstants_Pointer().NULL_PLAYER_INDEX)
		{
			bReturn = false;
		}
		else
		{
			m_comComPointer.GetGreenGrid_Pointer().DeleteGreenGrid();
			
			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING)
			{
				// In the putting test every shot is treated as from the green. In quavevex, main
				// type 1 applies the tee position and the green, and any other main type uses the
				// tee box.
				m_comComPointer.GetUser_Pointer().SetCurrentPlayerGround(GolfParameter._TerrainPosi.TP_GREEN);
			}
			// 펀골프에서 퍼팅 서브게임
			else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
			{
				m_comComPointer.GetConcede_Pointer().DestroyConcedeLine();
				
				m_comComPointer.GetQuaveVex_Putting_BullsEye_Circle_Pointer().DeleteBullsEyeCirlce();
				
				if (m_comComPointer.GetQuaveVexInfo_Pointer().GetCurPlayMainType() == 1)
				{
					m_comComPointer.GetQuaveVexInfo_Pointer().ApplyPlayerTeePosi();
					m_comComPointer.GetUser_Pointer().SetCurrentPlayerGround(GolfParameter._TerrainPosi.TP_GREEN);
				}
				else
				{
					m_comComPointer.GetUser_Pointer().SetCurrentPlayerGround(GolfParameter._TerrainPosi.TP_TEEBOX);
				}
			}
			
			m_comComPointer.GetFlag_Pointer().RecoveryFlagPosi();
			
			
			m_comComPointer.GetGame_PlayUI_Pointer().ShowReadyUI(true);
			m_comComPointer.GetGame_PlayUI_Pointer().ShowPlayUI(false);

			m_comComPointer.GetGame_ReadyUI_Pointer().ShowBallReadyUI(false);
			
			m_comComPointer.GetGame_ReadyUI_Pointer().NextPlayer();
			m_comComPointer.GetUser_Pointer().RefreshPlayerInfoToUI();
			
			m_comComPointer.GetGame_ReadyUI_Pointer().SetActivePlayerInfo(false);
			
			
			Vector3 vBallPosi = m_comComPointer.GetUser_Pointer().GetCurrentPlayerBallPosi();
			m_comComPointer.GetBall_Mana_Pointer().SetupBall(vBallPosi);

			SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("볼 위치 설정-1 : " + vBallPosi);
			
			float fToHoleDist;
			// Distance on the level: the cup position gets the ball's height, so slope has no
			// effect. Example: ball (0,1,0) and cup (30,1.5,40) give (30,1,40) − (0,1,0), a
			// distance of 50. The stored value is then read back and used from here on.
			Transform holecup_posi = m_comComPointer.GetHolecup_Pointer().GetHolecupPosi();
			Vector3 holecup_posi_to_ball_posi_xz_vector = holecup_posi.position;
			holecup_posi_to_ball_posi_xz_vector.y = vBallPosi.y;
			fToHoleDist = Vector3.Magnitude(holecup_posi_to_ball_posi_xz_vector - vBallPosi);
			m_comComPointer.GetUser_Pointer().SetCurrentPlayerToHoleDist(fToHoleDist);
			
			fToHoleDist = m_comComPointer.GetUser_Pointer().GetCurrentPlayerToHoleDist();
			ushort uToShotCnt = m_comComPointer.GetUser_Pointer().GetCurrentPlayerShotCount();
			bool bTShot = m_comComPointer.GetUser_Pointer().IsCurrentPlayerTShot();
			GolfParameter._TerrainPosi eCurTerrain = m_comComPointer.GetUser_Pointer().GetCurrentPlayerGround();
			GolfParameter._TEE_BOX_TYPE eCurTee = m_comComPointer.GetUser_Pointer().GetCurrentPlayerTeeBox();
			
			float fDecreaseValue;
			float fCCDist;
			// The terrain, distance and player level give a decrease factor. The club is chosen
			// for the distance grown by 1/(1−decrease). Example: 120 with decrease 0.2 gives 120 /
			// 0.8 = 150. With zero decrease the distance is used as it is.
			fDecreaseValue = m_comComPointer.GetGolfParameter_Pointer().GetDecrease(eCurTerrain, fToHoleDist, m_comComPointer.GetUser_Pointer().GetCurrentPlayerLevel());
			m_comComPointer.GetGame_ReadyUI_Pointer().SetDecreaseValue(fDecreaseValue);

			if (fDecreaseValue == 0.0f)
			{
				fCCDist = fToHoleDist;
			}
			else
			{
				fCCDist = fToHoleDist * (1.0f / (1.0f - fDecreaseValue));
			}

			// 첫번째 샷에서 클럽 추천 체크
			m_comComPointer.GetGolfClub_Pointer().AutoSelectCurClubIdx(eCurTee, fCCDist, uToShotCnt, eCurTerrain, bTShot, false);
			
			// The club chosen automatically is stored on the player, so the rest of the turn uses
			// the same club.
			GolfClub._CLUB_KIND eCurClub = m_comComPointer.GetGolfClub_Pointer().GetCurrentSelectClubType();
			m_comComPointer.GetUser_Pointer().SetCurrentPlayerClubType(eCurClub);
			
			//펀골프 토탈, 페어웨이
			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
			{
				if (m_comComPointer.GetQuaveVexInfo_Pointer().GetCurPlayMainType() == 1)
				{
					m_comComPointer.GetQuaveVexInfo_Pointer().ApplyPlayerTeePosi();
					
					Vector3 vHoleCupPosi = m_comComPointer.GetHolecup_Pointer().GetHolecupPosi().position;
				
					// 펀골프일 때 그린볼
					if (m_comComPointer.GetQuaveVexInfo_Pointer().GetCurPlaySubType() == 1)
					{
						m_comComPointer.GetConcede_Pointer().CreateConcedeLine(vHoleCupPosi);
					}
					// 펀골프 그린볼 서브게임일 때 과녁
					else if (m_comComPointer.GetQuaveVexInfo_Pointer().GetCurPlaySubType() == 2)
					{
						if (m_comComPointer.GetQuaveVex_Putting_BullsEye_Circle_Pointer())
						{
							m_comComPointer.GetQuaveVex_Putting_BullsEye_Circle_Pointer().RemakeBullsEyeCircle(vHoleCupPosi, fToHoleDist); 
						}
					}
				}
				else
				{
					m_comComPointer.GetUser_Pointer().SetCurrentPlayerGround(GolfParameter._TerrainPosi.TP_TEEBOX);
				}
			}
			
			
			// Aims the pole and shot direction, using the club chosen just above.
			SearchFitShotDirAndPolePosi();
			
			
			// 타격 준비 카메라로 카메라 변경
			m_comComPointer.GetGolfCamera_Pointer().SetCameraKind(GolfCamera.CAMERA_KIND.CAM_SHOT_READY, GolfClub._CLUB_KIND.WOOD1);
			
			
			// Pole 위치 설정
			GolfParameter._TerrainPosi ePosiType = m_comComPointer.GetUser_Pointer().GetCurrentPlayerGround();
			
			// The pole is hidden on the apron and the green and shown everywhere else. Quavevex
			// main type 2 hides it anyway.
			if (ePosiType == GolfParameter._TerrainPosi.TP_APRON || ePosiType == GolfParameter._TerrainPosi.TP_GREEN)
			{
				m_comComPointer.GetPole_Pointer().ShowPole(false);
			}
			else
			{
				m_comComPointer.GetPole_Pointer().ShowPole(true);
			}
			
			
			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
			{
				if (m_comComPointer.GetQuaveVexInfo_Pointer().GetCurPlayMainType() == 2)
				{
					m_comComPointer.GetPole_Pointer().ShowPole(false);
				}
			}
			
			
			//Tee 위치 설정
			if (bTShot == true)
			{
				// On a tee shot the tee mark is placed using the pole position set just above.
				m_comComPointer.GetTee_Pointer().SetTeeMarkPosition(m_comComPointer.GetPole_Pointer().GetPolePosi());
			}
			
			// Estimate G 기능 [2/2]
			byte uiCourseCurHole = m_comComPointer.GetCCManager_Pointer().GetCurHole();
			byte uiCurtBasePar = m_comComPointer.GetScoreCard_Pointer().GetBasePar(uiCourseCurHole);
			
			
			m_comComPointer.GetGame_PlayUI_Pointer().ShowGroundUI(true, eCurTerrain);
			m_comComPointer.GetGame_PlayUI_Pointer().ShowBallStopUI(false, string.Empty);
			
				if (ePosiType == GolfParameter._TerrainPosi.TP_APRON || ePosiType == GolfParameter._TerrainPosi.TP_GREEN)
				{
 					// The shot about to be played is numbered shot count + 1, and its difference
 					// from par picks the result text. Example: par 4 with 2 shots taken gives 3 −
 					// 4 = −1. The text is shown only on the apron or the green.
 					ScoreCard.SCORE_RESULT eResultText = m_comComPointer.GetScoreCard_Pointer().GetResultTextIndex(uiCourseCurHole, (uToShotCnt+1) - uiCurtBasePar);
					m_comComPointer.GetGame_PlayUI_Pointer().ShowForResultUI(true, eResultText);
				}
				else
				{
					m_comComPointer.GetGame_PlayUI_Pointer().ShowForResultUI(false, ScoreCard.SCORE_RESULT.SR_PAR);
				}	

				// 홀아웃 표시 방지
				m_comComPointer.GetGame_PlayUI_Pointer().ShowHoleOutResult(false, ScoreCard.SCORE_RESULT.SR_PAR);

			// 펀골프 UI
			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
			{
				// 펀골프 닉네임이 한번에 표시된 닉네임 개수보다 적을 경우 활성화 되도록 설정
				if (nIsLastPlayerPacket == 1)
				{
					m_comComPointer.GetQuaveVex_Play_Pointer().ShowWindow(true);
				}
			}	
				
			string szCourseName = m_comComPointer.GetCCManager_Pointer().GetCCName();
			float fTeeToHoleDist = m_comComPointer.GetShotPath_Pointer().GetTeeToHoleDist(eCurTee);
			
			m_comComPointer.GetGame_ReadyUI_Pointer().SetCCInfo(szCourseName, uiCourseCurHole, uiCurtBasePar, fTeeToHoleDist);
			
			// Outside the putting test, the green grid is prepared when the ball is within 30 of
			// the cup or on the apron or green. Otherwise the green height color is enabled only
			// if the player has it switched on and that component exists. The value 7.0 is passed
			// to both height-color calls.
			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() != GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING)
			{
				if (ePosiType == GolfParameter._TerrainPosi.TP_APRON || ePosiType == GolfParameter._TerrainPosi.TP_GREEN)
				{
					m_comComPointer.GetGame_ReadyUI_Pointer().ShowGreenHeightColorButton(true);
				}
				else
				{
					m_comComPointer.GetGame_ReadyUI_Pointer().ShowGreenHeightColorButton(false);
				}
				
				
				m_comComPointer.GetGame_ReadyUI_Pointer().ShowGreenHeightColor(7.0f);
				
				bool bShowGreenHeightColor = m_comComPointer.GetUser_Pointer().GetCurrentPlayerShowGreenHeightColor();
				if (fToHoleDist <= 30.0f || ePosiType == GolfParameter._TerrainPosi.TP_APRON || ePosiType == GolfParameter._TerrainPosi.TP_GREEN)
				{
					Transform holecup = m_comComPointer.GetHolecup_Pointer().GetHolecupPosi();
					
					m_comComPointer.GetGreenGrid_Pointer().ReadyMakeGreenGridBeforeNextPlayer(vBallPosi, holecup.position, m_comComPointer.GetUser_Pointer().GetCurrentPlayerShotDirection(), fToHoleDist);
				}
				else
				{
					if ( m_comComPointer.GetGreenColorHeight_Pointer() != null && bShowGreenHeightColor == true )
					{
						m_comComPointer.GetGreenColorHeight_Pointer().EnableGreen(true);
						m_comComPointer.GetGreenColorHeight_Pointer().ShowActive(false, 7.0f);
					}
				}
			}
			
			// 펀골프 다른 플레이어 정보 갱신
			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
			{
				m_comComPointer.GetQuaveVex_Play_Pointer().SetOtherPlayerInfo();
			}
			
			// The result is true only on this path. The address-ready sound and the touch-shot
			// reset come last, after all setup is done.
			bReturn = true;
			
			m_comComPointer.GetSoundMana_Pointer().OutputSound(SoundMana.SOUND_TYPE.SND_ADDRESS_READY);
			
			m_comTouchShotUI.InitTouchShotValue();
		}
		
		return bReturn;
	}
	
	
	/// <summary>
	/// Moves the turn to the next player and sets up their shot. In the driving range the driving
	/// range object picks the player and supplies the tee, pole, target distance and height; in
	/// other modes the user list picks the player. Returns false when the index is
	/// NULL_PLAYER_INDEX.
	/// </summary>
	public bool NextPlayer()
	{
		bool bReturn = false;
		
		
		m_comComPointer.GetGreenGrid_Pointer().DeleteGreenGrid();
		
		byte curPlayer;
		
		if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
		{
			curPlayer = m_comComPointer.GetDrivingRange_Pointer().NextPlayer();
			
			m_comComPointer.GetUser_Pointer().SetCurrentPlayerIndex(curPlayer);
		}
		else
		{
			curPlayer = m_comComPointer.GetUser_Pointer().NextPlayer();
			
			// Estimate G -- ( Stroke Play only )
			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() != GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE && 
			    m_comComPointer.GetGameModeMana_Pointer().GetGameMode() != GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX ) 
			{
				// The pass button is refreshed in every mode other than driving range and
				// quavevex.
				m_comComPointer.GetGame_ReadyUI_Pointer().RefreshPlayerPassButton();
			}			
		}
		
		

		
        if (curPlayer == m_comComPointer.GetConstants_Pointer().NULL_PLAYER_INDEX)
		{
			bReturn = false;
		}
		else
		{

			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING)
			{
				m_comComPointer.GetUser_Pointer().SetCurrentPlayerGround(GolfParameter._TerrainPosi.TP_GREEN);
			}
			// 드라이빙 
			else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
			{
				// The driving range writes the player's ground, ball position, shot direction,
				// pole position and distance, and target height straight onto the current player.
				// Pole distance and hole distance both get the target distance, and pole height
				// and hole height both get the target height.
				m_comComPointer.GetUser_Pointer().SetCurrentPlayerGround(m_comComPointer.GetDrivingRange_Pointer().GetCurrentGround());

				Vector3 vTeeBallPosi = Vector3.zero;
				Vector3 vPolePosi = Vector3.zero;
				
				m_comComPointer.GetDrivingRange_Pointer().GetTeePolePosi(ref vTeeBallPosi, ref vPolePosi);
				
				Vector3 vShotDir = m_comComPointer.GetDrivingRange_Pointer().GetShotDir();
				float fTargetDist = m_comComPointer.GetDrivingRange_Pointer().GetTargetDist();
				float fTargetHeight = m_comComPointer.GetDrivingRange_Pointer().GetTargetHeight();
				
				
				m_comComPointer.GetUser_Pointer().SetCurrentPlayerBallPosi(vTeeBallPosi);
				m_comComPointer.GetUser_Pointer().SetCurrentPlayerShotDirection(vShotDir);
				m_comComPointer.GetPole_Pointer().SetPolePosiDist(vPolePosi, fTargetDist);
				
				m_comComPointer.GetUser_Pointer().SetCurrentPlayerPoleDist(fTargetDist);
				m_comComPointer.GetUser_Pointer().SetCurrentPlayerToHoleDist(fTargetDist);
				
				m_comComPointer.GetUser_Pointer().SetCurrentPlayerPoleHeight(fTargetHeight);
				m_comComPointer.GetUser_Pointer().SetCurrentPlayerToHoleHeight(fTargetHeight);
			}
			// 펀골프에서 퍼팅 서브게임
			else if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX && m_comComPointer.GetQuaveVexInfo_Pointer().GetCurPlayMainType() == 1)
			{
				m_comComPointer.GetUser_Pointer().SetCurrentPlayerGround(GolfParameter._TerrainPosi.TP_GREEN);
			}
			m_comComPointer.GetFlag_Pointer().RecoveryFlagPosi();
			m_comComPointer.GetGame_PlayUI_Pointer().ShowReadyUI(true);
			m_comComPointer.GetGame_PlayUI_Pointer().ShowPlayUI(false);
			m_comComPointer.GetGame_ReadyUI_Pointer().ShowBallReadyUI(false);
			m_comComPointer.GetGame_ReadyUI_Pointer().NextPlayer();
			m_comComPointer.GetUser_Pointer().RefreshPlayerInfoToUI();
			m_comComPointer.GetGame_ReadyUI_Pointer().SetActivePlayerInfo(false);
			
			
			Vector3 vBallPosi = m_comComPointer.GetUser_Pointer().GetCurrentPlayerBallPosi();
			m_comComPointer.GetBall_Mana_Pointer().SetupBall(vBallPosi);

			SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("볼 위치 설정-2 : " + vBallPosi);
			
			// Unlike RefreshPlayer, this uses the stored distance to the hole without recomputing
			// it from positions.
			float fToHoleDist = m_comComPointer.GetUser_Pointer().GetCurrentPlayerToHoleDist();
			ushort uToShotCnt = m_comComPointer.GetUser_Pointer().GetCurrentPlayerShotCount();
			bool bTShot = m_comComPointer.GetUser_Pointer().IsCurrentPlayerTShot();
			
			// In the driving range the tee-shot flag comes from the sub-game instead of the
			// player: true only for the driver sub-game. It feeds club choice and tee-mark
			// placement below.
			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
			{
				if (m_comComPointer.GetDrivingRange_Pointer().GetDRSubGameMode() == DrivingRange._DR_SubGame_Type.DRST_Driver)
				{
					bTShot = true;
				}
				else
				{
					bTShot = false;
				}
			}
			
			GolfParameter._TerrainPosi eCurTerrain = m_comComPointer.GetUser_Pointer().GetCurrentPlayerGround();
			GolfParameter._TEE_BOX_TYPE eCurTee = m_comComPointer.GetUser_Pointer().GetCurrentPlayerTeeBox();
			
			float fDecreaseValue;
			float fCCDist;
			fDecreaseValue = m_comComPointer.GetGolfParameter_Pointer().GetDecrease(eCurTerrain, fToHoleDist, m_comComPointer.GetUser_Pointer().GetCurrentPlayerLevel());
			m_comComPointer.GetGame_ReadyUI_Pointer().SetDecreaseValue(fDecreaseValue);

			if (fDecreaseValue == 0.0f)
			{
				fCCDist = fToHoleDist;
			}
			else
			{
				fCCDist = fToHoleDist * (1.0f / (1.0f - fDecreaseValue));
			}

			// 첫번째 샷에서 클럽 추천 체크
			m_comComPointer.GetGolfClub_Pointer().AutoSelectCurClubIdx(eCurTee, fCCDist, uToShotCnt, eCurTerrain, bTShot, false);
			
			GolfClub._CLUB_KIND eCurClub = m_comComPointer.GetGolfClub_Pointer().GetCurrentSelectClubType();
			m_comComPointer.GetUser_Pointer().SetCurrentPlayerClubType(eCurClub);
				
			// The driving range keeps the pole it set above and only works out the pole height.
			// Other modes search for a new pole position and shot direction.
			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() != GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
			{
				SearchFitShotDirAndPolePosi();
			}
			else
			{
				Vector3 vPolePosi = m_comComPointer.GetPole_Pointer().GetPolePosi();
				Vector3 vNewBallPosi = m_comComPointer.GetUser_Pointer().GetCurrentPlayerBallPosi();
				ComputeShotPosiToHoleHeight(vPolePosi, vNewBallPosi);
			}
			
			// 타격 준비 카메라로 카메라 변경
			m_comComPointer.GetGolfCamera_Pointer().SetCameraKind(GolfCamera.CAMERA_KIND.CAM_SHOT_READY, GolfClub._CLUB_KIND.WOOD1);
			
			// Pole 위치 설정
			GolfParameter._TerrainPosi ePosiType = m_comComPointer.GetUser_Pointer().GetCurrentPlayerGround();
			
			if (ePosiType == GolfParameter._TerrainPosi.TP_APRON || ePosiType == GolfParameter._TerrainPosi.TP_GREEN)
			{
				m_comComPointer.GetPole_Pointer().ShowPole(false);
			}
			else
			{
				m_comComPointer.GetPole_Pointer().ShowPole(true);
			}
			
			
			//Tee 위치 설정
			if (bTShot == true)
			{
				m_comComPointer.GetTee_Pointer().SetTeeMarkPosition(m_comComPointer.GetPole_Pointer().GetPolePosi());
			}
			
			// Estimate G 기능 [2/2]
			byte uiCourseCurHole = m_comComPointer.GetCCManager_Pointer().GetCurHole();
			byte uiCurtBasePar = m_comComPointer.GetScoreCard_Pointer().GetBasePar(uiCourseCurHole);
			
			
			m_comComPointer.GetGame_PlayUI_Pointer().ShowGroundUI(true, eCurTerrain);
			m_comComPointer.GetGame_PlayUI_Pointer().ShowBallStopUI(false, string.Empty);
			
				if (ePosiType == GolfParameter._TerrainPosi.TP_APRON || ePosiType == GolfParameter._TerrainPosi.TP_GREEN)
				{
 					ScoreCard.SCORE_RESULT eResultText = m_comComPointer.GetScoreCard_Pointer().GetResultTextIndex(uiCourseCurHole, (uToShotCnt+1) - uiCurtBasePar);
					m_comComPointer.GetGame_PlayUI_Pointer().ShowForResultUI(true, eResultText);
				}
				else
				{
					m_comComPointer.GetGame_PlayUI_Pointer().ShowForResultUI(false, ScoreCard.SCORE_RESULT.SR_PAR);
				}		
				
				// 홀아웃 표시 방지
				m_comComPointer.GetGame_PlayUI_Pointer().ShowHoleOutResult(false, ScoreCard.SCORE_RESULT.SR_PAR);

			// 펀골프 UI
			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
			{
				// Unlike RefreshPlayer, the quavevex window is always shown here, with no packet
				// check.
				m_comComPointer.GetQuaveVex_Play_Pointer().ShowWindow(true);
			}		

			
			string szCourseName = m_comComPointer.GetCCManager_Pointer().GetCCName();
			float fTeeToHoleDist = m_comComPointer.GetShotPath_Pointer().GetTeeToHoleDist(eCurTee);
			
			m_comComPointer.GetGame_ReadyUI_Pointer().SetCCInfo(szCourseName, uiCourseCurHole, uiCurtBasePar, fTeeToHoleDist);
			
			
			if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() != GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING)
			{
				if (ePosiType == GolfParameter._TerrainPosi.TP_APRON || ePosiType == GolfParameter._TerrainPosi.TP_GREEN)
				{
					m_comComPointer.GetGame_ReadyUI_Pointer().ShowGreenHeightColorButton(true);
				}
				else
				{
					m_comComPointer.GetGame_ReadyUI_Pointer().ShowGreenHeightColorButton(false);
				}
				
				
				m_comComPointer.GetGame_ReadyUI_Pointer().ShowGreenHeightColor(7.0f);
				
				bool bShowGreenHeightColor = m_comComPointer.GetUser_Pointer().GetCurrentPlayerShowGreenHeightColor();
				if (fToHoleDist <= 30.0f || ePosiType == GolfParameter._TerrainPosi.TP_APRON || ePosiType == GolfParameter._TerrainPosi.TP_GREEN)
				{
					Transform holecup = m_comComPointer.GetHolecup_Pointer().GetHolecupPosi();
					
					m_comComPointer.GetGreenGrid_Pointer().ReadyMakeGreenGridBeforeNextPlayer(vBallPosi, holecup.position, m_comComPointer.GetUser_Pointer().GetCurrentPlayerShotDirection(), fToHoleDist);
				}
				else
				{
					if ( m_comComPointer.GetGreenColorHeight_Pointer() != null && bShowGreenHeightColor == true )
					{
						m_comComPointer.GetGreenColorHeight_Pointer().EnableGreen(true);
						m_comComPointer.GetGreenColorHeight_Pointer().ShowActive(false, 7.0f);
					}
				}
			}
			
			bReturn = true;
			
			// With a minimap, it receives the current ball, pole and cup positions, the shot
			// direction, wind direction and wind power, and the ball position of every player
			// indexed 0 to count − 1. The list is local and cleared after it is handed over.
			if ( m_comComPointer.GetMinimap_Pointer() != null )
			{
				Vector3 vPlayerBallPosi = m_comComPointer.GetUser_Pointer().GetCurrentPlayerBallPosi();
				Vector3 vPlayerPolePosi;
				Vector3 vHolePosi = m_comComPointer.GetHolecup_Pointer().GetHolecupPosi().position;

				vPlayerPolePosi = m_comComPointer.GetPole_Pointer().GetPolePosi();
				
				m_comComPointer.GetMinimap_Pointer().SetBallPoleHolePosi(vPlayerBallPosi, vPlayerPolePosi, vHolePosi);

				Vector3 vShotDir = m_comComPointer.GetUser_Pointer().GetCurrentPlayerShotDirection();
				Vector3 vWindDir = m_comComPointer.GetWindMana_Pointer().GetWindDirection();
				
				float fPower = m_comComPointer.GetWindMana_Pointer().GetWindPower();
				
				m_comComPointer.GetMinimap_Pointer().SetWindInfo(vShotDir, vWindDir, fPower);

				// 새위치 셋업
				List<Vector3> listPlayerBallPosi = new List<Vector3>();
				for(byte ubCount=0;ubCount < m_comComPointer.GetUser_Pointer().GetPlayerCount();++ubCount)
				{					
					byte ubPlayerIndex = ubCount;
					listPlayerBallPosi.Add(m_comComPointer.GetUser_Pointer().GetPlayerBallPosi(ubPlayerIndex));
				}
				m_comComPointer.GetMinimap_Pointer().SetPlayerBallPosi(listPlayerBallPosi);
				listPlayerBallPosi.Clear();
			}

			// The concede line shows only when the course setting allows it and the current player
			// has it turned on. If the course disallows it, the player setting is never read.
			bool bCCUseConcedeLine = true;
			bCCUseConcedeLine = m_comComPointer.GetCCManager_Pointer().CCEnv_IsUseConcede();
			if(bCCUseConcedeLine)
			{
				bCCUseConcedeLine = m_comComPointer.GetUser_Pointer().GetCurrentPlayerShowConcedeLine();
			}
			m_comComPointer.GetConcede_Pointer().ShowConcedeLine(bCCUseConcedeLine);
			
			m_comComPointer.GetGame_ReadyUI_Pointer().ShowMulliganUI();
			
			m_comComPointer.GetSoundMana_Pointer().OutputSound(SoundMana.SOUND_TYPE.SND_ADDRESS_READY);
			
			m_comTouchShotUI.InitTouchShotValue();
		}
		
		return bReturn;
	}
	/// <summary>
	/// Places the pole for the current player. It lifts the cup target when a ray confirms the cup,
	/// picks the club distance, sets the pole on the hole or along the shot path, snaps it to the
	/// cup top when it lands in the cup, then stores the shot direction, pole distance and pole
	/// height.
	/// </summary>
	public void SearchFitShotDirAndPolePosi()
	{
		float fTempY;
		Vector3 vBallPosi = new Vector3();
		Vector3 vTempHolePosi = new Vector3();
		Vector3 vPolePosi = new Vector3();
		Vector3 vShotDir = new Vector3();
		GolfClub.CLUB_INFO currentClubInfo = new GolfClub.CLUB_INFO();
		GolfParameter._TEE_BOX_TYPE eTeeIdx;

		byte uiCourseCurHole = m_comComPointer.GetCCManager_Pointer().GetCurHole();
		byte uiCurtBasePar = m_comComPointer.GetScoreCard_Pointer().GetBasePar(uiCourseCurHole);

		vBallPosi = m_comComPointer.GetUser_Pointer().GetCurrentPlayerBallPosi();
		
			eTeeIdx = m_comComPointer.GetUser_Pointer().GetCurrentPlayerTeeBox();
		
		float fDist_Tee2ShotPosi;
		float fToHoleDist = m_comComPointer.GetUser_Pointer().GetCurrentPlayerToHoleDist();

		Transform holecup_posi = m_comComPointer.GetHolecup_Pointer().GetHolecupPosi();
		
		vTempHolePosi = holecup_posi.position;

		// Holed 확인 (13.03.04 성능 최적화 과제)
		RaycastHit hitInfo;
		Vector3 holePosi = vTempHolePosi;
		// The ray starts half a cup height above the cup position, so it can hit the cup collider
		// from above.
		holePosi.y += m_comComPointer.GetConstants_Pointer().m_HoleCupHeight * 0.5f;


		// Hole OUt 확인
		// Estimate G 기능 [1/2]
		int maskLayer = 1 << LayerMask.NameToLayer( "Ball" ) | 1 << LayerMask.NameToLayer( "Flag" ) | 1 << LayerMask.NameToLayer( "Pole" );
		maskLayer = ~maskLayer;
		
			// If the first hit under the cup is tagged Holecup, the target height becomes the
			// cup's y plus one full cup height. Any other hit leaves the target at the cup's own
			// y, logs the hit, and moves the debug spheres, if they exist, to the cup target and
			// the ball. With no hit at all the y is left as the raw cup position.
			if (Physics.Raycast(holePosi, Vector3.down, out hitInfo, Mathf.Infinity, maskLayer))
			{
				if (hitInfo.collider.tag == "Holecup")
				{
					Transform holecup = m_comComPointer.GetHolecup_Pointer().GetHolecupPosi();
					
					vTempHolePosi.y = holecup.position.y + m_comComPointer.GetConstants_Pointer().m_HoleCupHeight;
				}
				else
				{
					SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀 컵위치 아님] - 1 : " + hitInfo.collider.tag);
					SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀 컵위치 아님] - 1 : " + hitInfo.point);
					SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀 컵위치 아님] - 2 : " + vTempHolePosi);
					
					Transform holecup = m_comComPointer.GetHolecup_Pointer().GetHolecupPosi();
					vTempHolePosi.y = holecup.position.y;
					
					GameObject goHolecupPosi = GameObject.Find("HolecupPosi_Sphere");
					if (goHolecupPosi)
					{
						goHolecupPosi.transform.position = vTempHolePosi;
					}
					
					GameObject goBallPosi = GameObject.Find("BallPosi_Sphere");
					if (goBallPosi)
					{
						goBallPosi.transform.position = vBallPosi;
					}
				}
			}


		// The club distance comes from the player's own list when they use club distances and the
		// selected index is within it. Otherwise it comes from the club info for the player's tee
		// box.
		currentClubInfo = m_comComPointer.GetGolfClub_Pointer().GetCurrentSelectClubInfo();
		
		float fCurClubDist;
		// 타수별 클럽 거리 계산으로 변경하면서 변경
		// 타수별 거리 설정 기능 추가로 클럽 거리 로직 수정
		if (m_comComPointer.GetUser_Pointer().IsCurrentPlayerUseClubDist())
		{
			// The list is filled with 14 default distances and passed by ref, so the player's
			// settings can replace them before the selected club index is looked up. The same
			// defaults appear in the Vector3 overload below.
			List<float> listUserDistList = new List<float>();
			listUserDistList.Add(205.0f);
			listUserDistList.Add(190.0f);
			listUserDistList.Add(160.0f);
			listUserDistList.Add(150.0f);
			listUserDistList.Add(180.0f);
			listUserDistList.Add(170.0f);
			listUserDistList.Add(160.0f);
			listUserDistList.Add(150.0f);
			listUserDistList.Add(140.0f);
			listUserDistList.Add(130.0f);
			listUserDistList.Add(120.0f);
			listUserDistList.Add(110.0f);
			listUserDistList.Add(60.0f);
			listUserDistList.Add(30.0f);
			
			m_comComPointer.GetUser_Pointer().GetCurrentPlayerUseClubDistList(ref listUserDistList);
			
			sbyte n_select_club_idx = m_comComPointer.GetGolfClub_Pointer().GetCurrentSelectClubIndex();
			// A negative index or one past the end of the list falls back to the club's per-tee
			// distance instead of indexing the list.
			if (n_select_club_idx < 0 || n_select_club_idx >= listUserDistList.Count)
			{
				fCurClubDist = currentClubInfo.fDist[(byte)eTeeIdx];
			}
			else
			{
				fCurClubDist = listUserDistList[n_select_club_idx];
			}
			listUserDistList.Clear();
		}
		else
		{
			fCurClubDist = currentClubInfo.fDist[(byte)eTeeIdx];
		}

		// In putting test, driving range and quavevex modes, and on par-3 holes, the pole always
		// goes on the hole itself and the pole distance equals the distance to the hole.
		if (m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING || m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE || m_comComPointer.GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
		{
			vPolePosi = vTempHolePosi;
			fDist_Tee2ShotPosi = fToHoleDist;
		}
		else if (uiCurtBasePar == 3)
		{
			vPolePosi = vTempHolePosi;
			fDist_Tee2ShotPosi = fToHoleDist;
		}
		else {
			// On longer holes in other modes, the pole goes along the shot path at the club
			// distance, at least 50. A club of 40 still aims 50 ahead.
			if (fCurClubDist <= 50.0f)
			{
				m_comComPointer.GetShotPath_Pointer().GetShotPosi(vBallPosi, 50.0f, ref vPolePosi);
			}
			else
			{
				m_comComPointer.GetShotPath_Pointer().GetShotPosi(vBallPosi, fCurClubDist, ref vPolePosi);
			}

			// The pole's height is set aside while the distance is measured on the ball's level,
			// then put back. So slope does not lengthen the distance.
			fTempY = vPolePosi.y;

			vPolePosi.y = vBallPosi.y;
			
			fDist_Tee2ShotPosi = Vector3.Magnitude(vBallPosi - vPolePosi);
			
			vPolePosi.y = fTempY;

			// A pole beyond the cup is pulled back onto it. Example: club distance 200 with the
			// hole 150 away puts the pole on the cup at distance 150.
			if (fDist_Tee2ShotPosi > fToHoleDist)
			{
				fDist_Tee2ShotPosi = fToHoleDist;
				vPolePosi = vTempHolePosi;
			}
		}

		
		// The detect position and the pole position are set to the same point and distance.
		m_comComPointer.GetPole_Pointer().SetDetectPosi(vPolePosi, fDist_Tee2ShotPosi);
		
		m_comComPointer.GetPole_Pointer().SetPolePosiDist(vPolePosi, fDist_Tee2ShotPosi);



		
		// Holed 확인 (13.03.04 성능 최적화 과제)
		if (Physics.Raycast(vPolePosi, Vector3.down, out hitInfo, Mathf.Infinity, maskLayer))
		{
			
			// When the pole point lies over the cup, its y is raised to the cup top. Any other hit
			// only logs and moves the debug spheres, leaving the pole height as it was.
			if (hitInfo.collider.tag == "Holecup")
			{
				Vector3 vTempTopHolePosi = m_comComPointer.GetHolecup_Pointer().GetHolecupTopPosi();
				
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀컵위치-1] H : " 
				                                                       + string.Format("{0:F4}", vTempTopHolePosi.x) + "   " + string.Format("{0:F4}", vTempTopHolePosi.y)  + "   " + string.Format("{0:F4}", vTempTopHolePosi.z));
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀컵위치-1] B : " 
				                                                       + string.Format("{0:F4}", vBallPosi.x) + "   " + string.Format("{0:F4}", vBallPosi.y) + "   " + string.Format("{0:F4}", vBallPosi.z));
				
				GameObject goHolecupPosi = GameObject.Find("HolecupPosi_Sphere");
				if (goHolecupPosi)
				{
					goHolecupPosi.transform.position = vTempTopHolePosi;
				}
				
				GameObject goBallPosi = GameObject.Find("BallPosi_Sphere");
				if (goBallPosi)
				{
					goBallPosi.transform.position = vBallPosi;
				}
				
				vPolePosi.y = vTempTopHolePosi.y;
			}
			else
			{
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀 컵위치 아님] - 2 : " + hitInfo.collider.tag);
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀 컵위치 아님] - 2 : " + hitInfo.point);
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀 컵위치 아님] - 2 : " + vPolePosi);
				
				Vector3 vTempTopHolePosi = m_comComPointer.GetHolecup_Pointer().GetHolecupTopPosi();
				
				GameObject goHolecupPosi = GameObject.Find("HolecupPosi_Sphere");
				if (goHolecupPosi)
				{
					goHolecupPosi.transform.position = vTempTopHolePosi;
				}
				
				GameObject goBallPosi = GameObject.Find("BallPosi_Sphere");
				if (goBallPosi)
				{
					goBallPosi.transform.position = vBallPosi;
				}
			}
			
		}

		// The direction runs from the ball to the final pole point in 3D, so a pole higher or
		// lower than the ball tilts it up or down.
		vShotDir = Vector3.Normalize(vPolePosi - vBallPosi);
		m_comComPointer.GetUser_Pointer().SetCurrentPlayerShotDirection(vShotDir);
		
		
		m_comComPointer.GetUser_Pointer().SetCurrentPlayerPoleDist(fDist_Tee2ShotPosi);
		// Vector3 is a struct, so the pole point is passed as a copy, and any snapping done inside
		// ComputeShotPosiToHoleHeight does not change vPolePosi here.
		ComputeShotPosiToHoleHeight(vPolePosi, vBallPosi);
	}
	
	/// <summary>
	/// Stores the current player's pole height as the target's y minus the ball's y, after raising
	/// the target to the cup top when the ray below it hits the cup. Example: target y 12.5 and
	/// ball y 10 give 2.5.
	/// </summary>
	public void ComputeShotPosiToHoleHeight(Vector3 vShotPosi, Vector3 vBallPosi)
	{
		// Hole_Cup Height 계산
		RaycastHit hitInfo;

		// Estimate G 기능 [1/2]
		int maskLayer = 1 << LayerMask.NameToLayer( "Ball" ) | 1 << LayerMask.NameToLayer( "Flag" ) | 1 << LayerMask.NameToLayer( "Pole" );
		maskLayer = ~maskLayer;

		// The ray goes straight down from the target point, with Ball, Flag and Pole masked out,
		// so the first collider under the target decides whether it counts as the cup.
		if (Physics.Raycast(vShotPosi, Vector3.down, out hitInfo, Mathf.Infinity, maskLayer))
		{
			if (hitInfo.collider.tag == "Holecup")
			{
				Vector3 vTempTopShotPosi = m_comComPointer.GetHolecup_Pointer().GetHolecupTopPosi();
				
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀컵위치-1] H : " 
				                                                       + string.Format("{0:F4}", vTempTopShotPosi.x) + "   " + string.Format("{0:F4}", vTempTopShotPosi.y)  + "   " + string.Format("{0:F4}", vTempTopShotPosi.z));
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀컵위치-1] B : " 
				                                                       + string.Format("{0:F4}", vBallPosi.x) + "   " + string.Format("{0:F4}", vBallPosi.y) + "   " + string.Format("{0:F4}", vBallPosi.z));
				
				GameObject goHolecupPosi = GameObject.Find("HolecupPosi_Sphere");
				if (goHolecupPosi)
				{
					goHolecupPosi.transform.position = vTempTopShotPosi;
				}
				
				GameObject goBallPosi = GameObject.Find("BallPosi_Sphere");
				if (goBallPosi)
				{
					goBallPosi.transform.position = vBallPosi;
				}
				
				vShotPosi.y = vTempTopShotPosi.y;
				
			}
			else
			{
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀 컵위치 아님] - 2 : " + hitInfo.collider.tag);
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀 컵위치 아님] - 2 : " + hitInfo.point);
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀 컵위치 아님] - 2 : " + vShotPosi);
				
				Vector3 vTempTopHolePosi = m_comComPointer.GetHolecup_Pointer().GetHolecupTopPosi();
				
				GameObject goHolecupPosi = GameObject.Find("HolecupPosi_Sphere");
				if (goHolecupPosi)
				{
					goHolecupPosi.transform.position = vTempTopHolePosi;
				}
				
				GameObject goBallPosi = GameObject.Find("BallPosi_Sphere");
				if (goBallPosi)
				{
					goBallPosi.transform.position = vBallPosi;
				}
			}
		}
		
		
		// Only the height is stored. The shot direction is left as it is on the player.
		Vector3 vCurrentPlayerShotDirection = Vector3.Normalize(vShotPosi - vBallPosi);
		
		m_comComPointer.GetUser_Pointer().SetCurrentPlayerPoleHeight(vShotPosi.y - vBallPosi.y);
	}


	/// <summary>
	/// Aims with the given club's per-tee distance. It ignores the player's distance list, game
	/// mode and par, and always aims along the shot path. The shot direction comes from the
	/// player's stored to-hole direction, not from the pole.
	/// </summary>
	public void SearchFitShotDirAndPolePosi(GolfClub.CLUB_INFO clubInfo)
	{
		Vector3 vBallPosi = new Vector3();
		Vector3 vTempHolePosi = new Vector3();
		Vector3 vPolePosi = new Vector3();
		Vector3 vShotDir = new Vector3();
		
		float defClubCurDist, defDist_Tee2ShotPosi;
		GolfParameter._TEE_BOX_TYPE eTeeIdx;

		vBallPosi = m_comComPointer.GetUser_Pointer().GetCurrentPlayerBallPosi();
		eTeeIdx = m_comComPointer.GetUser_Pointer().GetCurrentPlayerTeeBox();

		float fTempShotY;
		float fToHoleDist = m_comComPointer.GetUser_Pointer().GetCurrentPlayerToHoleDist();
		Vector3 vToHoleDir = m_comComPointer.GetUser_Pointer().GetCurrentPlayerToHoleDirection();


		Transform holecup_posi = m_comComPointer.GetHolecup_Pointer().GetHolecupPosi();

		vTempHolePosi = holecup_posi.position;

		// Hold 확인 (13.03.04 성능 최적화 과제)
		RaycastHit hitInfo;
		Vector3 holePosi = vTempHolePosi;

		int maskLayer = 1 << LayerMask.NameToLayer( "Ball" ) | 1 << LayerMask.NameToLayer( "Flag" ) | 1 << LayerMask.NameToLayer( "Pole" );
		maskLayer = ~maskLayer;

		// Estimate G 기능 [1/2]
		if (Physics.Raycast(holePosi, Vector3.down, out hitInfo, Mathf.Infinity, maskLayer))
		{
			// Here the target is lifted only on a confirmed cup hit, and nothing is logged for
			// other hits.
			if (hitInfo.collider.tag == "Holecup")
			{
				Transform holecup = m_comComPointer.GetHolecup_Pointer().GetHolecupPosi();
				
				vTempHolePosi.y = holecup.position.y + m_comComPointer.GetConstants_Pointer().m_HoleCupHeight;
			}
		}
		
		
		defClubCurDist = clubInfo.fDist[(byte)eTeeIdx];
		
		// The same 50 minimum applies: shorter clubs are aimed 50 along the path.
		if (defClubCurDist <= 50.0f)
		{
			m_comComPointer.GetShotPath_Pointer().GetShotPosi(vBallPosi, 50.0f, ref vPolePosi);
		}
		else
		{
			m_comComPointer.GetShotPath_Pointer().GetShotPosi(vBallPosi, defClubCurDist, ref vPolePosi);
		}


		// Holed 확인 (13.03.04 성능 최적화 과제)
		// Estimate G 기능 [1/2]
		if (Physics.Raycast(vPolePosi, Vector3.down, out hitInfo, Mathf.Infinity, maskLayer))
		{
			if (hitInfo.collider.tag == "Holecup")
			{
				Vector3 vTempHolePosi1 = m_comComPointer.GetHolecup_Pointer().GetHolecupTopPosi();
				
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀컵위치-2] H : " 
				                                                       + string.Format("{0:F4}", vTempHolePosi1.x) + "   " + string.Format("{0:F4}", vTempHolePosi1.y)  + "   " + string.Format("{0:F4}", vTempHolePosi1.z));
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[홀컵위치-2] B : " 
				                                                       + string.Format("{0:F4}", vBallPosi.x) + "   " + string.Format("{0:F4}", vBallPosi.y) + "   " + string.Format("{0:F4}", vBallPosi.z));
				
				GameObject goHolecupPosi = GameObject.Find("HolecupPosi_Sphere");
				if (goHolecupPosi)
				{
					goHolecupPosi.transform.position = vTempHolePosi1;
				}
				
				GameObject goBallPosi = GameObject.Find("BallPosi_Sphere");
				if (goBallPosi)
				{
					goBallPosi.transform.position = vBallPosi;
				}
				
				vPolePosi.y = vTempHolePosi1.y;
			}
		}
		
		
		// The pole distance and height are stored after the distance clamp below, so they belong
		// to the final pole point.
		fTempShotY = vPolePosi.y;
		// Distance is measured on the ball's level, and the pole's own height is put back
		// afterwards.
		vPolePosi.y = vBallPosi.y;

		defDist_Tee2ShotPosi = Vector3.Magnitude(vBallPosi - vPolePosi);
		
		vShotDir = vToHoleDir;
		
		m_comComPointer.GetUser_Pointer().SetCurrentPlayerShotDirection(vShotDir);

		vPolePosi.y = fTempShotY;

		// Past the hole distance, the pole snaps to the cup target and the distance becomes the
		// hole distance.
		if (defDist_Tee2ShotPosi > fToHoleDist)
		{
			defDist_Tee2ShotPosi = fToHoleDist;
			vPolePosi = vTempHolePosi;
		}

		m_comComPointer.GetUser_Pointer().SetCurrentPlayerPoleDist(defDist_Tee2ShotPosi);
		m_comComPointer.GetUser_Pointer().SetCurrentPlayerPoleHeight(vPolePosi.y - vBallPosi.y);

		m_comComPointer.GetPole_Pointer().SetDetectPosi(vPolePosi, defDist_Tee2ShotPosi);
		m_comComPointer.GetPole_Pointer().SetPolePosiDist(vPolePosi, defDist_Tee2ShotPosi);
	}
	
	/// <summary>
	/// Returns where the current club would land from the given ball position along the shot path,
	/// with y set to the ball's height. The club distance is chosen the same way as in the
	/// parameterless overload, using the given tee. The hole position, hole direction and hole
	/// distance arguments are not read, and nothing is stored on the player or the pole.
	/// </summary>
	public Vector3 SearchFitShotDirAndPolePosi(Vector3 vBallPosi, GolfParameter._TEE_BOX_TYPE nTeeIdx, Vector3 vHolePosi, Vector3 vHoleDir, float fToHoleDist)
	{
		Vector3 vShotPos = new Vector3();
		
		GolfClub.CLUB_INFO currentClubInfo = m_comComPointer.GetGolfClub_Pointer().GetCurrentSelectClubInfo();

		float defClubCurDist;
		// 타수별 클럽 거리 계산으로 변경하면서 변경
		// 타수별 거리 설정 기능 추가로 클럽 거리 로직 수정
		if (m_comComPointer.GetUser_Pointer().IsCurrentPlayerUseClubDist())
		{
			List<float> listUserDistList = new List<float>();
			listUserDistList.Add(205.0f);
			listUserDistList.Add(190.0f);
			listUserDistList.Add(160.0f);
			listUserDistList.Add(150.0f);
			listUserDistList.Add(180.0f);
			listUserDistList.Add(170.0f);
			listUserDistList.Add(160.0f);
			listUserDistList.Add(150.0f);
			listUserDistList.Add(140.0f);
			listUserDistList.Add(130.0f);
			listUserDistList.Add(120.0f);
			listUserDistList.Add(110.0f);
			listUserDistList.Add(60.0f);
			listUserDistList.Add(30.0f);
			
			m_comComPointer.GetUser_Pointer().GetCurrentPlayerUseClubDistList(ref listUserDistList);
			
			sbyte n_select_club_idx = m_comComPointer.GetGolfClub_Pointer().GetCurrentSelectClubIndex();
			if (n_select_club_idx < 0 || n_select_club_idx >= listUserDistList.Count)
			{
				defClubCurDist = currentClubInfo.fDist[(byte)nTeeIdx];
			}
			else
			{
				defClubCurDist = listUserDistList[n_select_club_idx];
			}
			listUserDistList.Clear();
		}
		else
		{
			defClubCurDist = currentClubInfo.fDist[(byte)nTeeIdx];
		}

		m_comComPointer.GetShotPath_Pointer().GetShotPosi(vBallPosi, defClubCurDist, ref vShotPos);
		// The returned point is flattened to the ball's level, so callers get a point on the same
		// height as the ball.
		vShotPos.y = vBallPosi.y;
		
		return vShotPos;
	}

	// 메인 캔버스 보여줍니다.
	public void ShowMainCanvas()
	{
		// Only objects that are assigned are switched, so a missing camera or canvas does not stop
		// the others from changing.
		if (MainCamera)
		{
			MainCamera.SetActive(true);
		}
		
		if (CanvasTropyCamera)
		{
			CanvasTropyCamera.SetActive(false);
		}
		
		if (Canvas)
		{
			Canvas.SetActive(true);
		}
		
		if (CanvasTrophy)
		{
			CanvasTrophy.SetActive(false);
		}
	}

	// 트로피 캔버스 보여줍니다.
	public void ShowTrophyCanvas()
	{
		// The reverse of ShowMainCanvas: the trophy camera and canvas are turned on and the main
		// ones off.
		if (MainCamera)
		{
			MainCamera.SetActive(false);
		}
		
		if (CanvasTropyCamera)
		{
			CanvasTropyCamera.SetActive(true);
		}
		
		if (Canvas)
		{
			Canvas.SetActive(false);
		}
		
		if (CanvasTrophy)
		{
			CanvasTrophy.SetActive(true);
		}
	}
} // end class
