/*
 * Runs a scorecard popup for a QuaveVex game with MAX_PLAYER_COUNT player slots. Init finds the
 * card's scene objects by generated names and caches them per player in QUAVEVEX_PLAYER_SCORE
 * entries. The Set* methods then fill in names, ball, bonus and try counts, per-shot and running
 * scores, totals and ranks, and move the set and hole markers. Init must run first, because every
 * other method uses the player list and the GameProcess component it stores. ShowDialog arms a
 * timer that Update checks each frame; HideDialog, reached from that timer or the close handler,
 * hides the card and then either exits the game or returns to game-type selection.
 */
using com.kleberswf.lib.core;

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity calls Update on this component every frame while it is enabled, but both timer flags start
/// false and are cleared again by Init, so nothing hides the card until ShowDialog sets them.
/// </summary>
public class Popup_QuaveVex_ScoreCard_Type2_Normal : MonoBehaviour {
    /// <summary>
    /// Labels assigned in the Inspector, in four obtained/total pairs plus the close button;
    /// SetText fills their text from the string table.
    /// </summary>
    public Text textObtained_1;
    public Text texTotal_1;
    public Text textObtained_2;
    public Text texTotal_2;
    public Text textObtained_3;
    public Text texTotal_3;
    public Text textObtained_4;
    public Text texTotal_4;
    public Text textCloseBtn;

    /// <summary>
    /// Title label whose text SetCurrentPlayGameType rewrites; Init looks it up by object name.
    /// </summary>
    Text m_comQuaveVex_ScoreCard_Type2_Title_Text = null;
    /// <summary>
    /// One entry per player slot, created in Init with MAX_PLAYER_COUNT entries; each method that
    /// takes a player index uses it directly as a list index once its range check passes.
    /// </summary>
    List<QUAVEVEX_PLAYER_SCORE> m_oPlayerScoreInfo = null;
    /// <summary>
    /// Close object that ShowDialog activates each time the card is shown; Init finds it by name.
    /// </summary>
    GameObject m_comQuaveVex_ScoreCard_Type2_Close = null;
    /// <summary>
    /// When true, HideDialog goes on to the next game step (exit or game-type selection) instead of
    /// only hiding the card.
    /// </summary>
    bool m_bNextStepSelectGameType = false;
    /// <summary>
    /// Arms the 3-second auto-hide in Update; ShowDialog sets it from bAutoHide and HideDialog
    /// clears it.
    /// </summary>
    bool m_bHideProcess = false;
    /// <summary>
    /// Time.time reference point for both auto-hide timers in Update.
    /// </summary>
    float m_fShowTime = 0.0f;
    /// <summary>
    /// When true, Update waits 30 seconds instead of 3, whatever m_bHideProcess holds.
    /// </summary>
    bool m_bFinishGame = false;
    // Main Object
    GameProcess m_comGameProc = null;

    /// <summary>
    /// The four textObtained_ labels all get one string-table entry and the four texTotal_ labels
    /// another, so the four groups read alike; Init calls this before anything else.
    /// </summary>
    public void SetText() {
        textObtained_1.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(349);
        texTotal_1.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(350);
        textObtained_2.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(349);
        texTotal_2.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(350);
        textObtained_3.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(349);
        texTotal_3.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(350);
        textObtained_4.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(349);
        texTotal_4.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(350);
        textCloseBtn.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(313);
    }

    /// <summary>
    /// Must run before any other public method, because it resolves GameProcess and builds the
    /// per-player list they all index into.
    /// </summary>
    public void Init() {
        SetText();

        // The range checks in every other method read MAX_PLAYER_COUNT through this component, so
        // it has to resolve here before any of them run.
        m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

        m_bNextStepSelectGameType = false;
        m_bHideProcess = false;
        // Starting the clock here has no visible effect, because both timer flags are cleared
        // around it and Update stays idle until ShowDialog.
        m_fShowTime = Time.time;
        m_bFinishGame = false;

        m_oPlayerScoreInfo = new List<QUAVEVEX_PLAYER_SCORE>();
        // GameObject.Find only returns active objects, so the title, close and per-player objects
        // must be active when Init runs; the loop below deactivates many of them.
        m_comQuaveVex_ScoreCard_Type2_Title_Text = GameObject.Find("QuaveVex_ScoreCard_Type2_Title_Text").GetComponent<Text>();
        m_comQuaveVex_ScoreCard_Type2_Close = GameObject.Find("QuaveVex_ScoreCard_Type2_Close");

        // Creates exactly MAX_PLAYER_COUNT empty slots, so the scene must contain a full set of
        // Player1 through PlayerN objects, where N is that count.
        for (short i = 0; i < m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT; ++i) {
            m_oPlayerScoreInfo.Add(new QUAVEVEX_PLAYER_SCORE());
        }

        for (short i = 0; i < m_oPlayerScoreInfo.Count; ++i) {
            short m = 0;

            // Scene names are 1-based, so slot 0 looks up objects named with Player1, slot 1 with
            // Player2, and so on.
            string wstrObject = string.Format("QuaveVex_ScoreCard_Type2_Player{0}_Back", i + 1);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Back = GameObject.Find(wstrObject);
            Image comImage = m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Back.GetComponent<Image>();
            // A dim, half-transparent background marks a slot with no player; SetPlayerName turns
            // it white and ResetScoreInfo dims it again.
            comImage.color = new Color(0.2f, 0.2f, 0.2f, 0.5f);

            wstrObject = string.Format("QuaveVex_ScoreCard_Type2_Player{0}_Name", i + 1);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Name = GameObject.Find(wstrObject);
            // Name, ball, bonus, try and the two heading objects stay hidden until the matching
            // Set* method activates them.
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Name.SetActive(false);

            wstrObject = string.Format("QuaveVex_ScoreCard_Type2_Player{0}_Ball", i + 1);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Ball = GameObject.Find(wstrObject);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Ball.SetActive(false);

            wstrObject = string.Format("QuaveVex_ScoreCard_Type2_Player{0}_Bonus", i + 1);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Bonus = GameObject.Find(wstrObject);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Bonus.SetActive(false);

            wstrObject = string.Format("QuaveVex_ScoreCard_Type2_Player{0}_Try", i + 1);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Try = GameObject.Find(wstrObject);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Try.SetActive(false);

            wstrObject = string.Format("QuaveVex_ScoreCard_Type2_Player{0}_Obtained_Title", i + 1);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Obtained_Tile = GameObject.Find(wstrObject);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Obtained_Tile.SetActive(false);

            wstrObject = string.Format("QuaveVex_ScoreCard_Type2_Player{0}_Total_Title", i + 1);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Total_Tile = GameObject.Find(wstrObject);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Total_Tile.SetActive(false);

            // These sizes fix the card's layout: 12 per-shot score cells, 11 running-total cells,
            // 4 set markers and 12 hole markers. The loop bounds below, ResetScoreInfo,
            // SetCurrentShotIndex and SetCurrentShotResult all assume them.
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Obtained_Text = new GameObject[12];
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Total_Text = new GameObject[11];
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Set_Mark = new GameObject[4];
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark = new GameObject[12];

            for (m = 0; m < 12; ++m) {
                // Both numbers are 1-based in the name; for example, slot 1 and cell 2 give
                // QuaveVex_ScoreCard_Type2_Player2_Hole3_Obtained_Text.
                wstrObject = string.Format("QuaveVex_ScoreCard_Type2_Player{0}_Hole{1}_Obtained_Text", i + 1,
                                                                                                        m + 1);
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Obtained_Text[m] = GameObject.Find(wstrObject);
            }

            // Only 11 total cells are looked up, so the twelfth shot has no running-total cell,
            // which SetCurrentShotResult allows for.
            for (m = 0; m < 11; ++m) {
                wstrObject = string.Format("QuaveVex_ScoreCard_Type2_Player{0}_Hole{1}_Total_Text", i + 1,
                                                                                                    m + 1);
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Total_Text[m] = GameObject.Find(wstrObject);
            }

            for (m = 0; m < 4; ++m) {
                wstrObject = string.Format("QuaveVex_ScoreCard_Type2_Player{0}_Set{1}_Mark", i + 1,
                                                                                             m + 1);
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[m] = GameObject.Find(wstrObject);
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[m].SetActive(false);
            }

            for (m = 0; m < 12; ++m) {
                wstrObject = string.Format("QuaveVex_ScoreCard_Type2_Player{0}_Hole{1}_Mark", i + 1,
                                                                                             m + 1);
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[m] = GameObject.Find(wstrObject);
                m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[m].SetActive(false);
            }

            wstrObject = string.Format("QuaveVex_ScoreCard_Type2_Player{0}_Total", i + 1);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Total = GameObject.Find(wstrObject);

            wstrObject = string.Format("QuaveVex_ScoreCard_Type2_Player{0}_Rank", i + 1);
            m_oPlayerScoreInfo[i].comQuaveVex_ScoreCard_Type2_Player_Rank = GameObject.Find(wstrObject);

            // Both indexes are 1-based; starting at 1 means the first SetCurrentShotResult writes
            // into the first cell.
            m_oPlayerScoreInfo[i].nCurrentSetIndexType = 1;
            m_oPlayerScoreInfo[i].nCurrentShotIndexType = 1;
        }
    }

    /// <summary>
    /// Builds the title as "&lt;main-type string&gt; - &lt;sub-type label&gt;&lt;bonus suffix&gt;".
    /// The main type picks one of three string-table entries and the sub type picks an English
    /// label.
    /// </summary>
    public void SetCurrentPlayGameType(byte nMainType, byte nSubType, bool bTryBonus) {
        Text comText = m_comQuaveVex_ScoreCard_Type2_Title_Text;

        // This entry stays as the title whenever the main and sub type pair matches none of the
        // cases below, for example main type 1 with sub type 3.
        comText.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(218);
        string wstrBonus;
        // The suffix is appended straight after the sub-type label with no separator; without the
        // bonus flag it adds nothing.
        if (bTryBonus) {
            wstrBonus = SingletonMonoBehaviour<StringTable>.Instance.GetString(219);
        } else {
            wstrBonus = string.Empty;
        }

        // Example: nMainType 2 and nSubType 1 give entry 222, then " - 101 score", then the suffix
        // if bTryBonus is set.
        switch (nMainType) {
            case 0: {
                    switch (nSubType) {
                        case 0://High score
                            comText.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(220)
                                                                       , "High score"
                                                                       , wstrBonus);
                            break;
                        case 1://All color
                            comText.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(220)
                                                                       , "All color"
                                                                       , wstrBonus);
                            break;
                        case 2://All in
                            comText.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(220)
                                                                       , "All in"
                                                                       , wstrBonus);
                            break;
                        case 3://Drive to tile
                            comText.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(220)
                                                                       , "Drive to tile"
                                                                       , wstrBonus);
                            break;
                        case 4://Straight
                            comText.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(220)
                                                                       , "Straight"
                                                                       , wstrBonus);
                            break;
                    }
                }
                break;
            case 1: {
                    switch (nSubType) {
                        case 0://Hole in one
                            comText.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(221)
                                                                       , "Hole in one"
                                                                       , wstrBonus);
                            break;
                        case 1://Ok zone
                            comText.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(221)
                                                                       , "Ok zone"
                                                                       , wstrBonus);
                            break;
                        case 2://Bulls eye
                            comText.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(221)
                                                                       , "Bulls eye"
                                                                       , wstrBonus);
                            break;
                    }
                }
                break;
            case 2: {
                    switch (nSubType) {
                        case 0://High score
                            comText.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(222)
                                                                       , "High score"
                                                                       , wstrBonus);
                            break;
                        case 1://101
                            comText.text = string.Format("{0} - {1}{2}", SingletonMonoBehaviour<StringTable>.Instance.GetString(222)
                                                                       , "101 score"
                                                                       , wstrBonus);
                            break;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Returns one slot, or every slot, to the blank state Init leaves, and resets both indexes to
    /// 1. nChallengeCnt only feeds the "Ball : 0/N" text.
    /// </summary>
    public void ResetScoreInfo(short nPlayerIdx, short nChallengeCnt) {
        // The upper bound uses > rather than >=, so nPlayerIdx equal to MAX_PLAYER_COUNT passes
        // and means all slots; any larger index is ignored.
        if (nPlayerIdx < 0 || nPlayerIdx > m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT) {
            return;
        }

        // With MAX_PLAYER_COUNT of 4, index 4 resets slots 0 to 3 in this loop, which reuses the
        // parameter as its counter, while index 2 takes the else branch and resets only slot 2.
        if (nPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT) {
            for (nPlayerIdx = 0; nPlayerIdx < m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT; ++nPlayerIdx) {
                m_oPlayerScoreInfo[nPlayerIdx].nCurrentSetIndexType = 1;
                m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType = 1;

                Image comImage = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Back.GetComponent<Image>();
                comImage.color = new Color(0.2f, 0.2f, 0.2f, 0.5f);

                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Name.SetActive(false);
                Text comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Name.GetComponent<Text>();
                // The name text gets a 1-based placeholder such as Player3 for slot 2, but it
                // stays hidden until SetPlayerName replaces it.
                comText.text = string.Format("Player{0}", nPlayerIdx + 1);

                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Ball.SetActive(false);
                comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Ball.GetComponent<Text>();
                // For example, nChallengeCnt 10 gives "Ball : 0/10"; SetPlayerBallCount overwrites
                // it with the real count later.
                comText.text = string.Format("Ball : 0/{0}", nChallengeCnt);

                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Bonus.SetActive(false);
                comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Bonus.GetComponent<Text>();
                comText.text = string.Empty;

                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Try.SetActive(false);
                comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Try.GetComponent<Text>();
                comText.text = string.Empty;

                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Obtained_Tile.SetActive(false);
                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Total_Tile.SetActive(false);

                // Total and rank keep their current active state; only their text is cleared, and
                // SetTotalResult and SetRank activate them again.
                comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Total.GetComponent<Text>();
                comText.text = string.Empty;

                comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Rank.GetComponent<Text>();
                comText.text = string.Empty;

                // Score cells are emptied but not deactivated, so a cell that SetCurrentShotResult
                // activated earlier stays active, just blank.
                for (short j = 0; j < 12; ++j) {
                    comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Obtained_Text[j].GetComponent<Text>();
                    comText.text = string.Empty;
                }

                for (short j = 0; j < 11; ++j) {
                    comText =m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Total_Text[j].GetComponent<Text>();
                    comText.text = string.Empty;
                }

                for (short j = 0; j < 4; ++j) {
                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[j].SetActive(false);
                }

                for (short j = 0; j < 12; ++j) {
                    m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[j].SetActive(false);
                }
            }
        } else {
            // Same steps as one pass of the loop above, applied only to the one slot given.
            m_oPlayerScoreInfo[nPlayerIdx].nCurrentSetIndexType = 1;
            m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType = 1;

            Image comImage = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Back.GetComponent<Image>();
            comImage.color = new Color(0.2f, 0.2f, 0.2f, 0.5f);

            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Name.SetActive(false);
            Text comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Name.GetComponent<Text>();
            comText.text = string.Format("Player{0}", nPlayerIdx + 1);

            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Ball.SetActive(false);
            comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Ball.GetComponent<Text>();
            comText.text = string.Format("Ball : 0/{0}", nChallengeCnt);

            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Bonus.SetActive(false);
            comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Bonus.GetComponent<Text>();
            comText.text = string.Empty;

            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Try.SetActive(false);
            comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Try.GetComponent<Text>();
            comText.text = string.Empty;

            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Obtained_Tile.SetActive(false);
            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Total_Tile.SetActive(false);

            comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Total.GetComponent<Text>();
            comText.text = string.Empty;

            comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Rank.GetComponent<Text>();
            comText.text = string.Empty;

            for (short j = 0; j < 12; ++j) {
                comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Obtained_Text[j].GetComponent<Text>();
                comText.text = string.Empty;
            }

            for (short j = 0; j < 11; ++j) {
                comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Total_Text[j].GetComponent<Text>();
                comText.text = string.Empty;
            }

            for (short j = 0; j < 4; ++j) {
                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[j].SetActive(false);
            }

            for (short j = 0; j < 12; ++j) {
                m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[j].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Stores the 1-based set and shot for a slot and moves its markers so that at most one set
    /// marker and one hole marker are visible.
    /// </summary>
    public void SetCurrentShotIndex(short nPlayerIdx, short nSet, short nShot) {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT) {
            return;
        }

        // The values are stored even when they are out of range; SetCurrentShotResult later writes
        // into cell nShot - 1, so it needs a shot from 1 to 12 here.
        m_oPlayerScoreInfo[nPlayerIdx].nCurrentSetIndexType = nSet;
        m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType = nShot;

        // All set markers are hidden first. Then, for example, nSet 2 and nShot 5 show Set_Mark[1]
        // and Hole_Mark[4]; a set outside 1 to 4 or a shot outside 1 to 12 leaves every marker of
        // that kind hidden.
        for (short i = 0; i < 4; ++i) {
            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[i].SetActive(false);
        }

        if (nSet >= 1 && nSet <= 4) {
            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Set_Mark[nSet - 1].SetActive(true);
        }

        for (short i = 0; i < 12; ++i) {
            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[i].SetActive(false);
        }

        if (nShot >= 1 && nShot <= 12) {
            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Mark[nShot - 1].SetActive(true);
        }
    }

    /// <summary>
    /// Marks a slot as in use: the background turns white, the name shows the given text and both
    /// heading objects appear.
    /// </summary>
    public void SetPlayerName(short nPlayerIdx, string wstrName) {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT) {
            return;
        }

        Image comImage = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Back.GetComponent<Image>();
        comImage.color = Color.white;

        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Name.SetActive(true);
        Text comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Name.GetComponent<Text>();
        comText.text = wstrName;

        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Obtained_Tile.SetActive(true);
        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Total_Tile.SetActive(true);
    }

    /// <summary>
    /// The total uses the custom format #,###, which adds group separators; for example, 3 and 1500
    /// give "Ball : 3/1,500".
    /// </summary>
    public void SetPlayerBallCount(short nPlayerIdx, short nTotalShotCount, int nHaveGameBallCount) {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT) {
            return;
        }

        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Ball.SetActive(true);
        Text comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Ball.GetComponent<Text>();
        comText.text = string.Format("Ball : {0}/{1:#,###}", nTotalShotCount, nHaveGameBallCount);
    }

    /// <summary>
    /// Same layout as the ball line; for example, 2 and 20 give "Bonus : 2/20".
    /// </summary>
    public void SetPlayerBonusBallCount(short nPlayerIdx, int nBonusBallShotCount, int nBonusBallCount) {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT) {
            return;
        }

        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Bonus.SetActive(true);
        Text comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Bonus.GetComponent<Text>();
        comText.text = string.Format("Bonus : {0}/{1:#,###}", nBonusBallShotCount, nBonusBallCount);
    }

    /// <summary>
    /// The try count is capped at the challenge count before display; for example, 7 tries with 5
    /// challenges show "Try : 5/5".
    /// </summary>
    public void SetPlayerTryCount(short nPlayerIdx, short nTryCnt, short nChallengeCnt) {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT) {
            return;
        }

        if (nTryCnt > nChallengeCnt) {
            nTryCnt = nChallengeCnt;
        }

        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Try.SetActive(true);
        Text comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Try.GetComponent<Text>();
        comText.text = string.Format("Try : {0}/{1:#,###}", nTryCnt, nChallengeCnt);
    }

    /// <summary>
    /// Writes into the cell chosen by the shot index stored by SetCurrentShotIndex, not one passed
    /// in, so that method must be called for the shot first; right after a reset it is 1.
    /// </summary>
    public void SetCurrentShotResult(short nPlayerIdx, short nObtained, short nTotalScore) {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT) {
            return;
        }

        // Converts the 1-based shot into an array index, so shot 5 writes into cell 4.
        short idx = (short)(m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType - 1);

        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Obtained_Text[idx].SetActive(true);
        Text comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Obtained_Text[idx].GetComponent<Text>();
        comText.text = string.Format("{0}", nObtained);
        // Shots 1 to 11 also fill the running-total cell at the same index; shot 12 fills only its
        // obtained cell, because the total array has 11 entries.
        if (m_oPlayerScoreInfo[nPlayerIdx].nCurrentShotIndexType < 12) {
            m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Total_Text[idx].SetActive(true);
            comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Hole_Total_Text[idx].GetComponent<Text>();
            comText.text = string.Format("{0}", nTotalScore);
        }
    }

    /// <summary>
    /// Shows the slot's total object with the number as plain text, for example 87 becomes "87".
    /// </summary>
    public void SetTotalResult(short nPlayerIdx, short nTotalResult) {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT) {
            return;
        }

        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Total.SetActive(true);
        Text comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Total.GetComponent<Text>();
        comText.text = string.Format("{0}", nTotalResult);
    }

    /// <summary>
    /// Shows the rank object with the number as plain text; ResetScoreInfo clears this text again.
    /// </summary>
    public void SetRank(short nPlayerIdx, short nRank) {
        if (nPlayerIdx < 0 || nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT) {
            return;
        }

        m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Rank.SetActive(true);
        Text comText = m_oPlayerScoreInfo[nPlayerIdx].comQuaveVex_ScoreCard_Type2_Player_Rank.GetComponent<Text>();
        comText.text = string.Format("{0}", nRank);
    }

    /// <summary>
    /// Shows the card and sets how it goes away: bFinishGame picks the 30-second timer, bAutoHide
    /// the 3-second one, and bNextStepSelectGameType is the flag HideDialog later reads to pick the
    /// next step.
    /// </summary>
    public void ShowDialog(bool bNextStepSelectGameType = false
                         , bool bFinishGame = false
                         , bool bAutoHide = true) {
        m_bHideProcess = bAutoHide;
        m_bFinishGame = bFinishGame;

        // With neither flag set, the clock is not restarted and Update never hides the card, so
        // only the close handler can dismiss it.
        if (bFinishGame || bAutoHide) {
            m_fShowTime = Time.time;
        }

        m_bNextStepSelectGameType = bNextStepSelectGameType;
        m_comQuaveVex_ScoreCard_Type2_Close.SetActive(true);
    }

    /// <summary>
    /// Stops the auto-hide, asks the play component to hide the scorecard, and, when ShowDialog
    /// asked for a next step, sets the ball manager back to its before-play status and either exits
    /// the game or moves to game-type selection.
    /// </summary>
    public void HideDialog() {
        m_bHideProcess = false;
        // Restarting the clock here means that while m_bFinishGame is still set, Update measures
        // the next 30 seconds from this call.
        m_fShowTime = Time.time;

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().HideScoreCard();
        if (m_bNextStepSelectGameType) {
            m_comGameProc.GetComPointer().GetBall_Mana_Pointer().SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_BEFORE_PLAYGAME);
            // Any mission kind other than the default exits the game at once, without checking
            // whether the session has finished.
            if( SingletonMonoBehaviour<GameModeMana>.Instance.GetMissionKind() != GameModeMana.DEF_MIDX_KIND.DEF_DEFAULT )
            {
                m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ProcessExitGame();           
            }
            else
            {
                // When the quavevex session has finished, a message box is shown, and its OK
                // callback exits the game. Otherwise the player goes back to choosing a game type.
                if (m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().IsFinishGame()) {
                    GameObject obMsgBox;

                    // The message box is a new instance of the prefab from GameModeMana, so each
                    // finished session that reaches this point creates its own box.
                    obMsgBox = Instantiate(SingletonMonoBehaviour<GameModeMana>.Instance.GetMessageBoxUI_GameObject());
                    MessageBox comMsgBox = obMsgBox.GetComponent<MessageBox>();

                    // If the instance has no MessageBox component, nothing is shown and this path
                    // does not exit the game.
                    if (comMsgBox) {
                        // Parented under the ready UI with zero local position and unit scale, so
                        // it sits at the parent's origin at the parent's scale.
                        comMsgBox.transform.SetParent(m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().gameObject.transform);
                        comMsgBox.transform.localPosition = Vector3.zero;
                        comMsgBox.transform.localScale = Vector3.one;
                        // The OK button's callback is the same ProcessExitGame used for
                        // non-default missions, so exiting waits for the player to confirm.
                        comMsgBox.ShowMessageBox(MessageBox.ICON_TYPE.IT_NO_BALL_ITEM
                                                , MessageBox.BUTTON_TYPE.BT_OK
                                                , SingletonMonoBehaviour<StringTable>.Instance.GetString(223)
                                                , string.Format("{0}\r\n{1}", SingletonMonoBehaviour<StringTable>.Instance.GetString(224),
                                                                              SingletonMonoBehaviour<StringTable>.Instance.GetString(225))
                                                , SingletonMonoBehaviour<StringTable>.Instance.GetString(168)
                                                , string.Empty
                                                , string.Empty
                                                , new MessageBox.OnCallBackFunc(m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().ProcessExitGame), null, null, TextAnchor.MiddleCenter);
                    }
                } else {
                    // A session that is not finished returns to game-type selection, and the next
                    // game starts from that dialog.
                    m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().ShowDialog();
                }
            }            
        }
    }

    /// <summary>
    /// Checked every frame against m_fShowTime; for example, a finished game shown at 100 s hides
    /// at 130 s, while an auto-hide shown at 100 s hides at 103 s.
    /// </summary>
    void Update() {
        if (m_bFinishGame) {
            if (Time.time - m_fShowTime >= 30.0f) {
                HideDialog();
            }
        } else {
            // Without a finished game, the card only hides itself when ShowDialog asked for an
            // auto-hide.
            if (m_bHideProcess && Time.time - m_fShowTime >= 3.0f) {
                HideDialog();
            }
        }
    }

    /// <summary>
    /// Public handler with the same effect as a timed hide, including the next-step logic in
    /// HideDialog.
    /// </summary>
    public void OnClickPopup_ScoreCard_Type2_Normal_Close() {
        HideDialog();
    }

    /// <summary>
    /// Cached scene objects and shot position for one player slot; Init fills every field by name
    /// lookup, and the arrays have the sizes Init sets: 12, 11, 4 and 12.
    /// </summary>
    public class QUAVEVEX_PLAYER_SCORE {
        public GameObject comQuaveVex_ScoreCard_Type2_Player_Back;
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
        public GameObject comQuaveVex_ScoreCard_Type2_Player_Rank;

        /// <summary>
        /// 1-based set number last passed to SetCurrentShotIndex; reset to 1 by Init and
        /// ResetScoreInfo.
        /// </summary>
        public short nCurrentSetIndexType;
        /// <summary>
        /// 1-based shot number that SetCurrentShotResult turns into a cell index; reset to 1 by
        /// Init and ResetScoreInfo.
        /// </summary>
        public short nCurrentShotIndexType;
    }
}
