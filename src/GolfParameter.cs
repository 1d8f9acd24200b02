/*
 * Defines the enums shared across the game for terrain, shots, units, play modes and course
 * settings, plus tunable physics values exposed as component fields. Init allocates the rate
 * arrays, four slots each or one per terrain kind up to TP_MAX, and zeroes them; they stay null
 * until it runs. GetGroundType turns a collider tag into a terrain kind, and GetDecrease turns a
 * terrain kind, distance to the hole and player grade into a decrease value.
 */
using UnityEngine;


public class GolfParameter : MonoBehaviour
{
	public enum _TerrainPosi
	{
		TP_TEEBOX, // Teebox
		TP_FAIRWAY, // Fairway
		TP_ROUGH, // Rough
		TP_HEAVYROUGH, // HeavyRough
		TP_BUNKER, // Bunker
		TP_APRON, // Apron
		TP_GREEN, // Green
		TP_WAY, // Way
		TP_OB, // OB
		TP_WATER, // Water
		TP_HOLEIN, // HoleIn
		/// <summary>
		/// TP_MAX equals the count of terrain kinds above (11) and sizes the per-terrain arrays in
		/// Init, so new kinds must be added before it.
		/// </summary>
		TP_MAX,
	}

	public enum DR_SHOT_KIND
	{
		DR_SHOT_DRIVER,
		DR_SHOT_WOODIRON,
		DR_SHOT_APPROACH,
		DR_SHOT_BUNKER,
		DR_SHOT_PUTTING,
		DR_SHOT_PAR3,
		DR_SHOT_DRIVING,
		DR_SHOT_DRAW,
		DR_SHOT_FADE,
	};

	public enum HEADFACE
	{
		FACE_OPEN,
		FACE_CLOSE,
		FACE_SQUARE
	};

	public enum BACKPATH
	{
		BACKPATH_LEFT,
		BACKPATH_CENTER,
		BACKPATH_RIGHT
	};

	public enum HITPOINT
	{
		HIT_HEEL,
		HIT_CENTER,
		HIT_TOE,
	};

	public enum BALLPATH
	{
		PATH_PULLHOOK,
		PATH_PULL,
		PATH_SLICE,
		PATH_DRAW,
		PATH_STRAIGHT,
		PATH_FADE,
		PATH_HOOK,
		PATH_PUSH,
		PATH_PUSHSLICE,
		PATH_PUSH_FADE,
		PATH_PUSH_DRAW,
		PATH_PUSH_HOOK,
		PATH_PULL_FADE,
		PATH_PULL_SLICE,
		PATH_PULL_DRAW,
		PATH_NONE		
	};

	public enum WEATHER_KIND
	{
		WK_FINE,
		WK_WET,
		WK_DRY,
		WK_RAIN
	};

	public enum _TEE_BOX_TYPE
	{
		TBT_RED,
		TBT_GOLD,
		TBT_WHITE,
		TBT_BLUE,
		TBT_BLACK,
		TBT_MAX,
		/// <summary>
		/// These aliases share the values of TBT_RED and TBT_MAX and add no new entries.
		/// </summary>
		TBOX_TYPE_R_REG = TBT_RED, TBOX_TYPE_MAX = TBT_MAX,
	};

	public enum TERRAIN_MATERIAL
	{
		/// <summary>
		/// GIVEUP is set to -1 so that INHOLE is 0 and the following members count up from 1.
		/// </summary>
		GIVEUP		= -1,
		INHOLE		= 0,
		TSHOT,
		FAIR,
		ROUGH,
		GREEN,
		BUNKER,
		SAND,
		TREE,
		LEAVE,
		WATER,
		OB,
		WAY,
		BUILD,
		WATER_GRND,
		WATER_WOOD,
		TSHOT_ROUGH,
		TSHOT_FAIR,
		FAIR_ROUGH,
		FAIR_GREEN,
		FAIR_BUNKER,
		FAIR_SAND,
		ROUGH_GREEN,
		ROUGH_BUNKER,
		ROUGH_SAND,
		GREEN_BUNKER,
		GREEN_SAND,
		WASTEAREA,
		TALL_ROUGH,
		HEAVY_ROUGH,
		OB_IN_WATER,
	};

	public enum UNIT_LENGTH
	{
		UL_METTER,
		UL_YARD,
		UL_FEET,
		UL_MAX,
		/// <summary>
		/// UL_METER and UL_M are aliases of UL_METTER, all with value 0.
		/// </summary>
		UL_METER = UL_METTER, UL_M = UL_METTER,
	};

	public enum UNIT_SPEED
	{
		UW_SPEED_MSEC,		
		UW_SPEED_MPH,
		UW_MAX,
		US_METER = UW_SPEED_MSEC,
	};
	/// <summary>
	/// Gives the metres-per-second speed unit a second constant name.
	/// </summary>
	public static class CONSTANTS_UNIT_SPEED { public const UNIT_SPEED CUS_MPS = UNIT_SPEED.UW_SPEED_MSEC; }

	public enum UNIT_WIND
	{
		UW_MSEC,
		UW_MPH,
	};

	public enum LEVEL_INDEX 
	{
		LEVEL_AMATEUR,
		LEVEL_TOURPRO,
		LEVEL_PRO,
		LEVEL_BEGINNER,
	}

	public enum PLAYMODE_ENUM
	{
		PLAYMODE_NULL,								// 선택된것이 없을때

		PLAYMODE_TEST_PUTTING,						// 퍼팅 연습

		// 개인전 연습 모드
		PLAYMODE_STROKE_EXERSICE,					// 스트로크 연습
		PLAYMODE_STROKE,							// 스트로크
		PLAYMODE_MATCH,								// 매치
		PLAYMODE_SKINS,								// 스킨스
		PLAYMODE_HOLEPRACTICE,						// 홀연습
		PLAYMODE_DRIVINGRANGE,						// 드라이빙 레인지 연습

		// 단체 대회
		PLAYMODE_CHAMPIONSHIP,						// 챔피언쉽
		
		// 이벤트 대회
		PLAYMODE_LONGGEST,							// 롱기스트
		PLAYMODE_NEARPIN,							// 니어핀

		// Multi Play
		PLAYMODE_NET_MULTIPLAY,						// 멀티
		PLAYMODE_NET_MULTIPLAY_STROKE,				// 멀티 스트로크
		PLAYMODE_NET_MULTIPLAY_MATCH,				// 멀티 매치
		PLAYMODE_NET_MULTIPLAY_SKINS,				// 멀티 스킨스
		
		// Pointball
		PLAYMODE_POINTBALL_GAME,					// 포인트볼 스트로크
		PLAYMODE_POINTBALL_MATCH_FOURBALL_GAME, 	// 포인트볼 매치플레이 포볼
		PLAYMODE_POINTBALL_MATCH_FOURSOME_GAME, 	// 포인트볼 매치플레이 포섬
		PLAYMODE_POINTBALL_MATCH_BESTBALL_GAME, 	// 포인트볼 매치플레이 베스트볼
		PLAYMODE_POINTBALL_SKINS_GAME,				// 포인트볼 스킨스
		
		PLAYMODE_NETWORK_POINT_MATCH,				// 네트워크 포인트볼 매치 플레이

		/// <summary>
		/// The explicit values skip past PLAYMODE_NETWORK_POINT_MATCH (20), so these two keep 50
		/// and 60 even if members are inserted above.
		/// </summary>
		PLAYMODE_P2P_NET_GAME = 50,					// 1:1대결

		PLAYMODE_QUAVEVEX = 60,						// 펀골프
	};

	public enum PLAYGAME_STATE
	{
		PGS_INITAPP,
		PGS_STANBY,
		PGS_PLAYING
	};

	public enum MISSION_KIND
	{
		MK_NULL,

		// 오늘의 연습
		MK_TODAY_PRACTICE,
		MK_TODAY_PRACTICE_DRIVER,
		MK_TODAY_PRACTICE_IRON,
		MK_TODAY_PRACTICE_SHORTGAME,
		MK_TODAY_PRACTICE_PUTTING,

		// 오늘의 미션
		MK_TODAY_MISSION,
		MK_TODAY_MISSION_TARGETGOLF,
		MK_TODAY_MISSION_BULLSEYE,
		MK_TODAY_MISSION_DART,

		// 챌린지 모드
		MK_CHALLENGE_MODE,
		/// <summary>
		/// Aliases of MK_NULL, all equal to 0.
		/// </summary>
		MK_NONE = MK_NULL, MK_TODAY_NONE = MK_NULL, MK_BASIC = MK_NULL,
	};

	// The QuaveVex main game type as QuaveVexInfo stores it (m_nCurPlayMainType, nMainGameType).
	public enum _GAME_TYPE_2
	{
		/// <summary>
		/// Values are taken from QUAVEVEX_MAIN_GAME_TYPE so the two enums convert by cast;
		/// GT2_SCORING_0 is an alias of the target game.
		/// </summary>
		GT2_TARGETGAME_0 = (int)QUAVEVEX_MAIN_GAME_TYPE.FMGT_TARGET_BATTLE,
		GT2_SCORING_0 = GT2_TARGETGAME_0,
		GT2_PUTTINGGAME_27 = (int)QUAVEVEX_MAIN_GAME_TYPE.FMGT_PUTTING,
		GT2_DARTZONE_101_28 = (int)QUAVEVEX_MAIN_GAME_TYPE.FMGT_GOLFDART,
		GT2_MAX,
		GT2_NONE = (int)QUAVEVEX_MAIN_GAME_TYPE.FMGT_NONE,
	};

	public enum LANGUAGE_TYPE
	{
		LT_KOREA,
		LT_ENGLISH,
		LT_CHINA,
		LT_JAPAN,
	}	

	public enum PLAYER_GRADE
	{
		PD_BEGINNER,
		PD_AMATEUR,
		PD_PRO,
		PD_TOURPRO,
		PD_MAX,
	}	

	public enum HOLEOUT_TYPE
	{
		HOT_NONE,
		HOT_DOUBLEPAR,
	};


	public enum HOLECOUNT_TYPE
	{
		HCT_18,
		HCT_9,
	}

	public enum GREEN_SPEED
	{
		GS_1,
		GS_2,
		GS_3,
		GS_4,
		GS_5,
		GS_6,
		/// <summary>
		/// Here PL_MAX is 6, the number of green speed steps.
		/// </summary>
		PL_MAX
	}

	public enum PUTTING_LEVEL
	{
		PL_1,
		PL_2,
		PL_3,
		PL_4,
		PL_5,
		PL_MAX
	}

	public enum GREEN_STRENGTH
	{
		GSTRENGTH_1,
		GSTRENGTH_2,
		GSTRENGTH_3,
	}

	public enum SEX_TYPE
	{
		/// <summary>
		/// Numbering starts at 1, so ST_FEMALE is 2 and 0 matches no member.
		/// </summary>
		ST_MALE = 1,
		ST_FEMALE,
	}

	public enum HAND_INDEX
	{
		HAND_RIGHT,
		HAND_LEFT,
		HAND_MAX,
		HAND_CNT = HAND_MAX,
	}

	public enum GREEN_HEIGHT_COLOR_TIME
	{
		GHCT_SHORTTIME,
		GHCT_CONTINUOUSLY,
	}

	//내부에서 보이지 않는변수
	public float BallMoveSpeed = 0.022222223f;

	//Ball SpeedRage 
	public float DriverBallSpeedRate = 1f;
	public float WoodIronBallSpeedRate = 1f;
	public float SandBallSpeedRate = 1f;
	public float PutterBallSpeedRate = 1.4f; 

	//Launch Angle Rage
	public float DriverLaunchAngleRate = 1f;
	public float WoodIronLaunchAngleRate = 1f;
	public float SandLaunchAngleRate = 1f;
	
	public float GreenGridSpeed = 1f;
	public float GreenBunkerDist = 50f;

	/// <summary>
	/// Both arrays get four zeroed slots in Init.
	/// </summary>
	public float[] SideAngleRate;
	public float[] BallSpeedRate;
	public float DecreaseFairway;
	public float DecreaseRough = 0.1f;
	public float DecreaseHeavyRough = 0.3f;
	public float DecreaseHeavyRough_TourPro = 0.3f;
	public float DecreaseHeavyRough_Pro = 0.2f;
	public float DecreaseHeavyRough_Amateur = 0.1f;
	public float DecreaseHeavyRough_Beginner = 0.1f;
	public float DecreaseGreenBunker = 0.3f;
	public float DecreaseFairwayBunker = 0.1f;

	public short MulliganCount = 3;

	/// <summary>
	/// After Init, this and the two tee box arrays below are indexed by _TerrainPosi.
	/// </summary>
	public float[] AngularDamping;

	//Tee box 마찰력.
	public float[] TeeBoxFriction;

	//Tee box 튕김.
	public float[] TeeBoxRestitution;

	public float ViewHolecupCameraSpeedRate = 0.5f;
	public float PuttingCameraViewSpeedRate = 0.2f;
	
	public void Init ()
	{

		SideAngleRate = new float[4];
		BallSpeedRate = new float[4];
		
		for (short i = 0; i < 4; i++)
		{
			SideAngleRate[i] = 0f;
			BallSpeedRate[i] = 0f;	
		}

		AngularDamping = new float[(int)_TerrainPosi.TP_MAX];
		TeeBoxFriction = new float[(int)_TerrainPosi.TP_MAX];
		TeeBoxRestitution = new float[(int)_TerrainPosi.TP_MAX];
		
		for (short i = 0; i < (int)_TerrainPosi.TP_MAX; i++)
		{
			AngularDamping[i] = 0f;
			TeeBoxFriction[i] = 0f;
			TeeBoxRestitution[i] = 0f;	
		}
	}

	/// <summary>
	/// Only rough, heavy rough and bunker give a nonzero value; any other terrain returns 0. Heavy
	/// rough uses the grade, which defaults to PD_PRO, and bunker uses the distance, e.g. 40 with
	/// GreenBunkerDist 50 gives DecreaseGreenBunker (0.3) and 60 gives DecreaseFairwayBunker (0.1).
	/// </summary>
	public float GetDecrease(_TerrainPosi ground, float fToHoleDist, PLAYER_GRADE oPlayerGrade = PLAYER_GRADE.PD_PRO)
	{
		float fResult = 0.0f;
		
		switch(ground)
		{
			case _TerrainPosi.TP_ROUGH:
				fResult = DecreaseRough;
				break;
			case _TerrainPosi.TP_HEAVYROUGH:
			switch (oPlayerGrade) 
			{
				case PLAYER_GRADE.PD_TOURPRO:
					fResult = DecreaseHeavyRough_TourPro;
					break;
				case PLAYER_GRADE.PD_PRO:
					fResult = DecreaseHeavyRough_Pro;
					break;
				case PLAYER_GRADE.PD_AMATEUR:
					fResult = DecreaseHeavyRough_Amateur;
					break;
				case PLAYER_GRADE.PD_BEGINNER:
					fResult = DecreaseHeavyRough_Beginner;
					break;
				// Reached only for grades outside the four named ones, such as PD_MAX.
				default:
					fResult = DecreaseHeavyRough;
					break;
				}
				break;
			case _TerrainPosi.TP_BUNKER:
				// The boundary is inclusive, so a bunker exactly GreenBunkerDist from the hole
				// counts as a green bunker.
				if (fToHoleDist <= GreenBunkerDist)
				{
					fResult = DecreaseGreenBunker;
				}
				else
				{
					fResult = DecreaseFairwayBunker;
				}
				break;
		}
		
		return fResult;
	}

	/// <summary>
	/// Tags are matched exactly and case-sensitively; "Holecup" maps to TP_HOLEIN and "Road" to
	/// TP_WAY. Any unmatched tag, including null, falls through to TP_TEEBOX, the same result as
	/// "Teebox".
	/// </summary>
	public _TerrainPosi GetGroundType(string tagName)
	{
		_TerrainPosi uiResult = _TerrainPosi.TP_TEEBOX;
		
		if (tagName == "Apron")
			uiResult = _TerrainPosi.TP_APRON;
		else if (tagName == "Bunker")
			uiResult = _TerrainPosi.TP_BUNKER;
		else if (tagName == "Fairway")
			uiResult = _TerrainPosi.TP_FAIRWAY;
		else if (tagName == "Green")
			uiResult = _TerrainPosi.TP_GREEN;
		else if (tagName == "HeavyRough")
			uiResult = _TerrainPosi.TP_HEAVYROUGH;
		else if (tagName == "Holecup")
			uiResult = _TerrainPosi.TP_HOLEIN;
		else if (tagName == "Road")
			uiResult = _TerrainPosi.TP_WAY;
		else if (tagName == "Rough")
			uiResult = _TerrainPosi.TP_ROUGH;
		else if (tagName == "Teebox")
			uiResult = _TerrainPosi.TP_TEEBOX;
		else if (tagName == "OB")
			uiResult = _TerrainPosi.TP_OB;
		else if (tagName == "WaterPlane")
			uiResult = _TerrainPosi.TP_WATER;
		
		return uiResult;
	}
		
}
