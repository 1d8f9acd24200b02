/*
 * Drives the heads-up display for a golf round while the ball waits to be hit. The display
 * includes small and large player profiles, the distance and height label drawn at the pole, the
 * ball-ready O/X marks, the item count, the camera buttons and the exit flow. Init must run first:
 * it finds the GameProcess object and the named scene objects, and StartGame then relies on that
 * reference. Update and LateUpdate do nothing until that reference exists and asset bundles have
 * loaded. Most methods reach game state through m_comGameProc.GetComPointer(). Driving-range mode
 * and the second excluded play mode build no player-info objects, so every profile method returns
 * early in those modes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using com.kleberswf.lib.core;

/// <summary>
/// Fields marked public are set in the inspector. Most private fields are filled by GameObject.Find
/// in Init or StartGame, so each one depends on a scene object with that exact name.
/// </summary>
public class Game_ReadyUI : MonoBehaviour 
{
    /// <summary>
    /// Set only in Init. While it is null, Update and LateUpdate return at once, and every click
    /// handler would throw if called.
    /// </summary>
    private GameProcess m_comGameProc = null;

    /// <summary>
    /// Init hides this menu. Only ShowMainMenu or the Android back key turns it on again, and
    /// nothing in this class turns it off.
    /// </summary>
    public GameObject m_comMainMenu = null;
    /// <summary>
    /// Read only as a gate: the Android back key opens the main menu only while this root is
    /// active.
    /// </summary>
    public GameObject m_comReadyUIRoot = null;

    // 카드정보.
    private GameObject m_comCCInfoRoot = null;

    // 플레이어정보.
    private GameObject m_comPlayerRoot = null;      // 전체 정보 루트.
    /// <summary>
    /// StartGame sizes these arrays to MAX_PLAYER_COUNT and indexes them by player index. The scene
    /// object names use index + 1.
    /// </summary>
    private GameObject[] m_comPlayerInfo = null;    // 작은 프로필 정보 위치.
    /// <summary>
    /// Each player has one pass button. RefreshPlayerPassButton shows it only while IsPlayerPass is
    /// true for that player.
    /// </summary>
    private GameObject[] m_comPlayerPassButton = null;  // 작은 프로필 패스 버튼.

    // 큰 프로필 정보.
    private GameObject m_comBigPlayerRoot = null;   // 전체 정보 루트.
    /// <summary>
    /// SetPlayerInfo turns on only the current player's large-profile slot and turns off the slots
    /// it is called for with other players.
    /// </summary>
    private GameObject[] m_comBigPlayerInfo = null;     // 큰 프로필 정보 위치.

    /// <summary>
    /// Holds a Time.time stamp from StartGame or SetActiveBigPlayerInfo(true). Update collapses the
    /// large profile 3 seconds after this moment.
    /// </summary>
    private float m_fBigPlyaerInfo_ShowTime = 0f;       // 큰 플레이어 프로필 보여지는 시간.

    // 축적대표시정보.
    private GameObject m_comIPDistHeightInfo = null;           // 축적대거리고저정보.
    /// <summary>
    /// This second label sits beside the pole, offset sideways. LateUpdate uses it instead of the
    /// first label when the current main play type is 2 in the second excluded mode.
    /// </summary>
    private GameObject m_comIPDistHeightInfo_2 = null;       // 그린에서의 IP축적대거리고저정보.

    // 밀림율표시.
    private GameObject m_comDecreaseTooltipRoot = null;     // 밀림율 툴팁 루트.
    /// <summary>
    /// Init fills this title once from the string table. It does not change after that.
    /// </summary>
    private Text m_comDecreaseTooltipTitleText = null;      // 밀림율 툴팁 타이틀 텍스트.
    /// <summary>
    /// SetDecreaseValue writes a whole-number percentage here.
    /// </summary>
    private Text m_comDecreaseTooltipText = null;           // 밀림율 툴팁 텍스트.

    // 멀리건 정보 표시.
    private GameObject m_comMulliganRoot = null;            // 멀리건 루트.

    /// <summary>
    /// Stays null if no "MulliganPlayerNickName" object exists. ShowMulliganUI checks for that
    /// before writing.
    /// </summary>
    private Text m_comMulliganPlayerNickName = null;        // 멀리건 플레이어 별명.
    /// <summary>
    /// Stays null if "MulliganCount" is missing. When present, it shows remaining mulligans against
    /// the maximum.
    /// </summary>
    private Text m_comMulliganCountText = null;             // 멀리건 사용횟수.

    // UI정보.
    public GameObject m_comBallParticle = null;
    /// <summary>
    /// Background for the ball-ready marks. This one is not looked up in Init, so only the
    /// inspector sets it.
    /// </summary>
    public GameObject m_comBallReady_BallImage = null;
    /// <summary>
    /// Although public, Init overwrites this and the next three mark references with
    /// GameObject.Find results. A missing object therefore leaves the field null, and the null
    /// checks in HideBallReadyUI and ShowBallReadyUI skip it.
    /// </summary>
    public GameObject m_comBallReady_O_On = null;
    public GameObject m_comBallReady_X_On = null;
    public GameObject m_comBallReady_O_Off = null;
    public GameObject m_comBallReady_X_Off = null;

    /// <summary>
    /// Set when the marks are shown. LateUpdate auto-hides only when this and m_bBallReadyUI_On are
    /// both true.
    /// </summary>
    private bool m_bShowBallReadyUI = false;
    /// <summary>
    /// Copies the ready flag passed to ShowBallReadyUI. A not-ready (X) display has this false, so
    /// it is never hidden by the 5-second timer.
    /// </summary>
    private bool m_bBallReadyUI_On = false;
    /// <summary>
    /// Time.time when the marks were last shown. Each new ShowBallReadyUI call restarts the
    /// 5-second window.
    /// </summary>
    private float m_fStartShowBallReadyUITime = 0f;
    /// <summary>
    /// Update rewrites this through SetItemCount every frame.
    /// </summary>
    public Text m_textBallItemCount = null;
    public Text textQuaveVexSwingAnalysisTitle = null;

    // 샷-1, 샷+ 버튼.
    public GameObject m_comCamerawork_Move_BTN = null;
    /// <summary>
    /// Update toggles this button against the move button every frame, so exactly one of the two is
    /// active.
    /// </summary>
    public GameObject m_comCamerawork_Fix_BTN = null;

    /// <summary>
    /// Once set, Update counts toward leaving the scene. Only ProcessExitGame and
    /// ProcessTodayMissionExitGame set it, and Init clears it.
    /// </summary>
    private bool m_bPlayGameExit = false;
    /// <summary>
    /// Seconds gathered from Time.deltaTime since exit began. It is compared against 1 second.
    /// </summary>
    private float m_fPlayGameExitTime = 0f;
    /// <summary>
    /// Awake hides this overlay and both exit processors show it. It must be assigned in the
    /// inspector, since Awake calls it without a null check.
    /// </summary>
    public GameObject m_comPlayGameFinish = null;
    // 엎드려서 치는지 확인.
    private GameObject m_comShowGreenHeightColor = null;

    public GameObject m_comQuaveVexSwingAnalysis;

    /// <summary>
    /// Together with the left-hand object, shows which hand is selected. Init and ChangeHandInfo
    /// keep exactly one of the two active when both are assigned.
    /// </summary>
    public GameObject m_comHandRight = null;
    public GameObject m_comHandLeft = null;
    public Text m_textHandRight = null;
    public Text m_textHandLeft = null;
	

    //=====================================================================
    // Name : Awake 
    // Desc : Awake Process
    //=====================================================================
    private void Awake()
    {
        // Awake runs before any Init call, so the finish overlay starts hidden even if it was
        // saved active in the scene.
        m_comPlayGameFinish.SetActive(false);
    }

    //=====================================================================
    // Name : Init 
    // Desc : Init Class.
    //=====================================================================
    public void Init()
    {
        // Every later call on m_comGameProc depends on this lookup. If no object named
        // "GameProcess" exists, Init throws here and stops before any other field is set.
        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();
        m_comDecreaseTooltipRoot = GameObject.Find("DecreaseTooltip");
        m_comDecreaseTooltipTitleText = GameObject.Find("DecreaseTitleText").GetComponent<Text>();
        // The tooltip title is set once. Unlike the mulligan texts, the "DecreaseTitleText" and
        // "DecreaseText" lookups are not null-checked, so those objects must exist.
        m_comDecreaseTooltipTitleText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(589);

        m_comDecreaseTooltipText = GameObject.Find("DecreaseText").GetComponent<Text>();

        // The Unity object test is false for a missing or destroyed Text, so the title is set only
        // when the inspector reference is usable.
        if (textQuaveVexSwingAnalysisTitle)  {
            textQuaveVexSwingAnalysisTitle.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(861);
        }
        

        // 멀리건 정보 표시.
        m_comMulliganRoot = GameObject.Find("MulliganRoot");
        GameObject comPlayerNickName = GameObject.Find("MulliganPlayerNickName");
        // The nickname Text is optional. Without the object, the field stays null and
        // ShowMulliganUI skips the nickname.
        if (comPlayerNickName) m_comMulliganPlayerNickName = comPlayerNickName.GetComponent<Text>();
        GameObject comMulliganCount = GameObject.Find("MulliganCount");
        if (comMulliganCount) m_comMulliganCountText = comMulliganCount.GetComponent<Text>();

        // 처음에는 모두 끔.
        m_comMainMenu.SetActive(false);

        // These four Find calls replace any inspector-assigned marks. They run before
        // HideBallReadyUI so that the hide call reaches the objects actually in the scene.
        m_comBallReady_O_On = GameObject.Find("BallReadyMark_O_On");
        m_comBallReady_X_On = GameObject.Find("BallReadyMark_X_On");
        m_comBallReady_O_Off = GameObject.Find("BallReadyMark_O_Off");
        m_comBallReady_X_Off = GameObject.Find("BallReadyMark_X_Off");
        // Starts with every ball-ready mark and the particle hidden. m_comBallParticle must
        // already be assigned, because HideBallReadyUI does not null-check it.
        HideBallReadyUI();

        m_comShowGreenHeightColor = GameObject.Find("ShowGreenHeightColor");

        // Right hand is the default: right indicator on, left indicator off. This matches
        // ChangeHandInfo(0).
        if (m_comHandRight != null) m_comHandRight.SetActive(true);
        if (m_comHandLeft != null) m_comHandLeft.SetActive(false);

        // Label texts come from the string table and are written only when the inspector assigned
        // the Text components.
        if (m_textHandRight != null) m_textHandRight.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(78);
        if (m_textHandLeft != null) m_textHandLeft.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(79);

        // HideBallReadyUI already cleared these two flags. Clearing the start time as well leaves
        // no stale stamp for LateUpdate.
        m_bShowBallReadyUI = false;
        m_bBallReadyUI_On = false;
        m_fStartShowBallReadyUITime = 0f;

        // Resetting the exit state means a repeated Init also cancels an exit countdown already
        // running in Update.
        m_bPlayGameExit = false;
        m_fPlayGameExitTime = 0f;
    }
    
    //=====================================================================
    // Name : StartGame 
    // Desc : Start Game Process
    //=====================================================================
    public void StartGame()
    {
        // These two modes have no PlayerInfoRoot. The profile arrays and roots stay null, and the
        // profile methods return early for the same modes.
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE
            || m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX) {
            // Do nothing. 드라이빙 레인지, QUAVEVEX 의 경우 PlayerInfoRoot 가 없다.
        }
        else {
            // 카드정보 가져오기.
            m_comCCInfoRoot = GameObject.Find("CCInfoRoot");

            // 플레이어 정보 루트 찾기.
            m_comPlayerRoot = GameObject.Find("PlayerInfoRoot");

            // 플레이어 정보 얻어오기.
            m_comPlayerInfo = new GameObject[(int)m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT];
            // All three arrays share one length, so a player index that is valid in one is valid
            // in all.
            m_comPlayerPassButton = new GameObject[(int)m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT];
            m_comBigPlayerRoot = GameObject.Find("PlayerBigInfoRoot");
            m_comBigPlayerInfo = new GameObject[(int)m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT];

            // A byte counter is enough because it is compared against MAX_PLAYER_COUNT. The same
            // variable carries over from the filling loop into the show and hide loops.
            byte nCount = 0;
            for (nCount = 0; nCount < m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT; ++nCount)
            {
                // For nCount 0, the names are "PlayerInfo_1", "PlayerInfo_1_Pass" and
                // "PlayerBig_No1". A missing name stores null, and the loops below then throw on
                // that slot.
                string strTmp = "PlayerInfo_" + (nCount + 1);
                m_comPlayerInfo[nCount] = GameObject.Find(strTmp);
                strTmp = "PlayerInfo_" + (nCount + 1) + "_Pass";
                m_comPlayerPassButton[nCount] = GameObject.Find(strTmp);
                strTmp = "PlayerBig_No" + (nCount + 1);
                m_comBigPlayerInfo[nCount] = GameObject.Find(strTmp);
            }

            // The player count is expected to be at most MAX_PLAYER_COUNT. For example, with a
            // maximum of 4 and 2 players, slots 0 and 1 are shown with their pass buttons hidden,
            // and slots 2 and 3 are handled by the next loop.
            byte nPlayerCount = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount();
            for (nCount = 0; nCount < nPlayerCount; ++nCount)
            {
                m_comPlayerInfo[nCount].SetActive(true);
                m_comPlayerPassButton[nCount].SetActive(false);
                m_comBigPlayerInfo[nCount].SetActive(true);
            }

            // Continues from the first unused index up to the maximum and hides the profile slots
            // nobody is using.
            for (; nCount < m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT; ++nCount) {
                m_comPlayerInfo[nCount].SetActive(false);
                m_comPlayerInfo[nCount].SetActive(false);
                m_comBigPlayerInfo[nCount].SetActive(false);
            }

            // 큰 프로필 정보.
            m_fBigPlyaerInfo_ShowTime = Time.time;
        }

        // 축적대표시정보.
        m_comIPDistHeightInfo = GameObject.Find("IPDistHeightInfo_Back");
        // Both distance-label roots are looked up in every mode, including the two that skipped
        // the profile setup above.
        m_comIPDistHeightInfo_2 = GameObject.Find("IPDistHeightInfo_Back_2");
    }

    //=====================================================================
    // Name : RefreshPlayerPassButton 
    // Desc : Refresh Player Pass Button Text.
    //=====================================================================
    public void RefreshPlayerPassButton()
    {
        // In modes without profile objects, the pass-button array is null, so this early return
        // prevents indexing it.
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE
            || m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX) {
            return;
        }

        // Only active player indices are visited. A null slot is skipped rather than throwing.
        for (int nCount = 0; nCount < m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount(); ++nCount)
        {
            if (m_comPlayerPassButton[nCount] == null) continue;

            // The button's active state mirrors the pass flag in the user data, so this method can
            // be called again after any pass change.
            if (m_comGameProc.GetComPointer().GetUser_Pointer().IsPlayerPass(nCount)) {
                m_comPlayerPassButton[nCount].SetActive(true);
            }
            else {
                m_comPlayerPassButton[nCount].SetActive(false);
            }
        }
    }

    //=====================================================================
    // Name : LateUpdate 
    // Desc : LateUpdate
    //=====================================================================
    private void LateUpdate()
    {
        // Update uses the same two guards, so neither loop runs before Init or before asset
        // bundles finish loading.
        if (m_comGameProc == null) return;

        if (m_comGameProc.IsCompleteLoadAssetsBundle() == false) return;

        // 볼레디 UI 표시 시간 체크.
        if (m_bShowBallReadyUI && m_bBallReadyUI_On)
        {
            // With a timestamp of 10.0, the marks disappear on the first LateUpdate where
            // Time.time is 15.0 or later.
            if (Time.time - m_fStartShowBallReadyUITime >= 5.0f) {
                HideBallReadyUI();
            }
        }
        
        // Outside ready status, the pole labels are not touched and keep whatever state they had
        // last.
        if (m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() != Ball_Mana.PLAY_STATUS.PSTATUS_READY) return;

        // 현재 중심 위치에서의 축적대 거리 표시.
        bool bIPDistHeight_2 = false;

        // The second, side-offset label is chosen only in this mode, and only when the current
        // main play type equals 2.
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX) {
            if (m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == 2) {
                // 파크골프, 퍼팅.
                bIPDistHeight_2 = true;
            }
        }

        // Both labels are turned off first, so only the chosen one is re-enabled this frame.
        if (m_comIPDistHeightInfo) m_comIPDistHeightInfo.SetActive(false);
        if (m_comIPDistHeightInfo_2) m_comIPDistHeightInfo_2.SetActive(false);

        if (bIPDistHeight_2 == false)
        {
            // 홀까지.
            m_comIPDistHeightInfo.SetActive(true);
            // The label is placed after it is activated. Its screen position is recomputed every
            // frame, so it follows camera movement.
            if (m_comIPDistHeightInfo && m_comIPDistHeightInfo.activeSelf)
            {
                // 폴 위치에서 월드 위치를 스크린 위치로 변환한다.
                Vector3 vPolePosi = m_comGameProc.GetComPointer().GetPole_Pointer().GetPoleSourcePosi();
                Camera comCamera = m_comGameProc.GetComPointer().GetGolfCamera_Pointer().GetCameraComponentPointer();
                Vector3 vScreenPosi = comCamera.WorldToScreenPoint(vPolePosi);
                // WorldToScreenPoint returns pixels, so adding 50 to y lifts the label 50 pixels
                // above the projected pole point.
                vScreenPosi.y += 50.0f;
                m_comIPDistHeightInfo.transform.position = vScreenPosi;

                // Distance and height come from the current player's data, not from the vectors
                // computed here. SetIPDistHeightInfo only formats them.
                float fToIPDist = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerPoleDist();
                float fToIPHeight = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerPoleHeight();
                SetIPDistHeightInfo(true, fToIPDist, fToIPHeight);
            }
        }
        else
        {
            // 그린에서의 iP까지.
            m_comIPDistHeightInfo_2.SetActive(true);
            if (m_comIPDistHeightInfo_2 && m_comIPDistHeightInfo_2.activeSelf)
            {
                // 폴 위치에서 월드 위치를 스크린 위치로 변환한다.
                Vector3 vPolePosi = m_comGameProc.GetComPointer().GetPole_Pointer().GetPoleSourcePosi();
                Camera comCamera = m_comGameProc.GetComPointer().GetGolfCamera_Pointer().GetCameraComponentPointer();

                Vector3 vScreenPosi;

                // 축적대거리고저정보를 표시할 스크린 좌표 얻어오기.
                Vector3 vBallPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerBallPosi();
                // Lowering the ball to the pole's height keeps the direction horizontal, so the
                // sideways offset below stays level.
                vBallPosi.y = vPolePosi.y;
                // Direction from ball to pole. If the ball sits exactly over the pole
                // horizontally, Vector3.Normalize returns zero, and the label falls on the pole
                // point itself.
                Vector3 vToHoleDir = Vector3.Normalize(vPolePosi - vBallPosi);
                // Unity's left-handed cross of up with the play direction points to the player's
                // right. For a direction of (0,0,1), the result is (1,0,0).
                Vector3 vRightDir = Vector3.Cross(Vector3.up, vToHoleDir).normalized;
                // Moves the anchor 12 world units to the right of the pole, so the label does not
                // cover the flag.
                Vector3 vOffsetPosi = vPolePosi + vRightDir * 12.0f;
                // Projected without any pixel shift, unlike the first label, which adds 50 pixels
                // in y.
                vScreenPosi = comCamera.WorldToScreenPoint(vOffsetPosi);

                // UI 표시될 위치 지정.
                m_comIPDistHeightInfo_2.transform.position = vScreenPosi;

                // Reads the same user values as the first label. Only the placement and the target
                // Text objects differ.
                float fToIPDist = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerPoleDist();
                float fToIPHeight = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerPoleHeight();
                SetIPDistHeightInfo_2(true, fToIPDist, fToIPHeight);
            }
        }
    }

    //=====================================================================
    // Name : Update 
    // Desc : Update
    //=====================================================================
    private void Update()
    {
        if (m_comGameProc == null) return;

        if (m_comGameProc.IsCompleteLoadAssetsBundle() == false) return;

        // 아이템 갯수 표시.
        SetItemCount();

        // Back-key handling applies only on Android. It only opens the menu and never closes it,
        // which leaves closing to the menu itself.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // The menu can be opened only in ready status while the ready UI root is active,
                // never during a shot.
                if (m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetPlayStatus() == Ball_Mana.PLAY_STATUS.PSTATUS_READY)
                {
                    if (m_comReadyUIRoot && m_comReadyUIRoot.activeSelf)
                    {
                        if (!m_comMainMenu.activeSelf) {
                            m_comMainMenu.SetActive(true);
                        }
                    }
                }
            }
        }

        // Profiles exist only outside these two modes. Without this check, the m_comBigPlayerRoot
        // access below would throw.
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE
            || m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX) {
            // Do nothing. 드라이빙 레인지, QUAVEVEX 의 경우 PlayerInfoRoot 가 없다.
        }
        else {
            // 큰 플레이어 프로필이 아무동작 하지 않으면 작은 플레이어 프로필로 전환.
            if (m_comBigPlayerRoot.activeSelf)
            {
                // If the large profile was shown at 20.0, the first Update at 23.0 or later
                // switches to the small profiles.
                if (Time.time - m_fBigPlyaerInfo_ShowTime >= 3.0f)
                {
                    // The small profiles are enabled before the large one is disabled, so the
                    // player area is never empty in between.
                    SetActivePlayerInfo(true);
                    SetActiveBigPlayerInfo(false);
                }
            }
        }

        // 카메라 움직임 처리.
        bool bCameraMove = m_comGameProc.GetComPointer().GetGolfCamera_Pointer().IsCameraFix();
        // When IsCameraFix returns true, the Fix button is shown and the Move button is hidden.
        // Otherwise the opposite.
        if (bCameraMove) {
            m_comCamerawork_Move_BTN.SetActive(false);
            m_comCamerawork_Fix_BTN.SetActive(true);
        }
        else {
            m_comCamerawork_Move_BTN.SetActive(true);
            m_comCamerawork_Fix_BTN.SetActive(false);
        }

        // 게임 종료 처리.
        if (m_bPlayGameExit)
        {
            // At 60 frames per second, about 61 frames pass before the accumulated time exceeds 1
            // second. The finish overlay stays visible during that time.
            m_fPlayGameExitTime += Time.deltaTime;
            if (m_fPlayGameExitTime > 1.0f)
            {
                // Game memory is released and the play state is set to standby before the main
                // menu scene replaces this one.
                m_comGameProc.DestroyMemory();
                SingletonMonoBehaviour<GameModeMana>.Instance.SetPlayGameState(GolfParameter.PLAYGAME_STATE.PGS_STANBY);
                SceneManager.LoadScene("MainMenu");
            }
        }
    }

    //=====================================================================
    // Name : SetItemCount
    // Desc : 아이템 갯수 설정.
    //=====================================================================
    public void SetItemCount()
    {
        // The "#,###" format turns 12345 into "12,345" but produces an empty string for 0. The
        // else branch therefore writes "0" for zero or any non-positive count.
        if (SingletonMonoBehaviour<ItemManager>.Instance.GetBallItemCount() > 0)
            m_textBallItemCount.text 
                = string.Format("{0:#,###}", SingletonMonoBehaviour<ItemManager>.Instance.GetBallItemCount());
        else
            m_textBallItemCount.text = "0";
    }

    //=====================================================================
    // Name : ExitGame 
    // Desc : 게임 종료.
    //=====================================================================
    public void ExitGame()
    {
        // The three listed mission kinds get a Yes/No box whose Yes action records a mission
        // failure. Every other kind gets the plain exit popup.
        if (SingletonMonoBehaviour<GameModeMana>.Instance.GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF
            || SingletonMonoBehaviour<GameModeMana>.Instance.GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_BULLSEYE
            || SingletonMonoBehaviour<GameModeMana>.Instance.GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART)
        {
            // The popup prefab comes from GameModeMana and is created fresh on every ExitGame
            // call.
            GameObject obj = Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
            MessageBox comMessageBox = obj.GetComponent<MessageBox>();
            if (comMessageBox)
            {
                string strMessage = string.Empty;
                string strTempMessage = string.Empty;
                // Rich-text color tag. The mission name from the string table is inserted as {0},
                // so it shows in that color.
                string strBaseColorNameRichText = "<color=#fd5a37ff>{0}</color>";

                // Each branch puts a different mission name, colored by the tag, into the same
                // table template. Only one branch can match because the outer test limited the
                // kind to these three.
                if (SingletonMonoBehaviour<GameModeMana>.Instance.GetMissionKind() 
                        == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF) {
                    strTempMessage = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(385), 
                                            string.Format(strBaseColorNameRichText, SingletonMonoBehaviour<StringTable>.Instance.GetString(36)));
                }
                else if (SingletonMonoBehaviour<GameModeMana>.Instance.GetMissionKind() 
                            == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_BULLSEYE) {
                    strTempMessage = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(385), 
                                            string.Format(strBaseColorNameRichText, SingletonMonoBehaviour<StringTable>.Instance.GetString(38)));
                }
                else if (SingletonMonoBehaviour<GameModeMana>.Instance.GetMissionKind() 
                            == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART)
                {
                    strTempMessage = string.Format(SingletonMonoBehaviour<StringTable>.Instance.GetString(385), 
                                            string.Format(strBaseColorNameRichText, SingletonMonoBehaviour<StringTable>.Instance.GetString(40)));
                }

                // The mission line and the general exit text are joined with CRLF into a two-line
                // message.
                strMessage = string.Format("{0}\r\n{1}", strTempMessage
                                            , SingletonMonoBehaviour<StringTable>.Instance.GetString(227));

                // Parenting under this object and resetting local position and scale centers the
                // box, whatever transform the prefab had.
                comMessageBox.transform.SetParent(gameObject.transform);
                comMessageBox.transform.localPosition = Vector3.zero;
                comMessageBox.transform.localScale = Vector3.one; 
                // Only the Yes button has a callback, ProcessTodayMissionExitGame. A No press does
                // not call back into this class.
                comMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_STOP
                                            , MessageBox.BUTTON_TYPE.BT_YESNO
                                            , SingletonMonoBehaviour<StringTable>.Instance.GetString(226)
                                            , strMessage
                                            , SingletonMonoBehaviour<StringTable>.Instance.GetString(209)
                                            , SingletonMonoBehaviour<StringTable>.Instance.GetString(210)
                                            , string.Empty
                                            , ProcessTodayMissionExitGame
                                            , null
                                            , null
                                            , TextAnchor.MiddleCenter
                                        );
            }
        }
        else
        {
            // A separate popup prefab is used for ordinary exits. It carries the same title, text
            // and button labels as the mission box, without the mission line.
            GameObject obj = Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetGameExitPopup_GameObject());
            GameExitPopup comGameExitPopup = obj.GetComponent<GameExitPopup>();
            if (comGameExitPopup)
            {
                comGameExitPopup.transform.SetParent(gameObject.transform);
                comGameExitPopup.transform.localPosition = Vector3.zero;
                comGameExitPopup.transform.localScale = Vector3.one;                
                // ProcessExitGame is the confirm callback. It starts the delayed scene change
                // without touching mission results.
                comGameExitPopup.ShowMessageBox(SingletonMonoBehaviour<StringTable>.Instance.GetString(226)
                                                                , SingletonMonoBehaviour<StringTable>.Instance.GetString(227)
                                                                , SingletonMonoBehaviour<StringTable>.Instance.GetString(209)
                                                                , SingletonMonoBehaviour<StringTable>.Instance.GetString(210)
                                                                , ProcessExitGame
                                                                , null
                                                            );
            }
        }
    }

    //===================================================================
    // Name : ProcessTodayMissionExitGame
    // Desc : 오늘의 미션 에서 게임 종료 처리.
    //===================================================================
    public void ProcessTodayMissionExitGame()
    {
        // The mission is marked failed before the exit countdown begins, so the failure is
        // recorded even though the scene change waits.
        SingletonMonoBehaviour<GameModeMana>.Instance.ProcessFailedTodayMission();

        // Same state change as ProcessExitGame: Update sees the flag and leaves the scene once 1
        // second has passed.
        m_bPlayGameExit = true;
        m_fPlayGameExitTime = 0f;
        m_comPlayGameFinish.SetActive(true);
    }

    //=====================================================================
    // Name : ProcessExitGame 
    // Desc : 게임 종료 실행.
    //=====================================================================
    public void ProcessExitGame()
    {
        // The timer is reset here, so confirming a second time restarts the 1-second wait instead
        // of shortening it.
        m_bPlayGameExit = true;
        m_fPlayGameExitTime = 0f;
        m_comPlayGameFinish.SetActive(true);
    }

    //=====================================================================
    // Name : IsProcessExitGame 
    // Desc : 게임 종료 처리 중.
    //=====================================================================
    public bool IsProcessExitGame()
    {
        // Reports true from confirmation until the scene is replaced. Nothing in this class clears
        // the flag except Init.
        return m_bPlayGameExit;
    }

    //=========================================
    // 이벤트 처리.
    //=========================================

    //=====================================================================
    // Name : Click_ShotButton 
    // Desc : 샷 버튼 클릭 했을 경우.
    //=====================================================================
    public void Click_ShotButton()
    {
        // Starts from a default struct. GetSpinSensorKeyboardShotValue fills it by reference with
        // the values to fire.
        Ball_Mana.SHOTINFO shotInfo = new Ball_Mana.SHOTINFO();

        // Sensor Keyboard 의 경우 샷정보 강제 조작이 필요하다.
        m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetSpinSensorKeyboardShotValue(ref shotInfo);

        // Only when the main type is 2 in this mode is the speed scaled by 1.45. For example, 40
        // becomes 58 before the shot runs.
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX) {
            if (m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == 2) {
                // 파크골프.
                shotInfo.fBallSpeed *= 1.45f;
            }
        }

        // Passes the five struct fields in order, with 0 as the last argument.
        m_comGameProc.GetComPointer().GetBall_Mana_Pointer().ShotProcess(shotInfo.fBallSpeed, 
                                                                            shotInfo.fBallAngle, 
                                                                            shotInfo.fLaunchAngle, 
                                                                            shotInfo.fBackSpin,
                                                                            shotInfo.fSideSpin,
                                                                            0f
                                                                        );
    }

    //=====================================================================
    // Name : Click_BeforeHoleButton 
    // Desc : 전 홀 버튼 클릭 했을 경우.
    //=====================================================================
    public void Click_BeforeHoleButton()
    {
        // Only the play status changes here. Moving to the previous hole is left to Ball_Mana's
        // handling of PSTATUS_BEFORE_HOLE.
        m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_BEFORE_HOLE);
    }

    //=====================================================================
    // Name : Click_NextHoleButton 
    // Desc : 다음 홀 버튼 클릭 했을 경우.
    //=====================================================================
    public void Click_NextHoleButton()
    {
        // Ends the current hole by status alone. Ball_Mana then advances, just as with the
        // before-hole button.
        m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_END_HOLE);
    }

    //=====================================================================
    // Name : Click_SettingButton 
    // Desc : 셋팅 버튼 클릭 했을 경우.
    //=====================================================================
    public void Click_SettingButton()
    {
        // The settings button does something only in the putting test mode. There it flips the
        // putting-parameter panel between shown and hidden.
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode()
                == GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING)
        {
            // 퍼팅연습장에서는 셋팅 메뉴.
            bool bSetting = m_comGameProc.GetComPointer().GetGame_SetPuttingParam_Pointer().IsShowActive();
            bSetting = !bSetting;
            m_comGameProc.GetComPointer().GetGame_SetPuttingParam_Pointer().ShowActive(bSetting);
        }
    }

    //=====================================================================
    // Name : Click_LeftRotate 
    // Desc : 왼쪽 회전
    //=====================================================================
    public void Click_LeftRotate()
    {
        // Rotates the pole position one step of 1 to the left. The right-rotate handler uses the
        // same magnitude.
        m_comGameProc.GetComPointer().GetPole_Pointer().RotationPolePosi(Pole.DIRECTION_ROTATION.DR_LEFT, 1f);
    }

    //=====================================================================
    // Name : Click_RightRotate 
    // Desc : 오른쪽 회전
    //=====================================================================
    public void Click_RightRotate()
    {
        m_comGameProc.GetComPointer().GetPole_Pointer().RotationPolePosi(Pole.DIRECTION_ROTATION.DR_RIGHT, 1f);
    }

    //=====================================================================
    // Name : Click_ShowSensorManaWindow 
    // Desc : 센서 연결 상태 대화창 출력.
    //=====================================================================
    public void Click_ShowSensorManaWindow()
    {
        // Opens the sensor connection dialog. ShowBallReadyUI reads IsConnectSensor from the same
        // dialog.
        m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().ShowDialog(true);
    }

    //=====================================================================
    // Name : Click_Mulligan 
    // Desc : 타수버리기 버튼 클릭했을 경우.
    //=====================================================================
    public void Click_Mulligan()
    {
        // 멀리건 가능 할 때 클릭하도록 조치.
        byte throwshotPlayerIndex = m_comGameProc.GetComPointer().GetUser_Pointer().GetOldShotPlayerIndex();
        // The mulligan targets the player who made the previous shot, not the player now due to
        // hit.
        bool bTemp = m_comGameProc.GetComPointer().GetUser_Pointer().IsPlayerPossibleMulligan(throwshotPlayerIndex);
        if (!bTemp) return;

        // Both counts are read before Mulligan() runs, so the popup below adds 1 to the used
        // count. With a maximum of 3 and 3 already used, the method returns and changes nothing.
        short shMulliganCount = (short)m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerMulliganCount(throwshotPlayerIndex);
        short shMaxMulliganCount = (short)m_comGameProc.GetComPointer().GetGolfParameter_Pointer().MulliganCount;

        // 멀리건을 다 사용했으 경우 아무 동작 하지 않아야 한다.
        if (shMaxMulliganCount <= shMulliganCount) return;

        // The throw-away is recorded before the status changes, so the next-player step sees the
        // updated shot data.
        m_comGameProc.GetComPointer().GetUser_Pointer().Mulligan();

        // 타수 버린 플레이어는 타수 버린 플레이어 +1 로 넘어가야한다.
        m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_NEXT_PLAYER);

        // 멀리건 팝업 윈도우 창 출력.
        GameObject obj = Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetPopupUseMulligan_GameObject());
        // The popup is parented to the object named "Canvas", not to this object. A missing Canvas
        // would throw at the SetParent call.
        UseMulligan_PopupWindow comUseMulligan_PopupWindow = obj.GetComponent<UseMulligan_PopupWindow>();
        if (comUseMulligan_PopupWindow)
        {
            GameObject canvas = GameObject.Find("Canvas");
            comUseMulligan_PopupWindow.transform.SetParent(canvas.transform);
            comUseMulligan_PopupWindow.transform.localPosition = Vector3.zero;
            comUseMulligan_PopupWindow.transform.localScale = Vector3.one;

            // Remaining count is max − (used + 1) because the used count predates this mulligan.
            // With a maximum of 3 and none used before, it shows 2 of 3. The 3.0 argument is
            // passed as the popup's last parameter.
            comUseMulligan_PopupWindow.Init(SingletonMonoBehaviour<StringTable>.Instance.GetString(492)
                                                , SingletonMonoBehaviour<StringTable>.Instance.GetString(586)
                                                , string.Format(SingletonMonoBehaviour<StringTable>.
                                                        Instance.GetString(587), shMaxMulliganCount - (shMulliganCount + 1), shMaxMulliganCount)
                                                , 3.0f
                                            );
            
        }
    }

    //=====================================================================
    // Name : Click_QuaveVexSwingAnalysis 
    // Desc : 스윙 분석 앱 실행.
    //        실행할 수 없으면 안내 메시지 출력.
    //=====================================================================
    public void Click_QuaveVexSwingAnalysis()
    {
        // Tries to launch the external app by package name through the Android plugin. On success,
        // no message is shown.
        string strPackageName = "biz.quavevex.swinganalysis";
        bool bExecute = SingletonMonoBehaviour<FenneRio.DefaultAndroidPlugin>.Instance.ExecuteOtherApp(strPackageName, true, true);
        if (bExecute) return;

        // If the launch fails, an OK-only message box is shown with no callbacks, centered under
        // this object.
        GameObject obj = Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
        MessageBox comMessageBox = obj.GetComponent<MessageBox>();
        if (comMessageBox)
        {
            comMessageBox.transform.SetParent(gameObject.transform);
            comMessageBox.transform.localPosition = Vector3.zero;
            comMessageBox.transform.localScale = Vector3.one;
            comMessageBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_STOP
                                        , MessageBox.BUTTON_TYPE.BT_OK
                                        , SingletonMonoBehaviour<StringTable>.Instance.GetString(862)
                                        , SingletonMonoBehaviour<StringTable>.Instance.GetString(863)
                                        , SingletonMonoBehaviour<StringTable>.Instance.GetString(168)
                                        , string.Empty
                                        , string.Empty
                                        , null
                                        , null
                                        , null
                                        , TextAnchor.MiddleCenter
                                    );
        }
    }

    //=====================================================================
    // Name : NextPlayer 
    // Desc : 다음 플레이어 정보 표시.
    //=====================================================================
    public void NextPlayer()
    {
        // Turning the large profile on also restarts its timer, so Update collapses it to the
        // small view again after 3 seconds.
        SetActivePlayerInfo(true);
        SetActiveBigPlayerInfo(true);
    }

    //=====================================================================
    // Name : SetActiveCCInfo 
    // Desc : 카드정보 활성화 설정.
    //=====================================================================
    public void SetActiveCCInfo(bool active)
    {
        // m_comCCInfoRoot is set only by StartGame in a profile-capable mode. It is null before
        // that and in the two excluded modes.
        m_comCCInfoRoot.SetActive(active);
    }

    //=====================================================================
    // Name : SetCCInfo 
    // Desc : 카드정보 설정.
    //=====================================================================
    public void SetCCInfo(string ccName, byte holeNo, byte basePar, float totalDist)
    {
        string strUnit;
        // Yards are shown for any length unit other than meters. The unit is chosen before the
        // mode check but is used only after it.
        if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == GolfParameter.UNIT_LENGTH.UL_METER) {
            strUnit = "m";
        }
        else {
            strUnit = "yd";
        }

        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE
            || m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX) {
            return;
        }

        // Each card field is found by name on every call. These names must exist in the scene,
        // since nothing is null-checked.
        Text comText = GameObject.Find("CCInfo_CCName").GetComponent<Text>();
        comText.text = ccName;

        comText = GameObject.Find("CCInfo_Hole").GetComponent<Text>();
        comText.text = string.Format("Hole{0}", holeNo);

        comText = GameObject.Find("CCInfo_BasePar").GetComponent<Text>();
        comText.text = string.Format("Par{0}", basePar);

        comText = GameObject.Find("CCInfo_TotDist").GetComponent<Text>();
        if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == GolfParameter.UNIT_LENGTH.UL_METER) {
            comText.text = string.Format("{0:F1}{1}", totalDist, strUnit);
        }
        else {
            // The distance is stored in meters and scaled by M2Y for the yard label. For example,
            // 300 with a factor of 1.0936 prints "328.1yd".
            comText.text = string.Format("{0:F1}{1}", totalDist * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y, strUnit);
        }
    }

    //=====================================================================
    // Name : SetActivePlayerInfo 
    // Desc : 작은 플레이어 프로필 활성화 설정.
    //=====================================================================
    public void SetActivePlayerInfo(bool active)
    {
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE
            || m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX) {
            return;
        }

        // In non-excluded modes the root must exist, which means StartGame has already run.
        m_comPlayerRoot.SetActive(active);
    }

    //=====================================================================
    // Name : SetActiveBigPlayerInfo 
    // Desc : 큰 플레이어 프로필 활성화 설정.
    //=====================================================================
    public void SetActiveBigPlayerInfo(bool active)
    {
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE
            || m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX) {
            return;
        }

        // Disabling the large profile leaves the timestamp unchanged. Enabling it restamps the
        // time for the 3-second collapse.
        m_comBigPlayerRoot.SetActive(active);
        if (active) {
            m_fBigPlyaerInfo_ShowTime = Time.time;
        }
    }

    //=====================================================================
    // Name : SetPlayerInfo 
    // Desc : 플레이어 정보 설정.
    //        현재 플레이어는 큰 프로필에도 표시.
    //=====================================================================
    public void SetPlayerInfo(byte curPlayerIdx, byte playerIdx, string playerName, float fToHoleDist, short totalResult, ushort shotCount, bool holeOut, bool useMulligan)
    {
        // The profile objects below exist only outside these two modes.
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE
            || m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX) {
            return;
        }

        // Only the current player is copied into the large profile. The small slot for every
        // player is updated on each call.
        bool bCurPlayer = (curPlayerIdx == playerIdx);
        Text comText;
        Text comBigText;

        // 프로필 배경.
        string strName = string.Format("PlayerInfo_{0}", playerIdx + 1);
        // The same name is looked up twice, once for the Image and once for the Transform. A
        // missing slot throws before any text is written.
        Image comImage = GameObject.Find(strName).GetComponent<Image>();
        Transform comTransform = GameObject.Find(strName).GetComponent<Transform>();
        // The current player gets full opacity, scale 0.9 and their large slot. Others get alpha
        // 150/255 (about 0.59), scale 0.75 and their large slot hidden.
        if (bCurPlayer) {
            comImage.color = new Color(1f, 1f, 1f, 1f);
            comTransform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            m_comBigPlayerInfo[playerIdx].SetActive(true);
        }
        else {
            comImage.color = new Color(1f, 1f, 1f, 150f / 255f);
            comTransform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
            m_comBigPlayerInfo[playerIdx].SetActive(false);
        }

        string strUnit;
        if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == GolfParameter.UNIT_LENGTH.UL_METER) {
            strUnit = "m";
        }
        else {
            strUnit = "yd";
        }

        // 이름.
        strName = string.Format("PlayerInfo_{0}_Name", playerIdx + 1);
        // The Text just written is copied to the large profile, so both show the same name.
        comText = GameObject.Find(strName).GetComponent<Text>();
        comText.text = playerName;
        if (bCurPlayer) {
            comBigText = GameObject.Find("PlayerBig_PlayerName").GetComponent<Text>();
            comBigText.text = comText.text;
        }

        // 홀까지 거리.
        strName = string.Format("PlayerInfo_{0}_ToHoleDist", playerIdx + 1);
        comText = GameObject.Find(strName).GetComponent<Text>();
        if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == GolfParameter.UNIT_LENGTH.UL_METER) {
            // Meters print as-is with one decimal. Yards are scaled by M2Y first. For example,
            // 12.34 m prints "12.3m".
            comText.text = string.Format("{0:F1}{1}", fToHoleDist, strUnit);
        }
        else {
            comText.text = string.Format("{0:F1}{1}", fToHoleDist * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y, strUnit);
        }
        if (bCurPlayer) {
            comBigText = GameObject.Find("PlayerBig_ToHoleDist").GetComponent<Text>();
            comBigText.text = comText.text;
        }

        // 스코어.
        strName = string.Format("PlayerInfo_{0}_Score", playerIdx + 1);
        comText = GameObject.Find(strName).GetComponent<Text>();
        // Negative totals are red and keep their minus sign, such as "-2". Positive totals are
        // cyan with an added plus, such as "+3". Zero shows "Even" in white.
        if (totalResult < 0) {
            comText.color = new Color(1f, 34f / 255f, 34f / 255f);
            comText.text = string.Format("{0}", totalResult);
        }
        else if (totalResult > 0) {
            comText.color = new Color(34f / 255f, 230f / 255f, 1f);
            comText.text = string.Format("+{0}", totalResult);
        }
        else {
            comText.color = new Color(1f, 1f, 1f);
            comText.text = "Even";
        }
        if (bCurPlayer) {
            comBigText = GameObject.Find("PlayerBig_Score").GetComponent<Text>();
            // Color and text are both copied, so the large profile keeps the same color coding.
            comBigText.color = comText.color;
            comBigText.text = comText.text;
        }

        // 타수.
        strName = string.Format("PlayerInfo_{0}_ShotCount", playerIdx + 1);
        comText = GameObject.Find(strName).GetComponent<Text>();
        // HoleOut takes precedence over the shot count. A count of 0 shows "-", counts 1 to 3 use
        // st/nd/rd, and other counts use "th", such as 4 giving "4th".
        if (holeOut) {
            comText.text = "HoleOut";
        }
        else if (shotCount == 0) {
            comText.text = "-";
        }
        else if (shotCount == 1) {
            comText.text = string.Format("{0}st", shotCount);
        }
        else if (shotCount == 2) {
            comText.text = string.Format("{0}nd", shotCount);
        }
        else if (shotCount == 3) {
            comText.text = string.Format("{0}rd", shotCount);
        }
        else {
            comText.text = string.Format("{0}th", shotCount);
        }
        if (bCurPlayer) {
            comBigText = GameObject.Find("PlayerBig_ShotCount").GetComponent<Text>();
            comBigText.text = comText.text;
        }
    }

    //=====================================================================
    // Name : SetIPDistHeightInfo 
    // Desc : 축적대 거리, 고저 정보 설정.
    //=====================================================================
    public void SetIPDistHeightInfo(bool bShow, float fToIPDist = 0f, float fToIPHeight = 0f)
    {
        // The label root is toggled first, so a call with false hides it and returns before any
        // text lookup.
        m_comIPDistHeightInfo.SetActive(bShow);
        if (bShow == false) return;

        Text comText;

        // 거리.
        GameObject comObject = GameObject.Find("IPDistHeightInfo_Dist");
        // The distance Text is optional here. A missing object skips only the distance and still
        // formats the height.
        if (comObject)
        {
            comText = comObject.GetComponent<Text>();
            if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == GolfParameter.UNIT_LENGTH.UL_METER) {
                comText.text = string.Format("{0:F1}m", fToIPDist);
            }
            else {
                comText.text = string.Format("{0:F1}yd", fToIPDist * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
            }
        }

        // 고저.
        comObject = GameObject.Find("IPDistHeightInfo_Height");
        if (comObject)
        {
            comText = comObject.GetComponent<Text>();

            float fHeight;
            string strUnit;
            // Height has its own unit setting, separate from length. Meters pass through, yards
            // use M2Y, and any other value falls through to feet via M2FT.
            if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitHeight() == GolfParameter.UNIT_LENGTH.UL_METER) {
                fHeight = fToIPHeight;
                strUnit = "m";
            }
            else if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitHeight() == GolfParameter.UNIT_LENGTH.UL_YARD) {
                fHeight = fToIPHeight * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y;
                strUnit = "yd";
            }
            else {
                fHeight = fToIPHeight * m_comGameProc.GetComPointer().GetConstants_Pointer().M2FT;
                strUnit = "ft";
            }

            string strHeight;
            // Only an exact zero shows white "0.0". A value such as 0.02 still gets the red ▲ and
            // prints "▲0.0".
            if (fHeight == 0f) {
                comText.color = new Color(1f, 1f, 1f, 1f);
                strHeight = "0.0";
            }
            else if (fHeight > 0f) {
                comText.color = new Color(1f, 64f / 255f, 64f / 255f, 1f);
                strHeight = string.Format("▲{0:F1}", fHeight);
            }
            else {
                comText.color = new Color(0f, 181f / 255f, 1f, 1f);
                // Downhill values are shown as a magnitude after ▼. For example, −1.26 in meters
                // prints "▼1.3m" in blue.
                strHeight = string.Format("▼{0:F1}", Mathf.Abs(fHeight));
            }

            comText.text = string.Format("{0}{1}", strHeight, strUnit);
        }
    }

    //=====================================================================
    // Name : SetIPDistHeightInfo_2 
    // Desc : 그린에서의 축적대 거리, 고저 정보 설정.
    //=====================================================================
    public void SetIPDistHeightInfo_2(bool bShow, float fToIPDist = 0f, float fToIPHeight = 0f)
    {
        // This is the same formatting as SetIPDistHeightInfo, but neither Text lookup here is
        // null-checked, so both objects must exist.
        m_comIPDistHeightInfo_2.SetActive(bShow);
        if (bShow == false) return;

        // 거리.
        Text comText = GameObject.Find("IPDistHeightInfo_Dist_2").GetComponent<Text>();
        if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == GolfParameter.UNIT_LENGTH.UL_METER) {
            comText.text = string.Format("{0:F1}m", fToIPDist);
        }
        else {
            comText.text = string.Format("{0:F1}yd", fToIPDist * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
        }

        // 고저.
        comText = GameObject.Find("IPDistHeightInfo_Height_2").GetComponent<Text>();

        float fHeight;
        string strUnit;
        // The unit choice follows the same three cases as the first label: meters, then yards,
        // then feet for anything else.
        if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitHeight() == GolfParameter.UNIT_LENGTH.UL_METER) {
            fHeight = fToIPHeight;
            strUnit = "m";
        }
        else if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitHeight() == GolfParameter.UNIT_LENGTH.UL_YARD) {
            fHeight = fToIPHeight * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y;
            strUnit = "yd";
        }
        else {
            fHeight = fToIPHeight * m_comGameProc.GetComPointer().GetConstants_Pointer().M2FT;
            strUnit = "ft";
        }

        string strHeight;
        // Same color and arrow rules as the first label, so the two labels read the same for the
        // same height.
        if (fHeight == 0f) {
            comText.color = new Color(1f, 1f, 1f, 1f);
            strHeight = "0.0";
        }
        else if (fHeight > 0f) {
            comText.color = new Color(1f, 64f / 255f, 64f / 255f, 1f);
            strHeight = string.Format("▲{0:F1}", fHeight);
        }
        else {
            comText.color = new Color(0f, 181f / 255f, 1f, 1f);
            strHeight = string.Format("▼{0:F1}", Mathf.Abs(fHeight));
        }

        comText.text = string.Format("{0}{1}", strHeight, strUnit);
    }

    //=====================================================================
    // Name : SetDecreaseValue 
    // Desc : 밀림율 표시 설정.
    //=====================================================================
    public void SetDecreaseValue(float decrease)
    {
        // A value of exactly 0 hides the tooltip. Any other value shows it, with the fraction
        // turned into a whole percent: 0.153 prints "▼15%".
        if (decrease == 0f)
        {
            if (m_comDecreaseTooltipRoot) m_comDecreaseTooltipRoot.SetActive(false);
        }
        else
        {
            if (m_comDecreaseTooltipRoot) m_comDecreaseTooltipRoot.SetActive(true);
            if (m_comDecreaseTooltipText) {
                m_comDecreaseTooltipText.text = string.Format("▼{0:F0}%", decrease * 100f);
            }
        }
    }

    //=====================================================================
    // Name : ShowMulliganUI 
    // Desc : 멀리건 UI 표시.
    //=====================================================================
    public void ShowMulliganUI()
    {
        // 멀리건 보여줘야 하는지 체크.
        bool bShowMulligan = true;

        // 타수를 버린 플레이어 인덱스.
        byte throwshotPlayerIndex = m_comGameProc.GetComPointer().GetUser_Pointer().GetOldShotPlayerIndex();
        // NULL_PLAYER_INDEX marks that no previous shooter exists.
        if (throwshotPlayerIndex == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX) {
            // 타수를 버린 플레이어가 없다.
            bShowMulligan = false;
        }

        // 타수를 버린 플레이어가 있을 경우.
        bool bTemp = m_comGameProc.GetComPointer().GetUser_Pointer().IsPlayerPossibleMulligan(throwshotPlayerIndex);
        // The visible state is decided by IsPlayerPossibleMulligan for the index read above. That
        // call is also made when the index equals NULL_PLAYER_INDEX.
        bShowMulligan = bTemp;

        // The root follows the decision even when the method returns right after, so a hidden
        // state is applied too.
        if (m_comMulliganRoot) m_comMulliganRoot.SetActive(bShowMulligan);
        if (bShowMulligan == false) return;

        // 타수를 버린 플레이어의 멀리건 횟수.
        short shMulliganCount = (short)m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerMulliganCount(throwshotPlayerIndex);
        // 멀리건 최대 사용횟수.
        short shMaxMulliganCount = (short)m_comGameProc.GetComPointer().GetGolfParameter_Pointer().MulliganCount;

        // 닉네임.
        if (m_comMulliganPlayerNickName) {
            m_comMulliganPlayerNickName.text = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerNickName(throwshotPlayerIndex);
        }

        // 멀리건 횟수.
        if (m_comMulliganCountText) {
            // Shows remaining over maximum. With 1 of 3 used, it prints "2 / 3".
            m_comMulliganCountText.text = string.Format("{0} / {1}", (shMaxMulliganCount - shMulliganCount), shMaxMulliganCount);
        }
    }

    //=====================================================================
    // Name : HideBallReadyUI 
    // Desc : 센서 연결되었을 때 공에 가까이 하라는 표시에 대한 UI 감춤.
    //=====================================================================
    public void HideBallReadyUI()
    {
        // Each mark is null-checked because Init may have found nothing for it. The particle after
        // them is not checked and must be assigned.
        if (m_comBallReady_BallImage != null) m_comBallReady_BallImage.SetActive(false);
        if (m_comBallReady_O_On != null) m_comBallReady_O_On.SetActive(false);
        if (m_comBallReady_X_On != null) m_comBallReady_X_On.SetActive(false);
        if (m_comBallReady_O_Off != null) m_comBallReady_O_Off.SetActive(false);
        if (m_comBallReady_X_Off != null) m_comBallReady_X_Off.SetActive(false);

        m_bShowBallReadyUI = false;
        m_bBallReadyUI_On = false;

        m_comBallParticle.SetActive(false);
    }

    //=====================================================================
    // Name : ShowBallReadyUI 
    // Desc : 센서 연결되었을 때 공에 가까이 하라는 표시에 대한 UI 표시.
    //        연결되었을 떈 O, 연결 안되었을 땐 X 표시.
    //=====================================================================
    public void ShowBallReadyUI(bool ready)
    {
        // The O/X marks are shown only while the sensor dialog reports a connection. Without one,
        // all marks are hidden and only the particle is shown.
        if (m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().IsConnectSensor()) {

            // The particle is turned on for ready. The not-ready path leaves the particle in
            // whatever state it had.
            if (ready) {
                m_comBallParticle.SetActive(true);
            }

            m_bShowBallReadyUI = true;
            m_bBallReadyUI_On = ready;
            // Restamping here restarts LateUpdate's 5-second auto-hide, which applies only when
            // ready is true.
            m_fStartShowBallReadyUITime = Time.time;

            // 배경 나타냄.
            if (m_comBallReady_BallImage != null) m_comBallReady_BallImage.SetActive(true);

            // O, X 표시 설정.
            if (ready)
            {
                // Ready shows O_On with X_Off, and not-ready shows X_On with O_Off. Either way one
                // mark of each letter is visible, and only the matching one is in its on state.
                if (m_comBallReady_X_On != null) m_comBallReady_X_On.SetActive(false);
                if (m_comBallReady_O_Off != null) m_comBallReady_O_Off.SetActive(false);
                if (m_comBallReady_O_On != null) m_comBallReady_O_On.SetActive(true);
                if (m_comBallReady_X_Off != null) m_comBallReady_X_Off.SetActive(true);
            }
            else
            {
                if (m_comBallReady_O_On != null) m_comBallReady_O_On.SetActive(false);
                if (m_comBallReady_X_Off != null) m_comBallReady_X_Off.SetActive(false);
                if (m_comBallReady_X_On != null) m_comBallReady_X_On.SetActive(true);
                if (m_comBallReady_O_Off != null) m_comBallReady_O_Off.SetActive(true);
            }
        }
        else {
            // Hiding first clears the timer flags and the particle. The particle is then turned
            // back on, so it is the only ball-ready element left visible.
            HideBallReadyUI();
            m_comBallParticle.SetActive(true);
        }
    }

    //=====================================================================
    // Name : SetBallReadyUI 
    // Desc : 볼 Ready UI 표시 설정.
    //=====================================================================
    public void SetBallReadyUI()
    {
    }

    //=====================================================================
    // Name : ShowGreenHeightColorButton 
    // Desc : 지형 색상 보기 버튼 활성화 여부 처리.
    //=====================================================================
    public void ShowGreenHeightColorButton(bool show)
    {
        // The button root is optional and is skipped if Init did not find it.
        if (m_comShowGreenHeightColor) {
            m_comShowGreenHeightColor.SetActive(show);
        }
    }

    //=====================================================================
    // Name : ShowMainMenu 
    // Desc : 가이드 메뉴 활성화 처리.
    //=====================================================================
    public void ShowMainMenu() {
        // Opens the main menu with no gating, unlike the Android back-key path in Update.
        m_comMainMenu.SetActive(true);
    }

    //=====================================================================
    // Name : ShowGreenHeightColor 
    // Desc : 그린 높낮이 보여줌.
    //=====================================================================
    public void ShowGreenHeightColor(float fShowTime)
    {
        // If the height coloring is already active, a new request is ignored, so the running
        // display keeps its original base height and duration.
        if (m_comGameProc.GetComPointer().GetGreenColorHeight_Pointer() 
            && m_comGameProc.GetComPointer().GetGreenColorHeight_Pointer().IsActive()) {
            return;
        }
        
        // 그린 높낮이 현재 표시 옵션 값 가져옵니다.
        GolfParameter._TerrainPosi currGround =  m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround();
        Vector3 basePosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerBallPosi();
        bool bShowGreenHeightColor = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShowGreenHeightColor();

        // The ray ignores the Ball, Flag and Pole layers, so it reaches the terrain under them.
        int layerMask = 1 << LayerMask.NameToLayer("Ball") 
                        | 1 << LayerMask.NameToLayer("Flag") 
                        | 1 << LayerMask.NameToLayer("Pole");
        layerMask = ~layerMask;

        // Coloring from the ball position is done only when the player lies on the apron or green.
        // Other lies do nothing here.
        if (currGround == GolfParameter._TerrainPosi.TP_APRON 
            || currGround == GolfParameter._TerrainPosi.TP_GREEN)
        {
            // The ball's mesh collider and the "Ball" object are both turned off, so the downward
            // ray cannot hit the ball. They are restored after the cast in reverse order.
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().EnableGolfBallMeshCollider(false);
            GameObject comBallObject = GameObject.Find("Ball");
            if (comBallObject) comBallObject.SetActive(false);

            RaycastHit hit;
            // Casts straight down from the ball position without a length limit. The coloring
            // starts only if something is hit, the height object exists and the player's show
            // option is on.
            if (Physics.Raycast(basePosi, Vector3.down, out hit, Mathf.Infinity, layerMask) 
                && m_comGameProc.GetComPointer().GetGreenColorHeight_Pointer() != null
                && bShowGreenHeightColor)
            {
                // 그린 색상 활성화.
                m_comGameProc.GetComPointer().GetGreenColorHeight_Pointer().EnableGreen(false);
                // The hit point's height becomes the reference level, so the coloring is measured
                // relative to the ground under the ball.
                m_comGameProc.GetComPointer().GetGreenColorHeight_Pointer().SetBaseYPosi(hit.point.y);
                m_comGameProc.GetComPointer().GetGreenColorHeight_Pointer().ShowActive(true, fShowTime);
            }

            // The ball is restored whether or not the ray hit, so a failed cast still leaves it
            // visible and collidable.
            if (comBallObject) comBallObject.SetActive(true);
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().EnableGolfBallMeshCollider(true);
        }
    }

    //=====================================================================
    // Name : ShowGreenHeightColor_ShowIP 
    // Desc : 그린 높낮이 보여줌.
    //        IP 위치에서 보여줌, 볼의 위치가 아님.
    //=====================================================================
    public void ShowGreenHeightColor_ShowIP(float fShowTime)
    {
        // 그린 높낮이 현재 표시 옵션 값 가져옵니다.
        Vector3 basePosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerBallPosi();
        // Unlike ShowGreenHeightColor, this version has no already-active check and works from any
        // lie, not only the apron and green.
        bool bShowGreenHeightColor = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerShowGreenHeightColor();

        int layerMask = 1 << LayerMask.NameToLayer("Ball") 
                        | 1 << LayerMask.NameToLayer("Flag") 
                        | 1 << LayerMask.NameToLayer("Pole");
        layerMask = ~layerMask;

        // The ball is hidden before the base point is chosen, and restored at the end on every
        // path.
        m_comGameProc.GetComPointer().GetBall_Mana_Pointer().EnableGolfBallMeshCollider(false);
        GameObject comBallObject = GameObject.Find("Ball");
        if (comBallObject) comBallObject.SetActive(false);

        GolfParameter._TerrainPosi currGround =  m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround();
        // On the apron or green the ray still starts at the ball. Elsewhere the base point moves
        // to the hole cup.
        if (currGround == GolfParameter._TerrainPosi.TP_APRON || currGround == GolfParameter._TerrainPosi.TP_GREEN) {
            // 볼부터 기준하여 엎드림.
        }
        else {
            // IP 위치부터 기준하여 엎드림.
            Transform holeCenterTransform = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi();
            // Uses the holecup transform's world position as the base point.
            basePosi = holeCenterTransform.position;

            // 조금 앞에서 엎드리기.
            basePosi += Vector3.forward * 0.3f;
            // The base is moved 0.3 along world Z and raised 5 units, so the ray starts above the
            // surface. For example, a cup at (10, 2, 50) gives (10, 7, 50.3).
            basePosi.y += 5.0f;
        }

        RaycastHit hit;
        // The same three conditions as ShowGreenHeightColor decide whether the coloring starts
        // from this base point.
        if (Physics.Raycast(basePosi, Vector3.down, out hit, Mathf.Infinity, layerMask) 
            && m_comGameProc.GetComPointer().GetGreenColorHeight_Pointer() != null
            && bShowGreenHeightColor)
        {
            // 그린 색상 활성화.
            m_comGameProc.GetComPointer().GetGreenColorHeight_Pointer().EnableGreen(false);
            m_comGameProc.GetComPointer().GetGreenColorHeight_Pointer().SetBaseYPosi(hit.point.y);
            m_comGameProc.GetComPointer().GetGreenColorHeight_Pointer().ShowActive(true, fShowTime);
        }

        if (comBallObject) comBallObject.SetActive(true);
        m_comGameProc.GetComPointer().GetBall_Mana_Pointer().EnableGolfBallMeshCollider(true);
    }

    //=====================================================================
    // Name : PlayerPass 
    // Desc : 플레이어 타석 넘기기.
    //=====================================================================
    public void PlayerPass()
    {
        // The pass applies to the player currently due to shoot, not to the previous shooter used
        // by the mulligan methods.
        byte curr_playerIndex = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentShotPlayerIndex();
        m_comGameProc.GetComPointer().GetUser_Pointer().PlayerPass(curr_playerIndex);

        // In this mode the status becomes a player refresh. In every other mode it moves on to the
        // next player.
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX) {
            // QUAVEVEX 는 정보를 갱신하여야한다.
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_REFRESH_PLAYER);
        }
        else {
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_NEXT_PLAYER);
        }
    }

    //=====================================================================
    // Name : PlayerUnpass 
    // Desc : 플레이어 타석 포함시키기.
    //=====================================================================
    public void PlayerUnpass(int nPlayerIdx)
    {
        // Unpassing is recorded first, so the refresh below reads the updated pass flag and hides
        // that player's pass button.
        m_comGameProc.GetComPointer().GetUser_Pointer().PlayerUnpass(nPlayerIdx);
        RefreshPlayerPassButton();
    }

    /// <summary>
    /// Stores the hand choice on the current player and keeps exactly one hand indicator visible: 0
    /// shows right, and any other value shows left.
    /// </summary>
    public void ChangeHandInfo(int nHand)
    {
        // The int is cast straight to HAND_INDEX without a range check, so the stored value is
        // whatever the caller passes.
        GolfParameter.HAND_INDEX handOption = (GolfParameter.HAND_INDEX)nHand;

        m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerHand(handOption);

        if (nHand == 0)
        {
            if (m_comHandRight != null) m_comHandRight.SetActive(true);
            if (m_comHandLeft != null) m_comHandLeft.SetActive(false);
        }
        else
        {
            if (m_comHandRight != null) m_comHandRight.SetActive(false);
            if (m_comHandLeft != null) m_comHandLeft.SetActive(true);
        }
    }
}
