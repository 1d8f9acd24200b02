/*
 * Finds the game's scene components by the names of their GameObjects, calls Init on each one that
 * is present, and keeps the references so other code can reach them through the Get…_Pointer
 * accessors. Setup runs in stages. Init runs first with the sensor types, InitTerrain runs once
 * the terrain objects exist, and NextHole runs for each hole. Later stages use references set by
 * earlier ones, such as the flag, the wind and the course manager. The game mode, read from the
 * GameModeMana singleton, decides which mode-specific components are looked up at all. Any that
 * are not looked up stay null, and their accessors return null.
 */
using UnityEngine;
using com.kleberswf.lib.core;

public class ComponentPointer
{
	// 유틸리티 클래스.
	Utility									m_comUtility;
	LightMana                               m_comLightMana;
    GolfCamera                              m_comGolfCamera;
    Constants								m_comConstants;
	GolfParameter							m_comGolfParam;

	User 									m_comUser;
    Pole                                    m_comPole;

	Ball_Mana								m_comBall;
	BallShadow								m_comBallShadow;

	GolfClub								m_comGolfClub;
	SelectGolfClub_UI						m_comSelectGolfClub_UI;
	ScoreCard								m_comScoreCard;

	WindMana								m_comWind;
	Flag									m_comFlag;
	ConcedeLine								m_comConcedeLine;
	GreenGrid								m_comGreenGrid;
	
	/// <summary>
	/// Set by InitTerrain. NextHole reads the current hole from it when it updates the minimap.
	/// </summary>
	CCManager								m_comCCManager;
    /// <summary>
    /// The tee, holecup and shot-path references are looked up again and re-initialised on every
    /// NextHole call, so they are null before the first hole.
    /// </summary>
    Tee                                		m_comTee;
    Holecup                                	m_comHolecup;
    ShotPath                                m_comShotPath;
    OBArea									m_comArea;
	WaterArea								m_comWater;
	TreeBillboard							m_comTree;
	/// <summary>
	/// The two quavevex billboard trees are set only by NextHole in quavevex mode. m_comTree is set
	/// only in the other modes.
	/// </summary>
	TreeBillboard							m_comQuaveVex_TargetZone_BillboardTree;
	TreeBillboard							m_comQuaveVex_PuttingZone_BillboardTree;
	GreenColorHeight						m_comGreenColorHeight;

	DataLoadFromCacheOrDownloadStateUI 		m_comDataLoadState;
	/// <summary>
	/// Root of the loading UI. InitTerrain deactivates it only when it reaches its end and returns
	/// true.
	/// </summary>
	GameObject								m_comDataLoadingUIRoot;

	/// <summary>
	/// Hidden at the end of Init and shown again at the start of InitTerrain.
	/// </summary>
	GameObject								m_comGameUIRoot;

	Game_ReadyUI							m_comGame_ReadyUI;
    Game_PlayUI                             m_comGame_PlayUI;
    Game_ScoreCardUI                        m_comGame_ScoreCardUI;
    /// <summary>
    /// Assigned only in test-putting mode.
    /// </summary>
    SetPuttingParam                         m_comSetPuttingParamUI;

    /// <summary>
    /// Assigned only by ArrangeMinimapObject, which InitTerrain calls in stroke and stroke-exercise
    /// modes. NextHole skips the minimap update while this is null.
    /// </summary>
    Minimap_BaseData                        m_comMinimap;

    SoundMana                               m_comSoundMana;
    Normal_Particle                         m_comNormal_Particle;

	/// <summary>
	/// Assigned only in driving-range mode.
	/// </summary>
	DrivingRange							m_comDrivingRange;

	// 펀 골프 정보 클래.
	QuaveVexInfo								m_comQuaveVexInfo;
	Popup_QuaveVex_Select_GameType			m_comQuaveVex_Select_GameType;
	Popup_QuaveVex_SetCharging               m_comQuaveVex_SetCharging;
	Play_QuaveVex							m_comQuaveVex_Play;
	Popup_QuaveVex_ScoreCard_Type1_Normal    m_comPopup_QuaveVex_ScoreCard_Type1_Normal;
	Popup_QuaveVex_ScoreCard_Type2_Normal    m_comPopup_QuaveVex_ScoreCard_Type2_Normal;
	/// <summary>
	/// Assigned by InitTerrain in quavevex mode, not by Init like the other quavevex fields.
	/// </summary>
	QuaveVex_Putting_BullsEye_Circle         m_comQuaveVex_Putting_BullsEye_Circle;
    QuaveVex_Particle                        m_comQuaveVex_Particle;
    Play_QuaveVex_ResultScore                m_comQuaveVexResultScore;

	// 스마트 센서
    ConnectSensor							m_comSensorMana;
    
	// 트로피.
    Trophy_Management						m_comTrophyMana;

	/// <summary>
	/// Does no work. Every field stays null until Init runs.
	/// </summary>
	public ComponentPointer()
	{
	}

	/// <summary>
	/// Each lookup follows one pattern: find the object by name, take the component, and call its
	/// Init only if the component converts to true. Unity's bool conversion is false for a missing
	/// or destroyed component. The sensor types are passed through to ConnectSensor unchanged.
	/// </summary>
	public void Init( ConnectSensor._SENSOR_TYPE normalSensorType , ConnectSensor._PUTTER_SENSOR_TYPE puttingSensorType )
	{
		m_comUtility			= new Utility();

		m_comLightMana			= GameObject.Find( "Directional light" ).GetComponent<LightMana>();
		if ( (bool)m_comLightMana )
		{
			m_comLightMana.Init();
		}
		
		m_comGolfCamera			= GameObject.Find( "Main Camera" ).GetComponent<GolfCamera>();
		if ( (bool)m_comGolfCamera )
		{
			m_comGolfCamera.Init();
		}

		m_comConstants        	= GameObject.Find( "MainProcess" ).GetComponent<Constants>();
		if ( (bool)m_comConstants )
		{
			m_comConstants.Init();
		}

		m_comGolfParam        	= GameObject.Find( "EnvironmentMana" ).GetComponent<GolfParameter>();
		if ( (bool)m_comGolfParam )
		{
			m_comGolfParam.Init();
		}

		m_comUser        = GameObject.Find( "User" ).GetComponent<User>();
		if ( (bool)m_comUser )
		{
			m_comUser.Init();
		}
        
        m_comPole        = GameObject.Find( "Pole" ).GetComponent<Pole>();
		if ( (bool)m_comPole )
		{
			m_comPole.Init();
		}

		m_comBall               = GameObject.Find("Ball").GetComponent<Ball_Mana>();
        if ((bool)m_comBall)
        {
            m_comBall.Init();
        }

        m_comBallShadow = GameObject.Find("Ball_BlobShadowProjector").GetComponent<BallShadow>();
        if ((bool)m_comBallShadow)
        {
            m_comBallShadow.Init();
        }

        m_comGolfClub           = GameObject.Find("GolfClub").GetComponent<GolfClub>();
        if ((bool)m_comGolfClub)
        {
            m_comGolfClub.Init();
        }
        
        m_comSelectGolfClub_UI  = GameObject.Find("Popup_SelectClub").GetComponent<SelectGolfClub_UI>();
        if ((bool)m_comSelectGolfClub_UI)
        {
            m_comSelectGolfClub_UI.Init();
			// The club-selection popup starts out hidden.
			m_comSelectGolfClub_UI.ShowDialog(false);
        }

		m_comFlag               = GameObject.Find("Flag").GetComponent<Flag>();
        if ((bool)m_comFlag)
        {
            m_comFlag.Init();
        }

		m_comGreenGrid          = GameObject.Find("GreenGrid").GetComponent<GreenGrid>();
        if ((bool)m_comGreenGrid)
        {
            m_comGreenGrid.Init();
		}

		m_comConcedeLine        = GameObject.Find("ConcedeLine").GetComponent<ConcedeLine>();
        if ((bool)m_comConcedeLine)
        {
            m_comConcedeLine.Init();
            // The concede length from CCEnv is divided by 100 before it is handed to the line. For
            // example, a stored length of 150 becomes 1.5f.
            m_comConcedeLine.SetConcedeValue((float)SingletonMonoBehaviour<CCEnv>.Instance.GetConcedeLength() / 100.0f);
		}
		
		// The ready, play and scorecard UIs are three separate components on the same "Canvas"
		// object, and each is looked up on its own.
		m_comGame_ReadyUI		= GameObject.Find( "Canvas" ).GetComponent<Game_ReadyUI>();
		if ( (bool)m_comGame_ReadyUI )
		{
			m_comGame_ReadyUI.Init();
		}

        m_comGame_PlayUI = GameObject.Find("Canvas").GetComponent<Game_PlayUI>();
        if ((bool)m_comGame_PlayUI)
        {
            m_comGame_PlayUI.Init();
            // The ball-stop, result and hole-out panels are hidden so that play starts without
            // them showing.
            m_comGame_PlayUI.ShowBallStopUI(false, string.Empty);
			m_comGame_PlayUI.ShowForResultUI(false, ScoreCard.SCORE_RESULT.SR_PAR);
			m_comGame_PlayUI.ShowHoleOutResult(false, ScoreCard.SCORE_RESULT.SR_PAR);
        }

        m_comGame_ScoreCardUI = GameObject.Find("Canvas").GetComponent<Game_ScoreCardUI>();
        if ((bool)m_comGame_ScoreCardUI)
        {
            m_comGame_ScoreCardUI.Init();
        }
        
        m_comSoundMana = GameObject.Find( "Sound" ).GetComponent<SoundMana>();
        if ( (bool)m_comSoundMana )
        {
            m_comSoundMana.Init();
        }

        m_comNormal_Particle        = GameObject.Find("Effect_Particle").GetComponent<Normal_Particle>();
        if ((bool)m_comNormal_Particle)
        {
            m_comNormal_Particle.Init();
        }
		
		// The quavevex parts are only looked up in quavevex mode, so in other modes their getters
		// return null.
		if( SingletonMonoBehaviour<GameModeMana>.Instance.GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX )
		{
			GameObject quaveVexObject		= GameObject.Find( "QuaveVex" );
			if( (bool)quaveVexObject )
			{
				m_comQuaveVexInfo			= quaveVexObject.GetComponent<QuaveVexInfo>();
				if( (bool)m_comQuaveVexInfo )
				{
					m_comQuaveVexInfo.Init();
				}
			}
			
			m_comQuaveVex_SetCharging		= GameObject.Find( "Set_Charging" ).GetComponent<Popup_QuaveVex_SetCharging>();
			if( (bool)m_comQuaveVex_SetCharging )
			{
				m_comQuaveVex_SetCharging.Init();
			}

			m_comQuaveVex_Select_GameType	= GameObject.Find( "Select_QuaveVex_GameType" ).GetComponent<Popup_QuaveVex_Select_GameType>();
			if( (bool)m_comQuaveVex_Select_GameType )
			{
				m_comQuaveVex_Select_GameType.Init();
			}

			// In quavevex mode the play component also lives on "Canvas", next to the normal UI
			// components.
			m_comQuaveVex_Play				= GameObject.Find( "Canvas" ).GetComponent<Play_QuaveVex>();
			if( (bool)m_comQuaveVex_Play )
			{
				m_comQuaveVex_Play.Init();
			}

			m_comPopup_QuaveVex_ScoreCard_Type1_Normal	= GameObject.Find( "QuaveVex_ScoreCard_Type1" ).GetComponent<Popup_QuaveVex_ScoreCard_Type1_Normal>();
			if( (bool)m_comPopup_QuaveVex_ScoreCard_Type1_Normal )
			{
				m_comPopup_QuaveVex_ScoreCard_Type1_Normal.Init();
			}

			m_comPopup_QuaveVex_ScoreCard_Type2_Normal	= GameObject.Find( "QuaveVex_ScoreCard_Type2" ).GetComponent<Popup_QuaveVex_ScoreCard_Type2_Normal>();
			if( (bool)m_comPopup_QuaveVex_ScoreCard_Type2_Normal )
			{
				m_comPopup_QuaveVex_ScoreCard_Type2_Normal.Init();
			}

			m_comQuaveVex_Particle			= GameObject.Find( "QuaveVex_Particle" ).GetComponent<QuaveVex_Particle>();
			if( (bool)m_comQuaveVex_Particle )
			{
				m_comQuaveVex_Particle.Init();
			}

			m_comQuaveVexResultScore							= GameObject.Find( "QuaveVex_Result" ).GetComponent<Play_QuaveVex_ResultScore>();
			if( (bool)m_comQuaveVexResultScore )
			{
				m_comQuaveVexResultScore.Init();
			}
		}

		// 스마트 센서 연결
        m_comSensorMana = GameObject.Find("ConnectSensor").GetComponent<ConnectSensor>();
        if ((bool)m_comSensorMana)
		{
			m_comSensorMana.Init( normalSensorType , puttingSensorType );
        }

		// 트로피 연결
		GameObject objTrophy		= GameObject.Find( "CanvasTropy" );
		if( (bool)objTrophy )
		{
			m_comTrophyMana			= objTrophy.GetComponent<Trophy_Management>();
			if( (bool)m_comTrophyMana )
			{
				m_comTrophyMana.Init();
			}
		}

		// Loading UI
        m_comDataLoadingUIRoot = GameObject.Find("DataLoadingUI");
        if ( (bool)m_comDataLoadingUIRoot )
        {
            m_comDataLoadState = m_comDataLoadingUIRoot.GetComponent<DataLoadFromCacheOrDownloadStateUI>();
            if ( (bool)m_comDataLoadState )
            {
                // Clears the load-state text.
                m_comDataLoadState.SetDataLoadState(string.Empty);
            }
        }

        m_comGameUIRoot = GameObject.Find("GameUI");
        if ((bool)m_comGameUIRoot)
        {
            m_comGameUIRoot.SetActive(false);
        }
	}

	/// <summary>
	/// Returns false as soon as the "Terrain" object, its CCManager or the ScoreCard is missing. By
	/// that point GameUI has already been shown again and the loading UI stays active. Returns true
	/// after the mode-specific setup runs and the loading UI is hidden.
	/// </summary>
	public bool InitTerrain()
	{
        if ((bool)m_comGameUIRoot)
        {
            m_comGameUIRoot.SetActive(true);
        }

        if (GameObject.Find( "Terrain" ) == null)
        {
            return false;
        }

		// The "Terrain" object is looked up a second time here, after the existence check above.
		m_comCCManager          		= GameObject.Find("Terrain").GetComponent<CCManager>();
        if (m_comCCManager == null)
        {
            return false;
        }
        if ((bool)m_comCCManager)
        {
            m_comCCManager.Init();
        }

        // The wind is set up before the ScoreCard check, so it is already initialised even when
        // that check makes the method return false.
        m_comWind			= GameObject.Find("Wind").GetComponent<WindMana>();
        if ((bool)m_comWind)
        {
            m_comWind.Init();
        }
        
        m_comScoreCard      = GameObject.Find("ScoreCard").GetComponent<ScoreCard>();
        if (m_comScoreCard == null)
        {
            return false;
        }
        if ((bool)m_comScoreCard)
        {
            m_comScoreCard.Init();
        }

		// Only the two stroke modes build the minimap. In every other mode m_comMinimap stays
		// null.
		if( SingletonMonoBehaviour<GameModeMana>.Instance.GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE_EXERSICE || 
			SingletonMonoBehaviour<GameModeMana>.Instance.GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE   )
		{
			ArrangeMinimapObject();
		}
		else if( SingletonMonoBehaviour<GameModeMana>.Instance.GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_TEST_PUTTING )
        {
            m_comSetPuttingParamUI = GameObject.Find("Canvas").GetComponent<SetPuttingParam>();
            if ((bool)m_comSetPuttingParamUI)
            {
                float dynamicFriction, staticFriction;

                // The green's physics-material frictions are read so the putting-parameter UI can
                // start from the current values, along with the putter speed rate and the ball
                // drag settings.
                MeshCollider greenCollider = GameObject.Find("Green").GetComponent<MeshCollider>();
                dynamicFriction = greenCollider.material.dynamicFriction;
                staticFriction = greenCollider.material.staticFriction;
                greenCollider.contactOffset = 0.00001f;

                m_comSetPuttingParamUI.Init( m_comGolfParam.PutterBallSpeedRate,
                    m_comConstants.BASE_BALL_PHYSIC_PUTTING_DRAG, m_comBall.m_fPuttingRunDragAddTime, m_comBall.m_fPuttingRunDragWeight,
                    m_comConstants.BASE_BALL_PHYSIC_PUTTING_ANGULAR_DRAG, dynamicFriction, staticFriction );
                // The parameter panel is initialised but left inactive.
                m_comSetPuttingParamUI.ShowActive(false);
            }
        }
        else if( SingletonMonoBehaviour<GameModeMana>.Instance.GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_DRIVINGRANGE )
        {
			// Found on the shared "Canvas" object and initialised.
			m_comDrivingRange             = GameObject.Find("Canvas").GetComponent<DrivingRange>();
			m_comDrivingRange.Init();
        }
		else if ( SingletonMonoBehaviour<GameModeMana>.Instance.GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX )
        {
			// This uses the quavevex popup that Init finds. Init only finds it in quavevex mode,
			// so this must run after Init.
			if( (bool)m_comQuaveVex_Select_GameType )
			{
				m_comQuaveVex_Select_GameType.FindQuaveVexTerrainObject();
			}

			m_comQuaveVex_Putting_BullsEye_Circle			= GameObject.Find( "PuttingZone_BullsEye_Circle" ).GetComponent<QuaveVex_Putting_BullsEye_Circle>();
			if( (bool)m_comQuaveVex_Putting_BullsEye_Circle )
			{
				m_comQuaveVex_Putting_BullsEye_Circle.Init();
			}
        }

        // Reached only on the success path, so a false return leaves the loading UI showing.
        if ((bool)m_comDataLoadingUIRoot)
        {
            m_comDataLoadingUIRoot.SetActive(false);
        }

        return true;
    }

	/// <summary>
	/// Copies sprites from the hidden prefab images to the displayed minimap images for holes 1 to
	/// 18. It then copies the base size and the tee and hole positions into the displayed minimap
	/// and initialises it. The method returns without setting m_comMinimap if either
	/// "Minimap_Prefabs" or "Minimap" is missing.
	/// </summary>
	public void ArrangeMinimapObject()
    {
        GameObject MinimapPrefabObj = GameObject.Find("Minimap_Prefabs");
        if( MinimapPrefabObj == null )
        {
            return;
        }

        GameObject MinimapObj;

        Minimap_BaseData minimapBaseData = MinimapPrefabObj.GetComponent<Minimap_BaseData>();

        MinimapObj = GameObject.Find("Minimap");
        if (MinimapObj == null)
        {
            return;
        }

        GameObject HolePrefabObj, HoleObj;

        UnityEngine.UI.Image TargetImagePrefab, TargetImage;

        string str;

        for (byte i = 0; i < 18; i++)
        {
            // {0:D2} pads the hole number to two digits. For i = 0 this gives
            // "Minimap_Hole_01_Image_Prefabs", and for i = 17 it gives
            // "Minimap_Hole_18_Image_Prefabs".
            str = string.Format("Minimap_Hole_{0:D2}_Image_Prefabs", (i + 1));
            HolePrefabObj = GameObject.Find(str);
            if (HolePrefabObj == null)
            {
                // A hole whose prefab image or target image is missing is skipped, and the other
                // holes are still filled in.
                continue;
            }

            str = string.Format("Minimap_Hole_{0:D2}_Image", (i + 1));
            HoleObj = GameObject.Find(str);
            if (HoleObj == null)
            {
                continue;
            }

            TargetImagePrefab = HolePrefabObj.GetComponent<UnityEngine.UI.Image>();
            TargetImage = HoleObj.GetComponent<UnityEngine.UI.Image>();
            TargetImage.sprite = TargetImagePrefab.sprite;
        }
        // GameObject.Find returns only active objects. After this line, a later call to this
        // method stops at the first check, and m_comMinimap keeps its earlier value.
        MinimapPrefabObj.SetActive(false);

        // MinimapObj was already checked for null above, so this test always passes here.
        if( MinimapObj )
        {
            m_comMinimap        = MinimapObj.GetComponent<Minimap_BaseData>();
            if ((bool)m_comMinimap)
            {
                m_comMinimap.CopyBaseData( minimapBaseData.m_OriginalMinimapSize, 
                                        minimapBaseData.m_BaseTeePosi, 
                                        minimapBaseData.m_BaseHolePosi );
                m_comMinimap.Init();
            }
        }
    }

	/// <summary>
	/// Sets up one hole: the tee, the holecup, the shot path, the wind, the out-of-bounds and water
	/// areas, the minimap, the billboard trees and the green height colouring. It then places the
	/// flag and the concede line at the cup. It depends on InitTerrain for m_comCCManager and
	/// m_comWind, and on Init for m_comFlag and m_comConcedeLine.
	/// </summary>
	public void NextHole()
	{
        m_comTee                    = GameObject.Find("Tee").GetComponent<Tee>();
        if ((bool)m_comTee)
        {
            m_comTee.Init();
        }

        // The holecup component is taken from the "GameProcess" object, not from an object named
        // after it.
        m_comHolecup                = GameObject.Find("GameProcess").GetComponent<Holecup>();
        if ((bool)m_comHolecup)
        {
            m_comHolecup.Init();
        }

        m_comShotPath               = GameObject.Find("ShotPath").GetComponent<ShotPath>();
        if ((bool)m_comShotPath)
        {
            m_comShotPath.Init();
            // StartHole is called only after the shot path has been re-initialised for this hole.
            m_comShotPath.StartHole();
        }

        if ((bool)m_comWind)
        {
            // The wind keeps the instance found in InitTerrain and is only advanced here.
            m_comWind.NextHole();
        }

        m_comArea               = GameObject.Find("OBArea").GetComponent<OBArea>();
        if ((bool)m_comArea)
        {
            m_comArea.Init();
        }
        
		m_comWater					= GameObject.Find("WaterArea").GetComponent<WaterArea>();
        if ((bool)m_comWater)
        {
            m_comWater.Init();
        }

        // The minimap always uses the black tee box position as the start of the hole.
        if ( (bool)m_comMinimap)
        {
            m_comMinimap.NextHole(m_comCCManager.GetCurHole(), 
                                    m_comTee.GetTeePosition(GolfParameter._TEE_BOX_TYPE.TBT_BLACK),
                                    m_comHolecup.GetHolecupPosi().position);
        }

        // Quavevex uses separate target-zone and putting-zone billboard trees; the other modes use
        // the single course tree.
        if (GetGameModeMana_Pointer().GetGameMode() == GolfParameter.PLAYMODE_ENUM.PLAYMODE_QUAVEVEX)
		{
            m_comQuaveVex_TargetZone_BillboardTree                   = GameObject.Find("TargetZone_BillboardTree").GetComponent<TreeBillboard>();
            if ((bool)m_comQuaveVex_TargetZone_BillboardTree)
            {
				m_comQuaveVex_TargetZone_BillboardTree.Init();
            }

            m_comQuaveVex_PuttingZone_BillboardTree                   = GameObject.Find("PuttingZone_BillboardTree").GetComponent<TreeBillboard>();
            if ((bool)m_comQuaveVex_PuttingZone_BillboardTree)
            {
				m_comQuaveVex_PuttingZone_BillboardTree.Init();
            }
		}
		else
		{
			m_comTree               = GameObject.Find("BillboardTree").GetComponent<TreeBillboard>();
			if ((bool)m_comTree)
			{
				m_comTree.Init();
			}
		}

		// Optional: if "Green_ColorHeight" is absent, the field keeps whatever value it had
		// before.
		GameObject objGreenColorHeight			= GameObject.Find( "Green_ColorHeight" );
		if( (bool)objGreenColorHeight )
		{
			m_comGreenColorHeight				= objGreenColorHeight.GetComponent<GreenColorHeight>();
			if( (bool)m_comGreenColorHeight )
			{
				m_comGreenColorHeight.Init();
			}
		}

		Transform HolecupTransform				= GetHolecup_Pointer().GetHolecupPosi();

		RaycastHit	m_hitInfo_Hole;
        // Sets the bits for the Ball, Flag and Pole layers and then inverts the mask, so the ray
        // hits every layer except those three. If a layer name does not exist, NameToLayer gives
        // -1, and in C# 1<<-1 equals 1<<31.
        int             layerMask                           = (1<<LayerMask.NameToLayer("Ball")) | (1<<LayerMask.NameToLayer("Flag")) | (1<<LayerMask.NameToLayer("Pole"));
        layerMask                                           = ~layerMask;

		// Casting straight down from 1000 units above the cup with no distance limit returns the
		// first surface under the cup. The ball, flag and pole are excluded from the hit.
		Vector3					hole_World					= new Vector3( HolecupTransform.position.x, HolecupTransform.position.y + 1000.0f, HolecupTransform.position.z );
        if (Physics.Raycast(hole_World, Vector3.down, out m_hitInfo_Hole, float.PositiveInfinity, layerMask))
        {
            // When the ray hits nothing, the flag keeps its previous position and wind direction.
            m_comFlag.SetFlagMove(m_hitInfo_Hole.point);
			m_comFlag.SetFlagWindDir( m_comWind.GetWindDirection() );
        }

        // The concede line is always built at the cup position, whether or not the raycast hit
        // anything.
        m_comConcedeLine.CreateConcedeLine(HolecupTransform.position);
	}

	public Utility GetUtility_Pointer()
	{
		return m_comUtility;
	}

	public LightMana GetLightMana_Pointer()
	{
		return m_comLightMana;
	}

	public GolfCamera GetGolfCamera_Pointer()
	{
		return m_comGolfCamera;
	}

	public Constants  GetConstants_Pointer()
    {
        return m_comConstants;
    }

	public GolfParameter  GetGolfParameter_Pointer()
    {
		return m_comGolfParam;
    }

	/// <summary>
	/// Not cached in a field: this returns the GameModeMana singleton instance directly.
	/// </summary>
	public GameModeMana  GetGameModeMana_Pointer()
    {
        return SingletonMonoBehaviour<GameModeMana>.Instance;
    }

	public User GetUser_Pointer()
	{
		return m_comUser;
	}
    
	public Pole  GetPole_Pointer()
    {
        return m_comPole;
    }
    
	public Ball_Mana GetBall_Mana_Pointer()
	{
		return m_comBall;
	}

	public BallShadow GetBallShadow_Pointer()
	{
		return m_comBallShadow;
	}

	public GolfClub GetGolfClub_Pointer()
	{
		return m_comGolfClub;
	}

	public SelectGolfClub_UI GetSelectGolfClub_UI_Pointer()
	{
		return m_comSelectGolfClub_UI;
	}

	public ScoreCard GetScoreCard_Pointer()
	{
		return m_comScoreCard;
	}
	
	public WindMana GetWindMana_Pointer()
	{
		return m_comWind;
	}

	public Flag GetFlag_Pointer()
	{
		return m_comFlag;
	}

	/// <summary>
	/// Null until NextHole finds a "Green_ColorHeight" object.
	/// </summary>
	public GreenColorHeight GetGreenColorHeight_Pointer()
	{
		return m_comGreenColorHeight;
	}
	
	public CCManager GetCCManager_Pointer()
	{
		return m_comCCManager;
	}
    
    /// <summary>
    /// Null until the first NextHole call.
    /// </summary>
    public Tee GetTee_Pointer()
    {
        return m_comTee;
    }

    public Holecup GetHolecup_Pointer()
	{
		return m_comHolecup;
	}

	public ShotPath GetShotPath_Pointer()
	{
		return m_comShotPath;
	}
	
	public OBArea GetOBArea_Pointer()
	{
		return m_comArea;
	}

	public WaterArea GetWaterArea_Pointer()
	{
		return m_comWater;
	}

	public DataLoadFromCacheOrDownloadStateUI GetDataLoadFromCacheOrDownloadStateUI_Pointer()
    {
        return m_comDataLoadState;
    }
	
	public Game_ReadyUI GetGame_ReadyUI_Pointer()
	{
		return m_comGame_ReadyUI;
	}

	public Game_PlayUI GetGame_PlayUI_Pointer()
	{
		return m_comGame_PlayUI;
	}

    public Game_ScoreCardUI GetGame_ScoreCardUI_Pointer()
    {
        return m_comGame_ScoreCardUI;
    }
    
    /// <summary>
    /// Null outside the stroke modes, or when ArrangeMinimapObject returned early.
    /// </summary>
    public Minimap_BaseData GetMinimap_Pointer()
    {
        return m_comMinimap;
    }

    /// <summary>
    /// Null outside test-putting mode.
    /// </summary>
    public SetPuttingParam GetGame_SetPuttingParam_Pointer()
    {
        return m_comSetPuttingParamUI;
    }

    public SoundMana GetSoundMana_Pointer()
    {
        return m_comSoundMana;
    }

    public Normal_Particle GetNormal_Particle_Pointer()
    {
        return m_comNormal_Particle;
    }

	/// <summary>
	/// Null outside driving-range mode.
	/// </summary>
	public DrivingRange GetDrivingRange_Pointer()
	{
		return m_comDrivingRange;
	}

	public ConcedeLine GetConcede_Pointer()
	{
		return m_comConcedeLine;
	}

	public GreenGrid GetGreenGrid_Pointer()
	{
		return m_comGreenGrid;
	}

	/// <summary>
	/// This and the quavevex accessors below return null outside quavevex mode.
	/// </summary>
	public QuaveVexInfo GetQuaveVexInfo_Pointer()
	{
		return m_comQuaveVexInfo;
	}

	public Popup_QuaveVex_SetCharging GetQuaveVex_SetCharging_Pointer()
	{
		return m_comQuaveVex_SetCharging;
	}

	public Popup_QuaveVex_Select_GameType GetQuaveVex_Select_GameType_Pointer()
	{
		return m_comQuaveVex_Select_GameType;
	}

	public Play_QuaveVex GetQuaveVex_Play_Pointer()
	{
		return m_comQuaveVex_Play;
	}

	public Popup_QuaveVex_ScoreCard_Type1_Normal GetQuaveVex_ScoreCard_Type1_Normal_Pointer()
	{
		return m_comPopup_QuaveVex_ScoreCard_Type1_Normal;
	}

	public Popup_QuaveVex_ScoreCard_Type2_Normal GetQuaveVex_ScoreCard_Type2_Normal_Pointer()
	{
		return m_comPopup_QuaveVex_ScoreCard_Type2_Normal;
	}
  
	/// <summary>
	/// Set by InitTerrain, so it is null before InitTerrain runs even in quavevex mode.
	/// </summary>
	public QuaveVex_Putting_BullsEye_Circle GetQuaveVex_Putting_BullsEye_Circle_Pointer()
	{
		return m_comQuaveVex_Putting_BullsEye_Circle;
	}

    public QuaveVex_Particle GetQuaveVex_Particle_Pointer()
    {
        return m_comQuaveVex_Particle;
    }

    public Play_QuaveVex_ResultScore GetQuaveVex_ResultScore_Pointer()
    {
        return m_comQuaveVexResultScore;
    }

	public ConnectSensor GetConnectSensorDlg_Pointer()
	{
		return m_comSensorMana;
	}

    /// <summary>
    /// Like the game-mode accessor, this returns a singleton instance that is never stored in this
    /// class.
    /// </summary>
    public ItemManager GetItemManager_Pointer()
    {
        return SingletonMonoBehaviour<ItemManager>.Instance;
    }

    /// <summary>
    /// Null when the scene has no "CanvasTropy" object.
    /// </summary>
    public Trophy_Management GetTrophyManagement_Pointer()
    {
        return m_comTrophyMana;
    }
}
