/*
 * Keeps per-player state for a golf round inside one MonoBehaviour. It holds a list of PLAYER_INFO
 * records (profile, live shot state, a pre-shot snapshot, statistics and trophy flags), the index
 * of the player now shooting, and a queue of player indices that decides who shoots next. Init
 * must run before any other member, because it creates both lists and looks up the GameProcess
 * component that every guard and game query goes through. A shot flows through Shot, CarryBall,
 * RunBall and StopBall. Holes change through SetCurrentPlayerHoleOut, EndHole and NextHole, and
 * Mulligan rolls the last shooter back to the snapshot taken in Shot.
 */
using UnityEngine;
using System.Collections.Generic;
using com.kleberswf.lib.core;

/// <summary>
/// Players are addressed by their byte position in m_vPlayersInfo. The Current* members act on
/// m_nCurShotPlayerIdx and the Player* members act on a given index. Both kinds refuse an index at
/// or past the count, or equal to NULL_PLAYER_INDEX, and then return a fixed default: 0, false, an
/// empty string, the white tee, the right hand, the amateur grade, TP_MAX or zero vectors.
/// </summary>
public class User : MonoBehaviour {
	/// <summary>
	/// Profile and option settings of one player. Init holds the defaults, and SetPlayerLogin lays
	/// the values passed to AddPlayer over them.
	/// </summary>
	public class PLAYER_BASE_INFO{
		public string strID;
		public string strPW;
		public string strName;
        public uint nPlayerGuid;
        public bool bLogin;
		public bool bGuest;
		public uint dwPoint;
		public GolfParameter._TEE_BOX_TYPE nTeeIdx;
		public GolfParameter.HAND_INDEX nHand;
		public GolfParameter.PLAYER_GRADE nPlayerLevel;
		public short nHandicap;
		public bool bShowGreenHeightColor;
		public bool bShowConcedeLine;
		public bool bUseClubDist;
		/// <summary>
		/// Fifteen distances, one per slot, filled by Init. Later writers in this class only
		/// overwrite existing slots by index and never add or remove any, so the code here keeps
		/// the count at 15.
		/// </summary>
		public List<float> fUseClubDist;
		/// <summary>
		/// Set by UseGameItemTicket and cleared only by Init.
		/// </summary>
		public bool bSuccessUseItemTicket;
		
		public PLAYER_BASE_INFO(){
			Init();
		}
		
		/// <summary>
		/// Restores every field to its starting value, including a fresh club-distance list, so a
		/// logged-out player carries nothing over. Guid 0, not logged in, guest and zero points are
		/// also the values SetPlayerLogin leaves untouched.
		/// </summary>
		public void Init(){
			strID = "none";
			strPW = string.Empty;
            nPlayerGuid = 0;
            bLogin = false;
            bGuest = true;
			dwPoint = 0;
			strName = string.Empty;
			nTeeIdx = GolfParameter._TEE_BOX_TYPE.TBT_WHITE;
			nHand = GolfParameter.HAND_INDEX.HAND_RIGHT;
			nPlayerLevel = GolfParameter.PLAYER_GRADE.PD_AMATEUR;
			nHandicap = 0;
			bShowGreenHeightColor = false;
			bShowConcedeLine = true;
			bUseClubDist = false;
			fUseClubDist = new List<float>();
			// Slot order here is the order that SetPlayerLogin and the SetPlayerUseClubDistList
			// methods write into: slot i of an input list replaces slot i here.
			fUseClubDist.Add(205.0f);
			fUseClubDist.Add(190.0f);
			fUseClubDist.Add(160.0f);
			fUseClubDist.Add(150.0f);
			fUseClubDist.Add(170.0f);
			fUseClubDist.Add(160.0f);
			fUseClubDist.Add(150.0f);
			fUseClubDist.Add(140.0f);
			fUseClubDist.Add(130.0f);
			fUseClubDist.Add(120.0f);
			fUseClubDist.Add(110.0f);
			fUseClubDist.Add(80.0f);
			fUseClubDist.Add(60.0f);
			fUseClubDist.Add(55.0f);
			fUseClubDist.Add(30.0f);
			bSuccessUseItemTicket = false;
		}

		/// <summary>
		/// Copies the profile fields. nPlayerGuid, bLogin, bGuest and dwPoint are not parameters,
		/// so they keep whatever Init last set.
		/// </summary>
		public void SetPlayerLogin(string id, string pw, string name, GolfParameter._TEE_BOX_TYPE tee, GolfParameter.HAND_INDEX hand, 
		                           GolfParameter.PLAYER_GRADE level, bool bGreenHeightColor, bool bConcedeLine, short handicap, bool useClubDist, List<float> clubDistList){
			strID = id;
			strPW = pw;
			strName = name;
			nTeeIdx = tee;
			nHand = hand;
			nPlayerLevel = level;
			bShowGreenHeightColor = bGreenHeightColor;
			bShowConcedeLine = bConcedeLine;
			nHandicap = handicap;
			bUseClubDist = useClubDist;
			// Distances are taken only when the feature is on and a non-empty list is given;
			// otherwise the defaults from Init stay. At most 15 entries are copied. With a
			// 10-entry list, slots 0 to 9 are replaced and slots 10 to 14 keep 110, 80, 60, 55 and
			// 30. Entries past the fifteenth are ignored.
			if(useClubDist == true && clubDistList != null && clubDistList.Count > 0){
				// A byte counter is enough because the length is capped at 15 just below.
				byte i, length = 15;
				if(clubDistList.Count < 15)
					length = (byte)clubDistList.Count;
				for(i=0; i<length; i++){
					fUseClubDist[i] = clubDistList[i];
				}
			}
		}
		
		/// <summary>
		/// Logout is a full reset through Init, giving the same state a newly built record has.
		/// </summary>
		public void SetPlayerLogout(){
			Init();
		}
		
		/// <summary>
		/// Only sets a flag. IsUseGameItemTicket reads it back and Init clears it.
		/// </summary>
		public void UseGameItemTicket(){
			bSuccessUseItemTicket = true;
		}
		
		public bool IsUseGameItemTicket(){
			return bSuccessUseItemTicket;
		}
	};
	
	/// <summary>
	/// Live state of one player on the current hole, plus the round's score card. User keeps two of
	/// these per player: the live one and a snapshot used to undo a shot.
	/// </summary>
	public class PLAYER_PLAY_INFO{
		public bool		bTeeShot;			// first shot (tee shot) ~ finish activate the ball
		public bool		bDrop;				// dropping
		public bool		bFirstOnGreen;		// in or else
		public bool		bOnGreen;			// on green
		public bool		bHoleOut;			// holeout
		public bool		bHoleOutConcede;	// lose the chance
		public bool		bShoting;			// currently shooting
		public bool		bPossibleMulligan;	// possible mulligan or not
		public bool		bMulligan;			// mulligan or not
		public bool		bPass;				// waiting or not
		public ushort	nShotCount;			// how many times do player shot?
		public ushort	nPuttingCount;		// how many times do player putting?
		public ushort	nUseTotalMulliganCount; // how many times do player use mulligan
		public short	nHoleOutResult;		// eagle, birdie, par, bufdie
		public string	strHoleOutResultText;	// eagle, birdie, par, bufdie
		public GolfParameter._TerrainPosi	nCurGround;		// current ball's place
		public GolfParameter._TerrainPosi   nOldGround;     // old ball's place
		public float	fOldToHoleDist;		// distanceto hole (old)
		public float	fToPoleDist;		// distanceto pole
		public float	fToPoleHeight;		// height of pole compare ball
		public float	fToHoleDist;		// distanceto hole
		public float	fToHoleHeight;		// height of hole compare ball
		public float	fCarryDist;			// carry distance
		public float	fRunDist;			// run distance
		public float	fTotDist;			// total distance
		public float	fShotDirTerrainAngle; //shot direction on terrain
		public float	fOffPinDist;		// off pin distance for landing
		public float	fLandingAngle;		// landing angle for landing
		public Vector3	vShotDir;			// shot direction
		public Vector3	vToPoleDir;			// directin to pole
		public Vector3	vToHoleDir;			// direction to hole
		public Vector3	vShotBallPosi;		// first ball's position (shot position)
		public Vector3	vBeforeBallPosi;	// before ball's position
		public Vector3	vCurBallPosi;		// curr ball's position
		public Vector3	vDropBallPosi;		// dropping ball's position
		public Matrix4x4 matBall;			// sand bunker game ball matrix
		public GolfClub._CLUB_KIND	nCurClubIdx;		// current user's holding club
		//////////////////////
		public Ball_Mana.SHOTINFO oShotInfo;
		public ScoreCard.GAME_SCORE_CARD oGameScoreCard;
		//////////////////////
		public bool	bStatisticsAddCnt;	// 통계에 샷을 추가 할꺼인지?
		
		/// <summary>
		/// Starts a player at the tee box with every counter and vector zeroed. bTeeShot,
		/// bFirstOnGreen and bOnGreen all start true.
		/// </summary>
		public PLAYER_PLAY_INFO(){
			bTeeShot = true;
			bDrop = false;
			bFirstOnGreen = true;
			bOnGreen = true;
			bHoleOut = false;
			bHoleOutConcede = false;
			bShoting = false;
			bPossibleMulligan = false;
			bMulligan = false;
			bPass = false;
			nShotCount = 0;
			nPuttingCount = 0;
			nUseTotalMulliganCount = 0;
			nHoleOutResult = 0;
			strHoleOutResultText = string.Empty;
			nOldGround = GolfParameter._TerrainPosi.TP_TEEBOX;
			nCurGround = GolfParameter._TerrainPosi.TP_TEEBOX;
			fOldToHoleDist = 0.0f;
			fToPoleDist = 0.0f;
			fToPoleHeight = 0.0f;
			fToHoleDist = 0.0f;
			fToHoleHeight = 0.0f;
			fCarryDist = 0.0f;
			fRunDist = 0.0f;
			fTotDist = 0.0f;
			fShotDirTerrainAngle = 0.0f;
			fOffPinDist = 0.0f;
			fLandingAngle = 0.0f;
			vShotDir = new Vector3();
			vToPoleDir = new Vector3();
			vToHoleDir = new Vector3();
			vShotBallPosi = new Vector3();
			vBeforeBallPosi = new Vector3();
			vCurBallPosi = new Vector3();
			vDropBallPosi = new Vector3();
			matBall = new Matrix4x4();
			nCurClubIdx = GolfClub._CLUB_KIND.WOOD1;
			oShotInfo = new Ball_Mana.SHOTINFO();
			oGameScoreCard = new ScoreCard.GAME_SCORE_CARD();
			bStatisticsAddCnt = false;
		}
		
		/// <summary>
		/// Resets per-hole state for the next hole. It differs from the constructor in three ways:
		/// bFirstOnGreen becomes false instead of true, nUseTotalMulliganCount keeps counting
		/// across holes, and the shot info and score card are kept.
		/// </summary>
		public void NextHole(){
			bTeeShot = true;
			bDrop = false;
			bFirstOnGreen = false;
			bOnGreen = true;
			bHoleOut = false;
			bHoleOutConcede = false;
			bShoting = false;
			bPossibleMulligan = false;
			bMulligan = false;
			bPass = false;
			nShotCount = 0;
			nPuttingCount = 0;
			nHoleOutResult = 0;
			strHoleOutResultText = string.Empty;
			nOldGround = GolfParameter._TerrainPosi.TP_TEEBOX;
			nCurGround = GolfParameter._TerrainPosi.TP_TEEBOX;
			fOldToHoleDist = 0.0f;
			fToPoleDist = 0.0f;
			fToPoleHeight = 0.0f;
			fToHoleDist = 0.0f;
			fToHoleHeight = 0.0f;
			fCarryDist = 0.0f;
			fRunDist = 0.0f;
			fTotDist = 0.0f;
			fShotDirTerrainAngle = 0.0f;
			fOffPinDist = 0.0f;
			fLandingAngle = 0.0f;
			vShotDir = Vector3.zero;
			vToPoleDir = Vector3.zero;
			vToHoleDir = Vector3.zero;
			vShotBallPosi = Vector3.zero;
			vBeforeBallPosi = Vector3.zero;
			vCurBallPosi = Vector3.zero;
			vDropBallPosi = Vector3.zero;
			matBall = Matrix4x4.zero;
			nCurClubIdx = GolfClub._CLUB_KIND.WOOD1;
			bStatisticsAddCnt = false;
		}
		/// <summary>
		/// Writes this hole's result into the score card. hole is a 1-based hole number and is
		/// turned into a slot index first; a 0 would wrap to 255 in byte arithmetic.
		/// </summary>
		public void EndHole(byte hole, byte basePar, ScoreCard comScoreCard){
			hole--;
			oGameScoreCard.vScore[hole].nShotCount = nShotCount;
			short shotCount, par;
			shotCount = (short)nShotCount;
			par = (short)basePar;
			// The result is strokes minus par. For example, 5 strokes on a par 4 gives +1, and 3
			// strokes on a par 4 gives -1.
			nHoleOutResult = (short)(shotCount-par);
			oGameScoreCard.vScore[hole].nResult = (short)nHoleOutResult;
			// GetResultTextIndex takes the 1-based hole number again, hence hole+1.
			oGameScoreCard.vScore[hole].nResultText = comScoreCard.GetResultTextIndex((byte)(hole+1), (short)nHoleOutResult);
			// bFinishGame copies bHoleOut. When called from SetCurrentPlayerHoleOut, that flag has
			// already been set to true.
			oGameScoreCard.vScore[hole].bMulligan = bMulligan;
			oGameScoreCard.vScore[hole].bFinishGame = bHoleOut;
			
			// Slot 20 of vScore serves as the round total. Every call adds this hole's strokes and
			// result to it, so calling EndHole twice for one hole counts that hole twice.
			oGameScoreCard.vScore[20].nShotCount += nShotCount;
			oGameScoreCard.vScore[20].nResult += nHoleOutResult;
		}
	};
	
	/// <summary>
	/// Distance figures for one club group: shot count, average, maximum, minimum and side angles.
	/// This class only creates them zeroed, with bFirstMin set.
	/// </summary>
	public class PLAYER_STATISTICS_DISTANCE_INFO{
		public uint	nShotCnt;
		public bool bFirstMin;
		public float fAvg;
		public float fMax;
		public float fMin;
		public float fLeftSideAvgAngle;
		public float fRightSideAvgAngle;
		
		public PLAYER_STATISTICS_DISTANCE_INFO(){
			nShotCnt = 0;
			bFirstMin = true;
			fAvg = 0.0f;
			fMax = 0.0f;
			fMin = 0.0f;
			fLeftSideAvgAngle = 0.0f;
			fRightSideAvgAngle = 0.0f;
		}
	};
	
	/// <summary>
	/// Round statistics for one player: four distance groups, fairway and green-hit counts and
	/// rates by par, and putting figures. The constructor zeroes the numbers; m_oStartTime and
	/// m_oEndTime are reference fields that are not assigned, so they stay null.
	/// </summary>
	public class PLAYER_STATISTICS_INFO{
		public Time m_oStartTime;
		public Time m_oEndTime;
		public PLAYER_STATISTICS_DISTANCE_INFO oDriver;
		public PLAYER_STATISTICS_DISTANCE_INFO oWoodIron;
		public PLAYER_STATISTICS_DISTANCE_INFO oAproach;
		public PLAYER_STATISTICS_DISTANCE_INFO oBunker;
		public int nFirstShotCnt;
		public int nFirstShotInFairCnt;
		public float fInFairRate;
		public uint nOBCnt;
		
		public int nPar3OnGreenShotCnt;
		public int nPar4OnGreenShotCnt;
		public int nPar5OnGreenShotCnt;
		public int nTotOnGreenShotCnt;
		
		public int nPar3OnGreenCnt;
		public int nPar4OnGreenCnt;
		public int nPar5OnGreenCnt;
		public int nTotOnGreenCnt;
		public float fPar3OnGreenRate;
		public float fPar4OnGreenRate;
		public float fPar5OnGreenRate;
		public float fAvgOnGreenRate;
		
		public int nPuttingPlayHoleCnt;
		public float fAvgInHoleRate;
		
		public PLAYER_STATISTICS_INFO(){
			oDriver = new PLAYER_STATISTICS_DISTANCE_INFO();
			oWoodIron = new PLAYER_STATISTICS_DISTANCE_INFO();
			oAproach = new PLAYER_STATISTICS_DISTANCE_INFO();
			oBunker = new PLAYER_STATISTICS_DISTANCE_INFO();
			nFirstShotCnt = 0;
			nFirstShotInFairCnt = 0;
			fInFairRate = 0.0f;
			nOBCnt = 0;
			nPar3OnGreenShotCnt = 0;
			nPar4OnGreenShotCnt = 0;
			nPar5OnGreenShotCnt = 0;
			nTotOnGreenShotCnt = 0;
			nPar3OnGreenCnt = 0;
			nPar4OnGreenCnt = 0;
			nPar5OnGreenCnt = 0;
			nTotOnGreenCnt = 0;
			fPar3OnGreenRate = 0.0f;
			fPar4OnGreenRate = 0.0f;
			fPar5OnGreenRate = 0.0f;
			fAvgOnGreenRate = 0.0f;
			nPuttingPlayHoleCnt = 0;
			fAvgInHoleRate = 0.0f;
		}
	}

	/// <summary>
	/// Pair of hole and shot indices, zero on creation.
	/// </summary>
	public class PLAYER_CHAMPION_UPLOAD_MOVIE{
		public uint nHoleIdx;
		public uint nShotIdx; 
		public PLAYER_CHAMPION_UPLOAD_MOVIE(){
			nHoleIdx = 0;
			nShotIdx = 0;
		}
	}
	
	/// <summary>
	/// Everything kept for one player: profile, live play state, the pre-shot snapshot, statistics
	/// and 40 trophy flags.
	/// </summary>
	public class PLAYER_INFO{
		public PLAYER_BASE_INFO oBaseInfo;
		public PLAYER_PLAY_INFO oPlayInfo;
		public PLAYER_PLAY_INFO oBeforePlayInfo;
		public PLAYER_STATISTICS_INFO oStatisticsInfo;
		public List<bool> listTrophyAward;
		
		public PLAYER_INFO(){
			oBaseInfo = new PLAYER_BASE_INFO();
			oPlayInfo = new PLAYER_PLAY_INFO();
			oBeforePlayInfo = new PLAYER_PLAY_INFO();
			oStatisticsInfo = new PLAYER_STATISTICS_INFO();
			listTrophyAward = new List<bool>();
			// Forty flags, all false. CheckTrophy uses slots 11, 12 and 13 to award each streak
			// trophy at most once.
			for( short i = 0; i < 40; i++ ) {
				listTrophyAward.Add(false);
			}
		}
		
		/// <summary>
		/// Despite its name, this copies field by field from srcPlayInfo into destPlayInfo; nothing
		/// is compared. Saving a snapshot passes (oBeforePlayInfo, oPlayInfo), and restoring passes
		/// them the other way round. oShotInfo, oGameScoreCard and bStatisticsAddCnt are not
		/// copied. strHoleOutResultText ends up as the same string reference in both.
		/// </summary>
		public void CompareData(PLAYER_PLAY_INFO destPlayInfo, PLAYER_PLAY_INFO srcPlayInfo){
			destPlayInfo.bTeeShot = srcPlayInfo.bTeeShot;
			destPlayInfo.bDrop = srcPlayInfo.bDrop;
			destPlayInfo.bFirstOnGreen = srcPlayInfo.bFirstOnGreen;
			destPlayInfo.bOnGreen = srcPlayInfo.bOnGreen;
			destPlayInfo.bHoleOut = srcPlayInfo.bHoleOut;
			destPlayInfo.bHoleOutConcede = srcPlayInfo.bHoleOutConcede;
			destPlayInfo.bPossibleMulligan = srcPlayInfo.bPossibleMulligan;
			destPlayInfo.bShoting = srcPlayInfo.bShoting;
			destPlayInfo.bMulligan = srcPlayInfo.bMulligan;
			destPlayInfo.bPass = srcPlayInfo.bPass;
			destPlayInfo.nShotCount = srcPlayInfo.nShotCount;
			destPlayInfo.nPuttingCount = srcPlayInfo.nPuttingCount;
			destPlayInfo.nUseTotalMulliganCount = srcPlayInfo.nUseTotalMulliganCount;
			destPlayInfo.nHoleOutResult = srcPlayInfo.nHoleOutResult;
			destPlayInfo.strHoleOutResultText = srcPlayInfo.strHoleOutResultText;
			destPlayInfo.nCurGround = srcPlayInfo.nCurGround;
			destPlayInfo.nOldGround = srcPlayInfo.nOldGround;
			destPlayInfo.fOldToHoleDist = srcPlayInfo.fOldToHoleDist;
			destPlayInfo.fToPoleDist = srcPlayInfo.fToPoleDist;
			destPlayInfo.fToPoleHeight = srcPlayInfo.fToPoleHeight;
			destPlayInfo.fToHoleDist = srcPlayInfo.fToHoleDist;
			destPlayInfo.fToHoleHeight = srcPlayInfo.fToHoleHeight;
			destPlayInfo.fCarryDist = srcPlayInfo.fCarryDist;
			destPlayInfo.fRunDist = srcPlayInfo.fRunDist;
			destPlayInfo.fTotDist = srcPlayInfo.fTotDist;
			destPlayInfo.fShotDirTerrainAngle = srcPlayInfo.fShotDirTerrainAngle;
			destPlayInfo.fOffPinDist = srcPlayInfo.fOffPinDist;
			destPlayInfo.fLandingAngle = srcPlayInfo.fLandingAngle;
			// Vector3 and Matrix4x4 are structs, so these assignments give the destination its own
			// values rather than shared objects.
			destPlayInfo.vShotDir = srcPlayInfo.vShotDir;
			destPlayInfo.vToPoleDir = srcPlayInfo.vToPoleDir;
			destPlayInfo.vToHoleDir = srcPlayInfo.vToHoleDir;
			destPlayInfo.vShotBallPosi = srcPlayInfo.vShotBallPosi;
			destPlayInfo.vBeforeBallPosi = srcPlayInfo.vBeforeBallPosi;
			destPlayInfo.vCurBallPosi = srcPlayInfo.vCurBallPosi;
			destPlayInfo.vDropBallPosi = srcPlayInfo.vDropBallPosi;
			destPlayInfo.matBall = srcPlayInfo.matBall;
			destPlayInfo.nCurClubIdx = srcPlayInfo.nCurClubIdx;
		}
	};
	
	[HideInInspector]
	private GameProcess m_comGameProc = null;
	
	/// <summary>
	/// Players in join order. A player's position here is the byte index every other member uses,
	/// and DelPlayer shifts later players down by one.
	/// </summary>
	private List<PLAYER_INFO> m_vPlayersInfo;
	/// <summary>
	/// Queue of player indices in the order they are to shoot. InitTShotHonor fills it for the tee
	/// shot, PushShotHonor inserts by distance to the hole, PushFirstShotHonor forces a player to
	/// the front, and PopShotHonor takes the next player out.
	/// </summary>
	private List<byte> m_vShotHonor;
	
	/// <summary>
	/// Set by SetCurrentPlayerShoting and read by Mulligan to know whose shot to undo.
	/// NULL_PLAYER_INDEX here makes Mulligan refuse.
	/// </summary>
	private byte m_nOldShotPlayerIndex;		// plaera before current shot index
	private byte m_nCurShotPlayerIdx;		// current shot player index
	
	public User(){
	}
	
	/// <summary>
	/// Must run before anything else, because the player list and queue are null until here. It
	/// looks up the object named GameProcess, so that object has to exist in the scene.
	/// </summary>
	public void Init(){
		m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();
		m_vPlayersInfo = new List<PLAYER_INFO>();
		m_vShotHonor = new List<byte>();
		// Starting with NULL_PLAYER_INDEX makes every Current* method return its default until
		// NextPlayer or SetCurrentPlayerIndex picks a player.
		m_nCurShotPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX;
	}
	
	/// <summary>
	/// Appends a player built from defaults plus the given profile; the new player's index is the
	/// count before the call. The player is not in the shot queue until NextHole rebuilds it or a
	/// push adds them.
	/// </summary>
	public void AddPlayer(string id, string pw, string name, GolfParameter._TEE_BOX_TYPE tee, GolfParameter.HAND_INDEX hand, GolfParameter.PLAYER_GRADE level, 
	                      bool bGreenHeightColor, bool bConcedeLine, short handicap, bool useClubDist, List<float> clubDistList){
		PLAYER_INFO userInfo = new PLAYER_INFO();
		userInfo.oBaseInfo.SetPlayerLogin(id, pw, name, tee, hand, level, bGreenHeightColor, bConcedeLine, handicap, useClubDist, clubDistList);
		m_vPlayersInfo.Add(userInfo);
	}
	
	/// <summary>
	/// Removing a player shifts later indices down by one, and queue entries above idx are shifted
	/// down with them.
	/// </summary>
	public bool DelPlayer(byte idx){
		// Returns false for an index past the end and changes nothing. m_nCurShotPlayerIdx and
		// m_nOldShotPlayerIndex are left as they are, even when they pointed at or past the
		// removed player.
		if(idx >= m_vPlayersInfo.Count)
			return false;
		m_vPlayersInfo.RemoveAt(idx);
		
		// Traced for queue [3,1,2] with idx 1: 3 becomes 2, the 1 is removed and the counter steps
		// back, then the old 2 becomes 1, giving [2,1]. Stepping back from 0 wraps the byte to
		// 255, and the loop's increment brings it back to 0. The element that slid into place is
		// therefore still checked.
		for(byte i=0; i<m_vShotHonor.Count; i++){
			if(m_vShotHonor[i] == idx){
				m_vShotHonor.RemoveAt(i);
				i--;
			}
			else if(m_vShotHonor[i] > idx){
				m_vShotHonor[i] = (byte)(m_vShotHonor[i] - 1);
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Puts the player into the queue at their distance rank, if not already there, and marks them
	/// as passing. PopShotHonor then skips them while any non-passing player is queued.
	/// </summary>
	public void PlayerPass(int nPlayerIdx){
		if(nPlayerIdx < 0 || nPlayerIdx >= m_vPlayersInfo.Count)
			return;
		PushShotHonor((byte)nPlayerIdx);
		m_vPlayersInfo[nPlayerIdx].oPlayInfo.bPass = true;
	}
	
	/// <summary>
	/// Clears the pass mark only; the queue entry stays where it is.
	/// </summary>
	public void PlayerUnpass(int nPlayerIdx){
		if(nPlayerIdx < 0 || nPlayerIdx >= m_vPlayersInfo.Count)
			return;
		m_vPlayersInfo[nPlayerIdx].oPlayInfo.bPass = false;
	}
	
	public bool IsPlayerPass(int nPlayerIdx){
		if(nPlayerIdx < 0 || nPlayerIdx >= m_vPlayersInfo.Count)
			return false;
		return m_vPlayersInfo[nPlayerIdx].oPlayInfo.bPass;
	}
	
	/// <summary>
	/// The cast to byte matches the byte indices used throughout; a count above 255 would wrap.
	/// </summary>
	public byte GetPlayerCount(){
		return (byte)m_vPlayersInfo.Count;
	}
	
	/// <summary>
	/// Empties both lists but keeps the current and last-shot indices. The list objects themselves
	/// stay usable for AddPlayer.
	/// </summary>
	public void DestroyMemory(){
		m_vPlayersInfo.Clear();
		m_vShotHonor.Clear();
	}
	
	/// <summary>
	/// Sends every player's data to the ready UI: name, distance to the hole, round result total
	/// from score slot 20, shot count, hole-out flag and mulligan flag, together with the current
	/// player index.
	/// </summary>
	public void RefreshPlayerInfoToUI(){
		byte opi, count = (byte)m_vPlayersInfo.Count;
		for(opi=0; opi<count; opi++){
			ushort curHoleShotCnt = m_vPlayersInfo[opi].oPlayInfo.nShotCount;
			// The current player's count is shown one higher, so the number is the stroke about to
			// be played. With 2 strokes taken, 3 is shown.
			if(opi == m_nCurShotPlayerIdx){
				curHoleShotCnt++;
			}
			
			m_comGameProc.GetComPointer().GetGame_ReadyUI_Pointer().SetPlayerInfo(m_nCurShotPlayerIdx, 
			                                                                      opi, 
			                                                                      m_vPlayersInfo[opi].oBaseInfo.strName, 
			                                                                      m_vPlayersInfo[opi].oPlayInfo.fToHoleDist, 
			                                                                      m_vPlayersInfo[opi].oPlayInfo.oGameScoreCard.vScore[20].nResult, 
			                                                                      curHoleShotCnt, 
			                                                                      m_vPlayersInfo[opi].oPlayInfo.bHoleOut,
			                                                                      m_vPlayersInfo[opi].oPlayInfo.bMulligan);
		}
	}
	
	/// <summary>
	/// The ref receives the stored object itself, not a copy, so the caller's changes land in this
	/// player's data. On a bad index, false is returned and the ref is left as passed.
	/// </summary>
	public bool GetPlayerInfo(byte idx, ref PLAYER_BASE_INFO oBaseInfo){
		if(idx >= m_vPlayersInfo.Count)
			return false;
		oBaseInfo = m_vPlayersInfo[idx].oBaseInfo;
		return true;
	}
	
	/// <summary>
	/// Hands out the live play record by reference, as GetPlayerInfo does.
	/// </summary>
	public bool GetPlayerPlayInfo(byte idx, ref PLAYER_PLAY_INFO oPlayInfo){
		if(idx >= m_vPlayersInfo.Count)
			return false;
		oPlayInfo = m_vPlayersInfo[idx].oPlayInfo;
		return true;
	}

	/// <summary>
	/// Hands out the live statistics record by reference, as GetPlayerInfo does.
	/// </summary>
	public bool GetPlayerStatisticsInfo(byte idx, ref PLAYER_STATISTICS_INFO oStatisticsInfo){
		if(idx >= m_vPlayersInfo.Count)
			return false;
		oStatisticsInfo = m_vPlayersInfo[idx].oStatisticsInfo;
		return true;
	}

    public uint GetCurrentPlayerGuid()
    {
        // Within this class, nPlayerGuid, bLogin, bGuest and dwPoint are written only by Init.
        // These getters therefore return 0, false, true and 0 unless a caller changes the record
        // handed out by GetPlayerInfo. The int casts only widen both sides; the check matches the
        // getters further down that compare bytes directly.
        if (m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || (int)m_nCurShotPlayerIdx == (int)m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
            return 0;
        return m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.nPlayerGuid;
    }

    public uint GetPlayerGuid(byte playerIdx)
    {
        if (playerIdx >= m_vPlayersInfo.Count || (int)playerIdx == (int)m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
            return 0;
        return m_vPlayersInfo[playerIdx].oBaseInfo.nPlayerGuid;
    }

    public bool GetCurrentPlayerLogin()
    {
        if (m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || (int)m_nCurShotPlayerIdx == (int)m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
            return false;
        return m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.bLogin;
    }

    public bool GetPlayerLogin(byte playerIdx)
    {
        if (playerIdx >= m_vPlayersInfo.Count || (int)playerIdx == (int)m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
            return false;
        return m_vPlayersInfo[playerIdx].oBaseInfo.bLogin;
    }

    public bool GetCurrentPlayerGuest() {
        if (m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || (int)m_nCurShotPlayerIdx == (int)m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
            return false;
        return m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.bGuest;
    }

    public bool GetPlayerGuest(byte playerIdx)
    {
        if (playerIdx >= m_vPlayersInfo.Count || (int)playerIdx == (int)m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
            return false;
        return m_vPlayersInfo[playerIdx].oBaseInfo.bGuest;
    }

    public uint GetCurrentPlayerPoint() {
        if (m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || (int)m_nCurShotPlayerIdx == (int)m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
            return 0;
        return m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.dwPoint;
    }

    public uint GetPlayerPoint(byte playerIdx)
    {
        if (playerIdx >= m_vPlayersInfo.Count || (int)playerIdx == (int)m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
            return 0;
        return m_vPlayersInfo[playerIdx].oBaseInfo.dwPoint;
    }

	public string GetCurrentPlayerNickName(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return string.Empty;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.strName;
	}
	
	public string GetPlayerNickName(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return string.Empty;
		return m_vPlayersInfo[playerIdx].oBaseInfo.strName;
	}
	
	/// <summary>
	/// A tee change takes effect for ball placement and shot order at the next NextHole. That is
	/// where InitPlayerBallPosiToTeePosi and InitTShotHonor read nTeeIdx.
	/// </summary>
	public void SetCurrentPlayerTeeBox(GolfParameter._TEE_BOX_TYPE tee){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.nTeeIdx = tee;
	}
	
	public void SetPlayerTeeBox(byte playerIdx, GolfParameter._TEE_BOX_TYPE tee){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[playerIdx].oBaseInfo.nTeeIdx = tee;
	}
	
	/// <summary>
	/// The white tee, right hand and amateur grade returned on a bad index are the same values Init
	/// uses as defaults.
	/// </summary>
	public GolfParameter._TEE_BOX_TYPE GetCurrentPlayerTeeBox(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return GolfParameter._TEE_BOX_TYPE.TBT_WHITE;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.nTeeIdx;
	}
	
	public GolfParameter._TEE_BOX_TYPE GetPlayerTeeBox(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return GolfParameter._TEE_BOX_TYPE.TBT_WHITE;
		return m_vPlayersInfo[playerIdx].oBaseInfo.nTeeIdx;
	}
	
	public void SetCurrentPlayerHand(GolfParameter.HAND_INDEX hand){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.nHand = hand;
	}
	
	public void SetPlayerHand(byte playerIdx, GolfParameter.HAND_INDEX hand){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[playerIdx].oBaseInfo.nHand = hand;
	}
	
	public GolfParameter.HAND_INDEX GetCurrentPlayerHand(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return GolfParameter.HAND_INDEX.HAND_RIGHT;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.nHand;
	}
	
	public GolfParameter.HAND_INDEX GetPlayerHand(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return GolfParameter.HAND_INDEX.HAND_RIGHT;
		return m_vPlayersInfo[playerIdx].oBaseInfo.nHand;
	}
	
	/// <summary>
	/// This overload of SetCurrentPlayerHand takes a grade and writes nPlayerLevel, not nHand.
	/// Overload resolution picks it by argument type.
	/// </summary>
	public void SetCurrentPlayerHand(GolfParameter.PLAYER_GRADE level){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.nPlayerLevel = level;
	}
	
	public void SetPlayerLevel(byte playerIdx, GolfParameter.PLAYER_GRADE level){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[playerIdx].oBaseInfo.nPlayerLevel = level;
	}
	
	public GolfParameter.PLAYER_GRADE GetCurrentPlayerLevel(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return GolfParameter.PLAYER_GRADE.PD_AMATEUR;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.nPlayerLevel;
	}
	
	public GolfParameter.PLAYER_GRADE GetPlayerLevel(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return GolfParameter.PLAYER_GRADE.PD_AMATEUR;
		return m_vPlayersInfo[playerIdx].oBaseInfo.nPlayerLevel;
	}
	
	public void SetCurrentPlayerShowGreenHeightColor(bool showGreenHeightColor){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.bShowGreenHeightColor = showGreenHeightColor;
	}
	
	public void SetPlayerShowGreenHeightColor(byte playerIdx, bool showGreenHeightColor){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[playerIdx].oBaseInfo.bShowGreenHeightColor = showGreenHeightColor;
	}
	
	public bool GetCurrentPlayerShowGreenHeightColor(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.bShowGreenHeightColor;
	}
	
	public bool GetPlayerShowGreenHeightColor(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[playerIdx].oBaseInfo.bShowGreenHeightColor;
	}
	
	public void SetCurrentPlayerShowConcedeLine(bool showConcedeLine){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.bShowConcedeLine = showConcedeLine;
	}
	
	public void SetPlayerShowConcedeLine(byte playerIdx, bool showConcedeLine){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[playerIdx].oBaseInfo.bShowConcedeLine = showConcedeLine;
	}
	
	public bool GetCurrentPlayerShowConcedeLine(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.bShowConcedeLine;
	}
	
	public bool GetPlayerShowConcedeLine(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[playerIdx].oBaseInfo.bShowConcedeLine;
	}
	
	/// <summary>
	/// Turning the feature on or off does not touch the stored distances.
	/// </summary>
	public void SetCurrentPlayerUseClubDist(bool useClubDist){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.bUseClubDist = useClubDist;
	}
	
	public void SetPlayerUseClubDist(byte playerIdx, bool useClubDist){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[playerIdx].oBaseInfo.bUseClubDist = useClubDist;
	}
	
	public bool IsCurrentPlayerUseClubDist(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.bUseClubDist;
	}
	
	public bool IsPlayerUseClubDist(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[playerIdx].oBaseInfo.bUseClubDist;
	}
	
	/// <summary>
	/// Overwrites up to the first 15 slots of the current player's list by index, as SetPlayerLogin
	/// does, but without checking bUseClubDist. A shorter input leaves the remaining slots as they
	/// were.
	/// </summary>
	public void SetCurrentPlayerUseClubDistList(List<float> useClueDistList){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		byte i, length = 15;
		if(useClueDistList.Count < 15)
			length = (byte)useClueDistList.Count;
		for(i=0; i<length; i++){
			m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.fUseClubDist[i] = useClueDistList[i];
		}
	}
	
	public void SetPlayerUseClubDistList(byte playerIdx, List<float> useClueDistList){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		byte i, length = 15;
		if(useClueDistList.Count < 15)
			length = (byte)useClueDistList.Count;
		for(i=0; i<length; i++){
			m_vPlayersInfo[playerIdx].oBaseInfo.fUseClubDist[i] = useClueDistList[i];
		}
	}
	
	/// <summary>
	/// The ref receives the player's live list, so edits by the caller change the stored distances.
	/// With no valid current player, the ref is not touched.
	/// </summary>
	public void GetCurrentPlayerUseClubDistList(ref List<float> useClueDistList){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		useClueDistList = m_vPlayersInfo[m_nCurShotPlayerIdx].oBaseInfo.fUseClubDist;
	}
	
	/// <summary>
	/// Hands out the player's own list by ref, as GetCurrentPlayerUseClubDistList does.
	/// </summary>
	public void GetPlayerUseClubDistList(byte playerIdx, ref List<float> useClueDistList){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		useClueDistList = m_vPlayersInfo[playerIdx].oBaseInfo.fUseClubDist;
	}
	
	public void SetCurrentPlayerTShot(bool tshot){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bTeeShot = tshot;
	}
	
	public bool IsCurrentPlayerTShot(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bTeeShot;
	}
	
	public void SetCurrentPlayerDrop(bool drop){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bDrop = drop;
	}
	
	public bool IsCurrentPlayerDrop(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bDrop;
	}
	
	public void SetCurrentPlayerFirstOnGreen(bool firstOnGreen){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bFirstOnGreen = firstOnGreen;
	}
	
	public bool IsCurrentPlayerFirstOnGreen(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bFirstOnGreen;
	}
	
	public void SetCurrentPlayerOnGreen(bool ongreen){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bOnGreen = ongreen;
	}
	
	public bool IsCurrentPlayerOnGreen(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bOnGreen;
	}
	
	/// <summary>
	/// Setting true finalises the hole. It reads the current hole and its par, and records strokes,
	/// result, mulligan and hole-out flags into the score card through EndHole. It also ends the
	/// chance of a mulligan. Each true call adds to the round totals again, so it belongs once per
	/// player per hole. Setting false only clears the flag.
	/// </summary>
	public void SetCurrentPlayerHoleOut(bool holeOut){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		// The flag is stored before EndHole is called, so the score card's bFinishGame records
		// true.
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bHoleOut = holeOut;
		if(holeOut == true){
			byte nowHole = m_comGameProc.GetComPointer().GetCCManager_Pointer().GetCurHole();
			byte par = m_comGameProc.GetComPointer().GetScoreCard_Pointer().GetBasePar(nowHole);
			m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.EndHole(nowHole, par, m_comGameProc.GetComPointer().GetScoreCard_Pointer());
			m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bPossibleMulligan = false;
		}
	}
	
	public bool IsCurrentPlayerHoleOut(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bHoleOut;
	}
	
	public bool IsPlayerHoleOut(int playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[playerIdx].oPlayInfo.bHoleOut;
	}
	
	public void SetCurrentPlayerConcedeHoleOut(bool concedeHoleOut){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bHoleOutConcede = concedeHoleOut;
	}
	
	public bool IsCurrentPlayerConcedeHoleOut(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bHoleOutConcede;
	}
	
	/// <summary>
	/// Besides setting the flag, this records the current player as the last shooter, which
	/// Mulligan relies on. Both Shot and StopBall pass through here, so the value is refreshed at
	/// the start and the end of a shot.
	/// </summary>
	public void SetCurrentPlayerShoting(bool shoting){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bShoting = shoting;
		m_nOldShotPlayerIndex = m_nCurShotPlayerIdx;
	}
	
	public bool IsCurrentPlayerShoting(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bShoting;
	}
	
	/// <summary>
	/// Copies the live state into the snapshot. Shot calls this before changing anything, so the
	/// snapshot holds the pre-shot state.
	/// </summary>
	public void SaveCurrentPlayerBeforePlayInfo(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].CompareData(m_vPlayersInfo[m_nCurShotPlayerIdx].oBeforePlayInfo, m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo);
	}
	
	public void SavePlayerBeforePlayInfo(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[playerIdx].CompareData(m_vPlayersInfo[playerIdx].oBeforePlayInfo, m_vPlayersInfo[playerIdx].oPlayInfo);
	}
	
	/// <summary>
	/// Copies the snapshot back over the live state. This undoes every field CompareData covers
	/// since the last save.
	/// </summary>
	public void RecoveryPlayerBeforePlayInfo(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[playerIdx].CompareData(m_vPlayersInfo[playerIdx].oPlayInfo, m_vPlayersInfo[playerIdx].oBeforePlayInfo);
	}
	
	public void SetCurrentPlayerPossibleMulligan(bool possible){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bPossibleMulligan = possible;
	}
	
	public void SetPlayerPossibleMulligan(byte playerIdx, bool possible){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[playerIdx].oPlayInfo.bPossibleMulligan = possible;
	}
	
	public bool IsCurrentPlayerPossibleMulligan(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bPossibleMulligan;
	}
	
	public bool IsPlayerPossibleMulligan(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[playerIdx].oPlayInfo.bPossibleMulligan;
	}
	
	public void SetCurrentPlayerMulligan(bool mulligan){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bMulligan = mulligan;
	}
	
	public bool IsCurrentPlayerMulligan(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bMulligan;
	}
	
	/// <summary>
	/// Adds strokes, 1 by default. When the course's auto hole-out setting is double par, the count
	/// is clamped to twice the hole's par. On a par 4 with 7 strokes, adding 2 gives 9, which is
	/// cut to 8.
	/// </summary>
	public void AddCurrentPlayerShotCount(byte count=1){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nShotCount += count;
		// The setting is read straight from the course manager's environment field here, while
		// SetCurrentPlayerShotCount reads it through CCEnv_GetAutoHoleOut.
		GolfParameter.HOLEOUT_TYPE autoHoleOut = m_comGameProc.GetComPointer().GetCCManager_Pointer().m_oCCInfo.oCCEnv.nAutoHoleOut;
		if(autoHoleOut == GolfParameter.HOLEOUT_TYPE.HOT_DOUBLEPAR){
			byte nowHole = m_comGameProc.GetComPointer().GetCCManager_Pointer().GetCurHole();
			byte par = m_comGameProc.GetComPointer().GetScoreCard_Pointer().GetBasePar(nowHole);
			if(m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nShotCount > (par*2)){
				m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nShotCount = (ushort)(par*2);
			}
		}
	}
	
	/// <summary>
	/// Sets the stroke count outright, with the same double-par clamp as AddCurrentPlayerShotCount.
	/// A value of 12 on a par 5 becomes 10.
	/// </summary>
	public void SetCurrentPlayerShotCount(ushort nShotCount){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nShotCount = nShotCount;
		GolfParameter.HOLEOUT_TYPE autoHoleOut = m_comGameProc.GetComPointer().GetCCManager_Pointer().CCEnv_GetAutoHoleOut();
		if(autoHoleOut == GolfParameter.HOLEOUT_TYPE.HOT_DOUBLEPAR){
			byte nowHole = m_comGameProc.GetComPointer().GetCCManager_Pointer().GetCurHole();
			byte par = m_comGameProc.GetComPointer().GetScoreCard_Pointer().GetBasePar(nowHole);
			if(m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nShotCount > (par*2)){
				m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nShotCount = (ushort)(par*2);
			}
		}
	}
	
	public ushort GetCurrentPlayerShotCount(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nShotCount;
	}
	
	/// <summary>
	/// Despite "Current" in its name, this overload writes the given player's count and applies no
	/// double-par clamp.
	/// </summary>
	public void SetCurrentPlayerShotCount(byte playerIdx, ushort nShotCount){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[playerIdx].oPlayInfo.nShotCount = nShotCount;
	}
	
	public ushort GetPlayerShotCount(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0;
		return m_vPlayersInfo[playerIdx].oPlayInfo.nShotCount;
	}
	
	/// <summary>
	/// Rises by one per call with no cap; NextHole resets it.
	/// </summary>
	public void AddCurrentPlayerPuttingCount(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nPuttingCount++;
	}
	
	public ushort GetCurrentPlayerPuttingCount(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nPuttingCount;
	}
	
	public ushort GetPlayerPuttingCount(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0;
		return m_vPlayersInfo[playerIdx].oPlayInfo.nPuttingCount;
	}
	
	/// <summary>
	/// Counts mulligans across the whole round. NextHole does not reset it, while a snapshot
	/// restore copies back the value saved with the snapshot.
	/// </summary>
	public void AddCurrentPlayerMulliganCount(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nUseTotalMulliganCount++;
	}
	
	public void AddPlayerMullganCount(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[playerIdx].oPlayInfo.nUseTotalMulliganCount++;
	}
	
	public ushort GetCurrentPlayerMulliganCount(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nUseTotalMulliganCount;
	}
	
	public ushort GetPlayerMulliganCount(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0;
		return m_vPlayersInfo[playerIdx].oPlayInfo.nUseTotalMulliganCount;
	}
	
	public short GetCurrentPlayerHoleOutResult(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nHoleOutResult;
	}
	
	public short GetPlayerHoleOutResult(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0;
		return m_vPlayersInfo[playerIdx].oPlayInfo.nHoleOutResult;
	}
	
	public string GetCurrentPlayerHoleOutResultText(){
		// Returns null, not an empty string, when there is no valid current player.
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return null;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.strHoleOutResultText;
	}
	
	public string GetPlayerHoleOutResultText(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return null;
		return m_vPlayersInfo[playerIdx].oPlayInfo.strHoleOutResultText;
	}
	
	// when shot, call this func
	public void SetCurrentPlayerGround(GolfParameter._TerrainPosi ground){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		// The previous ground is moved into nOldGround before the new one is stored. After stops
		// on the fairway and then the green, old is fairway and current is green.
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nOldGround = m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nCurGround;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nCurGround = ground;
	}

	/// <summary>
	/// Overwrites only the old ground and leaves the current one as it is.
	/// </summary>
	public void SetCurrentPlayerOldGround(GolfParameter._TerrainPosi oldGround){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nOldGround = oldGround;
	}
	
	public GolfParameter._TerrainPosi GetCurrentPlayerGround(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return GolfParameter._TerrainPosi.TP_MAX;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nCurGround;
	}
	
	public GolfParameter._TerrainPosi GetPlayerGround(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return GolfParameter._TerrainPosi.TP_MAX;
		return m_vPlayersInfo[playerIdx].oPlayInfo.nCurGround;
	}
	
	public GolfParameter._TerrainPosi GetCurrentPlayerOldGround(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return GolfParameter._TerrainPosi.TP_MAX;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nOldGround;
	}
	
	public GolfParameter._TerrainPosi GetPlayerOldGround(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return GolfParameter._TerrainPosi.TP_MAX;
		return m_vPlayersInfo[playerIdx].oPlayInfo.nOldGround;
	}
	
	public void SetCurrentPlayerOldToHoleDist(float dist){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fOldToHoleDist = dist;
	}
	
	public float GetCurrentPlayerOldToHoleDist(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fOldToHoleDist;
	}
	
	public float GetPlayerOldToHoleDist(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[playerIdx].oPlayInfo.fOldToHoleDist;
	}
	
	public void SetCurrentPlayerPoleDist(float dist){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fToPoleDist = dist;
	}

	public float GetCurrentPlayerPoleDist(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fToPoleDist;
	}
	
	public float GetPlayerPoleDist(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[playerIdx].oPlayInfo.fToPoleDist;
	}
	
	public void SetCurrentPlayerPoleHeight(float height){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fToPoleHeight = height;
	}
	
	public float GetCurrentPlayerPoleHeight(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fToPoleHeight;
	}
	
	public float GetPlayerPoleHeight(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[playerIdx].oPlayInfo.fToPoleHeight;
	}
	
	public void SetCurrentPlayerToHoleDist(float dist){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fToHoleDist = dist;
	}
	
	/// <summary>
	/// Used by InitPlayerBallPosiToTeePosi to give each player the tee-to-hole distance.
	/// PushShotHonor orders the queue by this value.
	/// </summary>
	public void SetPlayerToHoleDist(byte playerIdx, float dist){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[playerIdx].oPlayInfo.fToHoleDist = dist;
	}
	
	public float GetCurrentPlayerToHoleDist(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fToHoleDist;
	}
	
	public float GetPlayerToHoleDist(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[playerIdx].oPlayInfo.fToHoleDist;
	}
	
	public void SetCurrentPlayerToHoleHeight(float height){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fToHoleHeight = height;
	}
	
	public float GetCurrentPlayerToHoleHeight(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fToHoleHeight;
	}
	
	public float GetPlayerToHoleHeight(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[playerIdx].oPlayInfo.fToHoleHeight;
	}
	
	public void SetCurrentPlayerCarryDist(float carry){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fCarryDist = carry;
	}
	
	public float GetCurrentPlayerCarryDist(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fCarryDist;
	}
	
	public void SetCurrentPlayerRunDist(float run){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fRunDist = run;
	}
	
	public float GetCurrentPlayerRunDist(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fRunDist;
	}
	
	public void SetCurrentPlayerTotDist(float totDist){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fTotDist = totDist;
	}
	
	public float GetCurrentPlayerTotDist(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fTotDist;
	}
	
	public void SetCurrentPlayerShotDirTerrainAngle(float angle){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fShotDirTerrainAngle = angle;
	}
	
	public float GetCurrentPlayerShotDirTerrainAngle(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fShotDirTerrainAngle;
	}
	
	public void SetCurrentPlayerOffPinDist(float dist){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fOffPinDist = dist;
	}
	
	public float GetCurrentPlayerOffPinDist(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fOffPinDist;
	}
	
	public void SetCurrentPlayerLandingAngle(float angle){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fLandingAngle = angle;
	}
	
	public float GetCurrentPlayerLandingAngle(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return 0.0f;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.fLandingAngle;
	}
	
	public void SetCurrentPlayerShotDirection(Vector3 shotDir){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.vShotDir = shotDir;
	}
	
	public Vector3 GetCurrentPlayerShotDirection(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return Vector3.zero;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.vShotDir;
	}
	
	public void SetCurrentPlayerToPoleDirection(Vector3 dir){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.vToPoleDir = dir;
	}
	
	public Vector3 GetCurrentPlayerToPoleDirection(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return Vector3.zero;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.vToPoleDir;
	}
	
	public void SetCurrentPlayerToHoleDirection(Vector3 dir){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.vToHoleDir = dir;
	}
	
	public Vector3 GetCurrentPlayerToHoleDirection(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return Vector3.zero;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.vToHoleDir;
	}
	
	/// <summary>
	/// Of the three stored positions, only vCurBallPosi is written by code in this class
	/// (CarryBall, RunBall and tee placement). The shot and before positions change only through
	/// their setters.
	/// </summary>
	public void SetCurrentPlayerShotBallPosi(Vector3 posi){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.vShotBallPosi = posi;
	}
	
	public Vector3 GetCurrentPlayerShotBallPosi(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return Vector3.zero;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.vShotBallPosi;
	}
	
	public Vector3 GetPlayerShotBallPosi(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return Vector3.zero;
		return m_vPlayersInfo[playerIdx].oPlayInfo.vShotBallPosi;
	}
	
	public void SetCurrentPlayerBeforeBallPosi(Vector3 posi){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.vBeforeBallPosi = posi;
	}
	
	public Vector3 GetCurrentPlayerBeforeBallPosi(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return Vector3.zero;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.vBeforeBallPosi;
	}
	
	public Vector3 GetPlayerBeforeBallPosi(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return Vector3.zero;
		return m_vPlayersInfo[playerIdx].oPlayInfo.vBeforeBallPosi;
	}
	
	public void SetCurrentPlayerBallPosi(Vector3 posi){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.vCurBallPosi = posi;
	}
	
	public void SetPlayerBallPosi(byte playerIdx, Vector3 posi){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[playerIdx].oPlayInfo.vCurBallPosi = posi;
	}
	
	public Vector3 GetCurrentPlayerBallPosi(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return Vector3.zero;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.vCurBallPosi;
	}
	
	public Vector3 GetPlayerBallPosi(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return Vector3.zero;
		return m_vPlayersInfo[playerIdx].oPlayInfo.vCurBallPosi;
	}
	
	public void SetCurrentPlayerDropBallPosi(Vector3 posi){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.vDropBallPosi = posi;
	}
	
	public Vector3 GetCurrentPlayerDropBallPosi(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return Vector3.zero;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.vDropBallPosi;
	}
	
	public void SetCurrentPlayerBallMatrix(Matrix4x4 mat){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.matBall = mat;
	}
	
	public Matrix4x4 GetCurrentPlayerBallMatrix(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return Matrix4x4.zero;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.matBall;
	}
	
	public void SetCurrentPlayerClubType(GolfClub._CLUB_KIND club){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nCurClubIdx = club;
	}
	
	/// <summary>
	/// WOOD1, returned on a bad index, is also the club set at construction and by NextHole.
	/// </summary>
	public GolfClub._CLUB_KIND GetCurrentPlayerClubType(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return GolfClub._CLUB_KIND.WOOD1;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.nCurClubIdx;
	}
	
	public void SetCurrentPlayerShotInfo(Ball_Mana.SHOTINFO shotInfo){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.oShotInfo = shotInfo;
	}
	
	/// <summary>
	/// Returns false and leaves the ref as passed when there is no valid current player.
	/// </summary>
	public bool GetCurrentPlayerShotInfo(ref Ball_Mana.SHOTINFO shotInfo){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		shotInfo = m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.oShotInfo;
		return true;
	}
	
	/// <summary>
	/// Hands out the live score card by reference, as GetPlayerInfo does with the profile.
	/// </summary>
	public bool GetCurrentPlayerGameScoreCard(ref ScoreCard.GAME_SCORE_CARD gameScoreCard){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		gameScoreCard = m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.oGameScoreCard;
		return true;
	}
	
	public bool GetPlayerGameScoreCard(byte playerIdx, ref ScoreCard.GAME_SCORE_CARD gameScoreCard){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		gameScoreCard = m_vPlayersInfo[playerIdx].oPlayInfo.oGameScoreCard;
		return true;
	}
	
	public void SetCurrentPlayerStatisticsAddCount(bool statisticsAddCount){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
		m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bStatisticsAddCnt = statisticsAddCount;
	}
	
	/// <summary>
	/// The shotInfo argument is not read. With no valid current player the answer is true;
	/// otherwise it is the stored bStatisticsAddCnt.
	/// </summary>
	public bool IsCurrentPlayerStatisticsAddCount(ref Ball_Mana.SHOTINFO shotInfo){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return true;
		return m_vPlayersInfo[m_nCurShotPlayerIdx].oPlayInfo.bStatisticsAddCnt;
	}
	
	public void StartGame(){
	}
	
	/// <summary>
	/// Empties the shot queue and sets both the current and the last-shot index to
	/// NULL_PLAYER_INDEX. Player records and score cards are kept.
	/// </summary>
	public void EndGame(){
		m_vShotHonor.Clear();
		m_nOldShotPlayerIndex = m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX;
		m_nCurShotPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX;
	}
	
	/// <summary>
	/// Moves every player to the next hole. It resets per-hole play state, places each ball at its
	/// player's tee with the tee-to-hole distance and direction, and rebuilds the tee-shot order.
	/// Clearing the last-shot index first makes Mulligan refuse to undo a shot from the previous
	/// hole. The current player index is not changed here.
	/// </summary>
	public void NextHole(){
		m_nOldShotPlayerIndex = m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX;
		for(byte i=0; i<m_vPlayersInfo.Count; i++){
			m_vPlayersInfo[i].oPlayInfo.NextHole();
		}
		// InitTShotHonor reads the current hole number from the course manager and orders players
		// by the scores of every hole before it.
		InitPlayerBallPosiToTeePosi();
		InitTShotHonor();
	}
	
	/// <summary>
	/// Decides win, loss or draw for the current hole from the strokes recorded in each score
	/// card's slot for that hole. Those strokes are written by SetCurrentPlayerHoleOut, so it must
	/// have run for every player first.
	/// </summary>
	public void EndHole(){
		// nowHole is 1-based, so the hole's score slot is nowHole-1.
		byte nowHole = m_comGameProc.GetComPointer().GetCCManager_Pointer().GetCurHole();
		
		// With two or more players, the fewest strokes wins outright. Strokes 3, 5, 4 give player
		// 0 WIN and the others LOSS. Strokes 4, 5, 4 give DRAW to every player, including the one
		// with 5.
		if(m_vPlayersInfo.Count >= 2){
			byte minIdx = 0;
			// minShot starts at MAX_SHOT_COUNT, so a player becomes the minimum only with fewer
			// strokes than that. If none does, player 0 is kept.
			ushort minShot = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_SHOT_COUNT;
			bool isDraw = false;
			
			byte i;
			// The strict comparison keeps the first player found with the lowest count. On a tie,
			// minIdx is the lowest index, and the second loop detects the tie.
			for(i=0; i<m_vPlayersInfo.Count; i++){
				if(minShot > m_vPlayersInfo[i].oPlayInfo.oGameScoreCard.vScore[nowHole-1].nShotCount){
					minIdx = i;
					minShot = m_vPlayersInfo[i].oPlayInfo.oGameScoreCard.vScore[nowHole-1].nShotCount;
				}
			}
			
			for(i=0; i<m_vPlayersInfo.Count; i++){
				if(i == minIdx)
					continue;
				
				if(minShot == m_vPlayersInfo[i].oPlayInfo.oGameScoreCard.vScore[nowHole-1].nShotCount){
					isDraw = true;
				}
			}
			
			if(isDraw == true){
				for(i=0; i<m_vPlayersInfo.Count; i++){
					m_vPlayersInfo[i].oPlayInfo.oGameScoreCard.vScore[nowHole-1].nMatchValue = ScoreCard.MATCH_VALUE.MV_DRAW; //DRAW
				}
			}
			else{
				for(i=0; i<m_vPlayersInfo.Count; i++){
					if(i == minIdx){
						m_vPlayersInfo[i].oPlayInfo.oGameScoreCard.vScore[nowHole-1].nMatchValue = ScoreCard.MATCH_VALUE.MV_WIN; //WIN
					}
					else{
						m_vPlayersInfo[i].oPlayInfo.oGameScoreCard.vScore[nowHole-1].nMatchValue = ScoreCard.MATCH_VALUE.MV_LOSS; //LOSS
					}
				}
			}
		}
		else{
			// A single player always records DRAW.
			m_vPlayersInfo[0].oPlayInfo.oGameScoreCard.vScore[nowHole-1].nMatchValue = ScoreCard.MATCH_VALUE.MV_DRAW;
		}
	}
	
	/// <summary>
	/// For each player, places the ball on that player's chosen tee box and sets the tee-to-hole
	/// distance from the shot path. It also stores a level unit direction from tee to hole cup. The
	/// hole cup, ShotPath and Tee objects must exist in the scene.
	/// </summary>
	public void InitPlayerBallPosiToTeePosi(){
		byte i;
		Vector3 teePosi = new Vector3();
		Vector3 holePosi = new Vector3();
		Vector3 ballPosi = new Vector3();
		float toHoleDist;
		
		Transform holeTrans = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi();
		holePosi = holeTrans.position;
		
		ShotPath comShotPath = GameObject.Find("ShotPath").GetComponent<ShotPath>();
		
		for(i=0; i<m_vPlayersInfo.Count; i++){
			Tee comTee = GameObject.Find("Tee").GetComponent<Tee>();
			teePosi = comTee.GetTeePosition(m_vPlayersInfo[i].oBaseInfo.nTeeIdx);
			toHoleDist = comShotPath.GetTeeToHoleDist(m_vPlayersInfo[i].oBaseInfo.nTeeIdx);
			// The ball position is passed by value before its height is changed below, so the
			// stored ball keeps the real tee height.
			SetPlayerBallPosi(i, teePosi);
			SetPlayerToHoleDist(i, toHoleDist);
			
			// Giving the tee the hole's height makes the direction horizontal. A tee at (0, 5, 0)
			// and a hole at (0, 2, 100) give (0, 0, 1) rather than a vector tilted downward.
			// ballPosi holds this direction, not a position.
			teePosi.y = holePosi.y;
			ballPosi = Vector3.Normalize(holePosi-teePosi);
			// Stored for player i.
			m_vPlayersInfo[i].oPlayInfo.vToHoleDir = ballPosi;
		}
	}
	
	/// <summary>
	/// Builds the tee-shot order by sorting one text key per player. Each key is a tee rank digit
	/// (black 1, blue 2, white 3, gold 4, red 5), then the stroke count of each earlier hole as
	/// three digits with the newest hole first, then the player index. Sorting puts the lowest tee
	/// rank first, then fewer strokes on the last hole, then on the hole before, and finally the
	/// lower index.
	/// </summary>
	private void InitTShotHonor(){
		m_vShotHonor.Clear();
		
		List<string> refStr = new List<string>();
		int i, j;
		int nowHole = m_comGameProc.GetComPointer().GetCCManager_Pointer().GetCurHole();
		
		for(i=0; i<m_vPlayersInfo.Count; i++){
			refStr.Add(string.Empty);
		}
		
		// A tee type outside these five cases adds no rank digit, so that key starts with its
		// stroke digits instead.
		for(i=0; i<m_vPlayersInfo.Count; i++){
			switch(m_vPlayersInfo[i].oBaseInfo.nTeeIdx){
			case GolfParameter._TEE_BOX_TYPE.TBT_BLACK:
				refStr[i] = string.Format("1");
				break;
			case GolfParameter._TEE_BOX_TYPE.TBT_BLUE:
				refStr[i] = string.Format("2");
				break;
			case GolfParameter._TEE_BOX_TYPE.TBT_WHITE:
				refStr[i] = string.Format("3");
				break;
			case GolfParameter._TEE_BOX_TYPE.TBT_GOLD:
				refStr[i] = string.Format("4");
				break;
			case GolfParameter._TEE_BOX_TYPE.TBT_RED:
				refStr[i] = string.Format("5");
				break;
			}
		}
		
		for(i=0; i<m_vPlayersInfo.Count; i++){
			// For hole 3, this appends holes 2 then 1 (score slots 1 and 0); on hole 1, nothing is
			// appended. Padding to three digits keeps keys the same length, so 9 strokes (009)
			// sort before 10 (010).
			for(j=nowHole-1; j>=1; j--){
				refStr[i] += string.Format("{0:D3}", m_vPlayersInfo[i].oPlayInfo.oGameScoreCard.vScore[j-1].nShotCount);
			}
			// Example on hole 3: player 0 on white with 5 then 4 strokes gets 30050040. Player 1
			// on black with 6 then 3 gets 10060031 and tees off first.
			refStr[i] += i.ToString();
		}
		
		// Sort with no comparer uses the default string comparison; the keys hold only digits.
		refStr.Sort();
		for(i=0; i<refStr.Count; i++){
			// The player index is read back from the final character only. This works for indices
			// 0 to 9; a two-digit index would be read as its last digit.
			int length = refStr[i].Length-1;
			byte t = (byte)System.Convert.ToInt32(refStr[i].Substring(length, 1));
			m_vShotHonor.Add(t);
		}
	}
	
	/// <summary>
	/// Takes the first queued player who is not passing out of the queue and returns them. Queue
	/// [2,0,1] with player 2 passing returns 0 and leaves [2,1]. An empty queue returns
	/// NULL_PLAYER_INDEX.
	/// </summary>
	public byte PopShotHonor(){
		if(m_vShotHonor.Count == 0)
			return m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX;
		int i;
		bool find = false;
		
		byte trueIndex = m_vShotHonor[0];
		for(i=0; i<m_vShotHonor.Count; i++){
			trueIndex = m_vShotHonor[i];
			if(m_vPlayersInfo[trueIndex].oPlayInfo.bPass == true)
				continue;
			m_vShotHonor.RemoveAt(i);
			find = true;
			break;
		}
		
		// If every queued player is passing, all their pass marks are cleared and the front player
		// is returned without being removed. The next call then treats everyone as active again.
		if(find == false){
			for(i=0; i<m_vShotHonor.Count; i++){
				m_vPlayersInfo[m_vShotHonor[i]].oPlayInfo.bPass = false;
			}
			trueIndex = m_vShotHonor[0];
		}
		
		return trueIndex;
	}
	
	/// <summary>
	/// Inserts a player so the queue stays ordered from farthest to nearest the hole, by
	/// fToHoleDist. With queued distances 150 and 80, a player at 100 goes between them. A player
	/// at 80 goes after the existing 80, so equal distances keep arrival order.
	/// </summary>
	public bool PushShotHonor(byte nPlayerIdx){
		if(nPlayerIdx >= m_vPlayersInfo.Count)
			return false;
		
		bool find;
		int i;
		
		find = false;
		// A player already in the queue is refused with false, so this path never queues anyone
		// twice.
		for(i=0; i<m_vShotHonor.Count; i++){
			if(nPlayerIdx == m_vShotHonor[i])
				return false;
		}
		
		find = false;
		if(m_vShotHonor.Count > 0){
			float toHoleDist, compareDist;
			toHoleDist = m_vPlayersInfo[nPlayerIdx].oPlayInfo.fToHoleDist;
			
			find = false;
			for(i=0; i<m_vShotHonor.Count; i++){
				compareDist = m_vPlayersInfo[(int)m_vShotHonor[i]].oPlayInfo.fToHoleDist;
				if(toHoleDist > compareDist){
					find = true;
					m_vShotHonor.Insert(i, nPlayerIdx);
					break;
				}
			}
		}
		
		// Reached with an empty queue, or for a player no farther from the hole than everyone
		// queued.
		if(find == false){
			m_vShotHonor.Add(nPlayerIdx);
		}
		
		return true;
	}
	
	/// <summary>
	/// Removes every copy of the player and puts one copy at the front; the index is not
	/// range-checked. The byte counter steps back after a removal, wrapping through 255 the same
	/// way as in DelPlayer.
	/// </summary>
	public void PushFirstShotHonor(byte nPlayerIdx){
		for(byte i=0; i<m_vShotHonor.Count; i++){
			if(nPlayerIdx == m_vShotHonor[i]){
				m_vShotHonor.RemoveAt(i);
				i--;
			}
		}
		
		m_vShotHonor.Insert(0, nPlayerIdx);
	}
	
	public byte GetOldShotPlayerIndex(){
		return m_nOldShotPlayerIndex;
	}
	
	public byte GetCurrentShotPlayerIndex(){
		return m_nCurShotPlayerIdx;
	}
	
	/// <summary>
	/// Makes the next queued player current. An empty queue makes the current index
	/// NULL_PLAYER_INDEX, after which the Current* methods all return their defaults.
	/// </summary>
	public byte NextPlayer(){
		m_nCurShotPlayerIdx = PopShotHonor();
		
		return m_nCurShotPlayerIdx;
	}
	
	/// <summary>
	/// Sets the current index with no check; the Current* guards catch invalid values later.
	/// </summary>
	public void SetCurrentPlayerIndex(byte idx){
		m_nCurShotPlayerIdx = idx;
	}
	
	/// <summary>
	/// Turn change for the QuaveVex mode, which takes the next player from GetQuaveVexInfo_Pointer
	/// instead of the shot queue. A return of 1 with the game not finished makes nNextPlayerIdx
	/// current. If the mode already reports the game finished, 0 is returned and player 0 is made
	/// current. When the game finishes, play is switched off, the score card is shown and a result
	/// message is chosen. Any other return leaves the current index unchanged.
	/// </summary>
	public short NextPlayer_QuaveVex(bool bQuaveVexTargetChange=true){
		short match = 1;
		ushort nNextPlayerIdx=0;
		bool bFinishGame = false;
		bool bIsFinish = m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().IsFinishGame();
		if(bIsFinish==true){
			match = 0;
			bFinishGame = true;
		}
		else{
			match = m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().NextPlayer(ref nNextPlayerIdx, ref bFinishGame, bQuaveVexTargetChange);
		}

		if(match != 1 || bFinishGame == true){
			if(bIsFinish==true){
				m_nCurShotPlayerIdx = 0;
			}
			
			if(bFinishGame == true){
				m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().SetPossiblePlayQuaveVex(false);
				m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowScoreCard(true, true, false);
				GameObject CanvasObj = GameObject.Find("Canvas");
				// In a mission, success is judged from player 0's last game of that kind, at index
				// count-1 in its score list. The thresholds are a total of at least 200 for target
				// golf, 50 for bullseye and 200 for darts. The count must be at least 1 here.
				if(SingletonMonoBehaviour<GameModeMana>.Instance.GetMissionKind()!=GolfParameter.MISSION_KIND.MK_NONE){
					if(SingletonMonoBehaviour<GameModeMana>.Instance.GetMissionKind()==GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF){
						int nHighScoreGame = m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().m_oQuaveVexPlayInfo[0].oTargetGame.nHighscoreGameCount;
						if(m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().m_oQuaveVexPlayInfo[0].oTargetGame.vecHighscore[nHighScoreGame-1].lTotalScore >= 200){
							SingletonMonoBehaviour<GameModeMana>.Instance.ProcessTodayMission(true, CanvasObj.transform);
						}
						else{
							SingletonMonoBehaviour<GameModeMana>.Instance.ProcessTodayMission(false, CanvasObj.transform);
						}
					}
					else if(SingletonMonoBehaviour<GameModeMana>.Instance.GetMissionKind()==GolfParameter.MISSION_KIND.MK_TODAY_MISSION_BULLSEYE){
						int nBullsEyeGame = m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().m_oQuaveVexPlayInfo[0].oPuttingGame.nBullseyeGameCount;
						if(m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().m_oQuaveVexPlayInfo[0].oPuttingGame.vecBullseye[nBullsEyeGame-1].lTotalScore >= 50){
							SingletonMonoBehaviour<GameModeMana>.Instance.ProcessTodayMission(true, CanvasObj.transform);
						}
						else{
							SingletonMonoBehaviour<GameModeMana>.Instance.ProcessTodayMission(false, CanvasObj.transform);
						}
					}
					else if(SingletonMonoBehaviour<GameModeMana>.Instance.GetMissionKind()==GolfParameter.MISSION_KIND.MK_TODAY_MISSION_DART){
						int nDart = m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().m_oQuaveVexPlayInfo[0].oDartGame.nScoreGameCount;
						if(m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().m_oQuaveVexPlayInfo[0].oDartGame.vecDartScore[nDart-1].nTotalScoreResult >= 200){
							SingletonMonoBehaviour<GameModeMana>.Instance.ProcessTodayMission(true, CanvasObj.transform);
						}
						else{
							SingletonMonoBehaviour<GameModeMana>.Instance.ProcessTodayMission(false, CanvasObj.transform);
						}
					}
				}
				else{
					// Outside missions, a message UI is shown with text from the string table.
					// When the main game type is 2, the sub type is 1 and IsSuccessDart101Score is
					// true, the body is two strings joined by a line break instead of one.
					bool bSuccessDart101Score = false;
					if(m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexMainGameType()==2){
						if(m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().GetCurPlaySubType()==1){
							if(m_comGameProc.GetComPointer().GetQuaveVexInfo_Pointer().IsSuccessDart101Score()==true){
								bSuccessDart101Score = true;
							}
						}
					}
					
					if(bSuccessDart101Score==true)
						SingletonMonoBehaviour<GameModeMana>.Instance.ShowRequireItemUI(true, SingletonMonoBehaviour<StringTable>.Instance.GetString(615), string.Format("{0}\r\n{1}", SingletonMonoBehaviour<StringTable>.Instance.GetString(617), SingletonMonoBehaviour<StringTable>.Instance.GetString(618)), 5.0f, CanvasObj.transform);
					else
						SingletonMonoBehaviour<GameModeMana>.Instance.ShowRequireItemUI(true, SingletonMonoBehaviour<StringTable>.Instance.GetString(615), SingletonMonoBehaviour<StringTable>.Instance.GetString(616), 5.0f, CanvasObj.transform);
				}
			}
		}
		else{
			m_nCurShotPlayerIdx = (byte)nNextPlayerIdx;
		}
		
		return match;
	}
	
	/// <summary>
	/// The snapshot is taken before the shot info and shooting flag change, so Mulligan restores
	/// the state from before this shot. SetCurrentPlayerShoting also records this player as the
	/// last shooter.
	/// </summary>
	public void Shot(Ball_Mana.SHOTINFO shotInfo){
		SaveCurrentPlayerBeforePlayInfo();
		SetCurrentPlayerShotInfo(shotInfo);
		SetCurrentPlayerShoting(true);
	}
	
	/// <summary>
	/// Carry and run updates each replace the ball position and total distance; they differ only in
	/// whether carry or run distance is stored.
	/// </summary>
	public void CarryBall(Vector3 ballPosi, float carryDist, float totDist){
		SetCurrentPlayerBallPosi(ballPosi);
		SetCurrentPlayerCarryDist(carryDist);
		SetCurrentPlayerTotDist(totDist);
	}
	
	public void RunBall(Vector3 ballPosi, float runDist, float totDist){
		SetCurrentPlayerBallPosi(ballPosi);
		SetCurrentPlayerRunDist(runDist);
		SetCurrentPlayerTotDist(totDist);
	}
	
	/// <summary>
	/// Ends the shot: clears the shooting flag, stores the final distance and shifts the ground
	/// into old and current through SetCurrentPlayerGround.
	/// </summary>
	public void StopBall(float totDist, GolfParameter._TerrainPosi ground){
		SetCurrentPlayerShoting(false);
		SetCurrentPlayerTotDist(totDist);
		SetCurrentPlayerGround(ground);
	}
	
	/// <summary>
	/// Undoes the last shooter's shot and lets them play it again. Returns false when there is no
	/// last shooter, as after NextHole or EndGame.
	/// </summary>
	public bool Mulligan(){
		if(m_nOldShotPlayerIndex == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return false;
		
		m_vPlayersInfo[m_nOldShotPlayerIndex].oPlayInfo.bMulligan = true;
		// bMulligan is also set in the snapshot, because the restore below copies the snapshot
		// over the live state and would otherwise clear the flag.
		m_vPlayersInfo[m_nOldShotPlayerIndex].oBeforePlayInfo.bMulligan = true;
		
		// Each push goes to the front, so the last shooter ends up first and the current player
		// second. With queue [1,2], current player 2 and last shooter 0, the queue becomes
		// [0,2,1].
		PushFirstShotHonor(m_nCurShotPlayerIdx);
		PushFirstShotHonor(m_nOldShotPlayerIndex);
		
		// The restore comes before counting because the snapshot carries its own
		// nUseTotalMulliganCount; adding first would be overwritten. A count of 1 in the snapshot
		// ends at 2.
		RecoveryPlayerBeforePlayInfo(m_nOldShotPlayerIndex);
		AddPlayerMullganCount(m_nOldShotPlayerIndex);
		SetPlayerPossibleMulligan(m_nOldShotPlayerIndex, false);
		
		return true;
	}
	
	public void UseCurrentPlayerGameItemTicket(){
		if(m_nCurShotPlayerIdx >= m_vPlayersInfo.Count || m_nCurShotPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
	}

	public void UsePlayerGameItemTicket(byte playerIdx){
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX)
			return;
	}
	
	/// <summary>
	/// Returns the trophies earned by the given player's result on holeIdx, a 1-based hole number.
	/// The comparisons below treat lower SCORE_RESULT values as better results.
	/// </summary>
	public List<GameModeMana.TROPHY_TYPE> CheckTrophy(byte playerIdx, byte holeIdx, ScoreCard.SCORE_RESULT score){
		List<GameModeMana.TROPHY_TYPE> listTrophy = new List<GameModeMana.TROPHY_TYPE>();
		if(playerIdx >= m_vPlayersInfo.Count || playerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().NULL_PLAYER_INDEX )
			return listTrophy;
		// This reads the live mulligan flag, which Mulligan sets and NextHole clears. Any mulligan
		// on the current hole therefore blocks every trophy for it.
		if(m_vPlayersInfo[playerIdx].oPlayInfo.bMulligan == true)
			return listTrophy;
		
		// These three checks are independent, so each matching result adds its own trophy.
		if(score == ScoreCard.SCORE_RESULT.SR_HOLEINONE){
			listTrophy.Add(GameModeMana.TROPHY_TYPE.TT_NORMAL_2);
		}
		if(score == ScoreCard.SCORE_RESULT.SR_ALBATROSS){ // Albatross
			listTrophy.Add(GameModeMana.TROPHY_TYPE.TT_NORMAL_3);
		}
		if(score == ScoreCard.SCORE_RESULT.SR_EAGLE){ // EAGLE
			listTrophy.Add(GameModeMana.TROPHY_TYPE.TT_NORMAL_4);
		}
        short i, birdieCount;
        // Streak trophies. The current hole counts as one, and earlier holes are read through
        // score slot i-1 for hole i. For holeIdx 7, the five-hole check reads slots 5 down to 2
        // (holes 6 to 3). It awards TT_NORMAL_5 only if all four are birdie or better and were
        // played without a mulligan.
        if ((short)score <= (short)ScoreCard.SCORE_RESULT.SR_BIRDIE)
        {
            // Flag 11 limits this trophy to once per player record; nothing in this class clears
            // it again.
            if(m_vPlayersInfo[playerIdx].listTrophyAward[11] == false){
                if(holeIdx >= 5){
                    birdieCount = 1;
                    for(i=(short)(holeIdx-1); i>=(short)(holeIdx-4); i--){
                        // Earlier holes are judged by nResultText, the index EndHole stored from
                        // GetResultTextIndex. The current hole is judged by the score argument.
                        if(	m_vPlayersInfo[playerIdx].oPlayInfo.oGameScoreCard.vScore[i-1].bMulligan == false &&
                            (short)m_vPlayersInfo[playerIdx].oPlayInfo.oGameScoreCard.vScore[i-1].nResultText <= (short)ScoreCard.SCORE_RESULT.SR_BIRDIE)
                            birdieCount++;
                    }
                    if(birdieCount == 5){
                        m_vPlayersInfo[playerIdx].listTrophyAward[11] = true;
                        listTrophy.Add(GameModeMana.TROPHY_TYPE.TT_NORMAL_5);
                    }
                }
            }
            // Three in a row: for holeIdx 4, slots 2 and 1 (holes 3 and 2) are read, and flag 12
            // keeps it to one award.
            if(m_vPlayersInfo[playerIdx].listTrophyAward[12] == false){
                if(holeIdx >= 3){
                    birdieCount = 1;
                    for(i=(short)(holeIdx-1); i>=(short)(holeIdx-2); i--){
                        if(	m_vPlayersInfo[playerIdx].oPlayInfo.oGameScoreCard.vScore[i-1].bMulligan == false &&
                            (short)m_vPlayersInfo[playerIdx].oPlayInfo.oGameScoreCard.vScore[i-1].nResultText <= (short)ScoreCard.SCORE_RESULT.SR_BIRDIE)
                            birdieCount++;
                    }
                    if(birdieCount == 3){
                        m_vPlayersInfo[playerIdx].listTrophyAward[12] = true;
                        listTrophy.Add(GameModeMana.TROPHY_TYPE.TT_NORMAL_6);
                    }
                }
            }
        }
        else if ((short)score <= (short)ScoreCard.SCORE_RESULT.SR_BOGEY)
        {
            // Reached for results worse than birdie, up to bogey. Five holes in a row at bogey or
            // better, with earlier birdies counting too, give TT_NORMAL_7 once through flag 13;
            // birdieCount counts those holes here.
            if(m_vPlayersInfo[playerIdx].listTrophyAward[13] == false){
                if(holeIdx >= 5){
                    birdieCount = 1;
                    for(i=(short)(holeIdx-1); i>=(short)(holeIdx-4); i--){
                        if(	m_vPlayersInfo[playerIdx].oPlayInfo.oGameScoreCard.vScore[i-1].bMulligan == false &&
                            (short)m_vPlayersInfo[playerIdx].oPlayInfo.oGameScoreCard.vScore[i-1].nResultText <= (short)ScoreCard.SCORE_RESULT.SR_BOGEY)
                            birdieCount++;
                    }
                    if(birdieCount == 5){
                        m_vPlayersInfo[playerIdx].listTrophyAward[13] = true;
                        listTrophy.Add(GameModeMana.TROPHY_TYPE.TT_NORMAL_7);
                    }
                }
            }
        }
		// On hole 18, a round with no mulligan in score slots 0 to 17 earns a trophy based on the
		// total in slot 20. The total must be 72 strokes or fewer for TT_NORMAL_9, or 73 to 79 for
		// TT_NORMAL_10.
		if(holeIdx == 18){
			bool bmul = false;
			for(short i1=0; i1<18; i1++){
				if(m_vPlayersInfo[playerIdx].oPlayInfo.oGameScoreCard.vScore[i1].bMulligan == true){
					bmul = true;
					break;
				}
			}
			if(!bmul){
				if(m_vPlayersInfo[playerIdx].oPlayInfo.oGameScoreCard.vScore[20].nShotCount <= 72){
					listTrophy.Add(GameModeMana.TROPHY_TYPE.TT_NORMAL_9);
				}
				else if(m_vPlayersInfo[playerIdx].oPlayInfo.oGameScoreCard.vScore[20].nShotCount <= 79){
					listTrophy.Add(GameModeMana.TROPHY_TYPE.TT_NORMAL_10);
				}
			}
		}

		return listTrophy;
	}
};
