/*
 * Runs the popup menu where the player picks a QuaveVex mini-game, its variant, a challenge count
 * and a shot count, and then starts that game. Init must run first, while GameProcess and the
 * windows are active, so it can fetch them and their Animators. FindQuaveVexTerrainObject must
 * also run before any round starts, because the start paths switch the terrain zones on and off.
 * ShowDialog saves the current choice and opens the main window. Each click handler then records
 * its choice in the m_nCurPlay fields, writes parts of it into the QuaveVex info object, and
 * slides or hides windows through the Change*Window helpers. A round starts in
 * ApplySelectInfoQuaveVex, or in ApplyDratGame for golf dart, which push the settings to the play
 * object and a score card, count a game and send the ready signal to the sensor dialog.
 */
using UnityEngine;

using com.ootii.Messages;
using com.kleberswf.lib.core;

/***********************************************
 * 
 * 이 스크립트는 펀골프 게임 타입 스크립트이다.
 * 
 ***********************************************/


public class Popup_QuaveVex_Select_GameType : MonoBehaviour
{
    //------------------- Define, Static, Enum ------------------
    public enum _QUAVEVEX_SELECT_GAMETYPE_KIND
    {
        /// <summary>
        /// Menu states, stored as bytes in m_nMenuKind and m_nBeforeKind. FSGK_NULL (0) means no
        /// window is open or a round has just been started. The others count up from 1 (FSGK_MAIN)
        /// to 8 (FSGK_GOLFDART_DIST), and every handler casts one of them to byte when it moves to
        /// a window.
        /// </summary>
        FSGK_NULL = 0,
        FSGK_MAIN,
        FSGK_TARGET_BATTLE,
        FSGK_PUTTING,
        FSGK_GOLFDART,
        FSGK_STRAIGHT_SUB,
        FSGK_CHALLENGE,
        FSGK_SHOTCOUNT,
        FSGK_GOLFDART_DIST
    }
    

    //-----------------------------------------------------------
    private byte m_nMenuKind = 0;
    /// <summary>
    /// The menu kind that OnClickPopup_Challenge_Cancel goes back to. The three main-menu handlers
    /// and OnClickPopup_Straight set it to their own kind, so Target battle -&gt; High score -&gt;
    /// Cancel leaves the menu kind at FSGK_TARGET_BATTLE again.
    /// </summary>
    private byte m_nBeforeKind = 0;
    /// <summary>
    /// Main and sub game type chosen in this popup, stored as bytes of QUAVEVEX_MAIN_GAME_TYPE and
    /// QUAVEVEX_SUB_GAME_TYPE. ApplySelectInfoQuaveVex and ApplyDratGame pass both to the play
    /// object and a score card, and the getters near the end return them.
    /// </summary>
    private byte m_nCurPlayQuaveVexMainGameType;
    private byte m_nCurPlayQuaveVexSubGameType;
    /// <summary>
    /// Challenge count. The challenge window sets 5, 7, 10, 15 or 20. The try-bonus and daily
    /// target or putting paths set 20, and golf dart sets 12. ApplySelectInfoQuaveVex hands this
    /// value to both ResetScoreInfo calls on the play object, to the score card reset and to
    /// SetChallengeCount.
    /// </summary>
    private byte m_nCurPlayQuaveVexChallengeCount = 0;
    /// <summary>
    /// Shots per set. The shot-count window sets 1 to 5, the two non-dart try-bonus rounds set 2,
    /// and golf dart sets 3. ApplySelectInfoQuaveVex passes the value to SetOnesetShotCount.
    /// </summary>
    private byte m_nCurPlayQuaveVexShotCount = 0;
    /// <summary>
    /// Second-level type, used only by the straight variant of target battle. It holds forward,
    /// backward or random, which ApplySelectInfoQuaveVex turns into a starting target of 1, 7 or a
    /// random index.
    /// </summary>
    private byte m_nCurPlayQuaveVexSubGame2Type;

    /// <summary>
    /// True for rounds started by one of the three TryBonus handlers. The ShotCount_N handlers, the
    /// two dart choices and the dart daily mission set it back to false before the game type is
    /// passed on. IsTryBonusGame returns it.
    /// </summary>
    private bool m_bTryBonus = false;

    /// <summary>
    /// Snapshot taken by ShowDialog and restored by OnClickPopup_MainCancel. The last two fields
    /// hold the QuaveVex info's target index and main type, cast to byte.
    /// </summary>
    private byte m_nOldMenuKind = 0;
    private byte m_nOldBeforeKind = 0;
    private byte m_nOldPlayQuaveVexMainGameType;
    private byte m_nOldPlayQuaveVexSubGameType;
    private byte m_nOldPlayTargetIdx = 0;
    private byte m_nOldPlayMainType = 0;

    /// <summary>
    /// Distance at which the dart object is placed from the dart-zone tee. Init sets it to 40, and
    /// ApplyDratGame replaces it with each distance it is given.
    /// </summary>
    private float m_fGolfDartDist;

    /// <summary>
    /// Entry point to every other subsystem this popup uses, reached through GetComPointer(). Init
    /// fetches it, so every handler needs Init to have run first.
    /// </summary>
    private GameProcess m_comGameProc;

    //--- 적은 수의 GameObject ---
    private GameObject m_comSelect_QuaveVex_GameType = null;
    /// <summary>
    /// Sub-windows of the popup, one per menu step. Each has a matching input blocker and Animator
    /// below, and after ShowDialog each is changed only through its Change*Window helper.
    /// </summary>
    private GameObject m_comSelect_QuaveVex_GameType_Main = null;
    private GameObject m_comSelect_QuaveVex_GameType_TargetBattle = null;
    private GameObject m_comSelect_QuaveVex_GameType_Putting = null;
    private GameObject m_comSelect_QuaveVex_GameType_Dart = null;
    private GameObject m_comSelect_QuaveVex_Straight = null;
    private GameObject m_comSelect_QuaveVex_Challenge = null;
    private GameObject m_comSelect_QuaveVex_ShotCount = null;
    private GameObject m_comSelect_QuaveVex_GolfDartDist = null;

    private GameObject m_comSelect_QuaveVex_GameType_DisableInput = null;
    /// <summary>
    /// Blocking overlays. A helper switches a window's overlay on when that window slides left or
    /// hides, and off when it is shown or slides right. Only the main window also has the
    /// Back_Disable object.
    /// </summary>
    private GameObject m_comSelect_QuaveVex_GameType_Main_Back_Disable = null;
    private GameObject m_comSelect_QuaveVex_GameType_Main_DisableInput = null;
    private GameObject m_comSelect_QuaveVex_GameType_TargetBattle_DisableInput = null;
    private GameObject m_comSelect_QuaveVex_GameType_Putting_DisableInput = null;
    private GameObject m_comSelect_QuaveVex_GameType_Dart_DisableInput = null;
    private GameObject m_comSelect_QuaveVex_Straight_DisableInput = null;
    private GameObject m_comSelect_QuaveVex_Challenge_DisableInput = null;
    private GameObject m_comSelect_QuaveVex_ShotCount_DisableInput = null;
    private GameObject m_comSelect_QuaveVex_GolfDartDist_DisableInput = null;

    /// <summary>
    /// Animators that drive the slide and show or hide motion. The four helpers at the end of the
    /// class set only two bool parameters on them, IsShowPopup and IsMoveLeftPopup.
    /// </summary>
    private Animator m_animSelect_QuaveVex_GameType_Main;
    private Animator m_animSelect_QuaveVex_GameType_TargetBattle;
    private Animator m_animSelect_QuaveVex_GameType_Putting;
    private Animator m_animSelect_QuaveVex_GameType_Dart;
    private Animator m_animSelect_QuaveVex_Straight;
    private Animator m_animSelect_QuaveVex_Challenge;
    private Animator m_animSelect_QuaveVex_ShotCount;
    private Animator m_animSelect_QuaveVex_GolfDartDist;

    /// <summary>
    /// Terrain areas of the three main games, found by FindQuaveVexTerrainObject. The start paths
    /// call SetActive on all three without null checks, so that method must have found them before
    /// a round starts.
    /// </summary>
    private GameObject  m_comQuaveVex_Terrain_TargetZone = null;
    private GameObject  m_comQuaveVex_Terrain_DartZone = null;
    /// <summary>
    /// The dart object and its Transform. The Transform is set only when the object was found, and
    /// the dart placement code skips moving the dart when it is null.
    /// </summary>
    private GameObject  m_comQuaveVex_Terrain_DartZone_DartObject = null;
    private Transform   m_comTRQuaveVex_Terrain_DartZone_DartObject = null;
    private GameObject  m_comQuaveVex_Terrain_PuttingZone = null;

    //---------------------------------------------
    public UnityEngine.UI.Text textMain_Title;
    /// <summary>
    /// UI labels assigned in the Inspector. SetText fills them from the string table, and
    /// ResetGolfDartDistText later overwrites the four distance buttons with fixed text that
    /// depends on the unit.
    /// </summary>
    public UnityEngine.UI.Text textMainMenu_1;
    public UnityEngine.UI.Text textMainMenu_2;
    public UnityEngine.UI.Text textMainMenu_3;
    public UnityEngine.UI.Text textMainMenu_4;
    public UnityEngine.UI.Text textTargetBattle_Title;
    public UnityEngine.UI.Text textTargetBattle_HigScore;
    public UnityEngine.UI.Text textTargetBattle_AllColor;
    public UnityEngine.UI.Text textTargetBattle_AllIn;
    public UnityEngine.UI.Text textTargetBattle_DriveToTile;
    public UnityEngine.UI.Text textTargetBattle_Straight;
    public UnityEngine.UI.Text textTargetBattle_BackBtn;
    public UnityEngine.UI.Text textPutting_Title;
    public UnityEngine.UI.Text textPutting_HoleInOne;
    public UnityEngine.UI.Text textPutting_OKZone;
    public UnityEngine.UI.Text textPutting_BullsEye;
    public UnityEngine.UI.Text textPutting_BackBtn;
    public UnityEngine.UI.Text textDart_Title;
    public UnityEngine.UI.Text textDart_HighScore;
    public UnityEngine.UI.Text textDart_101Score;
    public UnityEngine.UI.Text textDart_BackBtn;
    public UnityEngine.UI.Text textStraight_Title;
    public UnityEngine.UI.Text textStraight_Forward;
    public UnityEngine.UI.Text textStraight_Backward;
    public UnityEngine.UI.Text textStraight_Random;
    public UnityEngine.UI.Text textStraight_CloseBtn;
    public UnityEngine.UI.Text textChallenge_Title;
    public UnityEngine.UI.Text textChallenge_Msg;
    public UnityEngine.UI.Text textChallengeMenu_1;
    public UnityEngine.UI.Text textChallengeMenu_2;
    public UnityEngine.UI.Text textChallengeMenu_3;
    public UnityEngine.UI.Text textChallengeMenu_4;
    public UnityEngine.UI.Text textChallengeMenu_5;
    public UnityEngine.UI.Text textChallengeMenu_CloseBtn;
    public UnityEngine.UI.Text textShotcount_Title;
    public UnityEngine.UI.Text textShotcount_Msg;
    public UnityEngine.UI.Text textShotcountMenu_1;
    public UnityEngine.UI.Text textShotcountMenu_2;
    public UnityEngine.UI.Text textShotcountMenu_3;
    public UnityEngine.UI.Text textShotcountMenu_4;
    public UnityEngine.UI.Text textShotcountMenu_5;
    public UnityEngine.UI.Text textShotcountMenu_CloseBtn;
    public UnityEngine.UI.Text textGolfDartDist_Title;
    public UnityEngine.UI.Text textGolfDartDist_Msg;
    public UnityEngine.UI.Text textGolfDartDistMenu_1;
    public UnityEngine.UI.Text textGolfDartDistMenu_2;
    public UnityEngine.UI.Text textGolfDartDistMenu_3;
    public UnityEngine.UI.Text textGolfDartDistMenu_4;
    public UnityEngine.UI.Text textGolfDartDistMenu_CloseBtn;

    //-----------------------------------------------------------
    public void    SetText()
    {
        // Each label is looked up by index in the StringTable singleton. The main menu entries and
        // the sub-window titles reuse the same game-type strings. The back buttons of the target,
        // putting, dart and straight windows use STRING_INDEX_GENERAL_BACK, and the challenge,
        // shot-count and distance close buttons use STRING_INDEX_GENERAL_CLOSE.
        textMain_Title.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_SELECT_GOLF_GAME_TYPE);
        textMainMenu_1.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_TARGETBATTLE);
        textMainMenu_2.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_PUTTING);
        textMainMenu_3.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART);
        textMainMenu_4.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_STRAIGHT);

        // Target Battle Main Menu
        textTargetBattle_Title.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_TARGETBATTLE);
        textTargetBattle_HigScore.text       = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_TARGETBATTLE_HIGHSCORE);
        textTargetBattle_AllColor.text       = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_TARGETBATTLE_ALLCOLOR);
        textTargetBattle_AllIn.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_TARGETBATTLE_ALLIN);
        textTargetBattle_DriveToTile.text    = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_TARGETBATTLE_DRIVETOTILE);
        textTargetBattle_Straight.text       = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_TARGETBATTLE_STRAIGHT);
        textTargetBattle_BackBtn.text        = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_GENERAL_BACK);

        // Putting
        textPutting_Title.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_PUTTING);
        textPutting_HoleInOne.text      = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_PUTTING_HOLEINONE);
        textPutting_OKZone.text         = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_PUTTING_OKZONE);
        textPutting_BullsEye.text       = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_PUTTING_BULLSEYE);
        textPutting_BackBtn.text        = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_GENERAL_BACK);

        // Dart
        textDart_Title.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART);
        textDart_BackBtn.text        = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_GENERAL_BACK);

        // Straight Menu
        textStraight_Title.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_STRAIGHT_TITLE);
        textStraight_Forward.text        = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_STRAIGHT_FORWARD);
        textStraight_Backward.text       = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_STRAIGHT_BACKWARD);
        textStraight_Random.text         = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_STRAIGHT_RANDOM);
        textStraight_CloseBtn.text       = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_GENERAL_BACK);

        //Challenge Menu
        textChallenge_Title.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_CHALLENGE);
        textChallenge_Msg.text            = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_CHALLENGE_MSG);
        textChallengeMenu_1.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_CHALLENGE_1);
        textChallengeMenu_2.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_CHALLENGE_2);
        textChallengeMenu_3.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_CHALLENGE_3);
        textChallengeMenu_4.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_CHALLENGE_4);
        textChallengeMenu_5.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_CHALLENGE_5);
        textChallengeMenu_CloseBtn.text   = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_GENERAL_CLOSE);

        //Shotcount Menu
        textShotcount_Title.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_SHOTCOUNT);
        textShotcount_Msg.text            = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_SHOTCOUNT_MSG);
        textShotcountMenu_1.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_SHOTCOUNT_1);
        textShotcountMenu_2.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_SHOTCOUNT_2);
        textShotcountMenu_3.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_SHOTCOUNT_3);
        textShotcountMenu_4.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_SHOTCOUNT_4);
        textShotcountMenu_5.text          = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_SHOTCOUNT_5);
        textShotcountMenu_CloseBtn.text   = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_GENERAL_CLOSE);

        //Golf Dart Dist Menu
        textGolfDartDist_Title.text             = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART_DIST);
        textGolfDartDist_Msg.text               = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART_DIST_MSG);
        // ResetGolfDartDistText overwrites these four labels with fixed "yd" or "m" text each time
        // the dart distance window opens.
        textGolfDartDistMenu_1.text             = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART_DIST_1);
        textGolfDartDistMenu_2.text             = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART_DIST_2);
        textGolfDartDistMenu_3.text             = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART_DIST_3);
        textGolfDartDistMenu_4.text             = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_QUAVEVEX_GAME_TYPE_GOLFDART_DIST_4);
        textGolfDartDistMenu_CloseBtn.text      = SingletonMonoBehaviour<StringTable>.Instance.GetString(STRING_TABLE_INDEX.STRING_INDEX_GENERAL_CLOSE);
    }

    public void    Init()
    {
        // Text is filled first. SetText only uses fields assigned in the Inspector, so it does not
        // depend on the lookups that follow.
        SetText();

        // GameObject.Find returns only active objects, so Init must run while GameProcess and all
        // the windows below are active in the scene. If GameProcess is not found, the GetComponent
        // call on the null result throws here.
        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

        m_comSelect_QuaveVex_GameType            = GameObject.Find("Select_QuaveVex_GameType");
        m_comSelect_QuaveVex_GameType_Main       = GameObject.Find("Select_QuaveVex_GameType_Main");
        m_comSelect_QuaveVex_GameType_TargetBattle = GameObject.Find("Select_QuaveVex_GameType_TargetBattle");
        m_comSelect_QuaveVex_GameType_Putting = GameObject.Find("Select_QuaveVex_GameType_Putting");
        m_comSelect_QuaveVex_GameType_Dart       = GameObject.Find("Select_QuaveVex_GameType_Dart");
        m_comSelect_QuaveVex_Straight            = GameObject.Find("Select_QuaveVex_Straight");
        m_comSelect_QuaveVex_Challenge           = GameObject.Find("Select_QuaveVex_Challenge");
        m_comSelect_QuaveVex_ShotCount           = GameObject.Find("Select_QuaveVex_ShotCount");
        m_comSelect_QuaveVex_GolfDartDist        = GameObject.Find("Select_QuaveVex_GolfDartDist");

        // The blocker objects are looked up by the exact names they have in the scene hierarchy.
        // If a name does not match, the field stays null until a Change*Window call uses it.
        m_comSelect_QuaveVex_GameType_Main_Back_Disable = GameObject.Find("FG_Select_GameType_Back_Disable");
        m_comSelect_QuaveVex_GameType_Main_DisableInput = GameObject.Find("FG_Select_GameType_DisbaleInput");
        m_comSelect_QuaveVex_GameType_TargetBattle_DisableInput = GameObject.Find("FG_TargetBattle_Sub_DisbaleInput");
        m_comSelect_QuaveVex_GameType_Putting_DisableInput = GameObject.Find("FG_Putting_Sub_DisbaleInput");
        m_comSelect_QuaveVex_GameType_Dart_DisableInput = GameObject.Find("FG_Dart_Sub_DisbaleInput");
        m_comSelect_QuaveVex_Straight_DisableInput = GameObject.Find("FG_Straight_DisbaleInput");
        m_comSelect_QuaveVex_Challenge_DisableInput = GameObject.Find("FG_Challenge_DisbaleInput");
        m_comSelect_QuaveVex_ShotCount_DisableInput = GameObject.Find("FG_ShotCount_DisbaleInput");
        m_comSelect_QuaveVex_GolfDartDist_DisableInput = GameObject.Find("FG_GolfDartDist_DisbaleInput");

        // Each window must carry an Animator on the same object. The Show, Hide and Move helpers
        // write parameters to these Animators without null checks.
        m_animSelect_QuaveVex_GameType_Main              = m_comSelect_QuaveVex_GameType_Main.GetComponent<Animator>();
        m_animSelect_QuaveVex_GameType_TargetBattle      = m_comSelect_QuaveVex_GameType_TargetBattle.GetComponent<Animator>();
        m_animSelect_QuaveVex_GameType_Putting           = m_comSelect_QuaveVex_GameType_Putting.GetComponent<Animator>();
        m_animSelect_QuaveVex_GameType_Dart              = m_comSelect_QuaveVex_GameType_Dart.GetComponent<Animator>();
        m_animSelect_QuaveVex_Straight                   = m_comSelect_QuaveVex_Straight.GetComponent<Animator >();
        m_animSelect_QuaveVex_Challenge                  = m_comSelect_QuaveVex_Challenge.GetComponent<Animator>();
        m_animSelect_QuaveVex_ShotCount                  = m_comSelect_QuaveVex_ShotCount.GetComponent<Animator>();
        m_animSelect_QuaveVex_GolfDartDist               = m_comSelect_QuaveVex_GolfDartDist.GetComponent<Animator>();

        // These checks only log. A missing Animator is not replaced. A window object that was not
        // found at all already makes the GetComponent line above throw.
        if( m_animSelect_QuaveVex_GameType_Main == null )
        {
            GameModeMana.Instance.DebugLog("[펀골프]펀골프 게임 타입 NULL - m_animSelect_QuaveVex_GameType_Main");
        }

        if( m_animSelect_QuaveVex_GameType_TargetBattle == null )
        {
            GameModeMana.Instance.DebugLog("[펀골프]펀골프 게임 타입 NULL - m_animSelect_QuaveVex_GameType_TargetBattle");
        }

        if( m_animSelect_QuaveVex_GameType_Putting == null )
        {
            GameModeMana.Instance.DebugLog("[펀골프]펀골프 게임 타입 NULL - m_animSelect_QuaveVex_GameType_Putting");
        }

        if( m_animSelect_QuaveVex_GameType_Dart == null )
        {
            GameModeMana.Instance.DebugLog("[펀골프]펀골프 게임 타입 NULL - m_animSelect_QuaveVex_GameType_Dart");
        }

        if( m_animSelect_QuaveVex_Straight == null )
        {
            GameModeMana.Instance.DebugLog("[펀골프]펀골프 게임 타입 NULL - m_animSelect_QuaveVex_Straight");
        }

        if( m_animSelect_QuaveVex_Challenge == null )
        {
            GameModeMana.Instance.DebugLog("[펀골프]펀골프 게임 타입 NULL - m_animSelect_QuaveVex_Challenge");
        }

        if( m_animSelect_QuaveVex_ShotCount == null )
        {
            GameModeMana.Instance.DebugLog("[펀골프]펀골프 게임 타입 NULL - m_animSelect_QuaveVex_ShotCount");
        }

        if( m_animSelect_QuaveVex_GolfDartDist == null )
        {
            GameModeMana.Instance.DebugLog("[펀골프]펀골프 게임 타입 NULL - m_animSelect_QuaveVex_GolfDartDist");
        }

        // State starts with no window and no chosen game, and the snapshot fields are cleared too.
        // So OnClickPopup_MainCancel returns at once until a game has been chosen and ShowDialog
        // has taken a new snapshot.
        m_nMenuKind                         = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nBeforeKind                       = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nCurPlayQuaveVexMainGameType       = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE;
        m_nCurPlayQuaveVexSubGameType        = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_NONE;
        m_nCurPlayQuaveVexSubGame2Type       = (byte)QUAVEVEX_SUB_GAME2_TYPE.FMGT_NONE;

        m_nOldMenuKind                      = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nOldBeforeKind                    = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nOldPlayQuaveVexMainGameType       = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE;
        m_nOldPlayQuaveVexSubGameType        = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE;

        // Default dart distance. It is the same 40 that OnClickPopup_GolfDart_Dist_1 uses in meter
        // mode, so a dart try-bonus round before any distance choice places the dart 40 units from
        // the tee.
        m_fGolfDartDist = 40.0f;
    }

    public void    FindQuaveVexTerrainObject()
    {
        // These terrain lookups are kept apart from Init. This method must run before
        // ApplySelectInfoQuaveVex, ApplyDratGame or OnClickPopup_DartHighScore_TryBonus, which
        // call SetActive on the three zones.
        m_comQuaveVex_Terrain_TargetZone     = GameObject.Find("TargetZone");
        m_comQuaveVex_Terrain_PuttingZone    = GameObject.Find("PuttingZone");
        m_comQuaveVex_Terrain_DartZone       = GameObject.Find("DartZone");

        m_comQuaveVex_Terrain_DartZone_DartObject     = GameObject.Find("Dart1");     // 현재 Game_Scene에 있는 Dart 오브젝트 이름이 Dart1임.
        // If no object named Dart1 is active, the Transform field stays null and both dart
        // placement blocks are skipped.
        if( m_comQuaveVex_Terrain_DartZone_DartObject )
        {
            m_comTRQuaveVex_Terrain_DartZone_DartObject  = m_comQuaveVex_Terrain_DartZone_DartObject.GetComponent<Transform>();
        }
    }

    public void    InitSelectGameType()
    {
        // Resets the menu kinds and the current game types to their empty values. The windows, the
        // dart distance and the values held in the QuaveVex info are not touched.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_NONE;
        m_nCurPlayQuaveVexSubGame2Type = (byte)QUAVEVEX_SUB_GAME2_TYPE.FMGT_NONE;

        m_nOldMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nOldBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_NONE;
    }

    /// <summary>
    /// The current choice and the QuaveVex info's target index and main type are saved first, so
    /// OnClickPopup_MainCancel can put them back exactly when the player backs out.
    /// </summary>
    public void ShowDialog()
    {
        m_nOldMenuKind                  = m_nMenuKind;
        m_nOldBeforeKind                = m_nBeforeKind;
        m_nOldPlayQuaveVexMainGameType   = m_nCurPlayQuaveVexMainGameType;
        m_nOldPlayQuaveVexSubGameType    = m_nCurPlayQuaveVexSubGameType;
        // These values are read from the QuaveVex info, not from this class, because the handlers
        // below write to the info directly.
        m_nOldPlayTargetIdx             = (byte)m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayTargetIdx();
        m_nOldPlayMainType              = (byte)m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType();

        // The popup opens at the main window in state FSGK_MAIN. The bEnable branch of
        // ChangeMainWindow also activates the Back_Disable object, which only the main window has.
        m_nMenuKind = (byte) _QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_MAIN;
        m_comSelect_QuaveVex_GameType.SetActive(true);

        ChangeMainWindow(false, false, true);

        // The seven sub-windows are switched off with SetActive directly instead of through their
        // helpers. Any sub-window left open or slid aside on an earlier visit therefore starts
        // hidden, and its Animator parameters are not changed here.
        m_comSelect_QuaveVex_GameType_TargetBattle.SetActive(false);
        m_comSelect_QuaveVex_GameType_Putting.SetActive(false);
        m_comSelect_QuaveVex_GameType_Dart.SetActive(false);
        m_comSelect_QuaveVex_Straight.SetActive(false);
        m_comSelect_QuaveVex_Challenge.SetActive(false);
        m_comSelect_QuaveVex_ShotCount.SetActive(false);
        m_comSelect_QuaveVex_GolfDartDist.SetActive(false);

        // The sensor dialog gets a ready signal of false while the menu is up. HideDialog,
        // OnClickPopup_MainCancel, ApplySelectInfoQuaveVex, ApplyDratGame and the dart try-bonus
        // handler send true again.
        m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SendReadySignalToSensor(false);
        // Ball_Mana is put into the before-play status. Each start path later switches it to
        // PSTATUS_REFRESH_PLAYER.
        m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_BEFORE_PLAYGAME);
    }

    public void HideDialog()
    {
        // Only the menu kind and the sensor signal change here. No window is deactivated, and the
        // chosen game types stay in place for the getters.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        
        m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SendReadySignalToSensor(true);
    }

    //**************************************************
    // 좌우로 이동하거나 숨겨지는 창 각각에 대한 함수
    //**************************************************
    public void     Event_HidePopupWindow_Main()
    {

    }

    public void Event_HidePopupWindow_TargetBattle()
    {

    }

    public void Event_HidePopupWindow_Putting()
    {

    }

    public void Event_HidePopupWindow_Dart()
    {

    }

    public void Event_HidePopupWindow_Straight()
    {

    }

    public void Event_HidePopupWindow_Challenge()
    {

    }

    public void Event_HidePopupWindow_ShotCount()
    {

    }

    public void Event_HidePopupWindow_GolfDartDist()
    {

    }

    // 리셋
    public void     ClearInputData()
    {
        // Same reset of the selection and snapshot fields as in Init. Windows, the QuaveVex info
        // and the dart distance are left as they are.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_NONE;
        m_nCurPlayQuaveVexSubGame2Type = (byte)QUAVEVEX_SUB_GAME2_TYPE.FMGT_NONE;

        m_nOldMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nOldBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nOldPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE;
        m_nOldPlayQuaveVexSubGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE;
    }

    // 타겟배틀
    public void OnClickPopup_TargetBattle()
    {
        // The menu kind and the before-kind both become target battle, so cancelling the challenge
        // window later returns to this window. The sub type defaults to target zone 1 until a
        // variant is clicked.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_TARGET_BATTLE;
        m_nBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_TARGET_BATTLE;


        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_TARGET_ZONE_1;
        // Target battle starts on target 1, the same target ApplySelectInfoQuaveVex picks for the
        // target-zone sub type.
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayTargetIdx(1);
        // From here on the QuaveVex info's main type is target battle. That value later sends this
        // game to the Type1 score card and the target zone in ApplySelectInfoQuaveVex.
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayMainType((byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE);

        // The target window is shown and the main window slides left with its blocker on. In
        // ChangeMainWindow bMoveLeft takes precedence, so the third argument of that call has no
        // effect.
        ChangeTargetWindow(false, false, true);
        ChangeMainWindow(true, false, true);

        // 펀골프 플레이 조건
        ushort i, usPlayerCount;
        bool bCheckQuaveVexPlay = true;
        // The bonus offer stays on only if every player has at least 20 possible game balls, the
        // same 20 the high-score try-bonus round uses as its challenge count. The loop stops at
        // the first player below that. For example, with two players holding 25 and 18, the second
        // player fails and the flag becomes false. With a player count of 0 the loop does not run
        // and the offer is shown.
        for (usPlayerCount = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount(), i = 0; i < usPlayerCount; i++)
        {
            if (m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetPossibleGameBallCount(i) < 20)
            {
                bCheckQuaveVexPlay = false;
                break;
            }
        }

        // TryBonus GameObject 설정
        GameObject comBonusPopupImg = GameObject.Find("FG_TargetBattle_Sub_Bonus");

        // The bonus image is looked up by name on every click. If no active object has that name,
        // nothing is toggled.
        if (comBonusPopupImg != null)
        {
            comBonusPopupImg.SetActive(bCheckQuaveVexPlay);
        }
    }

    // 퍼팅
    public void OnClickPopup_Putting()
    {
        // Putting starts with target index 0 in the QuaveVex info and hole-in-one as its default
        // sub type. The info's main type becomes putting, which also routes this game to the Type1
        // score card.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_PUTTING;
        m_nBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_PUTTING;

        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME1_HOLEINONE;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayTargetIdx(0);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayMainType((byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING);

        ChangeMainWindow(true, false, true);
        ChangePuttingWindow(false, false, true);

        // 펀골프 플레이 조건
        ushort i, usPlayerCount;
        bool bCheckQuaveVexPlay = true;
        // Same per-player ball check as in OnClickPopup_TargetBattle, with the same 20-ball
        // threshold, here switching the putting bonus image.
        for (usPlayerCount = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount(), i = 0; i < usPlayerCount; i++)
        {
            if (m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetPossibleGameBallCount(i) < 20)
            {
                bCheckQuaveVexPlay = false;
                break;
            }
        }

        // TryBonus GameObject 설정
        GameObject comBonusPopupImg = GameObject.Find("FG_Putting_Sub_Bonus");

        if (comBonusPopupImg != null)
        {
            comBonusPopupImg.SetActive(bCheckQuaveVexPlay);
        }
    }

    // 다트
    public void    OnClickPopup_GolfDart()
    {
        // Golf dart defaults to the 101 score sub type with target index 0. Its two choices then
        // lead to the distance window instead of the challenge window, and the info's main type of
        // golf dart later selects the Type2 score card.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_GOLFDART;
        m_nBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_GOLFDART;

        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_GOLFDART;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_GOLFDART_101SCORE;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayTargetIdx(0);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayMainType((byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_GOLFDART);

        ChangeMainWindow(true, false, true);
        ChangeDartWindow(false, false, true);

        // 펀골프 플레이 조건
        ushort i, usPlayerCount;
        bool bCheckQuaveVexPlay = true;
        // The dart bonus threshold is 12 balls per player, the same 12 challenge count that golf
        // dart rounds use.
        for (usPlayerCount = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount(), i = 0; i < usPlayerCount; i++)
        {
            if (m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetPossibleGameBallCount(i) < 12)
            {
                bCheckQuaveVexPlay = false;
                break;
            }
        }

        // TryBonus GameObject 설정
        GameObject comBonusPopupImg = GameObject.Find("FG_Dart_Sub_Bonus");

        if (comBonusPopupImg != null)
        {
            comBonusPopupImg.SetActive(bCheckQuaveVexPlay);
        }
    }

    // 메인에서 취소
    public void OnClickPopup_MainCancel()
    {
        // If no game was chosen before the dialog opened, there is nothing to restore. The click
        // is ignored and the menu stays open.
        if (m_nOldPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE )
        {
            return;
        }

        // This restores everything ShowDialog saved, including the target index and main type in
        // the QuaveVex info.
        m_nMenuKind = m_nOldMenuKind;
        m_nBeforeKind = m_nOldBeforeKind;
        m_nCurPlayQuaveVexMainGameType = m_nOldPlayQuaveVexMainGameType;
        m_nCurPlayQuaveVexSubGameType = m_nOldPlayQuaveVexSubGameType;
        // Writing the saved target index and main type back into the info undoes whatever
        // OnClickPopup_TargetBattle, OnClickPopup_Putting or OnClickPopup_GolfDart wrote during
        // this visit.
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayTargetIdx(m_nOldPlayTargetIdx);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayMainType(m_nOldPlayMainType);

        // The info's play-possible flag follows the restored choice. It is false if either the
        // main or the sub type is NONE, and true otherwise.
        if( m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE || 
            m_nCurPlayQuaveVexSubGameType == (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_NONE )
        {
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetPossiblePlayQuaveVex(false);
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetPossiblePlayQuaveVex(true);
        }

        // With all three flags false, ChangeMainWindow takes its hide branch. This call changes
        // only the main window.
        ChangeMainWindow(false, false, false);
        // The sensor is marked ready again, undoing the false that ShowDialog sent.
        m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SendReadySignalToSensor(true);
    }

    // 게임 나가기 5.19
    public void OnClickPopup_QuaveVexGameExit()
    {
        // Leaves the game through the ready UI. This popup's own state and the sensor signal are
        // not changed here.
        m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ExitGame();

    }

    // 타겟배틀->100점 클릭
    public void    OnClickPopup_HighScore()
    {
        // High score is target battle on target zone 1. The menu moves to the challenge window,
        // while m_nBeforeKind keeps the value from OnClickPopup_TargetBattle, so cancelling the
        // challenge window slides back to the target window.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_CHALLENGE;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_TARGET_ZONE_1;
        // The variant is written to the QuaveVex info as soon as it is picked. The main-menu
        // handler has already set the info's main type and target index.
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_TARGET_ZONE_1);
        ChangeTargetWindow(true, false, true);
        ChangeChallengeWindow(false, false, true);

        // After these five calls only one in-world helper is on, the target selection UI. The
        // other target helpers and the bulls-eye helper are off.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(true);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);
    }

    // 100점 체험하기
    public void OnClickPopup_HighScore_TryBonus()
    {
        // The flag must be set before ApplySelectInfoQuaveVex, which passes it to the play object
        // and the score card.
        m_bTryBonus = true;

        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_TARGET_ZONE_1;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_TARGET_ZONE_1);
        // Fixed try-bonus settings of 20 challenges and 2 shots per set take the place of the
        // challenge and shot-count windows. No window helper is called in this handler.
        m_nCurPlayQuaveVexChallengeCount = 20;
        m_nCurPlayQuaveVexShotCount = 2;
        ApplySelectInfoQuaveVex();

        // The in-world helpers are set after the round is applied and match those of
        // OnClickPopup_HighScore.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(true);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);
    }

    // 타겟배틀->올 컬러 클릭
    public void OnClickPopup_AllColor()
    {
        // All color shows the all-color UI instead of target selection. ApplySelectInfoQuaveVex
        // later picks its starting target at random.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_CHALLENGE;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_ALL_COLOR;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_ALL_COLOR);
        ChangeTargetWindow(true, false, true);
        ChangeChallengeWindow(false, false, true);
        
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(true);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);
    }

    // 타겟배틀->올 인 클릭
    public void OnClickPopup_AllIn()
    {
        // All in shows only the all-in helper and starts on target 1 when applied.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_CHALLENGE;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_ALL_IN;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_ALL_IN);
        ChangeTargetWindow(true, false, true);
        ChangeChallengeWindow(false, false, true);

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(true);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);
    }

    // 타겟배틀->드라이브투타일 클릭
    public void OnClickPopup_DriveToTile()
    {
        // Among the target battle variants, only drive to tile also writes a target index to the
        // QuaveVex info.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_CHALLENGE;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_DRIVE_TO_TILE;
        // Drive to tile uses target 8, the same index ApplySelectInfoQuaveVex passes to
        // ChangeTarget for this sub type.
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayTargetIdx(8);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_DRIVE_TO_TILE);
        ChangeTargetWindow(true, false, true);
        ChangeChallengeWindow(false, false, true);

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(true);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);
    }

    // 타겟배틀->스트레잇 클릭
    public void OnClickPopup_Straight()
    {
        // Straight goes to its own window instead of the challenge window and becomes the
        // before-kind, so Challenge_Cancel returns to the straight window. The second-level type
        // defaults to forward until a direction is clicked.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_STRAIGHT_SUB;
        m_nBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_STRAIGHT_SUB;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_STRAIGHT;
        m_nCurPlayQuaveVexSubGame2Type = (byte)QUAVEVEX_SUB_GAME2_TYPE.FSGT2_STRAIGHT_FORWARD;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_STRAIGHT);

        ChangeTargetWindow(true, false, true);
        ChangeStraightWindow(false, false, true);

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        // Straight shows the all-color UI, as All color does.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(true);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);
    }

    // 타겟배틀->메인으로
    public void OnClickPopup_TargetBattle_Cancel()
    {
        // Going back to the main menu clears both current types. The info's sub type is set to a
        // NONE value, while its main type and target index keep the values from
        // OnClickPopup_TargetBattle.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_MAIN;
        m_nBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_MAIN;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_NONE;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE);

        // The main window slides back right with its blocker off, and the target window hides.
        ChangeMainWindow(false, true, true);
        ChangeTargetWindow(false, false, false);

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);
    }

    // 퍼팅->홀인원 클릭
    public void OnClickPopup_Holeinone()
    {
        // Hole-in-one leads to the challenge window in the same way as the target variants, and no
        // in-world helper is shown for it.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_CHALLENGE;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME1_HOLEINONE;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME1_HOLEINONE);
        ChangePuttingWindow(true, false, true);
        ChangeChallengeWindow(false, false, true);

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);
        
    }

    // 퍼팅->OK 존 클릭
    public void OnClickPopup_Okzone()
    {
        // OK zone follows the same flow as hole-in-one. Only the sub type written here and to the
        // info differs.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_CHALLENGE;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME2_OKZONE;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME2_OKZONE);
        ChangePuttingWindow(true, false, true);
        ChangeChallengeWindow(false, false, true);

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);
    }

    // 퍼팅->BULLSEYE 존 클릭
    public void OnClickPopup_BullsEye()
    {
        // Bulls-eye is the only putting variant that turns on the bulls-eye helper.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_CHALLENGE;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME3_BULLSEYE;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME3_BULLSEYE);
        ChangePuttingWindow(true, false, true);
        ChangeChallengeWindow(false, false, true);

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(true);
    }

    // 퍼팅->불스아이 체험하기
    public void OnClickPopup_BullsEye_TryBonus()
    {
        // Same fixed try-bonus round as the high-score one (20 challenges, 2 shots per set), but
        // for putting bulls-eye. ApplySelectInfoQuaveVex activates the putting zone because the
        // info's main type is putting, which OnClickPopup_Putting set.
        m_bTryBonus = true;

        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME3_BULLSEYE;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME3_BULLSEYE);
        m_nCurPlayQuaveVexChallengeCount = 20;
        m_nCurPlayQuaveVexShotCount = 2;
        ApplySelectInfoQuaveVex();

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(true);
    }

    // 퍼팅->메인으로
    public void OnClickPopup_PuttingCancel()
    {
        // Does for the putting window what OnClickPopup_TargetBattle_Cancel does for the target
        // window: clears both types, hides the putting window and slides the main window right.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_MAIN;
        m_nBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_MAIN;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_NONE;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE);
        ChangePuttingWindow(false, false, false);
        ChangeMainWindow(false, true, true);

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);
    }

    // 다트->101 SCORE
    public void OnClickPopup_DartHighScore()
    {
        // The 101 score choice opens the distance window instead of starting a round. It sets 12
        // challenges and 3 shots per set, the same figures that ApplyDratGame later passes as
        // literals.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_GOLFDART_DIST;

        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_GOLFDART;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_GOLFDART_101SCORE;
        m_nCurPlayQuaveVexChallengeCount = 12;
        m_nCurPlayQuaveVexShotCount = 3;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_GOLFDART_101SCORE);
        ChangeDartWindow(true, false, true);
        ChangeGolfDartDistWindow(true);
        // The distance labels are refreshed on every open, so they follow the unit setting at the
        // moment the window appears.
        ResetGolfDartDistText();

        // This is a normal dart round, so a try-bonus flag left from an earlier round is cleared
        // before ApplyDratGame passes it on.
        m_bTryBonus = false;

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);
    }

    // 다트->101 Score 체험하기
    public void OnClickPopup_DartHighScore_TryBonus()
    {
        // Starts a golf dart 101 round at once, with no distance choice. The menu kinds are
        // cleared here because neither ApplySelectInfoQuaveVex nor ApplyDratGame runs on this
        // path.
        m_bTryBonus = true;
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_GOLFDART;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_GOLFDART_101SCORE;
        m_nCurPlayQuaveVexChallengeCount = 12;
        m_nCurPlayQuaveVexShotCount = 3;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_GOLFDART_101SCORE);


        // These steps follow ApplyDratGame in the same order. The dart is placed at the last
        // chosen distance.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentPlayGameType(m_nCurPlayQuaveVexMainGameType, m_nCurPlayQuaveVexSubGameType, m_bTryBonus);
        // The dart window hides and the main window slides right. This leaves the same window
        // state as ApplyDratGame, without the distance window step.
        ChangeDartWindow(false, false, false);
        ChangeMainWindow(false, true, false);
        // Both play score tables are sized for MAX_PLAYER_COUNT players and 12 entries, the 12
        // challenges of a dart round, and a set is 3 shots.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ResetScoreInfo_Type1(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, 12);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ResetScoreInfo_Type2(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, 12);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetOnesetShotCount(3);

        // The main type here comes from the QuaveVex info, set to golf dart when the dart window
        // was opened.
        if( m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE ||
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING )
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentPlayGameType(m_nCurPlayQuaveVexMainGameType, m_nCurPlayQuaveVexSubGameType, m_bTryBonus);
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().ResetScoreInfo(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, 20);
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetCurrentPlayGameType(m_nCurPlayQuaveVexMainGameType, m_nCurPlayQuaveVexSubGameType, m_bTryBonus);
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().ResetScoreInfo(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, 12);
        }

        // Set 3D Zone
        m_comQuaveVex_Terrain_TargetZone.SetActive(false);
        m_comQuaveVex_Terrain_PuttingZone.SetActive(false);
        m_comQuaveVex_Terrain_DartZone.SetActive(true);

        // Dart rounds set target index 0 here and in ApplyDratGame. Then the game is counted, play
        // is allowed, earlier dart impacts are cleared and Ball_Mana refreshes the player.
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayTargetIdx(0);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().AddGame();
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetPossiblePlayQuaveVex(true);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().ClearDartImpactPosi();
        m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_REFRESH_PLAYER);

        // Dart 위치.
        if( m_comTRQuaveVex_Terrain_DartZone_DartObject )
        {
            // The dart is moved along the horizontal line from the tee through its current
            // position. vecSrc takes the dart's height, so only x and z set the direction. With
            // the tee at (0,0,0), the dart at (30,5,40) and a distance of 60: vecSrc is (0,5,0),
            // vecDir is (0.6,0,0.8) and the dart ends at (36,5,48). The distance is measured from
            // the tee, not added to the old position.
            GameObject  comTeeObj = GameObject.Find( "DartZone_TeePosi" );

            if( comTeeObj )
            {
                Vector3     vecSrc = comTeeObj.GetComponent<Transform>().position;
                Vector3     vecDest = m_comTRQuaveVex_Terrain_DartZone_DartObject.position;
                vecSrc.y = vecDest.y;

                // If the dart sits exactly above the tee, the difference is zero.
                // Vector3.Normalize then returns a zero vector, and the dart is placed at the
                // tee's x and z.
                Vector3     vecDir = Vector3.Normalize( vecDest - vecSrc );

                m_comTRQuaveVex_Terrain_DartZone_DartObject.position = vecSrc + ( vecDir * m_fGolfDartDist );
            }
        }

        // The sensor gets its ready signal only after the zones, score tables and dart position
        // are set.
        m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SendReadySignalToSensor(true);

        // All in-world target and bulls-eye helpers are turned off for a dart round.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);
    }

    // 다트->Beyond 101 클릭
    public void OnClickPopup_101Score()
    {
        // Beyond 101 takes the same path as OnClickPopup_DartHighScore with a different sub type.
        // The distance chosen next decides where the dart is placed.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_GOLFDART_DIST;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_GOLFDART;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_GOLFDART_BEYOND101;
        m_nCurPlayQuaveVexChallengeCount = 12;
        m_nCurPlayQuaveVexShotCount = 3;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_GOLFDART_BEYOND101);
        ChangeDartWindow(true, false, true);
        ChangeGolfDartDistWindow(true);
        ResetGolfDartDistText();

        m_bTryBonus = false;

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);
    }

    // 다트->메인으로
    public void OnClickPopup_DartCancel()
    {
        // Returns to the main menu like the other cancel handlers. Both current types and the
        // info's sub type are cleared, and the dart window hides.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_MAIN;
        m_nBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_MAIN;
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE);
        ChangeDartWindow(false, false, false);
        ChangeMainWindow(false, true, true);

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);
    }

    // 스트레잇->Forward클릭
    public void OnClickPopup_StraightForward()
    {
        // Picking a direction only stores the second-level type and moves on to the challenge
        // window. The main and sub types stay as OnClickPopup_Straight set them.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_CHALLENGE;
        m_nCurPlayQuaveVexSubGame2Type = (byte)QUAVEVEX_SUB_GAME2_TYPE.FSGT2_STRAIGHT_FORWARD;
        ChangeStraightWindow(true, false, true);
        ChangeChallengeWindow(false, false, true);
    }

    // 스트레잇->Backward클릭
    public void OnClickPopup_StraightBackward()
    {
        // Same as forward with the backward direction, which starts on target 7 when applied.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_CHALLENGE;
        m_nCurPlayQuaveVexSubGame2Type = (byte)QUAVEVEX_SUB_GAME2_TYPE.FSGT2_STRAIGHT_BACKWARD;
        ChangeStraightWindow(true, false, true);
        ChangeChallengeWindow(false, false, true);
    }

    // 스트레잇->Random클릭
    public void OnClickPopup_StraightRandom()
    {
        // Random direction. ApplySelectInfoQuaveVex picks the starting target when the round is
        // applied.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_CHALLENGE;
        m_nCurPlayQuaveVexSubGame2Type = (byte)QUAVEVEX_SUB_GAME2_TYPE.FSGT2_STRAIGHT_RANDOM;
        ChangeStraightWindow(true, false, true);
        ChangeChallengeWindow(false, false, true);
    }

    // 스트레잇->메인으로
    public void OnClickPopup_StraightCancel()
    {
        // Returns to the target-battle window, which slides right. The straight sub type and
        // second-level type stay stored until another variant overwrites them.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_TARGET_BATTLE;
        m_nBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_TARGET_BATTLE;
        ChangeStraightWindow(false, false, false);
        ChangeTargetWindow(false, true, true);
        
    }

    // 챌린지->5 카운트
    public void OnClickPopup_Challenge_5()
    {
        // The count is stored and the challenge window slides left. With exactly one player the
        // shot-count window is skipped and OnClickPopup_ShotCount_1 starts the round at once. Any
        // other player count, 0 included, opens the shot-count window.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_SHOTCOUNT;

        m_nCurPlayQuaveVexChallengeCount = 5;
        ChangeChallengeWindow(true, false, true);

        byte  nPlayer = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount();
        if (nPlayer == 1)
        {
            OnClickPopup_ShotCount_1();
        }
        else
        {
            ChangeShotCountWindow(true);
        }
    }

    // 챌린지->7 카운트
    public void OnClickPopup_Challenge_7()
    {

        // Same flow as OnClickPopup_Challenge_5 with a count of 7.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_SHOTCOUNT;

        m_nCurPlayQuaveVexChallengeCount = 7;
        ChangeChallengeWindow(true, false, true);
        byte  nPlayer = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount();
        if (nPlayer == 1)
        {
            OnClickPopup_ShotCount_1();
        }
        else
        {
            ChangeShotCountWindow(true);
        }
    }

    // 챌린지->10 카운트
    public void OnClickPopup_Challenge_10()
    {
        // Same flow as OnClickPopup_Challenge_5 with a count of 10.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_SHOTCOUNT;

        m_nCurPlayQuaveVexChallengeCount = 10;
        ChangeChallengeWindow(true, false, true);

        byte  nPlayer = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount();
        if (nPlayer == 1)
        {
            OnClickPopup_ShotCount_1();
        }
        else
        {
            ChangeShotCountWindow(true);
        }
    }

    // 챌린지->15 카운트
    public void OnClickPopup_Challenge_15()
    {
        // Same flow as OnClickPopup_Challenge_5 with a count of 15.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_SHOTCOUNT;

        m_nCurPlayQuaveVexChallengeCount = 15;
        ChangeChallengeWindow(true, false, true);

        byte  nPlayer = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount();
        if (nPlayer == 1)
        {
            OnClickPopup_ShotCount_1();
        }
        else
        {
            ChangeShotCountWindow(true);
        }
    }

    // 챌린지->20 카운트
    public void OnClickPopup_Challenge_20()
    {
        // Same flow with a count of 20. With one player it calls OnClickPopup_ShotCount_1, so the
        // round starts with 20 challenges and 1 shot per set.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_SHOTCOUNT;

        m_nCurPlayQuaveVexChallengeCount = 20;
        ChangeChallengeWindow(true, false, true);

        byte  nPlayer = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount();
        if (nPlayer == 1)
        {
            OnClickPopup_ShotCount_1();
        }
        else
        {
            ChangeShotCountWindow(true);
        }
    }

    // 챌리지->메인으로
    public void OnClickPopup_Challenge_Cancel()
    {
        // The menu kind returns to the before-kind. The window to slide back to is chosen from the
        // current types: the straight window for the straight variant, the target window for other
        // target battle variants, and the putting window for putting. For any other main type only
        // the challenge window hides.
        m_nMenuKind= m_nBeforeKind;
        ChangeChallengeWindow(false, false, false);

        if (m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE)
        {
            if( m_nCurPlayQuaveVexSubGameType == (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_STRAIGHT )
            {
                // The straight variant returns to the straight window, because the challenge step
                // was reached from there.
                ChangeStraightWindow(false, true, true);
            }
            else
            {
                ChangeTargetWindow(false, true, true);
            }
        }
        else if (m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING)
        {
            ChangePuttingWindow(false, true, true);
        }
    }

    // 샷카운트1회
    public void     OnClickPopup_ShotCount_1()
    {
        // The try-bonus flag is cleared and one shot per set is recorded. The whole window stack,
        // from the shot-count window back to the main window, is then closed before the round
        // starts.
        m_bTryBonus = false;
        m_nCurPlayQuaveVexShotCount = 1;
        if (m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE)
        {
            // The shot-count window hides. The challenge, straight, target and main windows take
            // their bMoveRight branch (bEnable is false but is not checked there), so they slide
            // right instead of being deactivated.
            ChangeShotCountWindow(false);
            ChangeChallengeWindow(false, true, false);
            // The straight window is part of the stack only for the straight variant.
            if( m_nCurPlayQuaveVexSubGameType == (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_STRAIGHT )
            {
                ChangeStraightWindow(false, true, false);
            }
            ChangeTargetWindow(false, true, false);
            ChangeMainWindow(false, true, false);
        }
        else if (m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING)
        {
            ChangeShotCountWindow(false);
            ChangeChallengeWindow(false, true, false);
            ChangePuttingWindow(false, true, false);
            ChangeMainWindow(false, true, false);
        }
        // This runs for any main type, even when neither branch above matched.
        ApplySelectInfoQuaveVex();
    }

    // 샷카운트2회
    public void     OnClickPopup_ShotCount_2()
    {
        // Same as OnClickPopup_ShotCount_1 with 2 shots per set.
        m_bTryBonus = false;
        m_nCurPlayQuaveVexShotCount = 2;

        if (m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE)
        {
            ChangeShotCountWindow(false);
            ChangeChallengeWindow(false, true, false);
            if( m_nCurPlayQuaveVexSubGameType == (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_STRAIGHT )
            {
                ChangeStraightWindow(false, true, false);
            }
            ChangeTargetWindow(false, true, false);
            ChangeMainWindow(false, true, false);
        }
        else if (m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING)
        {
            ChangeShotCountWindow(false);
            ChangeChallengeWindow(false, true, false);
            ChangePuttingWindow(false, true, false);
            ChangeMainWindow(false, true, false);
        }
        ApplySelectInfoQuaveVex();
    }

    // 샷카운트3회
    public void     OnClickPopup_ShotCount_3()
    {
        // Same as OnClickPopup_ShotCount_1 with 3 shots per set.
        m_bTryBonus = false;
        m_nCurPlayQuaveVexShotCount = 3;

        if (m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE)
        {
            ChangeShotCountWindow(false);
            ChangeChallengeWindow(false, true, false);
            if( m_nCurPlayQuaveVexSubGameType == (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_STRAIGHT )
            {
                ChangeStraightWindow(false, true, false);
            }
            ChangeTargetWindow(false, true, false);
            ChangeMainWindow(false, true, false);
        }
        else if (m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING)
        {
            ChangeShotCountWindow(false);
            ChangeChallengeWindow(false, true, false);
            ChangePuttingWindow(false, true, false);
            ChangeMainWindow(false, true, false);
        }
        ApplySelectInfoQuaveVex();
    }

    // 샷카운트4회
    public void     OnClickPopup_ShotCount_4()
    {
        // Same as OnClickPopup_ShotCount_1 with 4 shots per set.
        m_bTryBonus = false;
        m_nCurPlayQuaveVexShotCount = 4;

        if (m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE)
        {
            ChangeShotCountWindow(false);
            ChangeChallengeWindow(false, true, false);
            if( m_nCurPlayQuaveVexSubGameType == (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_STRAIGHT )
            {
                ChangeStraightWindow(false, true, false);
            }
            ChangeTargetWindow(false, true, false);
            ChangeMainWindow(false, true, false);
        }
        else if (m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING)
        {
            ChangeShotCountWindow(false);
            ChangeChallengeWindow(false, true, false);
            ChangePuttingWindow(false, true, false);
            ChangeMainWindow(false, true, false);
        }
        ApplySelectInfoQuaveVex();
    }

    // 샷카운트5회
    public void     OnClickPopup_ShotCount_5()
    {
        // Same as OnClickPopup_ShotCount_1 with 5 shots per set.
        m_bTryBonus = false;
        m_nCurPlayQuaveVexShotCount = 5;

        if (m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE)
        {
            ChangeShotCountWindow(false);
            ChangeChallengeWindow(false, true, false);
            if( m_nCurPlayQuaveVexSubGameType == (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_STRAIGHT )
            {
                ChangeStraightWindow(false, true, false);
            }
            ChangeTargetWindow(false, true, false);
            ChangeMainWindow(false, true, false);
        }
        else if (m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING)
        {
            ChangeShotCountWindow(false);
            ChangeChallengeWindow(false, true, false);
            ChangePuttingWindow(false, true, false);
            ChangeMainWindow(false, true, false);
        }
        ApplySelectInfoQuaveVex();
    }

    // 샷카운트Cancel
    public void OnClickPopup_ShotCount_Cancel()
    {
        // Returns to the challenge window, which slides right with its blocker off. The challenge
        // count chosen earlier stays stored. For golf dart or no main type only the menu kind
        // changes.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_CHALLENGE;

        if (m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE)
        {
            ChangeShotCountWindow(false);
            ChangeChallengeWindow(false, true, true);
        }
        else if (m_nCurPlayQuaveVexMainGameType == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING)
        {
            ChangeShotCountWindow(false);
            ChangeChallengeWindow(false, true, true);
        }
    }

    // 다트로 변경
    public void    ApplyDratGame(float fGolfDartDist)
    {
        // Starts a golf dart round with the dart placed fGolfDartDist from the tee. The menu kinds
        // are cleared first and the distance is stored, so GetDartGameDist and a later dart
        // try-bonus round both use it.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;

        m_fGolfDartDist = fGolfDartDist;

        // The distance window hides, and the dart and main windows slide right.
        ChangeGolfDartDistWindow(false);
        ChangeDartWindow(false, true, false);
        ChangeMainWindow(false, true, false);

        // Set 3D Zone
        m_comQuaveVex_Terrain_TargetZone.SetActive(false);
        // Only the dart zone is active. Unlike in ApplySelectInfoQuaveVex, this choice does not
        // depend on the info's main type.
        m_comQuaveVex_Terrain_PuttingZone.SetActive(false);
        m_comQuaveVex_Terrain_DartZone.SetActive(true);

        // The game type reaches the play object before its two score tables are reset to 12
        // entries for MAX_PLAYER_COUNT players, and a set is 3 shots.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentPlayGameType(m_nCurPlayQuaveVexMainGameType, m_nCurPlayQuaveVexSubGameType, m_bTryBonus);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ResetScoreInfo_Type1(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, 12);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ResetScoreInfo_Type2(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, 12);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetOnesetShotCount(3);

        // The score card is picked by the main type held in the QuaveVex info, not by the field in
        // this class. OnClickPopup_GolfDart sets that type, so a dart round normally takes the
        // Type2 branch.
        if (m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE ||
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING )
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentPlayGameType(m_nCurPlayQuaveVexMainGameType, m_nCurPlayQuaveVexSubGameType, m_bTryBonus);
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().ResetScoreInfo(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, 20);
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetCurrentPlayGameType(m_nCurPlayQuaveVexMainGameType, m_nCurPlayQuaveVexSubGameType, m_bTryBonus);
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().ResetScoreInfo(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, 12);
        }

        // Target index 0, one more game counted, play allowed and earlier dart impacts cleared,
        // then Ball_Mana refreshes the player.
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayTargetIdx(0);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().AddGame();
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetPossiblePlayQuaveVex(true);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().ClearDartImpactPosi();
        m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_REFRESH_PLAYER);

        // Dart 위치.
        if( m_comTRQuaveVex_Terrain_DartZone_DartObject )
        {
            Vector3     vecSrc, vecDest, vecDir;
            GameObject  comObj = GameObject.Find( "DartZone_TeePosi" );

            if( comObj )
            {
                Transform   comTR = comObj.GetComponent<Transform>();
                
                // Same placement as in the dart try-bonus handler, using the parameter, which
                // equals the field just stored. Example: tee at (10,0,10), dart at (10,2,30),
                // distance 80. vecSrc is (10,2,10), vecDir is (0,0,1) and the dart moves to
                // (10,2,90).
                vecSrc = comTR.position;
                vecDest = m_comTRQuaveVex_Terrain_DartZone_DartObject.position;
                vecSrc.y = vecDest.y;

                vecDir = Vector3.Normalize( vecDest - vecSrc );

                m_comTRQuaveVex_Terrain_DartZone_DartObject.position = vecSrc + ( vecDir * fGolfDartDist );
            }
        }

        // The sensor is told it is ready last, after the round is fully set up.
        m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SendReadySignalToSensor(true);
    }

    public void OnClickPopup_GolfDart_Dist_1()
    {
        // The distance passed on depends on the unit setting. In yard mode 50 is multiplied by the
        // Y2M constant; otherwise 40 is passed as it is. These figures match the "50yd" and "40m"
        // labels from ResetGolfDartDistText.
        if( m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == GolfParameter.UNIT_LENGTH.UL_YARD )
        {
            ApplyDratGame( 50.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().Y2M );
        }
        else
        {
            ApplyDratGame( 40.0f );
        }
    }

    public void OnClickPopup_GolfDart_Dist_2()
    {
        // Second choice: 70 times Y2M in yard mode, 60 otherwise. TodayMission_GolfDart_50 uses
        // these same values.
        if( m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == GolfParameter.UNIT_LENGTH.UL_YARD )
        {
            ApplyDratGame( 70.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().Y2M );
        }
        else
        {
            ApplyDratGame( 60.0f );
        }
    }

    public void OnClickPopup_GolfDart_Dist_3()
    {
        // Third choice: 90 times Y2M in yard mode, 80 otherwise, matching the "90yd" and "80m"
        // labels.
        if( m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == GolfParameter.UNIT_LENGTH.UL_YARD )
        {
            ApplyDratGame( 90.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().Y2M );
        }
        else
        {
            ApplyDratGame( 80.0f );
        }
    }

    public void OnClickPopup_GolfDart_Dist_4()
    {
        // Fourth choice: 110 times Y2M in yard mode, 100 otherwise, matching the "110yd" and
        // "100m" labels.
        if( m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == GolfParameter.UNIT_LENGTH.UL_YARD )
        {
            ApplyDratGame( 110.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().Y2M );
        }
        else
        {
            ApplyDratGame( 100.0f );
        }
    }

    public void OnClickPopup_GolfDart_Dist_Cancel()
    {
        // Returns to the dart window, which slides right with its blocker off. The sub type,
        // counts and try-bonus flag set by the dart choice stay stored.
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_GOLFDART;
        ChangeGolfDartDistWindow(false);
        ChangeDartWindow(false, true, true);
    }



    // 선택 정보 적용
    public void     ApplySelectInfoQuaveVex()
    {
        // Starts a round from the stored selection. The play object gets the types and the
        // try-bonus flag first. Then both of its score tables are sized by the challenge count
        // (for example 10 after OnClickPopup_Challenge_10), and the shot count becomes the set
        // size.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentPlayGameType(m_nCurPlayQuaveVexMainGameType, m_nCurPlayQuaveVexSubGameType, m_bTryBonus);

        // 시작하면 데이터 셋팅
        m_nMenuKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;
        m_nBeforeKind = (byte)_QUAVEVEX_SELECT_GAMETYPE_KIND.FSGK_NULL;

        // 구멍갯수에 따라 셋팅값 다르게
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ResetScoreInfo_Type1(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, m_nCurPlayQuaveVexChallengeCount);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ResetScoreInfo_Type2(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, m_nCurPlayQuaveVexChallengeCount);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetOnesetShotCount(m_nCurPlayQuaveVexShotCount);

        // The branch uses the main type stored in the QuaveVex info, which is set by the main-menu
        // handlers and the daily missions. If that step is skipped, the wrong card may be reset.
        if( m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE ||
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING )
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentPlayGameType(m_nCurPlayQuaveVexMainGameType, m_nCurPlayQuaveVexSubGameType, m_bTryBonus);
            // The score card is reset with the same challenge count as the play tables, for
            // example 7 rows after OnClickPopup_Challenge_7.
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().ResetScoreInfo(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, m_nCurPlayQuaveVexChallengeCount);
        }
        else
        {
            // Golf dart, or any main type other than target battle and putting, resets the Type2
            // card instead.
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetCurrentPlayGameType(m_nCurPlayQuaveVexMainGameType, m_nCurPlayQuaveVexSubGameType, m_bTryBonus);
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().ResetScoreInfo(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, m_nCurPlayQuaveVexChallengeCount);
        }

        // Set 3D Zone
        if (m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE)
        {
            // Zones are also chosen by the info's main type: this branch for target battle, then
            // putting, then golf dart. For any other value all three zones keep their current
            // state.
            m_comQuaveVex_Terrain_TargetZone.SetActive(true);
            m_comQuaveVex_Terrain_PuttingZone.SetActive(false);
            m_comQuaveVex_Terrain_DartZone.SetActive(false);
        }
        else if (m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING)
        {
            m_comQuaveVex_Terrain_TargetZone.SetActive(false);
            m_comQuaveVex_Terrain_PuttingZone.SetActive(true);
            m_comQuaveVex_Terrain_DartZone.SetActive(false);
        }
        else if (m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_GOLFDART)
        {
            m_comQuaveVex_Terrain_TargetZone.SetActive(false);
            m_comQuaveVex_Terrain_PuttingZone.SetActive(false);
            m_comQuaveVex_Terrain_DartZone.SetActive(true);
        }

        // AddGame counts the round before the challenge count is stored in the info.
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().AddGame();
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetChallengeCount(m_nCurPlayQuaveVexChallengeCount);

        // Only target battle picks a starting target. Target zone 1, all in and any unlisted sub
        // type start on 1, drive to tile on 8, all color on a random index, and straight by its
        // second-level type.
        if (m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE)
        {
            if (m_nCurPlayQuaveVexSubGameType == (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_TARGET_ZONE_1)
            {
                m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ChangeTarget(1);
            }
            else if (m_nCurPlayQuaveVexSubGameType == (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_ALL_COLOR)
            {
                // Random.Range with two ints excludes the upper bound, so the index is one of 0 to
                // 6.
                short   sTargetIdx = (short)Random.Range(0, 7);
                m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ChangeTarget(sTargetIdx);
            }
            else if (m_nCurPlayQuaveVexSubGameType == (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_ALL_IN)
            {
                m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ChangeTarget(1);
            }
            else if (m_nCurPlayQuaveVexSubGameType == (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_DRIVE_TO_TILE)
            {
                m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ChangeTarget(8);
            }
            else if (m_nCurPlayQuaveVexSubGameType == (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_STRAIGHT)
            {
                // Straight forward starts on target 1, backward on 7 and random on 0 to 6. Any
                // other second-level value falls back to 1.
                if (m_nCurPlayQuaveVexSubGame2Type == (byte)QUAVEVEX_SUB_GAME2_TYPE.FSGT2_STRAIGHT_FORWARD)
                {
                    m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ChangeTarget(1);
                }
                else if (m_nCurPlayQuaveVexSubGame2Type == (byte)QUAVEVEX_SUB_GAME2_TYPE.FSGT2_STRAIGHT_BACKWARD)
                {
                    m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ChangeTarget(7);
                }
                else if (m_nCurPlayQuaveVexSubGame2Type == (byte)QUAVEVEX_SUB_GAME2_TYPE.FSGT2_STRAIGHT_RANDOM)
                {
                    short   sTargetIdx = (short)Random.Range(0, 7);
                    m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ChangeTarget(sTargetIdx);
                }
                else
                {
                    m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ChangeTarget(1);
                }
            }
            else
            {
                m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ChangeTarget(1);
            }
        }

        // The round is marked playable, earlier dart impacts are cleared and Ball_Mana refreshes
        // the player before the sensor gets its ready signal.
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetPossiblePlayQuaveVex(true);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().ClearDartImpactPosi();
        m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_REFRESH_PLAYER);

        m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SendReadySignalToSensor(true);
    }

    //*************************
    //  팝업의 상태 변경 변수
    //*************************
    // 메인 창 : 메인 창으로 이동(true), 시작 창으로 이동(false), Enable(true), Disable(false)
    public void ChangeMainWindow(bool bMoveLeft, bool bMoveRight, bool bEnable)
    {
        //--------------------------------------------------------
        // 좌우 이동
        //--------------------------------------------------------
        // 메인 창으로 이동
        if (bMoveLeft)
        {
            // Only one branch runs: bMoveLeft wins over bMoveRight, which wins over bEnable, so
            // (true, true, x) slides left and the other flags are ignored. Sliding left keeps the
            // window active with its blocker on.
            m_comSelect_QuaveVex_GameType_Main.SetActive(true);
            m_comSelect_QuaveVex_GameType_Main_DisableInput.SetActive(true);
            MoveLeftPopupWindow(m_animSelect_QuaveVex_GameType_Main);
        }
        // 시작 창으로 이동
        else if (bMoveRight)
        {
            // Sliding right also keeps the window active, but turns its blocker off.
            m_comSelect_QuaveVex_GameType_Main.SetActive(true);
            m_comSelect_QuaveVex_GameType_Main_DisableInput.SetActive(false);
            MoveRightPopupWindow(m_animSelect_QuaveVex_GameType_Main);
        }
        //--------------------------------------------------------
        // Enable
        // Disable
        //--------------------------------------------------------
        else if (bEnable)
        {
            // The show branch also activates Back_Disable, which only the main window has. The
            // hide branch below turns it off again.
            m_comSelect_QuaveVex_GameType_Main.SetActive(true);
            m_comSelect_QuaveVex_GameType_Main_Back_Disable.SetActive(true);
            m_comSelect_QuaveVex_GameType_Main_DisableInput.SetActive(false);
            ShowPopupWindow(m_animSelect_QuaveVex_GameType_Main);
        }
        else
        {
            // Hiding deactivates the window object itself and leaves its blocker on. The next show
            // or slide-right call turns the blocker off.
            m_comSelect_QuaveVex_GameType_Main_Back_Disable.SetActive(false);
            m_comSelect_QuaveVex_GameType_Main_DisableInput.SetActive(true);
            HidePopupWindow(m_animSelect_QuaveVex_GameType_Main);
            m_comSelect_QuaveVex_GameType_Main.SetActive(false);
        }
    }

    public void ChangeTargetWindow(bool bMoveLeft, bool bMoveRight, bool bEnable)
    {
        // Same four-way switch as ChangeMainWindow, without the Back_Disable object. ShowDialog
        // deactivates this window directly instead of going through here.
        if (bMoveLeft)
        {
            m_comSelect_QuaveVex_GameType_TargetBattle.SetActive(true);
            m_comSelect_QuaveVex_GameType_TargetBattle_DisableInput.SetActive(true);
            MoveLeftPopupWindow(m_animSelect_QuaveVex_GameType_TargetBattle);
        }
        else if (bMoveRight)
        {
            m_comSelect_QuaveVex_GameType_TargetBattle.SetActive(true);
            m_comSelect_QuaveVex_GameType_TargetBattle_DisableInput.SetActive(false);
            MoveRightPopupWindow(m_animSelect_QuaveVex_GameType_TargetBattle);
        }
        else if (bEnable)
        {
            m_comSelect_QuaveVex_GameType_TargetBattle.SetActive(true);
            m_comSelect_QuaveVex_GameType_TargetBattle_DisableInput.SetActive(false);
            ShowPopupWindow(m_animSelect_QuaveVex_GameType_TargetBattle);
        }
        else
        {
            m_comSelect_QuaveVex_GameType_TargetBattle_DisableInput.SetActive(true);
            HidePopupWindow(m_animSelect_QuaveVex_GameType_TargetBattle);
            m_comSelect_QuaveVex_GameType_TargetBattle.SetActive(false);
        }
    }
    
    public void ChangePuttingWindow(bool bMoveLeft, bool bMoveRight, bool bEnable)
    {
        // Putting window, with the same switch and precedence as ChangeTargetWindow.
        if (bMoveLeft)
        {
            m_comSelect_QuaveVex_GameType_Putting.SetActive(true);
            m_comSelect_QuaveVex_GameType_Putting_DisableInput.SetActive(true);
            MoveLeftPopupWindow(m_animSelect_QuaveVex_GameType_Putting);
        }
        else if (bMoveRight)
        {
            m_comSelect_QuaveVex_GameType_Putting.SetActive(true);
            m_comSelect_QuaveVex_GameType_Putting_DisableInput.SetActive(false);
            MoveRightPopupWindow(m_animSelect_QuaveVex_GameType_Putting);
        }
        else if (bEnable)
        {
            m_comSelect_QuaveVex_GameType_Putting.SetActive(true);
            m_comSelect_QuaveVex_GameType_Putting_DisableInput.SetActive(false);
            ShowPopupWindow(m_animSelect_QuaveVex_GameType_Putting);
        }
        else
        {
            m_comSelect_QuaveVex_GameType_Putting_DisableInput.SetActive(true);
            HidePopupWindow(m_animSelect_QuaveVex_GameType_Putting);
            m_comSelect_QuaveVex_GameType_Putting.SetActive(false);
        }
    }

    public void ChangeDartWindow(bool bMoveLeft, bool bMoveRight, bool bEnable)
    {
        // Dart window, with the same switch and precedence as ChangeTargetWindow.
        if (bMoveLeft)
        {
            m_comSelect_QuaveVex_GameType_Dart.SetActive(true);
            m_comSelect_QuaveVex_GameType_Dart_DisableInput.SetActive(true);
            MoveLeftPopupWindow(m_animSelect_QuaveVex_GameType_Dart);
        }
        else if (bMoveRight)
        {
            m_comSelect_QuaveVex_GameType_Dart.SetActive(true);
            m_comSelect_QuaveVex_GameType_Dart_DisableInput.SetActive(false);
            MoveRightPopupWindow(m_animSelect_QuaveVex_GameType_Dart);
        }
        else if (bEnable)
        {
            m_comSelect_QuaveVex_GameType_Dart.SetActive(true);
            m_comSelect_QuaveVex_GameType_Dart_DisableInput.SetActive(false);
            ShowPopupWindow(m_animSelect_QuaveVex_GameType_Dart);
        }
        else
        {
            m_comSelect_QuaveVex_GameType_Dart_DisableInput.SetActive(true);
            HidePopupWindow(m_animSelect_QuaveVex_GameType_Dart);
            m_comSelect_QuaveVex_GameType_Dart.SetActive(false);
        }
    }

    // 스트레잇 창 : Straight창으로 이동(true), Target창으로 이동(false), Enable(true), Disable(false)
    public void ChangeStraightWindow(bool bMoveLeft, bool bMoveRight, bool bEnable)
    {
        //--------------------------------------------------------
        // 좌우 이동
        //--------------------------------------------------------
        // Straight창으로 이동
        if (bMoveLeft)
        {
            // Same switch as ChangeTargetWindow. OnClickPopup_Straight slides the target window
            // left and shows this one, and OnClickPopup_StraightCancel reverses that.
            m_comSelect_QuaveVex_Straight.SetActive(true);
            m_comSelect_QuaveVex_Straight_DisableInput.SetActive(true);
            MoveLeftPopupWindow(m_animSelect_QuaveVex_Straight);
        }
        // Target창으로 이동
        else if (bMoveRight)
        {
            m_comSelect_QuaveVex_Straight.SetActive(true);
            m_comSelect_QuaveVex_Straight_DisableInput.SetActive(false);
            MoveRightPopupWindow(m_animSelect_QuaveVex_Straight);
        }
        //--------------------------------------------------------
        // Enable
        // Disable
        //--------------------------------------------------------
        else if (bEnable)
        {
            m_comSelect_QuaveVex_Straight.SetActive(true);
            m_comSelect_QuaveVex_Straight_DisableInput.SetActive(false);
            ShowPopupWindow(m_animSelect_QuaveVex_Straight);
        }
        else
        {
            m_comSelect_QuaveVex_Straight_DisableInput.SetActive(true);
            HidePopupWindow(m_animSelect_QuaveVex_Straight);
            m_comSelect_QuaveVex_Straight.SetActive(false);
        }
    }

    // 챌린지창 : 챌린지창으로 이동(true), 타겟창으로 이동(false), Enable(true), Disable(false)
    public void ChangeChallengeWindow(bool bMoveLeft, bool bMoveRight, bool bEnable)
    {
        //--------------------------------------------------------
        // 좌우 이동
        //--------------------------------------------------------
        // 챌린지창으로 이동
        if (bMoveLeft)
        {
            // Challenge window, with the same switch. The Challenge_N handlers slide it left
            // before the shot-count step, and the ShotCount_N and ShotCount_Cancel handlers slide
            // it right.
            m_comSelect_QuaveVex_Challenge.SetActive(true);
            m_comSelect_QuaveVex_Challenge_DisableInput.SetActive(true);
            MoveLeftPopupWindow(m_animSelect_QuaveVex_Challenge);
        }
        // 타겟창으로 이동
        else if (bMoveRight)
        {
            m_comSelect_QuaveVex_Challenge.SetActive(true);
            m_comSelect_QuaveVex_Challenge_DisableInput.SetActive(false);
            MoveRightPopupWindow(m_animSelect_QuaveVex_Challenge);
        }
        //--------------------------------------------------------
        // Enable
        // Disable
        //--------------------------------------------------------
        else if (bEnable)
        {
            m_comSelect_QuaveVex_Challenge.SetActive(true);
            m_comSelect_QuaveVex_Challenge_DisableInput.SetActive(false);
            ShowPopupWindow(m_animSelect_QuaveVex_Challenge);
        }
        else
        {
            m_comSelect_QuaveVex_Challenge_DisableInput.SetActive(true);
            HidePopupWindow(m_animSelect_QuaveVex_Challenge);
            m_comSelect_QuaveVex_Challenge.SetActive(false);
        }
    }

    // 샷카운트
    public void ChangeShotCountWindow(bool bEnable)
    {
        // The shot-count and distance windows have only a show and a hide state, with no slide
        // branch.
        if (bEnable)
        {
            m_comSelect_QuaveVex_ShotCount.SetActive(true);
            m_comSelect_QuaveVex_ShotCount_DisableInput.SetActive(false);
            ShowPopupWindow(m_animSelect_QuaveVex_ShotCount);
        }
        else
        {
            m_comSelect_QuaveVex_ShotCount_DisableInput.SetActive(true);
            HidePopupWindow(m_animSelect_QuaveVex_ShotCount);
            m_comSelect_QuaveVex_ShotCount.SetActive(false);
        }
    }

    // 골프 다트 창
    public void ChangeGolfDartDistWindow(bool bEnable)
    {
        // Opened by the two dart choices and closed by ApplyDratGame or by the distance cancel
        // button.
        if (bEnable)
        {
            m_comSelect_QuaveVex_GolfDartDist.SetActive(true);
            m_comSelect_QuaveVex_GolfDartDist_DisableInput.SetActive(false);
            ShowPopupWindow(m_animSelect_QuaveVex_GolfDartDist);
        }
        else
        {
            m_comSelect_QuaveVex_GolfDartDist_DisableInput.SetActive(true);
            HidePopupWindow(m_animSelect_QuaveVex_GolfDartDist);
            m_comSelect_QuaveVex_GolfDartDist.SetActive(false);
        }
    }

    public void ResetGolfDartDistText()
    {
        // The labels follow the unit setting at the time the window opens and show the same
        // figures the four distance handlers use. Each Text field is checked first, so an
        // unassigned label is skipped.
        if( m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == GolfParameter.UNIT_LENGTH.UL_YARD )
        {
            if( textGolfDartDistMenu_1 )
            {
                textGolfDartDistMenu_1.text = "50yd";
            }

            if( textGolfDartDistMenu_2 )
            {
                textGolfDartDistMenu_2.text = "70yd";
            }

            if( textGolfDartDistMenu_3 )
            {
                textGolfDartDistMenu_3.text = "90yd";
            }

            if( textGolfDartDistMenu_4 )
            {
                textGolfDartDistMenu_4.text = "110yd";
            }
        }
        else
        {
            if( textGolfDartDistMenu_1 )
            {
                textGolfDartDistMenu_1.text = "40m";
            }

            if( textGolfDartDistMenu_2 )
            {
                textGolfDartDistMenu_2.text = "60m";
            }

            if( textGolfDartDistMenu_3 )
            {
                textGolfDartDistMenu_3.text = "80m";
            }

            if( textGolfDartDistMenu_4 )
            {
                textGolfDartDistMenu_4.text = "100m";
            }
        }
    }

    //*****************
    //  Getter & Setter
    //*****************
    // 선택한 게임 종류 얻기
    public byte   GetPlayQuaveVexMainGameType()
    {
        // Current main type. After ApplySelectInfoQuaveVex it still holds the started game's type,
        // because that method clears only the menu kinds.
        return m_nCurPlayQuaveVexMainGameType;
    }

    public byte   GetPlayQuaveVexSubGameType()
    {
        return m_nCurPlayQuaveVexSubGameType;
    }

    public byte   GetPlayQuaveVexSubGame2Type()
    {
        // Meaningful only for the straight variant. OnClickPopup_Straight sets it to forward until
        // a direction is picked.
        return m_nCurPlayQuaveVexSubGame2Type;
    }

    // 체험하기 게임
    public bool IsTryBonusGame()
    {
        // True after a TryBonus handler, until the next handler that clears it.
        return m_bTryBonus;
    }

    // 다트 게임 거리
    public float GetDartGameDist()
    {
        // Last distance given to ApplyDratGame, or 40 from Init. In yard mode it is the yard
        // figure times Y2M, not the yard figure itself.
        return m_fGolfDartDist;
    }

    //*************************
    //  Animation Popup Window
    //*************************
    // Show
    public void     ShowPopupWindow(Animator anim)
    {
        // Each window's Animator must have a bool parameter named IsShowPopup. Show sets it to
        // true and Hide sets it to false.
        anim.SetBool("IsShowPopup", true);
    }

    // Hide
    public void     HidePopupWindow(Animator anim)
    {
        anim.SetBool("IsShowPopup", false);
    }

    // Move Left 시작창 -> 메인창, 스트레잇창 -> 타겟창
    public void     MoveLeftPopupWindow(Animator anim)
    {
        // Both move helpers write the same IsMoveLeftPopup bool: left sets it to true and right
        // sets it to false. A window's controller therefore decides its slide direction from that
        // one value.
        anim.SetBool("IsMoveLeftPopup", true);
    }

    // Move Right 메인창 -> 시작창, 타겟창 -> 스트레잇창
    public void     MoveRightPopupWindow(Animator anim)
    {
        anim.SetBool("IsMoveLeftPopup", false);
    }

    // 일일미션 - 타겟존100점 챌린지
    public void     TodayMission_TargetZone_100()
    {
        // This daily mission goes straight to the shot-count step of a 20-count target zone 1
        // challenge, without the main, target or challenge windows. It writes the main type, sub
        // type and target index into the info itself, and with one player it starts at once with
        // one shot per set.
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_TARGET_ZONE_1;
        // The main type is written to the QuaveVex info here, since ApplySelectInfoQuaveVex picks
        // the zone and score card from it.
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayTargetIdx(1);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayMainType((byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_TARGET_BATTLE_TARGET_ZONE_1);

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(true);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);

        // Example: with 3 players the shot-count window opens. Choosing 2 then starts a 20-count
        // round of 2 shots per set on target 1.
        m_nCurPlayQuaveVexChallengeCount = 20;
        byte  nPlayer = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount();
        if (nPlayer == 1)
        {
            OnClickPopup_ShotCount_1();
        }
        else
        {
            ChangeShotCountWindow(true);
        }
    }

    // 일일미션 - 퍼팅불스아이 챌린지
    public void     TodayMission_PuttingBullsEye_50()
    {
        // Same mission flow for putting bulls-eye with 20 challenges. The info's main type is
        // putting, so ApplySelectInfoQuaveVex uses the Type1 card and activates the putting zone.
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME3_BULLSEYE;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayTargetIdx(0);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayMainType((byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_PUTTING_GAME3_BULLSEYE);

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(true);

        m_nCurPlayQuaveVexChallengeCount = 20;
        byte  nPlayer = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount();
        if (nPlayer == 1)
        {
            OnClickPopup_ShotCount_1();
        }
        else
        {
            ChangeShotCountWindow(true);
        }
    }

    // 일일미션 - 골프다트 101 점 챌린지
    public void     TodayMission_GolfDart_50()
    {
        // The dart mission sets every dart choice itself and starts through ApplyDratGame with the
        // second distance choice: 70 times Y2M in yard mode or 60 otherwise, the same values
        // OnClickPopup_GolfDart_Dist_2 uses.
        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_GOLFDART;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_GOLFDART_101SCORE;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayTargetIdx(0);
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayMainType((byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_GOLFDART);

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_SelectTarget_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllColor_UI(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_AllIn(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowTargetZone_DriveToTile(false);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowPuttingZone_BullsEye(false);

        m_nCurPlayQuaveVexMainGameType = (byte)QUAVEVEX_MAIN_GAME_TYPE.FMGT_GOLFDART;
        m_nCurPlayQuaveVexSubGameType = (byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_GOLFDART_101SCORE;
        m_nCurPlayQuaveVexChallengeCount = 12;
        m_nCurPlayQuaveVexShotCount = 3;
        m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlaySubType((byte)QUAVEVEX_SUB_GAME_TYPE.FSGT_GOLFDART_101SCORE);

        // A mission round is never a try-bonus game.
        m_bTryBonus = false;
        if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == GolfParameter.UNIT_LENGTH.UL_YARD)
        {
            ApplyDratGame( 70.0f * m_comGameProc.GetComPointer().GetConstants_Pointer().Y2M );
        }
        else
        {
            ApplyDratGame( 60.0f );
        }
    }
}
