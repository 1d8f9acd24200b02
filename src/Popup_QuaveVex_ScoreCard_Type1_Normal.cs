/*
 * Runs a per-player score card for a multi-try ball game. Init caches every widget of every player
 * row. Game code then fills the rows through the setters and reports each try with
 * SetCurrentShotIndex followed by SetCurrentShotResult. The shared state is the list of rows, each
 * holding its widgets and a one-based current try slot, plus the timing flags that ShowDialog sets
 * and Update reads. Update hides the card after 30 seconds for a finished game or 3 seconds for an
 * auto-hide show, and HideDialog then decides whether to exit, warn or open game type selection.
 * Init must run before any other call, since every other method reads the game process and the row
 * list it creates.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using com.kleberswf.lib.core;

/// <summary>
/// Score-card popup. Every per-player widget is looked up by scene object name in Init, so the
/// names in the scene must follow the "QuaveVex_ScoreCard_Type1_Player{n}_..." pattern, with n and
/// the hole number counted from 1.
/// </summary>
public class Popup_QuaveVex_ScoreCard_Type1_Normal : MonoBehaviour
{
    /// <summary>
    /// Title label; SetCurrentPlayGameType rewrites it each time a mode is set.
    /// </summary>
    Text m_comQuaveVex_ScoreCard_Type1_Title_Text;

    /// <summary>
    /// Widgets of one player row plus its try cursor. Each array holds 20 entries indexed by
    /// zero-based try slot. For one slot, the seven marker arrays are separate images:
    /// SetCurrentShotResult switches one of them on per call, and ResetScoreInfo switches all of
    /// them off.
    /// </summary>
    public class QUAVEVEX_PLAYER_SCORE
    {
        public GameObject comQuaveVex_ScoreCard_Type1_Player_Back;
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
        /// <summary>
        /// Number label drawn over a slot in the modes that show a per-try value; its visibility is
        /// never toggled here, only its text and color.
        /// </summary>
        public GameObject[] comQuaveVex_ScoreCard_Type1_Player_Hole_Text;

        public GameObject comQuaveVex_ScoreCard_Type1_Player_Total;
        public GameObject comQuaveVex_ScoreCard_Type1_Player_Rank;

        /// <summary>
        /// One-based slot that the next SetCurrentShotResult writes to; 0 or less makes that call
        /// return without change. Example: a value of 3 writes to index 2 of every hole array.
        /// </summary>
        public short nCurrentShotIndexType;
    }
    /// <summary>
    /// One entry per player index, created in Init with MAX_PLAYER_COUNT entries; every setter's
    /// index check compares against that same constant, so the two must match.
    /// </summary>
    List<QUAVEVEX_PLAYER_SCORE> m_oPlayerScoreInfo;

    /// <summary>
    /// Switched on by ShowDialog; found once in Init.
    /// </summary>
    GameObject m_comQuaveVex_ScoreCard_Type1_Close;
    GameObject m_comQuaveVex_ScoreCard;
    GameObject m_comQuaveVex_ScoreCard_Type1;


    /// <summary>
    /// Read by HideDialog to decide whether hiding leads on to an exit, a message box or game type
    /// selection; ShowDialog sets it and nothing here clears it.
    /// </summary>
    bool m_bNextStepSelectGameType;
    /// <summary>
    /// When true, Update hides the card 3 seconds after m_fShowTime.
    /// </summary>
    bool m_bHideProcess;
    /// <summary>
    /// Time.time base shared by both auto-hide delays.
    /// </summary>
    float m_fShowTime;
    /// <summary>
    /// When true, Update uses the 30 second delay and ignores m_bHideProcess.
    /// </summary>
    bool m_bFinishGame;

    /// <summary>
    /// Looked up in Init; every other method reaches the shared game state through it.
    /// </summary>
    GameProcess m_comGameProc;

    /// <summary>
    /// Public and assigned from outside; SetText writes to it at the start of Init, so it must be
    /// set before Init runs.
    /// </summary>
    public Text textCloseBtn;

    /// <summary>
    /// Fills the close button label from the string table by a fixed ID.
    /// </summary>
    public void SetText()
    {
        textCloseBtn.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(313);
    }

    /// <summary>
    /// Builds all rows by finding scene objects by name and then hiding most of them. The lookups
    /// must come before the hiding because GameObject.Find only returns active objects. Once
    /// hidden, a widget can only be reached through its cached reference, and a second Init would
    /// get null back and throw on the first SetActive or GetComponent. Every named object must
    /// exist and be active, or Init throws at that widget.
    /// </summary>
    public void Init()
    {
        SetText();

        // The object named "GameProcess" must be present and active, or this line throws.
        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();
        // Clears the timing flags so Update does nothing until ShowDialog arms a timer.
        m_bNextStepSelectGameType = false;
        m_bHideProcess = false;
        m_fShowTime = Time.time;
        m_bFinishGame = false;

        m_oPlayerScoreInfo = new List<QUAVEVEX_PLAYER_SCORE>();

        // Must be found here, because SetCurrentPlayGameType writes to it without a lookup.
        m_comQuaveVex_ScoreCard_Type1_Title_Text = GameObject.Find("QuaveVex_ScoreCard_Type1_Title_Text").GetComponent<Text>();


        m_comQuaveVex_ScoreCard_Type1_Close = GameObject.Find("QuaveVex_ScoreCard_Type1_Close");

        // One row object per player slot; for example, a MAX_PLAYER_COUNT of 4 gives rows searched
        // as Player1 to Player4 below.
        for (short i = 0; i < m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT; i++)
        {
            m_oPlayerScoreInfo.Add(new QUAVEVEX_PLAYER_SCORE());
        }

        for (short i = 0; i < m_oPlayerScoreInfo.Count; i++)
        {
            string strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Back", (i + 1));
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Back = GameObject.Find(strObjName);
            Image comBackImg = m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Back.GetComponent<Image>();
            // A dark, half-transparent back marks the row as unused until SetPlayerName turns it
            // opaque white.
            comBackImg.color = new Color(0.2f, 0.2f, 0.2f, 0.5f);

            strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Name", (i + 1));
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Name = GameObject.Find(strObjName);
            // The name, ball, bonus and try labels start hidden; each setter switches its label on
            // when it first writes it.
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Name.SetActive(false);

            strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Ball", (i + 1));
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Ball = GameObject.Find(strObjName);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Ball.SetActive(false);

            strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Bonus", (i + 1));
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Bonus = GameObject.Find(strObjName);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Bonus.SetActive(false);
            
            strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Try", (i + 1));
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Try = GameObject.Find(strObjName);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Try.SetActive(false);

            // Every row gets exactly 20 try slots whatever the challenge count, so the scene must
            // hold 20 of each slot object per row, and no more than 20 tries can be shown.
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Try_Hole = new GameObject[20];
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Red_Hole = new GameObject[20];
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole = new GameObject[20];
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Green_Hole = new GameObject[20];
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole = new GameObject[20];
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole = new GameObject[20];
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole = new GameObject[20];
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Hole_Text = new GameObject[20];

            for (short j = 0; j < 20; j++)
            {
                // For example, row i = 1 and slot j = 4 look for
                // "QuaveVex_ScoreCard_Type1_Player2_Try_Hole5".
                strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Try_Hole{1}", (i + 1), (j + 1));
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[j] = GameObject.Find(strObjName);
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[j].SetActive(false);

                strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Red_Hole{1}", (i + 1), (j + 1));
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[j] = GameObject.Find(strObjName);
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[j].SetActive(false);

                strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Yellow_Hole{1}", (i + 1), (j + 1));
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[j] = GameObject.Find(strObjName);
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[j].SetActive(false);

                strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Green_Hole{1}", (i + 1), (j + 1));
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[j] = GameObject.Find(strObjName);
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[j].SetActive(false);

                strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Blue_Hole{1}", (i + 1), (j + 1));
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[j] = GameObject.Find(strObjName);
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[j].SetActive(false);

                strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Pink_Hole{1}", (i + 1), (j + 1));
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[j] = GameObject.Find(strObjName);
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[j].SetActive(false);

                strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Gray_Hole{1}", (i + 1), (j + 1));
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[j] = GameObject.Find(strObjName);
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[j].SetActive(false);

                // The slot text label is cached but left in its scene state, unlike the markers
                // above it.
                strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Hole{1}_Text", (i + 1), (j + 1));
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Hole_Text[j] = GameObject.Find(strObjName);
            }


            // Total and rank labels are only cached; they stay visible and are emptied by
            // ResetScoreInfo.
            strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Total", (i + 1));
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Total = GameObject.Find(strObjName);

            strObjName = string.Format("QuaveVex_ScoreCard_Type1_Player{0}_Rank", (i + 1));
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type1_Player_Rank = GameObject.Find(strObjName);

            m_oPlayerScoreInfo[i].nCurrentShotIndexType = 1;    // Ball 등수 순으로 동작된다..
        }
    }

    /// <summary>
    /// Sets the title from the mode pair. The title first gets string 218, so any pair not listed
    /// below keeps it; a listed pair overwrites it with "&lt;group string&gt; - &lt;mode
    /// name&gt;&lt;bonus string&gt;". Example: nMainType 1, nSubType 2 and bTryBonus true give
    /// string 221, then " - Bulls eye", then string 219 appended directly with no separator.
    /// </summary>
    public void SetCurrentPlayGameType(byte nMainType, byte nSubType, bool bTryBonus)
    {
        m_comQuaveVex_ScoreCard_Type1_Title_Text.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(218);

        string strTryBonus;
        
        // Without the bonus, the suffix is empty, so the title ends at the mode name.
        if (bTryBonus)
            strTryBonus = SingletonMonoBehaviour<StringTable>.Instance.GetString(219);
        else
            strTryBonus = string.Empty;
        // The main type picks the string-table group (220, 221 or 222) and the sub type picks the
        // literal mode name; main type 2 lists only sub types 0 and 1.
        switch(nMainType)
        {
            case 0:
                switch(nSubType)
                {
                    case 0:
                        m_comQuaveVex_ScoreCard_Type1_Title_Text.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(220), "High score", strTryBonus);
                        break;
                    case 1:
                        m_comQuaveVex_ScoreCard_Type1_Title_Text.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(220), "All color", strTryBonus);
                        break;
                    case 2:
                        m_comQuaveVex_ScoreCard_Type1_Title_Text.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(220), "All in", strTryBonus);
                        break;
                    case 3:
                        m_comQuaveVex_ScoreCard_Type1_Title_Text.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(220), "Drive to tile", strTryBonus);
                        break;
                    case 4:
                        m_comQuaveVex_ScoreCard_Type1_Title_Text.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(220), "Straight", strTryBonus);
                        break;
                }
                break;
            case 1:
                switch (nSubType)
                {
                    case 0:
                        m_comQuaveVex_ScoreCard_Type1_Title_Text.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(221), "Hole in one", strTryBonus);
                        break;
                    case 1:
                        m_comQuaveVex_ScoreCard_Type1_Title_Text.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(221), "Ok zone", strTryBonus);
                        break;
                    case 2:
                        m_comQuaveVex_ScoreCard_Type1_Title_Text.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(221), "Bulls eye", strTryBonus);
                        break;
                }
                break;
            case 2:
                switch (nSubType)
                {
                    case 0:
                        m_comQuaveVex_ScoreCard_Type1_Title_Text.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(222), "High score", strTryBonus);
                        break;
                    case 1:
                        m_comQuaveVex_ScoreCard_Type1_Title_Text.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(222), "101 score", strTryBonus);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Clears one row, or all rows when nPlayerIdx equals MAX_PLAYER_COUNT; this guard lets that
    /// one extra value through, while the other setters reject it. Each cleared row returns to its
    /// Init look: dim back, hidden labels, cursor at slot 1 and no markers. The name text is preset
    /// to "Player&lt;n&gt;" and the try text to "Try : 0/&lt;nChallengeCnt&gt;", ready for when
    /// those labels are shown again.
    /// </summary>
    public void ResetScoreInfo(short nPlayerIdx, short nChallengeCnt)
    {
        if (nPlayerIdx < 0 || nPlayerIdx > m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
            return;

        if (nPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            // Reuses the parameter as the loop variable; the rows are visited from 0 up to
            // MAX_PLAYER_COUNT - 1.
            for (nPlayerIdx = 0; nPlayerIdx < m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT; nPlayerIdx++)
            {
                m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType = 1;    // Ball 등수 순으로 동작된다..

                Image comBackImg = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Back.GetComponent<Image>();

                comBackImg.color = new Color(0.2f, 0.2f, 0.2f, 0.5f);

                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Name.SetActive(false);

                Text txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Name.GetComponent<Text>();

                // Preset so that a row shown without a SetPlayerName call still reads, for
                // example, "Player3" for index 2.
                txt.text = string.Format("Player{0}", (nPlayerIdx + 1));

                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Ball.SetActive(false);

                txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Ball.GetComponent<Text>();

                txt.text = string.Empty;


                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Bonus.SetActive(false);

                txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Bonus.GetComponent<Text>();

                txt.text = string.Empty;

                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try.SetActive(false);

                txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try.GetComponent<Text>();

                // Plain {0} here, so a challenge count of 0 shows "0", unlike the grouped format
                // in SetPlayerTryCount.
                txt.text = string.Format("Try : 0/{0}", nChallengeCnt);


                txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Total.GetComponent<Text>();

                txt.text = string.Empty;

                txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Rank.GetComponent<Text>();

                txt.text = string.Empty;

                // Hides every marker in all 20 slots but leaves the marker image alpha as it is;
                // SetCurrentShotResult restores alpha itself before any dimming.
                for (short i = 0; i < 20; i++)
                {
                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[i].SetActive(false);
                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[i].SetActive(false);
                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[i].SetActive(false);
                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[i].SetActive(false);
                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[i].SetActive(false);
                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[i].SetActive(false);
                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[i].SetActive(false);

                    txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Hole_Text[i].GetComponent<Text>();

                    txt.text = string.Empty;
                    // Opaque white restores the slot text color.
                    txt.color = new Color(1, 1, 1, 1);
                }
            }
        }
        else
        {
            // The same steps as the all-rows loop body, applied to the single row given.
            m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType = 1;    // Ball 등수 순으로 동작된다..

            Image comBackImg = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Back.GetComponent<Image>();

            comBackImg.color = new Color(0.2f, 0.2f, 0.2f, 0.5f);

            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Name.SetActive(false);

            Text txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Name.GetComponent<Text>();

            txt.text = string.Format("Player{0}", (nPlayerIdx + 1));

            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Ball.SetActive(false);

            txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Ball.GetComponent<Text>();

            txt.text = string.Empty;


            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Bonus.SetActive(false);

            txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Bonus.GetComponent<Text>();

            txt.text = string.Empty;

            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try.SetActive(false);

            txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try.GetComponent<Text>();

            txt.text = string.Format("Try : 0/{0}", nChallengeCnt);


            txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Total.GetComponent<Text>();

            txt.text = string.Empty;

            txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Rank.GetComponent<Text>();

            txt.text = string.Empty;

            for (short i = 0; i < 20; i++)
            {
                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[i].SetActive(false);
                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[i].SetActive(false);
                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[i].SetActive(false);
                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[i].SetActive(false);
                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[i].SetActive(false);
                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[i].SetActive(false);
                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[i].SetActive(false);

                txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Hole_Text[i].GetComponent<Text>();

                txt.text = string.Empty;
                txt.color = new Color(1, 1, 1, 1);
            }
        }
    }

    /// <summary>
    /// Moves the row's cursor to one-based try slot nShot and shows that slot's try marker, which
    /// SetCurrentShotResult hides when the result arrives. nShot 20 is accepted and uses index 19;
    /// 21 or more leaves the row unchanged. A value of 0 or less is stored but shows nothing, and
    /// it then blocks SetCurrentShotResult for that row until a positive value is set.
    /// </summary>
    public void SetCurrentShotIndex(short nPlayerIdx, short nShot)
    {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
            return;

        if (nShot > m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole.Length)
            return;

        m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType = nShot;

        if (nShot > 0)
        {
            // Try markers of earlier slots keep their state; only this slot's marker is switched
            // on.
            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[(short)(nShot - 1)].SetActive(true);
        }
    }

    /// <summary>
    /// Writing a name is what marks a row as taken: the back goes from the dim Init color to opaque
    /// white and the name label is shown.
    /// </summary>
    public void SetPlayerName(short nPlayerIdx, string wstrName)
    {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
            return;

        Image comBackImg = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Back.GetComponent<Image>();

        comBackImg.color = new Color(1, 1, 1, 1);

        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Name.SetActive(true);

        Text txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Name.GetComponent<Text>();

        txt.text = wstrName;
    }

    /// <summary>
    /// Shows the ball label as "Ball : &lt;shots&gt;/&lt;balls&gt;". The second number uses
    /// "#,###", so 1500 prints with the culture's group separator, for example "1,500", and 0
    /// prints as nothing, giving "Ball : 3/".
    /// </summary>
    public void SetPlayerBallCount(short nPlayerIdx, short nTotalShotCount, int nHaveGameBallCount)
    {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
            return;

        Text txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Ball.GetComponent<Text>();

        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Ball.SetActive(true);

        txt.text = string.Format("Ball : {0}/{1:#,###}", nTotalShotCount, nHaveGameBallCount);
    }

    /// <summary>
    /// Same layout as SetPlayerBallCount, for bonus balls, with the same grouping and
    /// empty-for-zero output on the second number.
    /// </summary>
    public void SetPlayerBonusBallCount(short nPlayerIdx, int nBonusBallShotCount, int nBonusBallCount)
    {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
            return;

        Text txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Bonus.GetComponent<Text>();

        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Bonus.SetActive(true);

        txt.text = string.Format("Bonus : {0}/{1:#,###}", nBonusBallShotCount, nBonusBallCount);
    }



    /// <summary>
    /// Shows "Try : &lt;tries&gt;/&lt;challenges&gt;", clamping tries to the challenge count, so 7
    /// of 5 shows "5/5". Only the upper end is clamped, and the challenge count uses "#,###", so it
    /// prints as nothing when 0.
    /// </summary>
    public void SetPlayerTryCount(short nPlayerIdx, short nTryCnt, short nChallengeCnt)
    {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
            return;
        if (nTryCnt > nChallengeCnt)
            nTryCnt = nChallengeCnt;

        Text txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try.GetComponent<Text>();

        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try.SetActive(true);

        txt.text = string.Format("Try : {0}/{1:#,###}", nTryCnt, nChallengeCnt);
    }

    /// <summary>
    /// Records the outcome of the try at the row's current slot. It hides that slot's try marker
    /// and switches on one marker chosen by the current main and sub play type, read from the
    /// shared game info rather than from the values given to SetCurrentPlayGameType. Depending on
    /// the mode, nResult is read as a score, a hit flag or a color index, and bBeforeObtained dims
    /// or greys the marker in the modes that check it. Color markers are only turned off by
    /// ResetScoreInfo, so each call adds to whatever the slot already shows.
    /// </summary>
    public void SetCurrentShotResult(short nPlayerIdx, short nResult, bool bBeforeObtained = false)
    {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
            return;

        // Returns when the cursor is 0 or less; SetCurrentShotIndex caps the cursor at 20, which
        // gives at most index 19.
        if (m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType <= 0)
            return;

        short nCurTryIdx = (short)(m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType - 1);

        Text txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try.GetComponent<Text>();


        // 눌러진 홀 숨겨주기..
        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[nCurTryIdx].SetActive(false);


        // The mode is read at call time; main type 2 has no case below, so for it only the try
        // marker is hidden.
        short nPlayMainType = m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlayMainType();
        short nPlaySubType = m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlaySubType();
        switch (nPlayMainType)
        {
            case 0:
                switch (nPlaySubType)
                {
                    // Scoring case: a positive result shows blue with the score written in the
                    // slot text, so 35 shows "35"; 0 or less shows gray with no text.
                    case 0:
                        if (nResult > 0)
                        {
                            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nCurTryIdx].SetActive(true);
                            txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Hole_Text[nCurTryIdx].GetComponent<Text>();

                            txt.text = string.Format("{0}", nResult);
                        }
                        else
                        {
                            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nCurTryIdx].SetActive(true);
                        }
                        break;
                    // Color case: results 0 to 4 map to red, yellow, green, blue and pink in that
                    // order; any other value shows gray.
                    case 1:
                        if (nResult >= 0 && nResult < 5)
                        {
                            GameObject comTryHole = null;
                            switch (nResult)
                            {
                                case 0:
                                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[nCurTryIdx].SetActive(true);
                                    comTryHole = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[nCurTryIdx];
                                    break;
                                case 1:
                                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[nCurTryIdx].SetActive(true);
                                    comTryHole = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[nCurTryIdx];
                                    break;
                                case 2:
                                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[nCurTryIdx].SetActive(true);
                                    comTryHole = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[nCurTryIdx];
                                    break;
                                case 3:
                                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nCurTryIdx].SetActive(true);
                                    comTryHole = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nCurTryIdx];
                                    break;
                                case 4:
                                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[nCurTryIdx].SetActive(true);
                                    comTryHole = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[nCurTryIdx];
                                    break;
                            }

                            // Alpha is set back to 1 first, because marker images keep their color
                            // between games and ResetScoreInfo only hides them; without this, a
                            // marker dimmed earlier would stay dimmed.
                            if (comTryHole != null)
                                comTryHole.GetComponent<Image>().color = new Color(1, 1, 1, 1);

                            // A color that was already obtained is drawn at half alpha.
                            if (bBeforeObtained)
                            {
                                if (comTryHole != null)
                                {
                                    Image comHoleImg = comTryHole.GetComponent<Image>();
                                    comHoleImg.color = new Color(1, 1, 1, 0.5f);
                                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[nCurTryIdx].SetActive(false);
                                }
                            }
                        }
                        else
                        {
                            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nCurTryIdx].SetActive(true);
                        }
                        break;
                    // Hit case: a positive result shows blue, unless bBeforeObtained is set, which
                    // shows gray instead; 0 or less is gray.
                    case 2:
                        if (nResult > 0)
                        {
                            if (bBeforeObtained == false)
                                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nCurTryIdx].SetActive(true);
                            else
                                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nCurTryIdx].SetActive(true);
                        }
                        else
                        {
                            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nCurTryIdx].SetActive(true);
                        }
                        break;
                    // Same handling as sub type 0: blue with the value for a positive result, gray
                    // otherwise.
                    case 3:
                        if (nResult > 0)
                        {
                            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nCurTryIdx].SetActive(true);
                            txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Hole_Text[nCurTryIdx].GetComponent<Text>();

                            txt.text = string.Format("{0}", nResult);
                        }
                        else
                        {
                            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nCurTryIdx].SetActive(true);
                        }
                        break;
                    // Same color mapping and half-alpha dimming as sub type 1.
                    case 4:
                        if (nResult >= 0 && nResult < 5)
                        {
                            GameObject comTryHole = null;
                            switch (nResult)
                            {
                                case 0:
                                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[nCurTryIdx].SetActive(true);
                                    comTryHole = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Red_Hole[nCurTryIdx];
                                    break;
                                case 1:
                                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[nCurTryIdx].SetActive(true);
                                    comTryHole = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Yellow_Hole[nCurTryIdx];
                                    break;
                                case 2:
                                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[nCurTryIdx].SetActive(true);
                                    comTryHole = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Green_Hole[nCurTryIdx];
                                    break;
                                case 3:
                                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nCurTryIdx].SetActive(true);
                                    comTryHole = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nCurTryIdx];
                                    break;
                                case 4:
                                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[nCurTryIdx].SetActive(true);
                                    comTryHole = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Pink_Hole[nCurTryIdx];
                                    break;
                            }

                            if (comTryHole != null)
                                comTryHole.GetComponent<Image>().color = new Color(1, 1, 1, 1);

                            if (bBeforeObtained)
                            {
                                if (comTryHole != null)
                                {
                                    Image comHoleImg = comTryHole.GetComponent<Image>();
                                    comHoleImg.color = new Color(1, 1, 1, 0.5f);
                                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Try_Hole[nCurTryIdx].SetActive(false);
                                }
                            }
                        }
                        else
                        {
                            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nCurTryIdx].SetActive(true);
                        }
                        break;
                }
                break;
            case 1:
                switch (nPlaySubType)
                {
                    // Hit-only sub types 0 and 1: a positive result shows blue without text,
                    // otherwise gray; bBeforeObtained is not read here.
                    case 0:
                        if (nResult > 0)
                        {
                            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nCurTryIdx].SetActive(true);
                        }
                        else
                        {
                            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nCurTryIdx].SetActive(true);
                        }
                        break;
                    case 1:
                        if (nResult > 0)
                        {
                            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nCurTryIdx].SetActive(true);
                        }
                        else
                        {
                            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nCurTryIdx].SetActive(true);
                        }
                        break;
                    // Like the scoring case: blue with the value in the slot text for a positive
                    // result, gray otherwise.
                    case 2:
                        if (nResult > 0)
                        {
                            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Blue_Hole[nCurTryIdx].SetActive(true);
                            txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Hole_Text[nCurTryIdx].GetComponent<Text>();

                            txt.text = string.Format("{0}", nResult);
                        }
                        else
                        {
                            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Gray_Hole[nCurTryIdx].SetActive(true);
                        }
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Writes the total as a plain number, so 0 prints as "0" and a negative as, for example, "-3";
    /// the label's visibility is not changed.
    /// </summary>
    public void SetTotalResult(short nPlayerIdx, short nTotalResult)
    {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
            return;

        Text txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Total.GetComponent<Text>();

        txt.text = string.Format("{0}", nTotalResult);
    }

    /// <summary>
    /// Same as SetTotalResult, for the rank label.
    /// </summary>
    public void SetRank(short nPlayerIdx, short nRank)
    {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
            return;

        Text txt = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type1_Player_Rank.GetComponent<Text>();

        txt.text = string.Format("{0}", nRank);
    }

    /// <summary>
    /// Arms the hide timer and shows the close object. Finish-game takes priority in Update, so
    /// ShowDialog(false, true, true) hides after 30 seconds, ShowDialog() after 3 seconds, and
    /// ShowDialog(false, false, false) stays up until the close handler or another HideDialog call.
    /// </summary>
    public void ShowDialog(bool bNextStepSelectGameType = false, bool bFinishGame = false, bool bAutoHide = true)
    {
        m_bHideProcess = bAutoHide;
        m_bFinishGame = bFinishGame;
        // The time base is only restarted when a timer is armed; with neither flag set, Update
        // ignores it.
        if (bFinishGame || bAutoHide)
            m_fShowTime = Time.time;
        
        // Stored for HideDialog, which acts on it whether hiding comes from a timer or a click.
        m_bNextStepSelectGameType = bNextStepSelectGameType;

        m_comQuaveVex_ScoreCard_Type1_Close.SetActive(true);
    }

    /// <summary>
    /// Clears both timer flags first, so Update stops calling this on later frames, then has the
    /// play controller hide the score card. With m_bNextStepSelectGameType set, it moves the ball
    /// manager to the before-play status and then exits the game, shows the out-of-balls message,
    /// or opens game type selection. That flag is not cleared here, so every hide until the next
    /// ShowDialog takes the same path.
    /// </summary>
    public void HideDialog()
    {
        m_bHideProcess = false;
        m_bFinishGame = false;
        m_fShowTime = Time.time;

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().HideScoreCard();

        if (m_bNextStepSelectGameType)
        {
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_BEFORE_PLAYGAME);
            // Any mission kind other than normal exits at once, without the finish check.
            if (SingletonMonoBehaviour<GameModeMana>.Instance.GetMissionKind() != GameModeMana.MISSION_KIND.MK_NORMAL)
            {
                m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ProcessExitGame();
            }
            else
            {
                // A finished game in normal mode shows the message box instead; its OK button
                // callback is ProcessExitGame, so the exit waits for the player.
                if (m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().IsFinishGame())
                {
                    SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]볼 아이템 부족에 대한 메시지 표시-1");

                    GameObject comMsgBox = Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject()) as GameObject;
                    MessageBox msgBox = comMsgBox.GetComponent<MessageBox>();
                    // If the instance has no MessageBox component, the branch ends without showing
                    // a message or exiting.
                    if (msgBox)
                    {
                        SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]볼 아이템 부족에 대한 메시지 표시-2");

                        // SetParent keeps the world transform by default, so local position and
                        // scale are reset to center the box under its parent at the parent's
                        // scale.
                        msgBox.transform.SetParent(m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().gameObject.transform);
                        msgBox.transform.localPosition = Vector3.zero;
                        msgBox.transform.localScale = Vector3.one;
                        msgBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_NO_BALL_ITEM, MessageBox.BUTTON_TYPE.BT_OK, SingletonMonoBehaviour<StringTable>.Instance.GetString(223),
                                string.Format("{0}\r\n{1}", SingletonMonoBehaviour<StringTable>.Instance.GetString(224),
                                                            SingletonMonoBehaviour<StringTable>.Instance.GetString(225)),
                                                           SingletonMonoBehaviour<StringTable>.Instance.GetString(168), string.Empty, string.Empty,
                                                           m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ProcessExitGame, null, null, TextAnchor.MiddleCenter);

                    }
                }
                else
                {
                    // Otherwise the player goes on to pick the next game type.
                    m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().ShowDialog();
                }
            }
        }
    }

    /// <summary>
    /// Polls each frame against m_fShowTime, and both timers call the same HideDialog, which clears
    /// the flags so the hide fires once. Example: shown at time 100 with auto-hide, the card hides
    /// on the first frame where Time.time reaches 103.
    /// </summary>
    void Update()
    {
        if (m_bFinishGame)
        {
            if (Time.time - m_fShowTime >= 30.0f)
            {
                HideDialog();
            }
        }
        else if (m_bHideProcess)
        {
            if (Time.time - m_fShowTime >= 3.0f)
            {
                HideDialog();
            }
        }
    }

    /// <summary>
    /// Close handler; it runs the same HideDialog path as the timers, including any follow-on step.
    /// </summary>
    public void OnClickPopup_ScoreCard_Type1_Normal_Close()
    {
        HideDialog();
    }

}
