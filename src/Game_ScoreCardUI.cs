/*
 * Fills an 18-hole, four-row score card by finding scene objects by name and writing into their
 * Text components. Init must run first: it finds GameProcess and builds one header helper and four
 * player helpers, and each helper resolves its objects with GameObject.Find when it is
 * constructed, so those objects must be present and active at that moment. Later calls read
 * course, par, player and score data through GameProcess and forward them to the helpers, which
 * ignore holes outside 1 to 18. ClearScoreCard blanks the text and hides the marks so the card can
 * be reused.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Game_ScoreCardUI : MonoBehaviour
{
    private GameProcess                       m_comGameProc;

    // Start 버턴 텍스트 설정
    public  Text                              m_textCloseBtn;
    // Start 버턴 제어
    public  GameObject                        m_comShowCloseButton;

    // 베이스 헤드 스코어카드 UI
    private _HEAD_SCORE_CARD_UI               m_comBaseInfoUI;
    // 플레이어 스코어카드 UI
    private _PLAYER_SCORE_CARD_UI[]           m_comPlayerScoreCardUI;


    #region  Public Method
    // 초기화 호출 함수
    public void Init()
    {
        // Needs an active object named GameProcess that carries a GameProcess component; every
        // later data read goes through this reference.
        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

        // 텍스트 설정
        if (m_textCloseBtn != null){
            m_textCloseBtn.text = StringTable.Instance.GetString(313);
        }

        m_comBaseInfoUI = new _HEAD_SCORE_CARD_UI();

        // Four player rows are built whatever the player count; the setters below drop any index
        // at or past the current player count or MAX_PLAYER_COUNT.
        m_comPlayerScoreCardUI = new _PLAYER_SCORE_CARD_UI[4];
        for (byte idx = 0; idx < 4; ++idx)
        {
            m_comPlayerScoreCardUI[idx] = new _PLAYER_SCORE_CARD_UI(idx);
        }
    }

    // 스코어카드 클리어
    public void ClearScoreCard()
    {
        // Valid only after Init, because the helpers are created there.
        m_comBaseInfoUI.Clear();

        for (byte idx = 0; idx < 4; ++idx)
        {
            m_comPlayerScoreCardUI[idx].Clear();
        }
    }

    // 버턴 보여주기
    public void ShowCloseButton(bool showCloseBtn)
    {
        m_comShowCloseButton.SetActive(showCloseBtn);
    }

    // CC 정보 및 베이스 파 정보 변경
    public void SetCCAndBaseParInfo()
    {
        m_comBaseInfoUI.SetCCName(m_comGameProc.GetComPointer().GetCCManager_Pointer().GetCCName());
        m_comBaseInfoUI.SetOutCourseCCName(m_comGameProc.GetComPointer().GetCCManager_Pointer().GetOutCourseName());
        m_comBaseInfoUI.SetInCourseCCName(m_comGameProc.GetComPointer().GetCCManager_Pointer().GetInCourseName());

        // Hole numbers are passed 1-based: idx 0 becomes hole 1 and idx 17 becomes hole 18.
        for (byte idx = 0; idx < 18; ++idx)
        {
            var basePar = m_comGameProc.GetComPointer().GetScoreCard_Pointer().GetBasePar((byte)(idx + 1));
            m_comBaseInfoUI.SetBasePar((byte)(idx + 1), basePar);
        }

        // A hole count of zero selects the full-course total par; any other value selects the
        // nine-hole total.
        if (m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetHoleCount() == 0)
        {
            m_comBaseInfoUI.SetTotalBasePar(m_comGameProc.GetComPointer().GetScoreCard_Pointer().GetTotalBasePar());
        }
        else
        {
            m_comBaseInfoUI.SetTotalBasePar(m_comGameProc.GetComPointer().GetScoreCard_Pointer().Get9HoleTotalBasePar());
        }
    }

    // 플레이어 정보 변경
    public void SetPlayerInfo()
    {
        // One struct of each kind is reused for every player and refilled by reference on each
        // pass.
        User.PLAYER_BASE_INFO stPlayerInfo      = new User.PLAYER_BASE_INFO();
        ScoreCard.GAME_SCORE_CARD stScoreCard   = new ScoreCard.GAME_SCORE_CARD();

        // Only rows for current players are written; rows past the count keep what Clear or
        // earlier calls left there.
        var playerCount = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount();
        for(byte i = 0; i < playerCount; ++i)
        {
            m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerInfo(i, ref stPlayerInfo);
            m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerGameScoreCard(i, ref stScoreCard);

            SetPlayerName(i, stPlayerInfo.strName);
            SetHandicap(i, stPlayerInfo.nHandicap);
            // Entry 20 of vScore supplies the shot count and result shown in the total column.
            SetResultScore(i, stScoreCard.vScore[20].nShotCount, stScoreCard.vScore[20].nResult);
        }
    }

    // 종료 홀 정보
    public void EndHole(byte holeIdx)
    {
        User.PLAYER_BASE_INFO stPlayerInfo      = new User.PLAYER_BASE_INFO();
        ScoreCard.GAME_SCORE_CARD stScoreCard   = new ScoreCard.GAME_SCORE_CARD();

        byte basePar    = 0;
        byte playerCount = m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount();
        for (byte i = 0; i < playerCount; ++i)
        {
            m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerInfo(i, ref stPlayerInfo);
            m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerGameScoreCard(i, ref stScoreCard);
            basePar = m_comGameProc.GetComPointer().GetScoreCard_Pointer().GetBasePar((byte)(i + 1));

            SetPlayerName(i, stPlayerInfo.strName);
            // Mulligan 일 때
            SetHoleScore(i, holeIdx, basePar, stScoreCard.vScore[holeIdx - 1].nResult, stScoreCard.vScore[holeIdx - 1].bMulligan);
            SetHandicap(i, stPlayerInfo.nHandicap);
            SetResultScore(i, stScoreCard.vScore[20].nShotCount, stScoreCard.vScore[20].nResult);
        }
    }

    // 특정 플레이어에 플레이어 이름 설정
    public void SetPlayerName(byte playerIdx, string playerName)
    {
        // With two players, an index of 2 returns here and leaves the UI untouched; out-of-range
        // rows are skipped silently.
        if (playerIdx < 0 ||
            playerIdx >= m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount() ||
            playerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }

        m_comPlayerScoreCardUI[playerIdx].SetPlayerName(playerName);
    }

    // 특정 플레이어에 홀 스코어 설정
    public void SetHoleScore(byte playerIdx, byte holeIdx, short basePar, short score, bool useMulligan)
    {
        // Same player guard as SetPlayerName, so scores for absent players are dropped.
        if (playerIdx < 0 ||
            playerIdx >= m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount() ||
            playerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }

        m_comPlayerScoreCardUI[playerIdx].SetHoleScore(holeIdx, basePar, score, useMulligan);
    }

    // 특정 플레이어에 핸디캡 설정
    public void SetHandicap(byte playerIdx, short hdcp)
    {
        // Same player guard; the handicap is written as a plain number.
        if (playerIdx < 0 ||
            playerIdx >= m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount() ||
            playerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }

        m_comPlayerScoreCardUI[playerIdx].SetHandicap(hdcp);
    }

    // 특정 플레이어에 전체 결과 스코어 및 스트로크 수 설정
    public void SetResultScore(byte playerIdx, ushort shotCount, short resultScore)
    {
        // Same player guard; only the total column of the row is touched.
        if (playerIdx < 0 ||
            playerIdx >= m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerCount() ||
            playerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }

        m_comPlayerScoreCardUI[playerIdx].SetResultScore(shotCount, resultScore);
    }
    #endregion

    // 베이스 헤드 스코어카드 UI
    public class _HEAD_SCORE_CARD_UI
    {
        public  GameObject      comCCName;
        public  GameObject      comOutCourseName;
        public  GameObject      comInCourseName;

        public  List<GameObject>    comHoleBasePar;
        public  GameObject          comTotalBasePar;

        public _HEAD_SCORE_CARD_UI()
        {
            // GameObject.Find returns only active objects, so a missing or inactive object leaves
            // the field null, and the setters then fail when they read its Text.
            comCCName            = GameObject.Find("ScoreCardUI_CC_Name");
            comOutCourseName     = GameObject.Find("ScoreCardUI_OutCourse_Name");
            comInCourseName      = GameObject.Find("ScoreCardUI_InCourse_Name");

            comHoleBasePar      = new List<GameObject>();
            for (byte idx = 0; idx < 18; ++idx)
            {
                // The format {0:0#} pads the number to two digits, so hole 1 looks for
                // ScoreCardUI_BasePar_01 and hole 18 looks for ScoreCardUI_BasePar_18.
                string objName = string.Format("ScoreCardUI_BasePar_{0:0#}", idx + 1);
                comHoleBasePar.Add(GameObject.Find(objName));
            }
            comTotalBasePar     = GameObject.Find("ScoreCardUI_BasePar_Total");
        }

        // 비우기
        public void Clear()
        {
            SetCCName(string.Empty);
            SetOutCourseCCName(string.Empty);
            SetInCourseCCName(string.Empty);

            for (byte idx = 0; idx < 18; ++idx)
            {
                // Clearing writes 0 into each par cell and the total, not an empty string.
                SetBasePar((byte)(idx + 1), 0);
            }

            SetTotalBasePar(0);
        }

        // CC 명 변경
        public void SetCCName(string ccName)
        {
            Text com = comCCName.GetComponent<Text>();
            com.text = ccName;
        }

        // OutCourse 명 변경
        public void SetOutCourseCCName(string courseName)
        {
            Text com = comOutCourseName.GetComponent<Text>();
            com.text = courseName;
        }

        // InCourse 명 변경
        public void SetInCourseCCName(string courseName)
        {
            Text com = comInCourseName.GetComponent<Text>();
            com.text = courseName;
        }

        // 베이스 파 변경
        public void SetBasePar(byte holeIndex, byte basePar)
        {
            // 1 ~ 18의 홀 해당만
            if (holeIndex < 1 || holeIndex > 18)
            {
                return;
            }

            // Hole 1 maps to list slot 0, matching the 1-based hole numbers used by callers.
            Text com = comHoleBasePar[holeIndex - 1].GetComponent<Text>();
            com.text = string.Format("{0}", basePar);
        }

        // 토탈 베이스 파 변경
        public void SetTotalBasePar(short totBasePar)
        {
            Text com = comTotalBasePar.GetComponent<Text>();
            com.text = string.Format("{0}", totBasePar);
        }
    }

    // 플레이어 스코어카드 UI
    public class _PLAYER_SCORE_CARD_UI
    {
        public  GameObject              comPlayerName;

        public  List<_SCORE_MARK>       comScoreMark;
        public  List<GameObject>        comHoleScore;
        public  GameObject              comHDCP;
        public  GameObject              comTotScore;

        public _PLAYER_SCORE_CARD_UI(byte playerIdx)
        {
            // Object names number players from 1: playerIdx 0 looks for ScoreCardUI_Player_1_Name.
            string objName  = string.Format("ScoreCardUI_Player_{0}_Name", playerIdx + 1);
            comPlayerName   = GameObject.Find(objName);
            
            comScoreMark    = new List<_SCORE_MARK>();
            _SCORE_MARK     stTemp;
            // _SCORE_MARK is a struct, so Add stores a copy; reusing stTemp for every hole still
            // leaves each list entry with its own three objects.
            stTemp = new _SCORE_MARK();
            for (byte idx = 0; idx < 18; ++idx)
            {
                objName             = string.Format("ScoreCardUI_Player_{0}_H{1:0#}_Mark_-2", playerIdx + 1, idx + 1);
                stTemp.comMark_S2   = GameObject.Find(objName);
                // Marks start hidden; SetHoleScore only ever turns them on, and Clear turns them
                // off again.
                stTemp.comMark_S2.SetActive(false);
                
                objName             = string.Format("ScoreCardUI_Player_{0}_H{1:0#}_Mark_-1", playerIdx + 1, idx + 1);
                stTemp.comMark_S1   = GameObject.Find(objName);
                stTemp.comMark_S1.SetActive(false);

                objName                     = string.Format("ScoreCardUI_Player_{0}_H{1:0#}_Mark_Mulligan", playerIdx + 1, idx + 1);
                stTemp.comMark_Mulligan   = GameObject.Find(objName);
                stTemp.comMark_Mulligan.SetActive(false);

                comScoreMark.Add(stTemp);
            }

            comHoleScore    = new List<GameObject>();
            for (byte idx = 0; idx < 18; ++idx)
            {
                objName = string.Format("ScoreCardUI_Player_{0}_H{1:0#}", playerIdx + 1, idx + 1);
                comHoleScore.Add(GameObject.Find(objName));
            }

            objName     = string.Format("ScoreCardUI_Player_{0}_HDCP", playerIdx + 1);
            comHDCP     = GameObject.Find(objName);

            objName     = string.Format("ScoreCardUI_Player_{0}_Score", playerIdx + 1);
            comTotScore = GameObject.Find(objName);
        }

        // 비우기
        public void Clear()
        {
            Text com;
            com         = comPlayerName.GetComponent<Text>();
            com.text    = string.Empty;
            
            // SetHoleScore never hides a mark, so this loop is the only place where an earlier
            // hole's marks are reset.
            for (byte idx = 0; idx < 18; ++idx)
            {
                comScoreMark[idx].comMark_S2.SetActive(false);
                comScoreMark[idx].comMark_S1.SetActive(false);
                comScoreMark[idx].comMark_Mulligan.SetActive(false);
            }
            
            for (byte idx = 0; idx < 18; ++idx)
            {
                com         = comHoleScore[idx].GetComponent<Text>();
                com.text    = string.Empty;
            }

            com         = comHDCP.GetComponent<Text>();
            com.text    = string.Empty;
            
            com         = comTotScore.GetComponent<Text>();
            com.text    = string.Empty;
        }

        // 플레레이어 이름 변경
        public void SetPlayerName(string playerName)
        {
            Text com = comPlayerName.GetComponent<Text>();
            com.text = playerName;
        }

        // 홀 스코어 설정
        public void SetHoleScore(byte holeIdx, short basePar, short score, bool useMulligan)
        {
            // score is relative to par: -2 or lower shows the S2 mark and exactly -1 shows S1,
            // while par or worse shows neither. Marks are not turned off here, so rewriting a hole
            // with a worse score keeps the earlier mark until Clear.
            if (holeIdx < 1 || holeIdx > 18)
            {
                return;
            }

            // 마크 표시
            if (score <= -2)
            {
                comScoreMark[holeIdx - 1].comMark_S2.SetActive(true);
            }
            else if (score == -1)
            {
                comScoreMark[holeIdx - 1].comMark_S1.SetActive(true);
            }

            // 멀리건에 대한 마크 보여주기
            if (useMulligan)
            {
                // The mulligan mark is independent of the score marks, so one hole can show both.
                comScoreMark[holeIdx - 1].comMark_Mulligan.SetActive(true);
            }

            // 스코어 표시
            Text com = comHoleScore[holeIdx - 1].GetComponent<Text>();
            // Under par is red and carries its own minus sign (-1), over par is blue with an added
            // plus (+2), and par is black E.
            if (score < 0)
            {
                com.color = new Color(1.0f, 0.2f, 0.2f);
                com.text  = string.Format("{0}", score);
            }
            else if (score > 0)
            {
                com.color = new Color(0.2f, 0.2f, 1.0f);
                com.text = string.Format("+{0}", score);
            }
            else
            {
                com.color = new Color(0.0f, 0.0f, 0.0f);
                com.text = "E";
            }
        }

        // 핸디캡 변경
        public void SetHandicap(short hdcp)
        {
            Text com = comHDCP.GetComponent<Text>();
            com.text = string.Format("{0}", hdcp);
        }

        // 전체 결과 스코어 및 스트로크수 변경
        public void SetResultScore(ushort shotCount, short resultScore)
        {
            Text com = comTotScore.GetComponent<Text>();
            // Uses the same colours as the hole cells; 74 strokes at +2 shows "74 (+2)", 70 at -2
            // shows "70 (-2)", and 72 at 0 shows "72 (E)".
            if (resultScore < 0)
            {
                com.color = new Color(1.0f, 0.2f, 0.2f);
                com.text  = string.Format("{0} ({1})", shotCount, resultScore);
            }
            else if (resultScore > 0)
            {
                com.color = new Color(0.2f, 0.2f, 1.0f);
                com.text = string.Format("{0} (+{1})", shotCount, resultScore);
            }
            else
            {
                com.color = new Color(0.0f, 0.0f, 0.0f);
                com.text = string.Format("{0} (E)", shotCount);
            }
        }

        // 스코어 마크 구조체
        public struct _SCORE_MARK
        {
            /// <summary>
            /// One set per hole: S2 for two or more under par, S1 for one under, and the mulligan
            /// flag.
            /// </summary>
            public  GameObject      comMark_S2;
            public  GameObject      comMark_S1;
            public  GameObject      comMark_Mulligan;
        }
    }
}
