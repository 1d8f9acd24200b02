/*
 * Holds the fixed club table and the current club choice for a Unity golf game, and keeps the
 * on-screen club image, the sensor and the driving-range shot kind in step with that choice. Init
 * fills a list of fifteen CLUB_INFO rows and looks up one UI object per row, so list position and
 * image position must match. Manual choice goes through SetCurrentClub or SelectCurClubIdx.
 * Automatic choice goes through AutoSelectCurClubIdx, which ends by calling SelectCurClubIdx, and
 * the getters then read the cached selected row. Other game parts are reached through the
 * GameProcess component found in Init, so Init must run before any other method.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class GolfClub : MonoBehaviour {
  /// <summary>
  /// Club kinds with fixed numeric values. The range checks below accept WOOD1 through CLUB_MAX - 1
  /// (PUTTER), and CLUB_MAX also serves as the nothing-saved default in AutoSelectCurClubIdx.
  /// Several kinds, such as WOOD2 or IRON1, have no row in the table built by Init, so lookups for
  /// them fail.
  /// </summary>
  public enum _CLUB_KIND:int
        {
            WOOD1 = 1,
            WOOD2 = 2,
            WOOD3 = 3,
            WOOD4 = 4,
            WOOD5 = 5,
            WOOD6 = 6,
            WOOD7 = 7,
            WOOD8 = 8,
            WOOD9 = 9,
            IRON1 = 10,
            IRON2 = 11,
            IRON3 = 12,
            IRON4 = 13,
            IRON5 = 14,
            IRON6 = 15,
            IRON7 = 16,
            IRON8 = 17,
            IRON9 = 18,
            PW = 19,
            GW = 20,
            SW = 21,
            LW = 22,
            PUTTER = 23,
            CLUB_MAX = 24,
        }
        /// <summary>
        /// One table row. fDist and fMaxBallSpeed each hold five per-tee values in the order red,
        /// gold, white, blue, black, matching the constructor parameters. A default-constructed
        /// value has both arrays null.
        /// </summary>
        public struct CLUB_INFO
        {
            public _CLUB_KIND nClubId;
            public string strEngName;
            public string strKorName;
            public float[] fDist;
            public float fLoftAng;
            public float fDistOffset;
			public float fRecommendLaunchAngle;
			public float fAddWeightLaunchAngle;
            public float[] fMaxBallSpeed;

            /// <summary>
            /// The parameter order is loft, recommended launch, added weight launch angle, then
            /// distance offset, which differs from the field order above. The rows in Init follow
            /// this parameter order.
            /// </summary>
            public CLUB_INFO(_CLUB_KIND clubId, string engName, string korName
                            , float redDist, float goldDist, float whiteDist, float blueDist, float blackDist
							, float loftAng , float fRecommendLaunch , float weightLaunchAngle , float distOffset
							, float maxBallSpeedRed, float maxBallSpeedGold, float maxBallSpeedWhite, float maxBallSpeedBlue, float maxBallSpeedBlack)
            {
                // Each row gets its own arrays, so rows built here never share distance or speed
                // storage.
                fDist = new float[5];
                fMaxBallSpeed = new float[5];
                nClubId = clubId;
                strEngName = engName;
                strKorName = korName;
                fDist[0] = redDist;
                fDist[1] = goldDist;
                fDist[2] = whiteDist;
                fDist[3] = blueDist;
                fDist[4] = blackDist;

                fLoftAng = loftAng;
				fRecommendLaunchAngle = fRecommendLaunch;
				fAddWeightLaunchAngle = weightLaunchAngle;
                fDistOffset = distOffset;
                fMaxBallSpeed[0] = maxBallSpeedRed;
                fMaxBallSpeed[1] = maxBallSpeedGold;
                fMaxBallSpeed[2] = maxBallSpeedWhite;
                fMaxBallSpeed[3] = maxBallSpeedBlue;
                fMaxBallSpeed[4] = maxBallSpeedBlack;
            }

            public string GetClubEngName()
            {
                return strEngName;
            }
        }

        /// <summary>
        /// Kind of the selected club; it is WOOD1 until a selection is made.
        /// </summary>
        _CLUB_KIND m_CurrentSelectClub = _CLUB_KIND.WOOD1;

        /// <summary>
        /// Indexed in the same order as m_vClubInfo, which ShowSelectClubUI relies on.
        /// </summary>
        GameObject[] m_comClubUI; // 골프채 이미지 표시
        GameObject m_comClubUIText;	//	골프채 영어 이름 표시

        GameProcess m_comGameProc;
        /// <summary>
        /// Filled once in Init. Its order defines the positions used everywhere else: 0 driver, 1
        /// Wood3, 4 Iron4, 10 PW, 11 GW, 12 SW, 13 LW, 14 putter.
        /// </summary>
        List<CLUB_INFO> m_vClubInfo;
		/// <summary>
		/// Copy of the selected row, cached so the getters avoid a search. It keeps its default
		/// value until a club is selected.
		/// </summary>
		CLUB_INFO		m_oCurSelClubInfo;
        /// <summary>
        /// Position of the selected row in m_vClubInfo. SelectCurClubIdx sets it to -1 when the
        /// kind has no row.
        /// </summary>
        sbyte m_nCurrentSelectClubIndex;

        /// <summary>
        /// Builds the table and the UI references. It must run before any other member, because
        /// every lookup reads m_vClubInfo and m_comGameProc.
        /// </summary>
        public void Init()
        {
            // If no active object has this name, Find returns null and the GetComponent call
            // throws.
            m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();

            m_vClubInfo = new List<CLUB_INFO>();

			m_oCurSelClubInfo = new CLUB_INFO();

			//Driver
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.WOOD1, "Driver", "우드1", 170, 190, 205, 230, 250	, 15.0f	, 14.5f	, 1.0f	, 100.0f  , 57.8f, 60.9f, 64.1f, 67.5f, 71f));
			// Wood3
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.WOOD3, "Wood3", "우드3", 150, 150, 190, 210, 210	, 20.0f	, 12.3f	, 2.0f	, 100.0f  , 56.2f, 59.2f, 62.3f, 65.6f, 69f));
			//Wood5
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.WOOD5, "Wood5", "우드5", 130, 130, 160, 180, 180	, 23.0f	, 13.3f	, 2.0f	, 100.0f  , 54.6f, 57.4f, 60.5f, 63.7f, 67f));
			//Wood7
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.WOOD7, "Wood7", "우드7", 120, 120, 150, 170, 170	, 24.0f	, 13.9f	, 2.0f	, 100.0f  , 52.1f, 54.9f, 57.8f, 60.8f, 64f));
			//Iron4
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.IRON4, "Iron4", "아이언4", 150, 150, 170, 180, 180	, 28.0f , 12.5f, 2.0f	, 100.0f , 44.8f, 47.2f, 49.6f, 52.3f, 55f));
			//Iron5
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.IRON5, "Iron5", "아이언5", 140, 140, 160, 170, 170	, 32.0f , 13.2f, 2.0f	, 100.0f , 42.4f, 44.6f, 46.9f, 49.4f, 52f));
			//Iron6
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.IRON6, "Iron6", "아이언6", 130, 130, 150, 160, 160	, 35.0f , 15.2f, 2.0f	, 100.0f , 40.7f, 42.9f, 45.1f, 47.5f, 50f));
			//Iron7
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.IRON7, "Iron7", "아이언7", 120, 120, 140, 150, 150	, 38.0f , 16.9f, 2.0f	, 100.0f , 38.3f, 40.3f, 42.4f, 44.7f, 47f));
			//Iron8
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.IRON8, "Iron8", "아이언8", 110, 110, 130, 140, 140	, 42.0f , 18.5f, 3.0f	, 100.0f , 36.7f, 38.6f, 40.6f, 42.8f, 45f));
			//Iron9
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.IRON9, "Iron9", "아이언9", 100, 100, 120, 130, 130	, 45.0f , 21.4f, 2.0f	, 100.0f , 34.2f, 36f, 37.9f, 39.9f, 42f));
			//PW
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.PW, "PW", "피칭웨지", 90, 90, 110, 120, 120	, 48.0f , 22.8f, 3.0f	, 100.0f , 32.6f, 34.3f, 36.1f, 38f, 40f));
			//GW
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.GW, "GW", "어프로치웨지", 70, 70, 80, 80, 80	, 51.0f , 25.1f, 3.0f	, 100.0f , 31f, 32.6f, 34.3f, 36.1f, 38f));
			//SW
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.SW, "SW", "샌드웨지", 55, 55, 60, 70, 70		, 56.0f , 28.5f, 3.0f	, 100.0f , 29.3f, 30.9f, 32.5f, 34.2f, 36f));
			//LW
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.LW, "LW", "로브웨지", 50, 50, 55, 60, 60		, 60.0f , 33.3f, 3.0f	, 100.0f , 27.7f, 29.2f, 30.7f, 32.3f, 34f));			
			//putter
            m_vClubInfo.Add(new CLUB_INFO(_CLUB_KIND.PUTTER, "Putter", "퍼터", 30, 30, 30, 30, 30		, 0.0f	, 0.0f  , 0.0f	, 100.0f  , 10, 10, 10, 10, 10));			
			

			// Fifteen slots, one per table row.
			m_comClubUI					= new GameObject[15];

            // GameObject.Find only finds active objects, so these lookups must run while the
            // images are still active, before ShowSelectClubUI(-1) below hides them.
            m_comClubUI[0] = GameObject.Find("MainMenu_Club_Driver");
            m_comClubUI[1] = GameObject.Find("MainMenu_Club_W3");
            m_comClubUI[2] = GameObject.Find("MainMenu_Club_W5");
            m_comClubUI[3] = GameObject.Find("MainMenu_Club_W7");
            m_comClubUI[4] = GameObject.Find("MainMenu_Club_IRON4");
            m_comClubUI[5] = GameObject.Find("MainMenu_Club_IRON5");
            m_comClubUI[6] = GameObject.Find("MainMenu_Club_IRON6");
            m_comClubUI[7] = GameObject.Find("MainMenu_Club_IRON7");
            m_comClubUI[8] = GameObject.Find("MainMenu_Club_IRON8");
            m_comClubUI[9] = GameObject.Find("MainMenu_Club_IRON9");
            m_comClubUI[10] = GameObject.Find("MainMenu_Club_PW");
            m_comClubUI[11] = GameObject.Find("MainMenu_Club_GW");
            m_comClubUI[12] = GameObject.Find("MainMenu_Club_SW");
            m_comClubUI[13] = GameObject.Find("MainMenu_Club_LW");
            m_comClubUI[14] = GameObject.Find("MainMenu_Club_PUTTER");

			m_comClubUIText				= GameObject.Find("MainMenu_Club_Name_Text");

            // -1 is out of range, so this call hides every image and leaves the name text
            // unchanged.
            ShowSelectClubUI(-1);
        }

        public void StartGame()
        {
            // Every game starts with the driver selected and announced to the sensor.
            SetCurrentClub(_CLUB_KIND.WOOD1);
        }

        /// <summary>
        /// clubIdx is a table position, not a _CLUB_KIND value. For example, 7 shows the Iron7
        /// image and name.
        /// </summary>
        public void ShowSelectClubUI(short clubIdx)
        {
            byte i;
            for (i = 0; i < m_comClubUI.Length; i++)
            {
                // All images are hidden first, so at most one stays visible, including when the
                // input is out of range.
                m_comClubUI[i].SetActive(false);
            }

            if (clubIdx < 0 || clubIdx >= m_comClubUI.Length)
            {
                return;
            }

            m_comClubUI[clubIdx].SetActive(true);

			Text txtName = m_comClubUIText.GetComponent<UnityEngine.UI.Text>();

			// The name comes from the same position in m_vClubInfo, so both arrays must stay in
			// the same order.
			txtName.text = m_vClubInfo[clubIdx].strEngName;
        }

        public void OnClick_ChangeClub()
        {
			// Opens the club selection dialog. The choice itself is applied elsewhere.
			m_comGameProc.GetComPointer().GetSelectGolfClub_UI_Pointer().ShowDialog(true);
        }

		public void OnClick_Ready()
        {
			// Only forwards a ready signal to the sensor. The club is not changed.
			m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SendReadySignalToSensor(true);
        }


        /// <summary>
        /// Linear search that returns the table position of a kind, or -1 when the kind has no row.
        /// For example, IRON7 gives 7 and WOOD2 gives -1.
        /// </summary>
        public int GetGolfClubTypeToArrayIndex(_CLUB_KIND nClub)
        {
            short idx;
            int nRetClub = -1;

            for (idx = 0; idx < m_vClubInfo.Count; idx++)
            {
                if (nClub == m_vClubInfo[idx].nClubId)
                {
                    nRetClub = idx;
                    break;
                }
            }

            return nRetClub;
        }

        /// <summary>
        /// Selects a club by kind and sends it, with the current player's hand, to the sensor. It
        /// returns false without changing anything when the kind is out of range or has no row.
        /// Unlike SelectCurClubIdx, it does not touch the tee or the driving-range shot kind.
        /// </summary>
        public bool SetCurrentClub(_CLUB_KIND club)
        {
            // CLUB_MAX - 1 is PUTTER, the last valid kind.
            if (club < _CLUB_KIND.WOOD1 || club > _CLUB_KIND.CLUB_MAX - 1)
            {
                return false;
            }

            for (byte i = 0; i < m_vClubInfo.Count; i++)
            {
                if (m_vClubInfo[i].nClubId == club)
                {
					m_oCurSelClubInfo = m_vClubInfo[i];
                    m_CurrentSelectClub = club;
                    m_nCurrentSelectClubIndex = (sbyte)i;
                    ShowSelectClubUI(m_nCurrentSelectClubIndex);

					GolfParameter.HAND_INDEX nHand = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerHand();
                    m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SendChangeClubToSensor(m_CurrentSelectClub, nHand);

                    return true;
                }
            }

            return false;
        }

        public _CLUB_KIND GetCurrentSelectClubType()
        {
            return m_CurrentSelectClub;
        }

        /// <summary>
        /// Returns a struct copy, but its fDist and fMaxBallSpeed arrays are the same objects as
        /// the table row's, so writing into them changes the table.
        /// </summary>
        public CLUB_INFO GetCurrentSelectClubInfo()
        {
            return m_oCurSelClubInfo;
        }

        public sbyte GetCurrentSelectClubIndex()
        {
            return m_nCurrentSelectClubIndex;
        }

        /// <summary>
        /// Copies the row for a kind into retClubInfo and returns true. On failure, retClubInfo
        /// keeps the value passed in.
        /// </summary>
        public bool GetClubInfo(_CLUB_KIND club, ref CLUB_INFO retClubInfo)
        {
            if (club < _CLUB_KIND.WOOD1 || club > _CLUB_KIND.CLUB_MAX - 1)
            {
                return false;
            }

            for (int i = 0; i < m_vClubInfo.Count; i++)
            {
                if (m_vClubInfo[i].nClubId == club)
                {
                    retClubInfo = m_vClubInfo[i];
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads the selected club's distance for a tee. The tee enum value is used directly as the
        /// fDist index, so TBT_RED through TBT_BLACK must map to slots 0 to 4. Out-of-range tees
        /// give 0.
        /// </summary>
        public float GetClubDist(GolfParameter._TEE_BOX_TYPE teeIndex)
        {
            if (teeIndex < GolfParameter._TEE_BOX_TYPE.TBT_RED || teeIndex > GolfParameter._TEE_BOX_TYPE.TBT_BLACK)
            {
                return 0;
            }

            return m_oCurSelClubInfo.fDist[(byte)teeIndex];
        }

        /// <summary>
        /// Same as above for any club. It returns 0 for an invalid kind, an invalid tee, or a kind
        /// with no row such as WOOD2.
        /// </summary>
        public float GetClubDist(_CLUB_KIND club, GolfParameter._TEE_BOX_TYPE teeIndex)
        {
            if (club < _CLUB_KIND.WOOD1 || club > _CLUB_KIND.CLUB_MAX - 1)
            {
                return 0;
            }

            if (teeIndex < GolfParameter._TEE_BOX_TYPE.TBT_RED || teeIndex > GolfParameter._TEE_BOX_TYPE.TBT_BLACK)
            {
                return 0;
            }

            for (int i = 0; i < m_vClubInfo.Count; i++)
            {
                if (m_vClubInfo[i].nClubId == club)
                {
                    return m_vClubInfo[i].fDist[(byte)teeIndex];
                }
            }

            return 0;
        }

        /// <summary>
        /// Per-tee max ball speed for a club. Every failure case returns 71, which equals the
        /// driver's fifth entry, the largest speed in the table.
        /// </summary>
        public float GetMaxBallSpeed(_CLUB_KIND club , GolfParameter._TEE_BOX_TYPE teeIndex)
        {
            if (club < _CLUB_KIND.WOOD1 || club > _CLUB_KIND.CLUB_MAX - 1)
            {
                return 71.0f;
            }

            if (teeIndex < GolfParameter._TEE_BOX_TYPE.TBT_RED || teeIndex > GolfParameter._TEE_BOX_TYPE.TBT_BLACK)
            {
                return 71.0f;
            }


            for (int i = 0; i < m_vClubInfo.Count; i++)
            {
                if (m_vClubInfo[i].nClubId == club)
                {
                    return m_vClubInfo[i].fMaxBallSpeed[(byte)teeIndex];
                }
            }

            return 71.0f;
        }

		/// <summary>
		/// Reads the cached selection, so it reflects the last successful select call.
		/// </summary>
		public float GetWeightLaunchAngle()
		{
			return m_oCurSelClubInfo.fAddWeightLaunchAngle;
		}
        /// <summary>
        /// Loft of any club, or 0 for invalid or missing kinds. The putter row also stores 0.
        /// </summary>
        public float GetClubLoftAngle(_CLUB_KIND nClubIdx)
	    {
			if(nClubIdx < _CLUB_KIND.WOOD1 || nClubIdx > _CLUB_KIND.CLUB_MAX-1)
				return 0.0f;

			for(int i=0 ; i<m_vClubInfo.Count; i++)
			{
				if(m_vClubInfo[i].nClubId == nClubIdx)
					return m_vClubInfo[i].fLoftAng;
			}

			return 0.0f;
	    }

		public void ChangeHandInfo(int nHand)
		{
			// Forwards the hand value to the sensor dialog without changing the club selection.
			m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().ChangeHandInfo(nHand);
		}

		/// <summary>
		/// Selects a club by kind and updates what depends on it: the UI, optionally the sensor,
		/// the tee object and, in some modes, the driving-range shot kind. Pass false as the second
		/// argument to change the club without notifying the sensor.
		/// </summary>
		public void SelectCurClubIdx(_CLUB_KIND nClubIdx, bool bSensClubInfoToSensor = true)
		{
			byte nSize = (byte)m_vClubInfo.Count;
			GolfParameter._TerrainPosi grndPosi;
			float fHoleDist;
			Vector3 ballPosi, teePosi;

			GolfParameter.HAND_INDEX curPlayerHand = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerHand();
			if(curPlayerHand >= GolfParameter.HAND_INDEX.HAND_CNT)
				curPlayerHand = GolfParameter.HAND_INDEX.HAND_RIGHT;

			// The index is reset first, so it stays -1 if the kind has no row. In that case the
			// cached row and kind keep their old values.
			m_nCurrentSelectClubIndex = -1;

			// A negative kind returns before the tee and shot-kind updates below.
			if (nClubIdx < 0)
				return;

			if (nSize < 0)
				return;

			for (byte i = 0 ; i < nSize ; i++)
			{
				if (m_vClubInfo[i].nClubId == nClubIdx)
				{
					m_oCurSelClubInfo = m_vClubInfo[i];
					m_nCurrentSelectClubIndex = (sbyte)i;
					m_CurrentSelectClub = nClubIdx;
					ShowSelectClubUI(m_nCurrentSelectClubIndex);

					if(bSensClubInfoToSensor == true)
					{
						GolfParameter.HAND_INDEX nHand = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerHand();
						m_comGameProc.GetComPointer().GetConnectSensorDlg_Pointer().SendChangeClubToSensor(m_CurrentSelectClub, nHand);	//센서에 현재 클럽 아이디 전송
					}
					break;
				}
			}

			//========================================================Driving Range
			grndPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround();
			fHoleDist = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerToHoleDist();

			//================================ Generate ball         
			ballPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerBallPosi() ;
			// Only the driver gets a visible tee, placed at the ball position. These steps run
			// even when no row matched the kind above.
			if (nClubIdx == _CLUB_KIND.WOOD1)
			{
				teePosi = ballPosi;

				m_comGameProc.GetComPointer().GetTee_Pointer().ShowTee(true);
				m_comGameProc.GetComPointer().GetTee_Pointer().SetTeePosition(teePosi);
			}
			else
			{
                m_comGameProc.GetComPointer().GetTee_Pointer().ShowTee(false);
			}

			// The shot kind is recalculated only when the mode manager allows it, and only in
			// driving range, longest and near-pin modes. The checks run in order: driver, putter,
			// bunker lie, under 70 to the hole, else wood/iron. For example, an Iron9 from a
			// bunker at 40 gives bunker, not approach.
			if(m_comGameProc.GetComPointer().GetGameModeMana_Pointer().IsChangeDRShotKind())
			{
				if( m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE ||
				    m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_LONGGEST ||
				    m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_NEARPIN )
				{
					if (nClubIdx == _CLUB_KIND.WOOD1)
					{
						m_comGameProc.GetComPointer().GetGameModeMana_Pointer().SetDRShotKind(GolfParameter.DR_SHOT_KIND.DR_SHOT_DRIVER);
					}
					else if (nClubIdx == _CLUB_KIND.PUTTER)
					{
						m_comGameProc.GetComPointer().GetGameModeMana_Pointer().SetDRShotKind(GolfParameter.DR_SHOT_KIND.DR_SHOT_PUTTING);
					}
					else if (grndPosi == GolfParameter._TerrainPosi.TP_BUNKER)
					{
						m_comGameProc.GetComPointer().GetGameModeMana_Pointer().SetDRShotKind(GolfParameter.DR_SHOT_KIND.DR_SHOT_BUNKER);
					}
					else if (fHoleDist < 70)
					{
						m_comGameProc.GetComPointer().GetGameModeMana_Pointer().SetDRShotKind(GolfParameter.DR_SHOT_KIND.DR_SHOT_APPROACH);
					}
					else
					{
						m_comGameProc.GetComPointer().GetGameModeMana_Pointer().SetDRShotKind(GolfParameter.DR_SHOT_KIND.DR_SHOT_WOODIRON);
					}
				}
			}

			// The flag is set to true on every call that gets past the early return, whatever the
			// branch above did.
			m_comGameProc.GetComPointer().GetGameModeMana_Pointer().SetChangeDRShotKind(true);
			// In quavevex mode the change is flagged. AutoSelectCurClubIdx checks IsChangeClub to
			// decide whether to keep the current club.
			if(m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
			{
				m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetChangeClub(true);
			}
		}

		/// <summary>
		/// Picks a club for the current shot. Driving range sub-games can reuse a saved choice, and
		/// quavevex keeps a club the player already changed. Otherwise the pick is based on
		/// distance to the hole, with rules for lie, tee shot and par 3.
		/// </summary>
		public void AutoSelectCurClubIdx(GolfParameter._TEE_BOX_TYPE nTeeIdx, float fToHole, int nShotCnt, GolfParameter._TerrainPosi nGrnd, bool bFirstTShot, bool bNotSelWood1Putter)
		{
			// Debug trace sent through the GameModeMana singleton.
			com.kleberswf.lib.core.SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog("[펀골프]자동 클럽 선택 - AutoSelectCurClubIdx");

			int nSize = 0;
			int k, nCurClubIdx;
			float nClubDist, nNextClubDist;
			bool bSelected = false;

			nSize = m_vClubInfo.Count;

			nCurClubIdx = 0;
			// Reset before choosing. The final SelectCurClubIdx call sets the real value.
			m_nCurrentSelectClubIndex = 0;

			// An invalid tee falls back to white, so the fDist reads below stay within the five
			// slots.
			if (nTeeIdx < GolfParameter._TEE_BOX_TYPE.TBT_RED || nTeeIdx > GolfParameter._TEE_BOX_TYPE.TBT_BLACK)
				nTeeIdx = GolfParameter._TEE_BOX_TYPE.TBT_WHITE;

			if (nSize < 0)
				return;

			// 드라이빙 레인지는 간단하게 
			if(m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
			{
				// A saved choice is read only for the first Par3 shot, never in the putting
				// sub-game, and always in the other sub-games.
				bool bCheckInit = true;
				DrivingRange._DR_SubGame_Type drsType = m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode();
				// 퍼팅 제외
				if(drsType == DrivingRange._DR_SubGame_Type.DRST_Par3)
				{
					int nDRShotCnt = m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetShotCount();

					if (nDRShotCnt > 0)
					{
						bCheckInit = false;
					}
				}
				else if(drsType == DrivingRange._DR_SubGame_Type.DRST_Putting)
				{
					bCheckInit = false;
				}

				if (bCheckInit == true)
				{
					// The saved value is keyed by sub-game name and target distance. CLUB_MAX is
					// returned when nothing is stored under that key.
					short nTargetDist = (short)m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetTargetDist();
					string strGameDistance = string.Format("DRMode_SubGame_ClubType_{0}_{1}",drsType, nTargetDist);
					// The stored int is used as a position in m_vClubInfo, not as a _CLUB_KIND.
					nCurClubIdx = PlayerPrefs.GetInt(strGameDistance, (int)GolfClub._CLUB_KIND.CLUB_MAX);

					if (nCurClubIdx != (int)_CLUB_KIND.CLUB_MAX)
					{
						bSelected = true;
					}
				}

				// Without a saved value, the driving range falls through to the distance-based
				// choice below.
				if(bSelected == true)
				{
					SelectCurClubIdx(m_vClubInfo[nCurClubIdx].nClubId);
					return;
				}
			}
			//================================================================================================ 펀 골프
			else if(m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
			{
				if(m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().IsChangeClub() == true)//펀골프에서 처리함
				{
					// Keeps the current club but reruns the UI, sensor, tee and shot-kind updates
					// for it.
					SelectCurClubIdx(m_CurrentSelectClub);
					return;
				}
			}
			//-------------------------------------------------------------------------------------------
			if( nGrnd == GolfParameter._TerrainPosi.TP_GREEN|| 
				nGrnd == GolfParameter._TerrainPosi.TP_APRON )
			{
				// On the green or apron the last row, the putter, is chosen. When driver and
				// putter are excluded, GW at nSize - 4 is used instead.
				if( bNotSelWood1Putter == true)
				{
					SelectCurClubIdx(m_vClubInfo[nSize - 4].nClubId);
				}
				else
				{
					SelectCurClubIdx(m_vClubInfo[nSize - 1].nClubId);
				}
				return;
			}
            // 그린이 아니면
            if (m_vClubInfo[nSize - 4].fDist[(byte)nTeeIdx] >= fToHole )
            { 
                nCurClubIdx = nSize-4;// 퍼팅이랑 1번우드 제외
				bSelected = true;
            }

			// Walks from GW toward the driver, comparing each row with the next longer one, and
			// picks the first longer row that reaches the hole. Example, white tee, 145 to go: GW
			// 80, PW 110, Iron9 120, Iron8 130 and Iron7 140 fall short, and Iron6 at 150 reaches,
			// so index 6 is chosen. If GW already reaches, the walk is skipped and GW is used.
			if(bSelected == false)
			{
				for (k = nSize - 4; k >= 1 ; k--)
				{
					nClubDist = m_vClubInfo[k].fDist[(byte)nTeeIdx];
					nNextClubDist = m_vClubInfo[k-1].fDist[(byte)nTeeIdx];

					if (nClubDist < fToHole && nNextClubDist >= fToHole )
					{
						nCurClubIdx = k - 1;
						bSelected = true;
						break;
					}
					else if(nClubDist >= fToHole  && nNextClubDist >= fToHole)
					{
						nCurClubIdx = k - 1;
						bSelected = true;
						break;
					}
				}
			}
			
			// No row reaches the hole, for example 220 from white where the driver gives 205, so
			// the driver at index 0 is used.
			if(bSelected == false)
			{
				nCurClubIdx = 0;
			}

            if (nGrnd != GolfParameter._TerrainPosi.TP_GREEN || nGrnd != GolfParameter._TerrainPosi.TP_APRON)
            {
                if (fToHole <= 30 && nCurClubIdx == 0)
                    nCurClubIdx = nSize - 1; // LW 선택
            }

            // Outside a bunker, an SW pick moves one row back, which is GW in this table.
            if (nGrnd != GolfParameter._TerrainPosi.TP_BUNKER)
            {
                if (m_vClubInfo[nCurClubIdx].nClubId == GolfClub._CLUB_KIND.SW)
                    nCurClubIdx--;
            }

            //벙커에서는 SW 사용
			if (nGrnd == GolfParameter._TerrainPosi.TP_BUNKER)
			{
				// In a bunker the earlier choice is replaced. SW is used at 50 or less. Otherwise
				// the search takes the shortest non-wood, starting from LW, that reaches the hole.
				// Example, white tee, 100 to go: LW 55, SW 60 and GW 80 fall short, and PW 110
				// reaches, giving index 10.
				bSelected = false;
                if (fToHole <= 50)
                {
                    //SW 클럽 찾아서 선택
                    for (k = nSize - 1; k >= 0; k--)
                    {
                        if (m_vClubInfo[k].nClubId == GolfClub._CLUB_KIND.SW)
                        {
                            nCurClubIdx = k;
                            bSelected = true;
                            break;
                        }
                    }
                }
                if (bSelected == false)
                {
                    //fToHole 보다 큰 클럽 선택
                    for (k = nSize - 2; k >= 0; k--)
                    {
                        // 아이언 부터
                        if (m_vClubInfo[k].nClubId < GolfClub._CLUB_KIND.IRON1)
                            continue;

                        nClubDist = m_vClubInfo[k].fDist[(byte)nTeeIdx];
                        if (nClubDist >= fToHole)
                        {
                            nCurClubIdx = k;
                            bSelected = true;
                            break;
                        }
                    }
                    // 조건에 맞지 안으면 아이언
                    if (bSelected == false)
                    {
                        // If no iron or wedge reaches, the first non-wood row is used, which is
                        // Iron4 at index 4.
                        for (k = 0; k < nSize; k++)
                        {
                            // 아이언 부터
                            if (m_vClubInfo[k].nClubId >= GolfClub._CLUB_KIND.IRON1)
                            {
                                nCurClubIdx = k;
                                break;
                            }
                        }
                    }
                }
			}
			
			// After the first tee shot, the driver is swapped for the next row, Wood3.
			if(nCurClubIdx == 0 && bFirstTShot == false && nShotCnt > 0)
			{
				nCurClubIdx = 1;
			}
			
			//원하는 클럽 무조건 선택
			if( bNotSelWood1Putter == true)
			{
				// With driver and putter excluded, index 0 becomes 1 (Wood3) and the last row
				// becomes LW.
				if(nCurClubIdx == 0)
				{
					nCurClubIdx = 1;
				}
	
				if(nSize-1 == nCurClubIdx)
				{
					nCurClubIdx = nSize-2;
				}
			}
			
			// The base par of the current hole comes from the score card. On a par 3, the driver
			// is swapped for Wood3.
			byte nCurHole = (byte)m_comGameProc.GetComPointer().GetCCManager_Pointer().GetCurHole();
			byte nPar = (byte)m_comGameProc.GetComPointer().GetScoreCard_Pointer().GetBasePar(nCurHole);

			if(nPar == (byte)3 && nCurClubIdx == 0)
			{
				nCurClubIdx = 1;
			}
			
			if(m_comGameProc.GetComPointer().GetGameModeMana_Pointer().GetGameMode() ==GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE)
			{
				DrivingRange._DR_SubGame_Type drSubGameType = m_comGameProc.GetComPointer().GetDrivingRange_Pointer().GetDRSubGameMode();

				// The driving range iron sub-game also never starts on the driver, so index 1 is
				// used instead.
				if(nCurClubIdx == 0 && drSubGameType == DrivingRange._DR_SubGame_Type.DRST_Iron)
				{
					nCurClubIdx = 1;
				}
			}

			// Every path without an early return ends here, which also updates the UI, sensor, tee
			// and shot kind.
			SelectCurClubIdx(m_vClubInfo[nCurClubIdx].nClubId);
		}
}
