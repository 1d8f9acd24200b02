/*
 * Shows one result popup per throw in a QuaveVex game and hides every popup two seconds after the
 * most recent one appeared. Init builds four display helpers. Each helper looks up a root object
 * and a row of numbered slot objects by name, then starts hidden. The extra last slot in each row
 * is the miss slot. The Show methods read the current main or sub game type from the GameProcess
 * component and pick the slot to light. They also restart a shared timer, which Update polls so it
 * can hide all four helpers together.
 */
using UnityEngine;
using UnityEngine.UI;

public class Play_QuaveVex_ResultScore : MonoBehaviour
{
    /// <summary>
    /// Looked up once in Init. The game type is read through it at each Show call, so the mode in
    /// effect when the result arrives decides the layout.
    /// </summary>
    private GameProcess     m_comGameProc;
    private TargetScore1    m_clsTargetScore1;
    private TargetScore2    m_clsTargetScore2;
    private TargetColor     m_clsTargetColor;
    private DartPutting     m_clsDartPutting;
    /// <summary>
    /// Set only by the Show methods and cleared by Update. Update touches the helpers only while
    /// this is true, so Update is harmless before any Show call.
    /// </summary>
    private bool            m_bShowResultScore;
    private float           m_fShowResultScore_StartTime;

    /// <summary>
    /// Must run once, while the result objects are still active, because GameObject.Find only
    /// returns active objects. Each helper ends its Init by deactivating them, so a second Init
    /// would find nothing.
    /// </summary>
    public void Init()
    {
        m_comGameProc       = GameObject.Find("GameProcess").GetComponent<GameProcess>();

        m_clsTargetScore1   = new TargetScore1();
        m_clsTargetScore2   = new TargetScore2();
        m_clsTargetColor    = new TargetColor();
        m_clsDartPutting    = new DartPutting();

        m_clsTargetScore1.Init();
        m_clsTargetScore2.Init();
        m_clsTargetColor.Init();
        m_clsDartPutting.Init();

        m_bShowResultScore = false;
        m_fShowResultScore_StartTime = 0f;
    }

    public void ShowResultScore_TargetScore1(short score, short targetColorIndex)
    {
        // FG_TGT_HIGH_SCORE puts the score on the slot of the colour that was hit, and
        // FG_TGT_ALL_IN always uses slot 0. Any other sub type shows nothing, but the timer below
        // still starts.
        QuaveVex_Type.QUAVEVEX_TARGET_GAME_TYPE gameType = (QuaveVex_Type.QUAVEVEX_TARGET_GAME_TYPE)m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexSubGameType();
        switch (gameType)
        {
            case QuaveVex_Type.QUAVEVEX_TARGET_GAME_TYPE.FG_TGT_HIGH_SCORE:
                m_clsTargetScore1.ShowScore(score, targetColorIndex);
                break;
            case QuaveVex_Type.QUAVEVEX_TARGET_GAME_TYPE.FG_TGT_ALL_IN:
                m_clsTargetScore1.ShowScore(score, 0);
                break;
        }

        // Every Show call restarts the window, so results arriving in quick succession extend it.
        // A display opened earlier by another Show method also stays up until this shared timeout.
        m_bShowResultScore = true;
        m_fShowResultScore_StartTime = Time.time;
    }

    /// <summary>
    /// Same sub-type routing as ShowResultScore_TargetScore1, but for the second score display.
    /// </summary>
    public void ShowResultScore_TargetScore2(short score, short targetColorIndex)
    {
        QuaveVex_Type.QUAVEVEX_TARGET_GAME_TYPE gameType = (QuaveVex_Type.QUAVEVEX_TARGET_GAME_TYPE)m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexSubGameType();
        switch (gameType)
        {
            case QuaveVex_Type.QUAVEVEX_TARGET_GAME_TYPE.FG_TGT_HIGH_SCORE:
                m_clsTargetScore2.ShowScore(score, targetColorIndex);
                break;
            case QuaveVex_Type.QUAVEVEX_TARGET_GAME_TYPE.FG_TGT_ALL_IN:
                m_clsTargetScore2.ShowScore(score, 0);
                break;
        }

        m_bShowResultScore = true;
        m_fShowResultScore_StartTime = Time.time;
    }

    /// <summary>
    /// Performs no game-type check. The colour value goes straight to the helper, which handles
    /// range and miss.
    /// </summary>
    public void ShowResultScore_TargetColor(QuaveVex_Type._QUAVEVEX_TARGET_GOLOR targetColorIndex)
    {
        m_clsTargetColor.ShowScore(targetColorIndex);

        m_bShowResultScore = true;
        m_fShowResultScore_StartTime = Time.time;
    }

    public void ShowResultScore_DartPutting(short score)
    {
        QuaveVex_Type.QUAVEVEX_TYPE mainType = (QuaveVex_Type.QUAVEVEX_TYPE)m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexMainGameType();
        // Passed on unchanged; DartPutting only interprets it when the main type is 1.
        short subType = m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexSubGameType();
        m_clsDartPutting.ShowScore(score, (short)mainType, subType);

        m_bShowResultScore = true;
        m_fShowResultScore_StartTime = Time.time;
    }

    /// <summary>
    /// For example, a result shown at Time.time 10.0 is hidden on the first frame at or after 12.0.
    /// All four helpers are hidden regardless of which one was shown.
    /// </summary>
    private void Update()
    {
        if (m_bShowResultScore && Time.time - m_fShowResultScore_StartTime >= 2f)
        {
            m_bShowResultScore = false;
            m_clsTargetScore1.HideScore();
            m_clsTargetScore2.HideScore();
            m_clsTargetColor.HideScore();
            m_clsDartPutting.HideScore();
        }
    }

    /// <summary>
    /// Holds the root object and QUAVEVEX_TARGET_GOLOR_MAX + 1 slots. Indices 0 to
    /// QUAVEVEX_TARGET_GOLOR_MAX - 1 are colour slots, and the last index is the miss slot.
    /// </summary>
    public class TargetScore1
    {
        public GameObject comRoot = null;
        public GameObject[] comScore = null;

        public void Init()
        {
			comScore            = new GameObject[Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX + 1];

            comRoot				= GameObject.Find( "QuaveVex_Result_TargetScore1" );
            // Object names are one-based while indices are zero-based. For example, with a maximum
            // of 4, objects 1_TargetScore1 to 5_TargetScore1 fill indices 0 to 4, and index 4 is
            // the miss slot.
            for (byte i = 0; i < Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX + 1; i++)
            {
                string strObjectName = string.Format("{0}_TargetScore1", i + 1);
                comScore[i] = GameObject.Find(strObjectName);
            }
            // Leaves the display hidden with every slot's text emptied, which is the state
            // ShowScore expects to start from.
            HideScore();
        }

        public void ShowScore( short nScore, short targetColorIndex )
        {
            comRoot.SetActive(true);

            // Turns every slot off first, so only one slot is lit even when a new result arrives
            // before the previous one timed out.
            for (byte i = 0; i < Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX + 1; i++)
            {
                comScore[i].SetActive(false);
            }

            // Valid colour indices run from 0 to QUAVEVEX_TARGET_GOLOR_MAX-1; anything outside is
            // forced to a zero score so it falls to the miss slot instead of an invalid index.
            if( targetColorIndex < 0 || targetColorIndex > Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX-1)
            {
                nScore = 0;
            }

            // For example, score 7 with colour index 2 lights slot 2 and writes "7". A score of 0,
            // or any out-of-range colour, lights the miss slot instead.
            if( nScore > 0)
            {
                comScore[targetColorIndex].SetActive(true);
                // The parameterless lookup only finds active components; it works because the slot
                // was activated on the line above.
                Text text = comScore[targetColorIndex].GetComponentInChildren<Text>();
                text.text = string.Format("{0}", nScore);
            }
            else
            {
                // The extra last slot (index QUAVEVEX_TARGET_GOLOR_MAX) is the miss slot, showing
                // string 215 whenever the score is zero or negative.
                comScore[Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX].SetActive(true);
                Text text = comScore[Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX].GetComponentInChildren<Text>();
                text.text = string.Format(StringTable.Instance.GetString(215));
            }            
        }

        public void HideScore()
        {
            for (byte i = 0; i < Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX + 1; i++)
            {
                comScore[i].SetActive(false);
                // Passes true because the slot was just deactivated; without it the Text would not
                // be found and the old value would survive.
                Text text = comScore[i].GetComponentInChildren<Text>(true);
                text.text = string.Empty;
            }

            comRoot.SetActive(false);
        }
    }

    /// <summary>
    /// Same logic as TargetScore1, applied to objects named with the _TargetScore2 suffix, so a
    /// change to one class needs the same change in the other.
    /// </summary>
    public class TargetScore2
    {
        public GameObject comRoot = null;
        public GameObject[] comScore = null;

        public void Init()
        {
            comScore = new GameObject[Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX + 1];
            comRoot = GameObject.Find("QuaveVex_Result_TargetScore2");
            for (byte i = 0; i < Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX + 1; i++)
            {
                string strObjectName = string.Format("{0}_TargetScore2", i + 1);
                comScore[i] = GameObject.Find(strObjectName);
            }
            HideScore();
        }

        public void ShowScore(short nScore, short targetColorIndex)
        {
            comRoot.SetActive(true);

            for (byte i = 0; i < Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX + 1; i++)
            {
                comScore[i].SetActive(false);
            }

            if (targetColorIndex < 0 || targetColorIndex > Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX - 1)
            {
                nScore = 0;
            }

            if (nScore > 0)
            {
                comScore[targetColorIndex].SetActive(true);
                Text text = comScore[targetColorIndex].GetComponentInChildren<Text>();
                text.text = string.Format("{0}", nScore);
            }
            else
            {
                comScore[Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX].SetActive(true);
                Text text = comScore[Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX].GetComponentInChildren<Text>();
                text.text = string.Format(StringTable.Instance.GetString(215));
            }

            
        }

        public void HideScore()
        {
            for (byte i = 0; i < Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX + 1; i++)
            {
                comScore[i].SetActive(false);
                Text text = comScore[i].GetComponentInChildren<Text>(true);
                text.text = string.Empty;
            }

            comRoot.SetActive(false);
        }
    }
    /// <summary>
    /// Uses the same slot layout as the score displays but marks a colour instead of a number.
    /// </summary>
    public class TargetColor
    {
        public GameObject comRoot = null;
        public GameObject[] comScore = null;

        public void Init()
        {
			comScore            = new GameObject[Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX + 1];
            comRoot				= GameObject.Find( "QuaveVex_Result_TargetColor" );
            for (byte i = 0; i < Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX+1; i++)
            {
                string strObjectName = string.Format("{0}_TargetColor", i + 1);
                comScore[i] = GameObject.Find(strObjectName);
            }
            HideScore();
        }

        public void ShowScore(QuaveVex_Type._QUAVEVEX_TARGET_GOLOR targetColorIndex)
        {
            comRoot.SetActive(true);

            for (byte i = 0; i < Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX + 1; i++)
            {
                comScore[i].SetActive(false);
            }
            // Unlike the score displays, QUAVEVEX_TARGET_GOLOR_MAX itself is accepted here, because
            // FG_COLOR_MAX selects the miss slot; other out-of-range values leave the root shown
            // with no slot active.
            if ((short)targetColorIndex < 0 || (short)targetColorIndex > Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX )
            {
                return;
            }

            // FG_COLOR_MAX is compared as the enum while the slot index is
            // Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX, so both must stay equal for the miss slot to
            // line up.
            if (targetColorIndex == QuaveVex_Type._QUAVEVEX_TARGET_GOLOR.FG_COLOR_MAX)
            {
                comScore[Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX].SetActive(true);
                Text text = comScore[Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX].GetComponentInChildren<Text>();
                text.text = string.Format(StringTable.Instance.GetString(215));
            }
            else
            {
                // Colour slots never receive text, so they show the empty text left by HideScore,
                // and only their activation marks the colour.
                comScore[(short)targetColorIndex].SetActive(true);
            }
        }

        public void HideScore()
        {
            for (byte i = 0; i < Define_Lib.QUAVEVEX_TARGET_GOLOR_MAX + 1; i++)
            {
                comScore[i].SetActive(false);
                Text text = comScore[i].GetComponentInChildren<Text>(true);
                text.text = string.Empty;
            }

            comRoot.SetActive(false);
        }
    }
	/// <summary>
	/// Slots here are score zones, QUAVEVEX_DART_SCORE_ZONE_MAX + 1 of them, with the last index as
	/// the miss slot.
	/// </summary>
	public class DartPutting
	{
		public GameObject	comRoot		= null;
        public GameObject[] comScore = null;
        
        public void Init()
		{
            comScore = new GameObject[Define_Lib.QUAVEVEX_DART_SCORE_ZONE_MAX + 1];
			comRoot	 = GameObject.Find( "QuaveVex_Result_DartPuttingZone" );
            for (byte i = 0; i < Define_Lib.QUAVEVEX_DART_SCORE_ZONE_MAX + 1; i++)
			{
				string strObjectName = string.Format( "{0}_DartPutting", i + 1 );
				comScore[i] = GameObject.Find( strObjectName );
			}
			HideScore();
		}

        /// <summary>
        /// Chooses a zone by comparing mainType with 0, 1 and 2. Any other main type with a
        /// positive score leaves the root shown and no slot lit.
        /// </summary>
        public void ShowScore(short nScore, short mainType, short subType)
        {
            comRoot.SetActive(true);

            for (byte i = 0; i < Define_Lib.QUAVEVEX_DART_SCORE_ZONE_MAX+1; i++)
            {
                comScore[i].SetActive(false);
            }

            if (nScore > 0)
            {
                byte componentScore = 0;
                // Scores fall into bands of three. For example, 8 lands in zone 2, and anything
                // from 16 upward lands in zone 5.
                if ( mainType == 0)
                {
                    // Target
                    if ( nScore >= 1 && nScore <= 3)
                    {
                        componentScore = 0;
                    }
                    else if( nScore >= 4 && nScore <= 6 )
                    {
                        componentScore = 1;
                    }
                    else if (nScore >= 7 && nScore <= 9)
                    {
                        componentScore = 2;
                    }
                    else if (nScore >= 10 && nScore <= 12)
                    {
                        componentScore = 3;
                    }
                    else if (nScore >= 13 && nScore <= 15)
                    {
                        componentScore = 4;
                    }
                    else
                    {
                        // Zone 5 must exist, so QUAVEVEX_DART_SCORE_ZONE_MAX has to be at least 6
                        // or this index would overlap or exceed the miss slot.
                        componentScore = 5;
                    }

                    comScore[componentScore].SetActive(true);
                    Text textTarget = comScore[componentScore].GetComponentInChildren<Text>();
                    textTarget.text = string.Format("{0}", nScore);
                }
                else if ( mainType == 1)
                {
                    // PUTTING
                    switch ((QuaveVex_Type.QUAVEVEX_PUTTING_GAME_TYPE)subType)
                    {
                        case QuaveVex_Type.QUAVEVEX_PUTTING_GAME_TYPE.FG_PGT_HOLE_IN_ONE:
                            componentScore = 5;
                            comScore[componentScore].SetActive(true);
                            Text textHole = comScore[componentScore].GetComponentInChildren<Text>();
                            textHole.text = string.Format(StringTable.Instance.GetString(216));
                            break;
                        case QuaveVex_Type.QUAVEVEX_PUTTING_GAME_TYPE.FG_PGT_OKZONE:
                            componentScore = 5;
                            comScore[componentScore].SetActive(true);
                            Text textOk = comScore[componentScore].GetComponentInChildren<Text>();
                            textOk.text = string.Format(StringTable.Instance.GetString(216));
                            break;
                        case QuaveVex_Type.QUAVEVEX_PUTTING_GAME_TYPE.FG_PGT_BULLS_EYE:
                            // The bands here are uneven: 1–2 go to zone 0, 3–4 to zone 1, and 5, 6
                            // and 7 to zones 2, 3 and 4. Anything 8 or more goes to zone 5, so for
                            // example a score of 6 writes "6" in zone 3.
                            if ( nScore >= 1 && nScore <= 2)
                            {
                                componentScore = 0;
                            }
                            else if (nScore >= 3 && nScore <= 4)
                            {
                                componentScore = 1;
                            }
                            else if (nScore == 5)
                            {
                                componentScore = 2;
                            }
                            else if (nScore == 6)
                            {
                                componentScore = 3;
                            }
                            else if (nScore == 7)
                            {
                                componentScore = 4;
                            }
                            else
                            {
                                componentScore = 5;
                            }

                            comScore[componentScore].SetActive(true);
                            Text textBullEye = comScore[componentScore].GetComponentInChildren<Text>();
                            textBullEye.text = string.Format("{0}", nScore);
                            break;
                    }
                }
                else if (mainType == 2)
                {
                    // Free
                    if (nScore >= 1 && nScore <= 10)
                    {
                        componentScore = 0;
                    }
                    else if (nScore >= 11 && nScore <= 20)
                    {
                        componentScore = 1;
                    }
                    else if (nScore >= 21 && nScore <= 30)
                    {
                        componentScore = 2;
                    }
                    else if (nScore >= 31 && nScore <= 40)
                    {
                        componentScore = 3;
                    }
                    else if (nScore >= 41 && nScore <= 50)
                    {
                        componentScore = 4;
                    }
                    else
                    {
                        componentScore = 5;
                    }

                    comScore[componentScore].SetActive(true);
                    Text textTarget = comScore[componentScore].GetComponentInChildren<Text>();
                    textTarget.text = string.Format("{0}", nScore);
                }
            }
            else
            {
                // A zero or negative score always goes to the miss slot, whatever the main or sub
                // type.
                comScore[Define_Lib.QUAVEVEX_DART_SCORE_ZONE_MAX].SetActive(true);
                Text text = comScore[Define_Lib.QUAVEVEX_DART_SCORE_ZONE_MAX].GetComponentInChildren<Text>();
                text.text = string.Format(StringTable.Instance.GetString(215));
            }

            
        }

		public void HideScore()
		{
            // Passes true to reach the Text under slots that were just deactivated, so every
            // slot's text is emptied.
            for (byte i = 0; i < Define_Lib.QUAVEVEX_DART_SCORE_ZONE_MAX + 1; i++)
			{
				comScore[i].SetActive(false);
				Text text = comScore[i].GetComponentInChildren<Text>(true);
				text.text = string.Empty;
			}

			comRoot.SetActive(false);
		}
	}
}
