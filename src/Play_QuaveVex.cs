/*
 * Drives the in-round display for the QuaveVex game modes. Init looks up each panel, per-player
 * score-card widget and target-zone overlay by scene name once and caches them, and later calls
 * only switch those cached objects on or off or fill in their text. Callers pass a player index
 * plus values such as shots, results, totals, ball counts and bonus counts. The class writes them
 * to the Type1 card row, the Type2 card row or both. Where a layout must be chosen, main game type
 * 0 or 1 from the game-type selector picks Type1 and 2 picks Type2. Init must run before anything
 * else, because the other methods use the cached references directly.
 */
using com.kleberswf.lib.core;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Play_QuaveVex : MonoBehaviour
{
    /// <summary>
    /// Cached parts of the bulls-eye putting overlay. Init fills five score-zone objects, and
    /// SetPuttingZone_BullsEye_Text writes a number into one of them by index.
    /// </summary>
    public struct PUTTINGZONE_BULLSEYE
    {
        public GameObject comBullsEye_Root;
        public GameObject comBullsEye_Back;
        public GameObject[] comBullsEye_ScoreZone;
    }

    /// <summary>
    /// Cached parts of the all-color overlay. Init fills the five zones in a fixed order (red,
    /// gold, green, blue, pink), and SetColorTargetIndex lights one of them by that index.
    /// </summary>
    public struct TARGETZONE_ALLCOLOR
    {
        public GameObject comAllColor_Root;
        public GameObject[] comAllcolor_ScoreZone;
    }

    /// <summary>
    /// Cached parts of the all-in overlay. It has ten zone objects; SetSuccessAllInIndex maps
    /// 1-based success numbers onto the first nine and uses the tenth alone for a count of nine.
    /// </summary>
    public struct TARGETZONE_ALLIN
    {
        public GameObject comAllIn_Root;
        public GameObject comAllIn_Back;
        public GameObject[] comAllIn_ScoreZone;
    }

    /// <summary>
    /// Per-player widgets for both score-card layouts. Init gives each Type1 array 20 slots, one
    /// per try. Type2 gets 12 obtained texts, 11 running-total texts, 4 set marks and 12 hole
    /// marks.
    /// </summary>
    public class QUAVEVEX_PLAYER_SCORE
    {
        public GameObject comQuaveVex_ScoreCard_Type1_Player_Name;
        public GameObject comQuaveVex_ScoreCard_Type1_Player_Ball;
        public GameObject comQuaveVex_ScoreCard_Type1_Player_Bonus;
        public GameObject comQuaveVex_ScoreCard_Type1_Player_Try;
        public GameObject[] comQuaveVex_ScoreCard_Type1_Player_Try_Hole;
        public GameObject[] comQuaveVex_ScoreCard_Type1_Player_Red_Hole;
        public GameObject[] comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole;
        public GameObject[] comQuaveVex_ScoreCard_Type1_Player_Green_Hole;
        public GameObject[] comQuaveVex_ScoreCard_Type1_Player_Blue_Hole;
        public GameObject[] comQuaveVex_ScoreCard_Type1_Player_Pink_Hole;
        public GameObject[] comQuaveVex_ScoreCard_Type1_Player_Gray_Hole;
        public GameObject[] comQuaveVex_ScoreCard_Type1_Player_Hole_Text;
        public GameObject comQuaveVex_ScoreCard_Type1_Player_Total;
        /// <summary>
        /// Type1 shot position, 1-based. SetCurrentShotResult_Type1 writes into slot value minus
        /// one and does nothing while this is zero or less.
        /// </summary>
        public short nCurrentShotIndexType1;

        public GameObject comQuaveVex_ScoreCard_Type2_Player_Name;
        public GameObject comQuaveVex_ScoreCard_Type2_Player_Ball;
        public GameObject comQuaveVex_ScoreCard_Type2_Player_Bonus;
        public GameObject comQuaveVex_ScoreCard_Type2_Player_Try;
        public GameObject comQuaveVex_ScoreCard_Type2_Player_Obtained_Tile;
        public GameObject comQuaveVex_ScoreCard_Type2_Player_Total_Tile;
        public GameObject[] comQuaveVex_ScoreCard_Type2_Player_Hole_Obtained_Text;
        public GameObject[] comQuaveVex_ScoreCard_Type2_Player_Hole_Total_Text;
        public GameObject[] comQuaveVex_ScoreCard_Type2_Player_Set_Mark;
        public GameObject[] comQuaveVex_ScoreCard_Type2_Player_Hole_Mark;
        public GameObject comQuaveVex_ScoreCard_Type2_Player_Total;
        /// <summary>
        /// Type2 set and shot positions, both 1-based. Init and ResetScoreInfo_Type2 set them to 1,
        /// and SetCurrentShotIndexType2 overwrites them.
        /// </summary>
        public short nCurrentSetIndexType2;
        public short nCurrentShotIndexType2;
    }

    /// <summary>
    /// One compact summary row for a player who is not shooting. Init creates MAX_PLAYER_COUNT
    /// minus one of these rows, and SetOtherPlayerInfo fills them.
    /// </summary>
    public class QUAVEVEX_OTHERPLAYER_SCORE
    {
        public GameObject comQuaveVexOtherPlayerInfo_Root;
        public GameObject comQuaveVexOtherPlayerInfo_Name;
        public GameObject comQuaveVexOtherPlayerInfo_TotalScore;
    }

    /// <summary>
    /// Sized to MAX_PLAYER_COUNT in Init and indexed directly by player index. It therefore has a
    /// slot for every possible player, not only the players in the current round.
    /// </summary>
    private List<QUAVEVEX_PLAYER_SCORE> m_oPlayerScoreInfo;
    private List<QUAVEVEX_OTHERPLAYER_SCORE> m_oOtherPlayerScoreInfo;
    /// <summary>
    /// Found by name in Init and switched on by SetCurrentPlayGameType together with its parent
    /// panels.
    /// </summary>
    public GameObject m_comQuaveVex_PlayerInfo_GameType_Back;

    private bool m_bCurrentShotScoreInfoOn = false;
    private float m_fCurrentShotScoreInfoTime = 0;
    private short m_fCurrentShotScoreInfoAlpha = 0;
    private bool m_bShowFinishGameMsgBox = false;
    /// <summary>
    /// The single route to the other game systems. Each call goes through GetComPointer(), and the
    /// result is used directly without a null check.
    /// </summary>
    private GameProcess m_comGameProc;
    private GameObject m_comSet_Charging;
    private GameObject m_comSelect_QuaveVex_GameType;
    private GameObject m_comQuaveVex_PlayerInfo;
    private GameObject m_comQuaveVex_PlayerInfo_GameType;
    private GameObject m_comQuaveVex_PlayerInfo_Type1;
    private List<GameObject> m_comQuaveVex_PlayerInfo_Type1_Player_Back;
    private GameObject m_comQuaveVex_PlayerInfo_Type2;
    private List<GameObject> m_comQuaveVex_PlayerInfo_Type2_Player_Back;
    private GameObject m_comQuaveVex_ScoreCard;
    private GameObject m_comQuaveVex_ScoreCard_Type1;
    private GameObject m_comQuaveVex_ScoreCard_Type2;
    private GameObject m_comQuaveVex_Menu_TargetZone_SelectTarget_UI;
    private TARGETZONE_ALLIN m_oTargetZone_AllIn_UI;
    private TARGETZONE_ALLCOLOR m_oTargetZone_AllColor_UI;
    public GameObject m_comTargetZone_DriveToTile_UI;
    private PUTTINGZONE_BULLSEYE m_oPuttingZone_BullsEye_UI;
    /// <summary>
    /// Armed by StartGame for the today-mission kind. Update clears it once more than a second has
    /// passed and confirms the charging popup.
    /// </summary>
    private bool m_bFirstReady;
    /// <summary>
    /// The Time.time value at which StartGame armed the delayed confirm. Update measures the
    /// one-second wait from here.
    /// </summary>
    private float m_fFirstReadyTime;
    /// <summary>
    /// True from ShowScoreCard until HideScoreCard, and reported by IsShowScoreCard.
    /// </summary>
    private bool m_bShowScoreCard;
    /// <summary>
    /// Only stored and read through SetChangeClub and IsChangeClub. ChangeTarget always clears it.
    /// </summary>
    private bool m_bChangeClub = false;

    public void Init()
    {
        // Init performs all scene lookups. GameObject.Find only returns active objects, so this
        // must run while the QuaveVex UI is still active. The SetActive(false) calls made here are
        // what first hide those objects.
        m_bShowScoreCard = false;
 
        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

        m_comQuaveVex_PlayerInfo_GameType_Back = GameObject.Find("QuaveVex_PlayerInfo_GameType_Back");

        m_oPlayerScoreInfo = new List<QUAVEVEX_PLAYER_SCORE>();
        m_oOtherPlayerScoreInfo = new List<QUAVEVEX_OTHERPLAYER_SCORE>();
        // One entry is made per possible player slot. The later name loops follow
        // m_oPlayerScoreInfo.Count, so they match this size.
        for (short i = 0; i < m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT; i++)
        {
            m_oPlayerScoreInfo.Add(new QUAVEVEX_PLAYER_SCORE());
        }
		for(short i = 0; i < m_oPlayerScoreInfo.Count; i ++)
		{
			// Scene names are 1-based. For example, player index 0 looks up
			// "QuaveVex_PlayerInfo_Type1_Player1_Name".
			string wstr = String.Format("QuaveVex_PlayerInfo_Type1_Player{0}_Name", i+1);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Name = GameObject.Find(wstr);
			wstr = String.Format("QuaveVex_PlayerInfo_Type1_Player{0}_Ball", i+1);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Ball = GameObject.Find(wstr);
			// Ball and bonus labels start hidden. SetPlayerBallCount and SetPlayerBonusBallCount
			// show them only when the charge type is not time-based.
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Ball.SetActive(false);
			
			wstr = String.Format("QuaveVex_PlayerInfo_Type1_Player{0}_Bonus", i + 1);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Bonus = GameObject.Find(wstr);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Bonus.SetActive(false);
			
			wstr = String.Format("QuaveVex_PlayerInfo_Type1_Player{0}_Try", i+1);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Try = GameObject.Find(wstr);
	
			// Each Type1 array has 20 slots. Loop index j from 0 to 19 maps to scene names Hole1
			// to Hole20. The try marker and all six colour markers start hidden, while the hole
			// texts are left as found.
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Try_Hole = new GameObject[20];
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Red_Hole = new GameObject[20];
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole = new GameObject[20];
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Green_Hole = new GameObject[20];
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole = new GameObject[20];
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole = new GameObject[20];
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole = new GameObject[20];
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Hole_Text = new GameObject[20];
			for(byte j = 0; j < 20; j ++)
			{
				wstr = String.Format("QuaveVex_PlayerInfo_Type1_Player{0}_Try_Hole{1}", i+1, j+1);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[j] = GameObject.Find(wstr);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[j].SetActive(false);
				wstr = String.Format("QuaveVex_PlayerInfo_Type1_Player{0}_Red_Hole{1}", i+1, j+1);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[j] = GameObject.Find(wstr);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[j].SetActive(false);
				wstr = String.Format("QuaveVex_PlayerInfo_Type1_Player{0}_Yellow_Hole{1}", i+1, j+1);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[j] = GameObject.Find(wstr);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[j].SetActive(false);
				wstr = String.Format("QuaveVex_PlayerInfo_Type1_Player{0}_Green_Hole{1}", i+1, j+1);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[j] = GameObject.Find(wstr);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[j].SetActive(false);
				wstr = String.Format("QuaveVex_PlayerInfo_Type1_Player{0}_Blue_Hole{1}", i+1, j+1);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[j] = GameObject.Find(wstr);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[j].SetActive(false);
				wstr = String.Format("QuaveVex_PlayerInfo_Type1_Player{0}_Pink_Hole{1}", i+1, j+1);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[j] = GameObject.Find(wstr);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[j].SetActive(false);
				wstr = String.Format("QuaveVex_PlayerInfo_Type1_Player{0}_Gray_Hole{1}", i+1, j+1);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[j] = GameObject.Find(wstr);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[j].SetActive(false);
				wstr = String.Format("QuaveVex_PlayerInfo_Type1_Player{0}_Hole{1}_Text", i+1, j+1);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Hole_Text[j] = GameObject.Find(wstr);
			}
			wstr = String.Format("QuaveVex_PlayerInfo_Type1_Player{0}_Total", i+1);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Total = GameObject.Find(wstr);

			// Starting at 1 means the first reported result lands in slot 0.
			m_oPlayerScoreInfo[i].nCurrentShotIndexType1 = 1;

		}

		for(short i = 0; i < m_oPlayerScoreInfo.Count; i ++)
		{
			string wstr = String.Format("QuaveVex_PlayerInfo_Type2_Player{0}_Name", i+1);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Name = GameObject.Find(wstr);
			wstr = String.Format("QuaveVex_PlayerInfo_Type2_Player{0}_Ball", i+1);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Ball = GameObject.Find(wstr);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Ball.SetActive(false);
			
			wstr = String.Format("QuaveVex_PlayerInfo_Type2_Player{0}_Bonus", i + 1);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Bonus = GameObject.Find(wstr);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Bonus.SetActive(false);
			
			wstr = String.Format("QuaveVex_PlayerInfo_Type2_Player{0}_Try", i+1);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Try = GameObject.Find(wstr);
			
			// The scene objects are looked up under "_Title" names and stored in the "_Tile"
			// fields. They stay hidden until SetPlayerName shows them.
			wstr = String.Format("QuaveVex_PlayerInfo_Type2_Player{0}_Obtained_Title", i+1);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Obtained_Tile = GameObject.Find(wstr);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Obtained_Tile.SetActive(false);
			
			wstr = String.Format("QuaveVex_PlayerInfo_Type2_Player{0}_Total_Title", i+1);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Total_Tile = GameObject.Find(wstr);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Total_Tile.SetActive(false);
			
			// The lengths differ: 12 obtained texts but only 11 running-total texts.
			// SetCurrentShotResult_Type2 only writes shot positions 1 to 11.
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Obtained_Text = new GameObject[12];
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Total_Text = new GameObject[11];
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Set_Mark = new GameObject[4];
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark = new GameObject[12];
			for(byte j = 0; j < 12; j ++)
			{
				wstr = String.Format("QuaveVex_PlayerInfo_Type2_Player{0}_Hole{1}_Obtained_Text", i+1, j+1);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Obtained_Text[j] = GameObject.Find(wstr);
			}
			for(byte j = 0; j < 11; j ++)
			{
				wstr = String.Format("QuaveVex_PlayerInfo_Type2_Player{0}_Hole{1}_Total_Text", i+1, j+1);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Total_Text[j] = GameObject.Find(wstr);
			}
			for(byte j = 0; j < 4; j ++)
			{
				wstr = String.Format("QuaveVex_PlayerInfo_Type2_Player{0}_Set{1}_Mark", i+1, j+1);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[j] = GameObject.Find(wstr);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[j].SetActive(false);
			}
			// The first set mark and the first hole mark start lit, matching the set and shot
			// indexes of 1 stored below.
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[0].SetActive(true);
			for(byte j = 0; j < 12; j ++)
			{
				wstr = String.Format("QuaveVex_PlayerInfo_Type2_Player{0}_Hole{1}_Mark", i+1, j+1);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[j] = GameObject.Find(wstr);
				m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[j].SetActive(false);
			}
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[0].SetActive(true);
			wstr = String.Format("QuaveVex_PlayerInfo_Type2_Player{0}_Total", i+1);
			m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Total = GameObject.Find(wstr);
			
			m_oPlayerScoreInfo[i].nCurrentSetIndexType2 = 1;
			m_oPlayerScoreInfo[i].nCurrentShotIndexType2 = 1;
		}
		
		
		
		// There is one fewer row than the maximum player count, because the current shooter is
		// never listed.
		for(short i = 0; i < m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT - 1; i ++)
        {
            m_oOtherPlayerScoreInfo.Add(new QUAVEVEX_OTHERPLAYER_SCORE());
        }
		for(short i = 0; i < m_oOtherPlayerScoreInfo.Count; i ++)
		{
			string wstr = String.Format("QuaveVex_OtherPlayerInfo_{0}_Back", i+1);
			m_oOtherPlayerScoreInfo[i].comQuaveVexOtherPlayerInfo_Root = GameObject.Find(wstr);
			
			wstr = String.Format("QuaveVex_OtherPlayerInfo_{0}_Name", i+1);
			m_oOtherPlayerScoreInfo[i].comQuaveVexOtherPlayerInfo_Name = GameObject.Find(wstr);
			// A name or score text that was not found is skipped here instead of being cleared.
			if(m_oOtherPlayerScoreInfo[i].comQuaveVexOtherPlayerInfo_Name)
			{
				m_oOtherPlayerScoreInfo[i].comQuaveVexOtherPlayerInfo_Name.GetComponent<Text>().text = string.Empty;
			}
			
			wstr = String.Format("QuaveVex_OtherPlayerInfo_{0}_TotalScore", i+1);
			m_oOtherPlayerScoreInfo[i].comQuaveVexOtherPlayerInfo_TotalScore = GameObject.Find(wstr);
			if(m_oOtherPlayerScoreInfo[i].comQuaveVexOtherPlayerInfo_TotalScore)
			{
				m_oOtherPlayerScoreInfo[i].comQuaveVexOtherPlayerInfo_TotalScore.GetComponent<Text>().text = string.Empty;
			}
				
			// Rows stay hidden until SetOtherPlayerInfo turns on one row per non-shooting player.
			m_oOtherPlayerScoreInfo[i].comQuaveVexOtherPlayerInfo_Root.SetActive(false);
		}
		


		// Top-level panels. StartGame hides all of them, and ShowWindow and ShowScoreCard reopen
		// the ones that match the game type.
		m_comSet_Charging = GameObject.Find("Set_Charging");
        m_comSelect_QuaveVex_GameType = GameObject.Find("Select_QuaveVex_GameType");
        m_comQuaveVex_PlayerInfo = GameObject.Find("QuaveVex_PlayerInfo");
        m_comQuaveVex_PlayerInfo_GameType = GameObject.Find("QuaveVex_PlayerInfo_GameType");
        m_comQuaveVex_PlayerInfo_Type1 = GameObject.Find("QuaveVex_PlayerInfo_Type1");

        m_comQuaveVex_PlayerInfo_Type1_Player_Back = new List<GameObject>();
        // One highlight backing per player slot. ShowWindow lights only the current shooter's
        // backing.
        for (short i = 0; i < m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT; i++)
        {
            string wstr = String.Format("QuaveVex_PlayerInfo_Type1_Player{0}_Back", i + 1);
            m_comQuaveVex_PlayerInfo_Type1_Player_Back.Add(GameObject.Find(wstr));
        }

        m_comQuaveVex_PlayerInfo_Type2 = GameObject.Find("QuaveVex_PlayerInfo_Type2");
        m_comQuaveVex_PlayerInfo_Type2_Player_Back = new List<GameObject>();
        for (short i = 0; i < m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT; i++)
        {
            string wstr = String.Format("QuaveVex_PlayerInfo_Type2_Player{0}_Back", i + 1);
            m_comQuaveVex_PlayerInfo_Type2_Player_Back.Add(GameObject.Find(wstr));
        }

        m_comQuaveVex_ScoreCard = GameObject.Find("QuaveVex_ScoreCard");
        m_comQuaveVex_ScoreCard_Type1 = GameObject.Find("QuaveVex_ScoreCard_Type1");
        m_comQuaveVex_ScoreCard_Type2 = GameObject.Find("QuaveVex_ScoreCard_Type2");

        m_comQuaveVex_Menu_TargetZone_SelectTarget_UI = GameObject.Find("QuaveVex_Menu_TargetZone");
        // Hidden straight after the lookup. ShowTargetZone_SelectTarget_UI(true) later reactivates
        // the cached root before it searches for its children.
        ShowTargetZone_SelectTarget_UI(false);

        m_oTargetZone_AllIn_UI = new TARGETZONE_ALLIN();
        m_oTargetZone_AllIn_UI.comAllIn_Root = GameObject.Find("QuaveVex_Menu_TargetZone_AllIn");
        m_oTargetZone_AllIn_UI.comAllIn_Back = GameObject.Find("QuaveVex_Menu_TargetZone_AllIn_Back");
        m_oTargetZone_AllIn_UI.comAllIn_ScoreZone = new GameObject[10];
        for (short i = 0; i < 10; i++)
        {
            string wstr = String.Format("QuaveVex_Menu_TargetZone_AllIn_{0}", i + 1);
            m_oTargetZone_AllIn_UI.comAllIn_ScoreZone[i] = GameObject.Find(wstr);
        }
        // This call loops over comAllIn_ScoreZone, so it has to come after the array above is
        // filled.
        ShowTargetZone_AllIn(false);

        m_oTargetZone_AllColor_UI = new TARGETZONE_ALLCOLOR();
        m_oTargetZone_AllColor_UI.comAllColor_Root = GameObject.Find("QuaveVex_Menu_TargetZone_AllColor");
        // The index order fixed here (0 red, 1 gold, 2 green, 3 blue, 4 pink) is the order
        // SetColorTargetIndex relies on.
        m_oTargetZone_AllColor_UI.comAllcolor_ScoreZone = new GameObject[5];
        m_oTargetZone_AllColor_UI.comAllcolor_ScoreZone[0] = GameObject.Find("QuaveVex_Menu_TargetZone_AllColor_Red");
        m_oTargetZone_AllColor_UI.comAllcolor_ScoreZone[1] = GameObject.Find("QuaveVex_Menu_TargetZone_AllColor_Gold");
        m_oTargetZone_AllColor_UI.comAllcolor_ScoreZone[2] = GameObject.Find("QuaveVex_Menu_TargetZone_AllColor_Green");
        m_oTargetZone_AllColor_UI.comAllcolor_ScoreZone[3] = GameObject.Find("QuaveVex_Menu_TargetZone_AllColor_Blue");
        m_oTargetZone_AllColor_UI.comAllcolor_ScoreZone[4] = GameObject.Find("QuaveVex_Menu_TargetZone_AllColor_Pink");
        // This loops over the five colour zones, so it must follow their lookup.
        ShowTargetZone_AllColor_UI(false);

        m_comTargetZone_DriveToTile_UI = GameObject.Find("QuaveVex_Menu_TargetZone_DriveToTile");
        ShowTargetZone_DriveToTile(false);

        m_oPuttingZone_BullsEye_UI = new PUTTINGZONE_BULLSEYE();
        m_oPuttingZone_BullsEye_UI.comBullsEye_Root = GameObject.Find("QuaveVex_Menu_Putting_BullsEye");
        m_oPuttingZone_BullsEye_UI.comBullsEye_Back = GameObject.Find("QuaveVex_Menu_Putting_BullsEye_Back");
        // The five bulls-eye texts take indexes 0 to 4 for SetPuttingZone_BullsEye_Text, and scene
        // names use 1 to 5.
        m_oPuttingZone_BullsEye_UI.comBullsEye_ScoreZone = new GameObject[5];

        for (short i = 0; i < 5; i++)
        {
            string wstr = String.Format("QuaveVex_Menu_Putting_BullsEye_{0}", i + 1);
            m_oPuttingZone_BullsEye_UI.comBullsEye_ScoreZone[i] = GameObject.Find(wstr);
        }
        ShowPuttingZone_BullsEye(false); 

        m_bChangeClub = false;
    }

    public void Update()
	{
		// Fires on the first frame more than one second after StartGame armed it. The flag is
		// cleared before the call, so the confirm runs once per arm.
		if(m_bFirstReady && Time.time - m_fFirstReadyTime > 1.0f)
		{
			m_bFirstReady = false;
			
			m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().OnClickPopup_QuaveVex_SetChargingEvent_OK();
		}
	}
    
    public void StartGame()
    {
		// StartGame hides the charging, selector, info and score-card panels. It does not touch
		// the target-zone overlays; ShowSelQuaveVexMenuUI hides those before calling in.
		m_comSet_Charging.SetActive(false);	
        m_comSelect_QuaveVex_GameType.SetActive(false);
        m_comQuaveVex_PlayerInfo.SetActive(false);
        m_comQuaveVex_PlayerInfo_GameType.SetActive(false);
        m_comQuaveVex_PlayerInfo_Type1.SetActive(false);
        m_comQuaveVex_PlayerInfo_Type2.SetActive(false);
        m_comQuaveVex_ScoreCard.SetActive(false);
        m_comQuaveVex_ScoreCard_Type1.SetActive(false);
        m_comQuaveVex_ScoreCard_Type2.SetActive(false);

        // Only the today-mission kind arms the automatic one-second confirm handled in Update.
        if(m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_MISSION)
		{		
			m_bFirstReady = true;
			m_fFirstReadyTime = Time.time;
		}
    }

    public void ShowWindow(bool show)
    {
		// ShowWindow always clears every info panel and highlight first, so a false argument
		// simply leaves everything hidden.
		m_comSelect_QuaveVex_GameType.SetActive(false);
        m_comQuaveVex_PlayerInfo.SetActive(false);
        m_comQuaveVex_PlayerInfo_GameType.SetActive(false);
        m_comQuaveVex_PlayerInfo_Type1.SetActive(false);
        m_comQuaveVex_PlayerInfo_Type2.SetActive(false);

        for (byte i = 0; i < m_comQuaveVex_PlayerInfo_Type1_Player_Back.Count; i++)
        {
            m_comQuaveVex_PlayerInfo_Type1_Player_Back[i].SetActive(false);
        }
        for (byte i = 0; i < m_comQuaveVex_PlayerInfo_Type2_Player_Back.Count; i++)
        {
            m_comQuaveVex_PlayerInfo_Type2_Player_Back[i].SetActive(false);
        }
        
        if(!show)
		{
			return;
		}
        
        // A shooter index at or beyond MAX_PLAYER_COUNT returns here with all panels still hidden.
        byte shotIndex = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentShotPlayerIndex();
        if(shotIndex < 0 || shotIndex >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }
        

        // Main type 0 or 1 uses the Type1 info layout and 2 uses Type2. Any other main type leaves
        // the window hidden even when show is true.
        if (m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexMainGameType() == 0
            || m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexMainGameType() == 1)
        {
            m_comQuaveVex_PlayerInfo.SetActive(true);
            m_comQuaveVex_PlayerInfo_GameType.SetActive(true);
            m_comQuaveVex_PlayerInfo_Type1.SetActive(true);

            m_comQuaveVex_PlayerInfo_Type1_Player_Back[shotIndex].SetActive(true);
        }
        else if (m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexMainGameType() == 2 )
        {
            m_comQuaveVex_PlayerInfo.SetActive(true);
            m_comQuaveVex_PlayerInfo_GameType.SetActive(true);
            m_comQuaveVex_PlayerInfo_Type2.SetActive(true);

            m_comQuaveVex_PlayerInfo_Type2_Player_Back[shotIndex].SetActive(true);
        }
    }

    public void SetChangeClub(bool bChange)
    {
        m_bChangeClub = bChange;
    }

    public bool IsChangeClub()
    {
        return m_bChangeClub;
    }

    public void ResetScoreInfo_Type1(short nPlayerIdx, short nChallengeCnt)
    {
        // The bound check uses greater-than on purpose. An index equal to MAX_PLAYER_COUNT is
        // accepted and means "reset every player"; for example, with a maximum of 4, index 4
        // resets all four rows.
        if (nPlayerIdx < 0 || nPlayerIdx > m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }

		if(nPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
		{
			// The parameter is reused as the loop variable over all rows.
			for(nPlayerIdx = 0; nPlayerIdx < m_oPlayerScoreInfo.Count; nPlayerIdx ++)
			{
				m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType1 = 1;
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Ball.SetActive(false);
	            Text InfoText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Ball.GetComponent<Text>();
				InfoText.text = string.Empty;
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Bonus.SetActive(false);
				Text ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Bonus.GetComponent<Text>();
				ltDispText.text = string.Empty;
				ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try.GetComponent<Text>();
				// With nChallengeCnt 5 this shows "Try : 0/5". The text is written whatever the
				// charge type is, unlike SetPlayerTryCount.
				ltDispText.text = string.Format("Try : 0/{0}", nChallengeCnt);
				ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Total.GetComponent<Text>();
				ltDispText.text = string.Empty;

				for(short i = 0; i < 20; i ++)
				{
					// Only the first try marker is left visible, marking the next slot to fill.
					// Every colour marker is hidden and its alpha is set back to 1, which undoes
					// the half-transparent tint SetCurrentShotResult_Type1 applies for
					// earlier-obtained results.
					if(i == 0)
					{
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[i].SetActive(true);
					}
					else
					{
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[i].SetActive(false);
					}
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[i].SetActive(false);
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[i].SetActive(false);
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[i].SetActive(false);
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[i].SetActive(false);
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[i].SetActive(false);
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[i].SetActive(false);
					Image image = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[i].GetComponent<Image>();
					image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
					image = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[i].GetComponent<Image>();
					image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
					image = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[i].GetComponent<Image>();
					image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
					image = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[i].GetComponent<Image>();
					image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
					image = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[i].GetComponent<Image>();
					image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
					image = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[i].GetComponent<Image>();
					image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
					image = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[i].GetComponent<Image>();
					image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
					InfoText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Hole_Text[i].GetComponent<Text>();
					InfoText.text = string.Empty;
					InfoText.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				}
			}
		}
		else
		{
			// Same reset as the loop above, applied to the single requested player.
			m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType1 = 1;
			m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Ball.SetActive(false);
			Text ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Ball.GetComponent<Text>();
			ltDispText.text = string.Empty;
			m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Bonus.SetActive(false);
			ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Bonus.GetComponent<Text>();
			ltDispText.text = string.Empty;
			ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try.GetComponent<Text>();
			ltDispText.text = string.Format("Try : 0/{0}", nChallengeCnt);
			ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Total.GetComponent<Text>();
			ltDispText.text = string.Empty;
			
			for(short i = 0; i < 20; i ++)
			{
				if(i == 0)
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[i].SetActive(true);
				}
				else
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[i].SetActive(false);
				}
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[i].SetActive(false);
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[i].SetActive(false);
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[i].SetActive(false);
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[i].SetActive(false);
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[i].SetActive(false);
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[i].SetActive(false);
				Image image = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[i].GetComponent<Image>();
				image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				image = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[i].GetComponent<Image>();
				image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				image = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[i].GetComponent<Image>();
				image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				image = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[i].GetComponent<Image>();
				image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				image = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[i].GetComponent<Image>();
				image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				image = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[i].GetComponent<Image>();
				image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				image = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[i].GetComponent<Image>();
				image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				Text text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Hole_Text[i].GetComponent<Text>();
				text.text = string.Empty;
				text.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
		}
    }

    public void SetOtherPlayerInfo()
    {
        // SetOtherPlayerInfo packs the non-shooting players into consecutive rows. For example,
        // with 3 players and shooter 1, row 0 shows player 0 and row 1 shows player 2.
        byte otherPlayerInfoIdx = 0, ShotIndex, playerIdx, maxPlayerCount;
		Text InfoText;
        User.PLAYER_BASE_INFO stPlayerInfo = new User.PLAYER_BASE_INFO();

        ShotIndex = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentShotPlayerIndex();
		otherPlayerInfoIdx = 0;
		for(playerIdx = 0; playerIdx < m_oOtherPlayerScoreInfo.Count; playerIdx ++)
		{
			m_oOtherPlayerScoreInfo[playerIdx].comQuaveVexOtherPlayerInfo_Root.SetActive(false);
		}
		// The loop runs to the current player count from the user system, while the row list was
		// sized from the maximum count.
		maxPlayerCount = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount();
        for (playerIdx = 0; playerIdx < maxPlayerCount; playerIdx++)
        {
            if(playerIdx == ShotIndex)
            {
                continue;
            }
			m_oOtherPlayerScoreInfo[otherPlayerInfoIdx].comQuaveVexOtherPlayerInfo_Root.SetActive(true);
			
			m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerInfo(playerIdx, ref stPlayerInfo);
			
			InfoText = m_oOtherPlayerScoreInfo[otherPlayerInfoIdx].comQuaveVexOtherPlayerInfo_Name.GetComponent<Text>();
			InfoText.text = stPlayerInfo.strName;
			if(m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexMainGameType() == 0
            	|| m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexMainGameType() == 1)
			{
				InfoText = m_oOtherPlayerScoreInfo[otherPlayerInfoIdx].comQuaveVexOtherPlayerInfo_TotalScore.GetComponent<Text>();
				// The total is copied from the player's card text, so it only reflects whatever
				// SetTotalResult_Type1 or SetTotalResult_Type2 last wrote.
				InfoText.text = m_oPlayerScoreInfo[playerIdx].comQuaveVex_ScoreCard_Type1_Player_Total.GetComponent<Text>().text;

			}
			else if(m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexMainGameType() == 2)
			{
				InfoText = m_oOtherPlayerScoreInfo[otherPlayerInfoIdx].comQuaveVexOtherPlayerInfo_TotalScore.GetComponent<Text>();
				InfoText.text = m_oPlayerScoreInfo[playerIdx].comQuaveVex_ScoreCard_Type2_Player_Total.GetComponent<Text>().text;
			}
            otherPlayerInfoIdx++;
        }
    }
    
    //Type1
    public void SetCurrentShotIndexType1(short nPlayerIdx, short nShot)
    {
        // SetCurrentShotIndexType1 stores the shot and reveals the try marker in slot nShot minus
        // one. nShot must be below 20; for example, 3 lights slot 2. A value of zero or less is
        // stored but shows nothing, and SetCurrentShotResult_Type1 then returns early.
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }
        if (nShot >= m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole.Length)
        {
            return;
        }

        m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType1 = nShot;

        if (nShot > 0)
        {
            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[nShot - 1].SetActive(true);
        }
    }


    public void SetPlayerName(short nPlayerIdx, string	wstrName)
    {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }
        // The name goes to both card layouts, whichever one is in use.
        Text text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Name.GetComponent<Text>();
        text.text = wstrName;

        text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Name.GetComponent<Text>();
        text.text = wstrName;
		
		// These Type2 headings are hidden by Init and ResetScoreInfo_Type2, and naming the player
		// is what brings them back.
		m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Obtained_Tile.SetActive(true);
		m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Total_Tile.SetActive(true);
    }

    public void SetPlayerBallCount(short nPlayerIdx, short nTotalShotCount, int nHaveGameBallCount)
    {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }
        // Under the time-based charge type the ball labels are hidden and blanked. Otherwise they
        // read, for example, "Ball : 12/1,500". The "#,###" pattern groups thousands and, as a
        // .NET custom format, prints nothing for 0.
        Text text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Ball.GetComponent<Text>();

		if(m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
		{
	        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Ball.SetActive(false);
			text.text = string.Empty;
		}
		else
		{
	        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Ball.SetActive(true);
        	text.text = string.Format("Ball : {0}/{1:#,###}", nTotalShotCount, nHaveGameBallCount);
		}
        
        text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Ball.GetComponent<Text>();
		if(m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
		{
	        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Ball.SetActive(false);
			text.text = string.Empty;
		}
		else
		{
	        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Ball.SetActive(true);
        	text.text = string.Format("Ball : {0}/{1:#,###}", nTotalShotCount, nHaveGameBallCount);
		}
    }

    public void SetPlayerBonusBallCount(short nPlayerIdx, int nBonusBallShotCount, int nBonusBallCount)
    {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }
        // Same charge-type rule as the ball labels. Both counts are printed as plain numbers, for
        // example "Bonus : 2/5".
        Text text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Bonus.GetComponent<Text>();
		if(m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
		{
	        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Bonus.SetActive(false);
			text.text = string.Empty;
		}
		else
		{
	        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Bonus.SetActive(true);
        	text.text = string.Format("Bonus : {0}/{1}", nBonusBallShotCount, nBonusBallCount);
		}
        
        text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Bonus.GetComponent<Text>();
		if(m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
		{
	        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Bonus.SetActive(false);
			text.text = string.Empty;
		}
		else
		{
	        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Bonus.SetActive(true);
        	text.text = string.Format("Bonus : {0}/{1}", nBonusBallShotCount, nBonusBallCount);
		}
    }

    public void SetPlayerTryCount(short nPlayerIdx, short nTryCnt, short nChallengeCnt)
    {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }

        // The shown try count is capped at the challenge count. For example, 7 tries out of 5
        // shows "Try : 5/5".
        if (nTryCnt > nChallengeCnt)
        {
            nTryCnt = nChallengeCnt;
        }

        Text text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try.GetComponent<Text>();
		if(m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
		{
	        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try.SetActive(false);
			text.text = string.Empty;
		}
		else
		{
	        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try.SetActive(true);
        	text.text = string.Format("Try : {0}/{1}", nTryCnt, nChallengeCnt);
		}
        
        text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Try.GetComponent<Text>();
		if(m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
		{
	        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Try.SetActive(false);
			text.text = string.Empty;
		}
		else
		{
	        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Try.SetActive(true);
        	text.text = string.Format("Try : {0}/{1}", nTryCnt, nChallengeCnt);
		}
     }

    public void SetCurrentShotResult_Type1(short nPlayerIdx, short nResult, bool bBeforeObtained = false)
    {
        // Marks the current Type1 slot with a marker chosen from the play main and sub type stored
        // in the QuaveVex info object, not from the game-type selector. The slot's try marker is
        // always hidden first. Combinations that are not listed below show nothing more.
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }

        if (m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType1 <= 0)
        {
            return;
        }

		// The 1-based index becomes an array slot, so shot 3 writes slot 2.
		// SetCurrentShotIndexType1 keeps the stored value below 20.
		short nShotIdx = (short)(m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType1 - 1);
		Text text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try.GetComponent<Text>();

		short nPlayMainType = m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType();
		short nPlaySubType = m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlaySubType();
		m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[nShotIdx].SetActive(false);
		
		switch(nPlayMainType)
		{	
		case 0:
			switch(nPlaySubType)
			{
			case 0:
				// Main 0, sub 0: a positive result lights the blue marker and prints the number,
				// and zero or less lights gray.
				if(nResult > 0)
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nShotIdx].SetActive(true);
					text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Hole_Text[nShotIdx].GetComponent<Text>();
					text.text = string.Format("{0}", nResult);
				}
				else
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nShotIdx].SetActive(true);
				}
				break;
			case 1:
				// Main 0, sub 1: results 0 to 4 pick red, yellow, green, blue or pink. Any other
				// value lights gray.
				if(nResult >= 0
				&& nResult < 5)
				{
					GameObject oSetActiveObj = null;
					switch(nResult)
					{
					case 0:
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[nShotIdx].SetActive(true);
						oSetActiveObj = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[nShotIdx];
						break;
					case 1:
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[nShotIdx].SetActive(true);
						oSetActiveObj = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[nShotIdx];
						break;
					case 2:
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[nShotIdx].SetActive(true);
						oSetActiveObj = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[nShotIdx];
						break;
					case 3:
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nShotIdx].SetActive(true);
						oSetActiveObj = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nShotIdx];
						break;
					case 4:
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[nShotIdx].SetActive(true);
						oSetActiveObj = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[nShotIdx];
						break;
					}
					// With bBeforeObtained the chosen colour is drawn at half alpha.
					// ResetScoreInfo_Type1 restores full alpha.
					if(bBeforeObtained && oSetActiveObj != null)
					{
						Image image = oSetActiveObj.GetComponent<Image>();
						image.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[nShotIdx].SetActive(false);
					}
				}
				else
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nShotIdx].SetActive(true);
				}
				break;
			case 2:
				// Main 0, sub 2: a positive result lights blue, unless bBeforeObtained is set, in
				// which case it lights gray.
				if(nResult > 0)
				{
					if(!bBeforeObtained)
					{
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nShotIdx].SetActive(true);
					}
					else
					{
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nShotIdx].SetActive(true);
					}
				}
				else
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nShotIdx].SetActive(true);
				}
				break;
			case 3:
				// Main 0, sub 3 behaves like sub 0: blue with the number, or gray.
				if(nResult > 0)
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nShotIdx].SetActive(true);
					text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Hole_Text[nShotIdx].GetComponent<Text>();
					text.text = string.Format("{0}", nResult);
				}
				else
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nShotIdx].SetActive(true);
				}
				break;
			case 4:
				// Main 0, sub 4 uses the same five-colour mapping and half-alpha rule as sub 1.
				if(nResult >= 0
				&& nResult < 5)
				{
					GameObject oSetActiveObj = null;
					switch(nResult)
					{
					case 0:
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[nShotIdx].SetActive(true);
						oSetActiveObj = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[nShotIdx];
						break;
					case 1:
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[nShotIdx].SetActive(true);
						oSetActiveObj = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[nShotIdx];
						break;
					case 2:
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[nShotIdx].SetActive(true);
						oSetActiveObj = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[nShotIdx];
						break;
					case 3:
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nShotIdx].SetActive(true);
						oSetActiveObj = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nShotIdx];
						break;
					case 4:
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[nShotIdx].SetActive(true);
						oSetActiveObj = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[nShotIdx];
						break;
					}
					if(bBeforeObtained && oSetActiveObj != null)
					{
						Image image = oSetActiveObj.GetComponent<Image>();
						image.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
						m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[nShotIdx].SetActive(false);
					}
				}
				else
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nShotIdx].SetActive(true);
				}
				break;
			}
			break;
		case 1:
			switch(nPlaySubType)
			{
			case 0:
				// Main 1, subs 0 and 1: blue for a positive result and gray otherwise, with no
				// number printed.
				if(nResult > 0)
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nShotIdx].SetActive(true);
				}
				else
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nShotIdx].SetActive(true);
				}
				break;
			case 1:
				if(nResult > 0)
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nShotIdx].SetActive(true);
				}
				else
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nShotIdx].SetActive(true);
				}
				break;
			case 2:
				// Main 1, sub 2: blue with the number for a positive result, or gray.
				if(nResult > 0)
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nShotIdx].SetActive(true);
					text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Hole_Text[nShotIdx].GetComponent<Text>();
					text.text = string.Format("{0}", nResult);
				}
				else
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nShotIdx].SetActive(true);
				}
				break;
			}
			break;
		}
    }

    public void SetTotalResult_Type1(short nPlayerIdx, short nTotalResult)
    {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }

        // SetOtherPlayerInfo later copies this text into the summary rows.
        Text text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Total.GetComponent<Text>();
        text.text = string.Format("{0}", nTotalResult);
    }
    //~type1
    
    //Type2
    public void ResetScoreInfo_Type2(short nPlayerIdx, short nChallengeCnt)
    {
        // Uses the same convention as ResetScoreInfo_Type1: an index equal to MAX_PLAYER_COUNT
        // resets every row, 0 to MAX minus 1 resets one row, and anything else is ignored.
        if (nPlayerIdx < 0 || nPlayerIdx > m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }
		
		if(nPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
		{
			for(nPlayerIdx = 0; nPlayerIdx < m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT; nPlayerIdx ++)
			{
				m_oPlayerScoreInfo[nPlayerIdx].nCurrentSetIndexType2 = 1;
				m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType2 = 1;
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Ball.SetActive(false);
				Text ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Ball.GetComponent<Text>();
				// The ball text is filled but left hidden; SetPlayerBallCount decides later
				// whether it shows.
				ltDispText.text = string.Format("Ball : 0/{0}", nChallengeCnt);
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Bonus.SetActive(false);
				ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Bonus.GetComponent<Text>();
				ltDispText.text = string.Empty;
				ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Try.GetComponent<Text>();
				ltDispText.text = "Try : 1/12";
				
				// The headings stay hidden until SetPlayerName shows them again.
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Obtained_Tile.SetActive(false);
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Total_Tile.SetActive(false);
				ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Total.GetComponent<Text>();
				ltDispText.text = string.Empty;
				for(short i = 0; i < 12; i ++)
				{
					ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Obtained_Text[i].GetComponent<Text>();
					ltDispText.text = string.Empty;
				}
				for(short i = 0; i < 11; i ++)
				{
					ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Total_Text[i].GetComponent<Text>();
					ltDispText.text = string.Empty;
				}
				// Every set mark and hole mark ends up hidden here, unlike Init, which leaves the
				// first of each lit. SetCurrentShotIndexType2 relights them.
				for(short i = 0; i < 4; i ++)
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[i].SetActive(false);
				}
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[0].SetActive(false);
				for(short i = 0; i < 12; i ++)
				{
					m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[i].SetActive(false);
				}
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[0].SetActive(false);
			}
		}
		else
		{
			m_oPlayerScoreInfo[nPlayerIdx].nCurrentSetIndexType2 = 1;
			m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType2 = 1;
			m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Ball.SetActive(false);
			Text ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Ball.GetComponent<Text>();
			ltDispText.text = string.Format("Ball : 0/{0}", nChallengeCnt);
			m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Bonus.SetActive(false);
			ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Bonus.GetComponent<Text>();
			ltDispText.text = string.Empty;
			ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Try.GetComponent<Text>();
			ltDispText.text = "Try : 1/12";
			
			m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Obtained_Tile.SetActive(false);
			m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Total_Tile.SetActive(false);
			ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Total.GetComponent<Text>();
			ltDispText.text = string.Empty;
			for(short i = 0; i < 12; i ++)
			{
				ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Obtained_Text[i].GetComponent<Text>();
				ltDispText.text = string.Empty;
			}
			for(short i = 0; i < 11; i ++)
			{
				ltDispText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Total_Text[i].GetComponent<Text>();
				ltDispText.text = string.Empty;
			}
			for(short i = 0; i < 4; i ++)
			{
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[i].SetActive(false);
			}
			m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[0].SetActive(false);
			for(short i = 0; i < 12; i ++)
			{
				m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[i].SetActive(false);
			}
			m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[0].SetActive(false);
		}
    }


    public void SetCurrentShotIndexType2(short nPlayerIdx, short nSet, short nShot)
    {
        // SetCurrentShotIndexType2 stores both indexes, then lights exactly one set mark for a set
        // of 1 to 4 and one hole mark for a shot of 1 to 12. For example, set 2 and shot 5 light
        // Set_Mark[1] and Hole_Mark[4]. Out-of-range values leave every mark hidden.
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }

        m_oPlayerScoreInfo[nPlayerIdx].nCurrentSetIndexType2 = nSet;
		m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType2 = nShot;
		
		for(short i = 0; i < 4; i ++)
		{
			m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[i].SetActive(false);
		}
		if(nSet >= 1
		&& nSet <= 4)
		{
	        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[nSet - 1].SetActive(true);
		}
		
		for(short i = 0; i < 12; i ++)
		{
			m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[i].SetActive(false);
		}
		if(nShot >= 1
		&& nShot <= 12)
		{
	        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[nShot - 1].SetActive(true);
		}
    }

    public void SetCurrentShotResult_Type2(short nPlayerIdx, short nObtained, short nResult)
    {
        // Writes the shot's obtained score and the running result into slot shot minus one, for
        // stored shot positions 1 to 11 only. For example, shot 3 with 20 obtained and a result of
        // 65 fills slot 2 with "20" and "65". At shot 12 nothing is written.
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }

        if (m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType2 <= 0)
        {
            return;
        }

        if (m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType2 < 12)
        {
			short  nShotIdx = (short)(m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType2 - 1);
			
			m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Obtained_Text[nShotIdx].SetActive(true);
			Text text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Obtained_Text[nShotIdx].GetComponent<Text>();
			text.text = string.Format("{0}", nObtained);
			m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Total_Text[nShotIdx].SetActive(true);
			text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Total_Text[nShotIdx].GetComponent<Text>();
			text.text = string.Format("{0}", nResult);
		}
    }

    public void SetTotalResult_Type2(short nPlayerIdx, short nTotalResult)
    {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }


        // The total is switched on as well as set, so it appears even after a reset blanked it.
        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Total.SetActive(true);
        Text text = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Total.GetComponent<Text>();
        text.text = string.Format("{0}", nTotalResult);
    }
    //~Type2

    public void OnClickSelQuaveVex_Menu()
    {
        // The menu button does nothing for the three today-mission kinds listed.
        if (m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF
            || m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_BULLSEYE
            || m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetMissionKind() == GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART)
        {
            return;
        }
		// Every main type except 6 asks for confirmation first. Type 6 opens the game-type
		// selector dialog directly.
		if(m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexMainGameType() != 6)
		{
	        // A fresh message box is created from the prefab held by the game-mode singleton each
	        // time the button is pressed.
	        GameObject a = GameObject.Instantiate(com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject()) as GameObject;
	        MessageBox MB = a.GetComponent<MessageBox>();
	        if (MB)
	        {
	            // The box is moved under the ready UI and placed at the parent's origin at unit
	            // scale, so it appears within that UI.
	            MB.transform.SetParent(m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().gameObject.transform);
	            MB.transform.localPosition = Vector3.zero;
	            MB.transform.localScale = Vector3.one;

	            // ShowSelQuaveVexMenuUI is passed as the callback, so the overlays are hidden and
	            // the game restarts only through the box.
	            MB.ShowMessageBox(MessageBox.ICON_TYPE.IT_QUESTION,
	                MessageBox.BUTTON_TYPE.BT_YESNO,
	                com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(211),
	                String.Format("{0}\r\n{1}\r\n{2}", com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(212),
                            com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(213), com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(214)),
	                com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(209),
	                com.kleberswf.lib.core.SingletonMonoBehaviour<StringTable>.Instance.GetString(210),
	                string.Empty,
	                new MessageBox.OnCallBackFunc(ShowSelQuaveVexMenuUI));
	        }
		}
		else
		{
			m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().ShowDialog();
		}
    }

    public void ShowSelQuaveVexMenuUI()
    {
        // Clears all five overlays, then StartGame hides the panels and may arm the delayed
        // charging confirm for the today mission.
        ShowTargetZone_SelectTarget_UI(false);
        ShowTargetZone_AllColor_UI(false);
        ShowTargetZone_AllIn(false);
        ShowTargetZone_DriveToTile(false);
        ShowPuttingZone_BullsEye(false);

        StartGame();
    }

    public void OnClickSelQuaveVex_ScoreCard()
    {
        // Opening the card from its button sets auto-hide to false, so the card stays up until it
        // is hidden.
        ShowScoreCard(false, false, false);
    }

    public bool IsShowScoreCard()
    {
        return m_bShowScoreCard;
    }


    public void ShowScoreCard(bool bNextStepSelectGameType = false, bool bFinishGame = false, bool bAutoHide = true)
    {
        // The flag is set before the type check, so it reads true even when neither layout opens
        // for another main type.
        m_bShowScoreCard = true;
        if (m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexMainGameType() == 0
            || m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexMainGameType() == 1)
        {
            m_comQuaveVex_ScoreCard.SetActive(true);
            m_comQuaveVex_ScoreCard_Type1.SetActive(true);
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().ShowDialog(bNextStepSelectGameType, bFinishGame, bAutoHide);
        }
        else if (m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexMainGameType() == 2)
        {
            m_comQuaveVex_ScoreCard.SetActive(true);
            m_comQuaveVex_ScoreCard_Type2.SetActive(true);
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().ShowDialog(bNextStepSelectGameType, bFinishGame, bAutoHide);
        }
    }

    public void HideScoreCard()
    {
        // Clears the flag and hides both layouts together with their parent panel, whichever one
        // was open.
        m_bShowScoreCard = false;
        m_comQuaveVex_ScoreCard.SetActive(false);
        m_comQuaveVex_ScoreCard_Type1.SetActive(false);
        m_comQuaveVex_ScoreCard_Type2.SetActive(false);
    }

    public void SetTargetDistanceInfo()
    {
    }

    public void ChangeTarget(short nTargetIdx)
    {
        // Only main type 0 moves the target. The order is: store the index, then read the hole-cup
        // position and move the flag there, then ask the ball manager to refresh the player. The
        // club-change flag is cleared for every main type.
        if(m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType() == 0)
        {
            m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetCurPlayTargetIdx(nTargetIdx);
			
			Transform targetTrans = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi();
			m_comGameProc.GetComPointer().GetFlag_Pointer().SetFlagMove(targetTrans.position);
			
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_REFRESH_PLAYER);
        }
		SetChangeClub(false);
	}

    /// <summary>
    /// The buttons map to fixed target indexes: red 1 to 3 map to 0 to 2, gold 1 and 2 map to 3 and
    /// 4, green is 5, blue is 6 and pink is 7.
    /// </summary>
    public void OnClickSelQuaveVex_Target_Red1()
    {
        ChangeTarget(0);
    }

    public void OnClickSelQuaveVex_Target_Red2()
    {
        ChangeTarget(1);
    }

    public void OnClickSelQuaveVex_Target_Red3()
    {
        ChangeTarget(2);
    }

    public void OnClickSelQuaveVex_Target_Gold1()
    {
        ChangeTarget(3);
    }

    public void OnClickSelQuaveVex_Target_Gold2()
    {
        ChangeTarget(4);
    }

    public void OnClickSelQuaveVex_Target_Green()
    {
        ChangeTarget(5);
    }

    public void OnClickSelQuaveVex_Target_Blue()
    {
        ChangeTarget(6);
    }

    public void OnClickSelQuaveVex_Target_Pink()
    {
        ChangeTarget(7);
    }

    public void SetCurrentPlayGameType(byte nMainType, byte nSubType, bool bTryBonus)
    {
        // The parent panels are activated first because the label below is found with
        // GameObject.Find, which only sees active objects.
        m_comQuaveVex_PlayerInfo.SetActive(true);
        m_comQuaveVex_PlayerInfo_GameType.SetActive(true);
        m_comQuaveVex_PlayerInfo_GameType_Back.SetActive(true);

        Text text = GameObject.Find("QuaveVex_PlayerInfo_GameType_Back_Text").GetComponent<Text>();

        // Each main and sub type pair sets a fixed label. A pair not listed leaves the previous
        // text in place.
        switch (nMainType)
        {
            case 0:
                switch (nSubType)
                {
                    case 0:
                        text.text = "High score";
                        break;
                    case 1:
                        text.text = "All color";
                        break;
                    case 2:
                        text.text = "All in";
                        break;
                    case 3:
                        text.text = "Drive to tile";
                        break;
                    case 4:
                        text.text = "Straight";
                        break;
                }
                break;
            case 1:
                switch (nSubType)
                {
                    case 0:
                        text.text = "Hole in one";
                        break;
                    case 1:
                        text.text = "Ok zone";
                        break;
                    case 2:
                        text.text = "Bulls eye";
                        break;
                }
                break;
            case 2:
                switch (nSubType)
                {
                    case 0:
                        text.text = "High score";
                        break;
                    case 1:
                        text.text = "101 score";
                        break;
                }
                break;
        }
    }

    public void ShowTargetZone_SelectTarget_UI(bool show)
    {
        // The root is activated before the child lookups below, since GameObject.Find cannot reach
        // children of an inactive root.
        m_comQuaveVex_Menu_TargetZone_SelectTarget_UI.SetActive(show);

        if (show)
        {
			Text text;
			// Distances are measured from the white tee box position.
			Vector3 teePos = m_comGameProc.GetComPointer().GetTee_Pointer().GetTeePosition(GolfParameter._TEE_BOX_TYPE.TBT_WHITE);
			
            text = GameObject.Find("QuaveVex_Menu_TargetZone_Red_Right").GetComponentInChildren<Text>();
			if(text)
			{
				Transform targetTrans = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi_QuaveVexTargetZone(QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_RED_RIGHT);
				// The tee height is replaced with the target's height, so only horizontal distance
				// counts. For example, tee (0,0,0) and target (30,2,40) give 50, shown as "50m" or
				// as 50 × M2Y with "yd". F0 rounds to a whole number.
				teePos.y = targetTrans.position.y;
				float fLen = Vector3.Magnitude(targetTrans.position - teePos);
				if(m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == ConvertCenter.UNIT_LENGTH.UL_METER)
				{
	            	text.text = string.Format("{0:F0}m", fLen);
				}
				else
				{
	            	text.text = string.Format("{0:F0}yd", fLen * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
				}
			}
            text = GameObject.Find("QuaveVex_Menu_TargetZone_Red_Center").GetComponentInChildren<Text>();
			if(text)
			{
				Transform targetTrans = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi_QuaveVexTargetZone(QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_RED_CENTER);
				teePos.y = targetTrans.position.y;
				float fLen = Vector3.Magnitude(targetTrans.position - teePos);
				if(m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == ConvertCenter.UNIT_LENGTH.UL_METER)
				{
	            	text.text = string.Format("{0:F0}m", fLen);
				}
				else
				{
	            	text.text = string.Format("{0:F0}yd", fLen * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
				}
			}
            text = GameObject.Find("QuaveVex_Menu_TargetZone_Red_Left").GetComponentInChildren<Text>();
			if(text)
			{
				Transform targetTrans = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi_QuaveVexTargetZone(QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_RED_LEFT);
				teePos.y = targetTrans.position.y;
				float fLen = Vector3.Magnitude(targetTrans.position - teePos);
				if(m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == ConvertCenter.UNIT_LENGTH.UL_METER)
				{
	            	text.text = string.Format("{0:F0}m", fLen);
				}
				else
				{
	            	text.text = string.Format("{0:F0}yd", fLen * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
				}
			}

            text = GameObject.Find("QuaveVex_Menu_TargetZone_Gold_Right").GetComponentInChildren<Text>();
			if(text)
			{
				Transform targetTrans = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi_QuaveVexTargetZone(QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_GOLD_RIGHT);
				teePos.y = targetTrans.position.y;
				float fLen = Vector3.Magnitude(targetTrans.position - teePos);
				if(m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == ConvertCenter.UNIT_LENGTH.UL_METER)
				{
	            	text.text = string.Format("{0:F0}m", fLen);
				}
				else
				{
	            	text.text = string.Format("{0:F0}yd", fLen * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
				}
			}
            text = GameObject.Find("QuaveVex_Menu_TargetZone_Gold_Left").GetComponentInChildren<Text>();
			if(text)
			{
				Transform targetTrans = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi_QuaveVexTargetZone(QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_GOLD_LEFT);
				teePos.y = targetTrans.position.y;
				float fLen = Vector3.Magnitude(targetTrans.position - teePos);
				if(m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == ConvertCenter.UNIT_LENGTH.UL_METER)
				{
	            	text.text = string.Format("{0:F0}m", fLen);
				}
				else
				{
	            	text.text = string.Format("{0:F0}yd", fLen * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
				}
			}

            text = GameObject.Find("QuaveVex_Menu_TargetZone_Green").GetComponentInChildren<Text>();
			if(text)
			{
				Transform targetTrans = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi_QuaveVexTargetZone(QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_GREEN);
				teePos.y = targetTrans.position.y;
				float fLen = Vector3.Magnitude(targetTrans.position - teePos);
				if(m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == ConvertCenter.UNIT_LENGTH.UL_METER)
				{
	            	text.text = string.Format("{0:F0}m", fLen);
				}
				else
				{
	            	text.text = string.Format("{0:F0}yd", fLen * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
				}
			}

            text = GameObject.Find("QuaveVex_Menu_TargetZone_Blue").GetComponentInChildren<Text>();
			if(text)
			{
				Transform targetTrans = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi_QuaveVexTargetZone(QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_BLUE);
				teePos.y = targetTrans.position.y;
				float fLen = Vector3.Magnitude(targetTrans.position - teePos);
				if(m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == ConvertCenter.UNIT_LENGTH.UL_METER)
				{
	            	text.text = string.Format("{0:F0}m", fLen);
				}
				else
				{
	            	text.text = string.Format("{0:F0}yd", fLen * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
				}
			}
			
            text = GameObject.Find("QuaveVex_Menu_TargetZone_Pink").GetComponentInChildren<Text>();
			if(text)
			{
				Transform targetTrans = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi_QuaveVexTargetZone(QuaveVex_Type.QUAVEVEX_TARGET_INDEX.FT_INDEX_PINK);
				teePos.y = targetTrans.position.y;
				float fLen = Vector3.Magnitude(targetTrans.position - teePos);
				if(m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetUnitLength() == ConvertCenter.UNIT_LENGTH.UL_METER)
				{
	            	text.text = string.Format("{0:F0}m", fLen);
				}
				else
				{
	            	text.text = string.Format("{0:F0}yd", fLen * m_comGameProc.GetComPointer().GetConstants_Pointer().M2Y);
				}
			}
        }
    }

    public void ShowTargetZone_AllColor_UI(bool show)
    {
        // Whether the root is shown or hidden, every colour zone is left hidden;
        // SetColorTargetIndex lights one later.
        m_oTargetZone_AllColor_UI.comAllColor_Root.SetActive(show);

        for (short i = 0; i < m_oTargetZone_AllColor_UI.comAllcolor_ScoreZone.Length; i++)
        {
            m_oTargetZone_AllColor_UI.comAllcolor_ScoreZone[i].SetActive(false);
        }
    }

    /// <summary>
    /// Shows the root and lights only the zone at the given index, using Init's order: 0 red, 1
    /// gold, 2 green, 3 blue, 4 pink.
    /// </summary>
    public void SetColorTargetIndex(byte nColorTargetIndex)
    {
        m_oTargetZone_AllColor_UI.comAllColor_Root.SetActive(true);

        for (short i = 0; i < m_oTargetZone_AllColor_UI.comAllcolor_ScoreZone.Length; i++)
        {
            m_oTargetZone_AllColor_UI.comAllcolor_ScoreZone[i].SetActive(false);
        }

        m_oTargetZone_AllColor_UI.comAllcolor_ScoreZone[nColorTargetIndex].SetActive(true);
    }

    public void ShowTargetZone_AllIn(bool show)
    {
        m_oTargetZone_AllIn_UI.comAllIn_Root.SetActive(show);
        // The backing is activated even when the overlay is being hidden; the root's state decides
        // whether anything is seen.
        m_oTargetZone_AllIn_UI.comAllIn_Back.SetActive(true);

        for (short i = 0; i < m_oTargetZone_AllIn_UI.comAllIn_ScoreZone.Length; i++)
        {
            m_oTargetZone_AllIn_UI.comAllIn_ScoreZone[i].SetActive(false);
        }
    }

    /// <summary>
    /// Entries in pSuccessIdx are 1-based, so values 1 to 9 light zones 0 to 8. For example, a
    /// count of 2 with {3, 7} lights zones 2 and 6. A count of 9 lights only the tenth zone, and 0
    /// leaves all zones hidden. The array is only read.
    /// </summary>
    public void SetSuccessAllInIndex(short nSuccessCnt, ref short[] pSuccessIdx)
    {
        m_oTargetZone_AllIn_UI.comAllIn_Root.SetActive(true);
        m_oTargetZone_AllIn_UI.comAllIn_Back.SetActive(true);

        for (short i = 0; i < m_oTargetZone_AllIn_UI.comAllIn_ScoreZone.Length; i++)
        {
            m_oTargetZone_AllIn_UI.comAllIn_ScoreZone[i].SetActive(false);
        }

        if (nSuccessCnt == 0)
        {
            return;
        }

        if (nSuccessCnt == 9)
        {
            m_oTargetZone_AllIn_UI.comAllIn_ScoreZone[9].SetActive(true);
        }
        else
        {
            for (short i = 0; i < nSuccessCnt; i++)
            {
                m_oTargetZone_AllIn_UI.comAllIn_ScoreZone[(pSuccessIdx[i] - 1)].SetActive(true);
            }
        }
    }

    public void ShowTargetZone_DriveToTile(bool show)
    {
        // Switches the whole drive-to-tile overlay with no per-zone state.
        m_comTargetZone_DriveToTile_UI.SetActive(show);
    }

    public void ShowPuttingZone_BullsEye(bool show)
    {
        // Only the bulls-eye root is switched; texts written earlier by
        // SetPuttingZone_BullsEye_Text stay in place.
        m_oPuttingZone_BullsEye_UI.comBullsEye_Root.SetActive(show);
    }

    public void SetPuttingZone_BullsEye_Text(byte nIdx, byte value)
    {
        // Indexes 0 to 4 match the five texts cached in Init, and larger indexes are ignored. The
        // value is printed as a plain decimal number.
        if (nIdx < 0 || nIdx >= m_oPuttingZone_BullsEye_UI.comBullsEye_ScoreZone.Length)
        {
            return;
        }
        Text text = m_oPuttingZone_BullsEye_UI.comBullsEye_ScoreZone[nIdx].GetComponent<Text>();
        text.text = string.Format("{0}", value);
    }

    public void InitPlayerListScore()
    {
    }

    public void SetPlayerListName(short nPlayerIdx, string	wstrPlayerName)
    {

    }

    public void SetPlayerListScore(short nPlayerIdx, short nScore)
    {

    }

    public void SetObtainedScorePosi(Vector2 pt)
    {

    }

    public void ShowObtained_Score_string(bool bShow, string wstr, bool bShowFlashAnimation)
    {
    }

    public void ShowObtained_Score_short(bool bShow, short nScore, bool bShowFlashAnimation)
    {
    }

    public void ShowObtained_Score_bool(bool bShow, bool bSuccess, bool bShowFlashAnimation)
    {
    }

    public void HideObtained_Score_short()
    {

    }

    public void SetObtainedBonusScorePosi(Vector2 pt)
    {

    }

    public void ShowObtained_BonusScore_string(bool bShow, string wstr, bool bShowFlashAnimation)
    {
    }

    public void ShowObtained_BonusScore_short(bool bShow, short nScore, bool bShowFlashAnimation)
    {

    }

    public void ShowObtained_BonusScore_bool(bool bShow, bool bSuccess, bool bShowFlashAnimation)
    {

    }

    public void HideObtained_BonusScore_short()
    {

    }

    public void OnClickSelQuaveVex_Finish()
    {

    }

    public void ShowFinishGameMsgBox(bool bShow)
    {

    }

    public void QuaveVexFinishGame()
    {

    }

    public void ShowBonusTable(byte nMainType)
    {

    }

    public void HideBonusTable()
    {

    }

    public void ModifyBullsEyeScoreValue(byte nHightScoreValue)
    {
    }
}
