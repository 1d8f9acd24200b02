/*
 * Stores the target and tee-position tables for each quavevex game type and the play record for
 * each player slot, and picks where the ball starts in putting games. Init must run first. It
 * finds the GameProcess object, builds the per-slot lists, looks up the result sounds and sets the
 * common play fields. The Add, Del and Modify methods edit a type's target or tee list and keep
 * its count field equal to the list length. GetCurTeePosi reads the current main and sub type and
 * the shooter's putting history. It then reuses a stored ball/holecup pair or asks
 * PuttingAutoTeePosi for a fresh spot on the green and records it. InitQuaveVexInfo and
 * FreePlayerInfo reset play state between games, and CheckFinishGame ends play once no active
 * player can still play.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class QuaveVexInfo : MonoBehaviour
{
	// Game types as Ball_Mana reads them: the same numbers as QUAVEVEX_MAIN_GAME_TYPE and QUAVEVEX_SUB_GAME_TYPE.
	public enum _Funny_Golf_Play_Type { FGT_TARGETZONE = (int)TYPE_QUAVEVEX_MAIN.TARGET, FGT_BULLSEYE = (int)TYPE_QUAVEVEX_MAIN.PUTTING, FGT_DARTZONE = (int)TYPE_QUAVEVEX_MAIN.DART }
	/// <summary>
	/// Each member takes its number from the matching TYPE_QUAVEVEXTARGET_SUB member, so a cast
	/// between the two enums keeps the value unchanged.
	/// </summary>
	public enum _Funny_Golf_Play_TargetZone_SubType { FGTT_HIGHSCORE = (int)TYPE_QUAVEVEXTARGET_SUB.HIGHSCORE, FGTT_ALLCOLOR = (int)TYPE_QUAVEVEXTARGET_SUB.ALLCOLOR, FGTT_ALLIN = (int)TYPE_QUAVEVEXTARGET_SUB.ALLIN, FGTT_DRIVETOTILE = (int)TYPE_QUAVEVEXTARGET_SUB.DRIVETOTILE, FGTT_STRAIGHT = (int)TYPE_QUAVEVEXTARGET_SUB.STRAIGHT }
	public enum _Funny_Golf_Play_PuttingBullsEye_SubType { FGPBT_HOLEINONE = (int)TYPE_QUAVEVEXPUTTING_SUB.HOLEINONE }
	// Where a target-zone ball stopped: the colour slot 0 to 4 (red, gold, green, blue, pink), or the tile.
	public enum _Funny_Golf_Result { FGR_NO = 0, FGR_GLOD, FGR_GREEN, FGR_BLUE, FGR_PINK, FGR_IN }
	//quaveVex Target info
	private List<QUAVEVEX_TARGET_LIST> m_oQuaveVexTarget;						//funGoolf Target Info

	//quaveVex Game info
	public List<QUAVEVEX_PLAY_INFO> m_oQuaveVexPlayInfo;						//quaveVex Play info.
	/// <summary>
	/// Indexed by a putting game's try count in GetCurTeePosi. An entry is appended each time a
	/// fresh start spot is chosen, and FreePlayerInfo empties the list.
	/// </summary>
	public List<PUTTING_BALL_HOLECUP_INFO> m_vecBallHolecupInfo;			// 퍼팅 볼/홀인정보

	//quaveVex Common Play Info
	public short m_nPlayerCount;											//Play Player Count.
	/// <summary>
	/// Compared against GolfParameter._GAME_TYPE_2 values and used as the index into
	/// m_oQuaveVexTarget, so the target lookups succeed only while it lies in [GT2_TARGETGAME_0,
	/// GT2_MAX).
	/// </summary>
	public short m_nCurPlayMainType;										//Playing Main Game Type.
	/// <summary>
	/// For putting, GetCurTeePosi reads 0, 1 and 2 as its three distance schemes; any other value
	/// leaves the start distance at 5 m.
	/// </summary>
	public short m_nCurPlaySubType;											//Playing Sub Game Type.
	/// <summary>
	/// Starts at 1, not 0, in Init and InitQuaveVexInfo. GetCurPlayTargetPosi rejects it unless it
	/// is below the current type's target count.
	/// </summary>
	public short m_nCurPlayTargetIndex;										//Playing Target Index.
	/// <summary>
	/// Indexes m_oQuaveVexPlayInfo in GetCurTeePosi, so it must stay below MAX_PLAYER_COUNT.
	/// </summary>
	public ushort m_nCurShotPlayerIndex;									//Now Shot Player Index.
	/// <summary>
	/// Cleared by Init. CheckFinishGame also turns play off through SetPossiblePlayQuaveVex(false)
	/// once every active player is out.
	/// </summary>
	public bool	m_bPossiblePlayQuaveVex;										//Possible Play Funny Golf
	public short m_nOnesetShotCount;										//1set shot count 
	/// <summary>
	/// Written by CheckFinishGame and FinishGame; IsFinishGame reads it back.
	/// </summary>
	public bool m_bFinishGame;												//Finish Game...
	public short m_nSendChargeTime;											//Server send Charge Ball time.
	//
	//Temp Data
	private GameProcess m_comGameProc;
	/// <summary>
	/// Filled by Init with thirteen sources found by name.
	/// </summary>
	private AudioSource[] m_comAudioResultScore;
	private BallStop_Result m_BallStop_Result;
	private short DART_CHALLENGE_COUNT = 12;
	private float PUTTING_BULLS_EYE_CONCEDEDIST = 1.3f;

	public void Init()
	{
		// Init needs a scene object named GameProcess; if GameObject.Find returns null, the
		// GetComponent call throws.
		m_comGameProc = GameObject.Find("GameProcess").GetComponent<GameProcess>();
		//
		//quaveVex Target Info
		m_oQuaveVexTarget = new List<QUAVEVEX_TARGET_LIST>();
		// The list gets MAX_PLAYER_COUNT entries, but the accessors below index it by a
		// _GAME_TYPE_2 value. An index at or past the list's Count throws
		// ArgumentOutOfRangeException.
		for( short i = 0; i < m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT; i++ )
		{
			QUAVEVEX_TARGET_LIST oTemp = new QUAVEVEX_TARGET_LIST();
			m_oQuaveVexTarget.Add( oTemp );
			//
			m_oQuaveVexTarget[i].lTargetMasterkey = 0;
			m_oQuaveVexTarget[i].nTargetCount = 0;
			m_oQuaveVexTarget[i].lTeePosiMasterkey = 0;
			m_oQuaveVexTarget[i].nTeePosiCount = 0;
		}
		//quaveVex play info
		m_oQuaveVexPlayInfo = new List<QUAVEVEX_PLAY_INFO>();
		// One play record per player slot. FreePlayerInfo resets all of them, while the Set
		// methods touch only the first m_nPlayerCount.
		for( short i = 0; i < m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT; i++ )
		{
			QUAVEVEX_PLAY_INFO oTemp = new QUAVEVEX_PLAY_INFO();
			m_oQuaveVexPlayInfo.Add( oTemp );
		}
		//
		// 퍼팅 볼/홀인정보
		m_vecBallHolecupInfo = new List<PUTTING_BALL_HOLECUP_INFO>();
		//
		//Sound Data
		m_comAudioResultScore = new AudioSource[13];
		// Thirteen sources are looked up by name, QuaveVex_SoundData_ResultScore_0 through _12.
		// Each one must exist in the scene.
		for( short i = 0; i < 13; i++ )
		{
			string strSub = string.Format( "QuaveVex_SoundData_ResultScore_{0}", i );
			m_comAudioResultScore[i] = GameObject.Find( strSub ).GetComponent<AudioSource>();
		}
		//
		//Common play info
		m_nPlayerCount = 0;
		// Main and sub type both start at GT2_TARGETGAME_0's number; the sub type reuses the
		// main-type constant's value.
		m_nCurPlayMainType = (int)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0;
		m_nCurPlaySubType = (int)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0;
		// The first target played is index 1, so a type needs at least two targets before
		// GetCurPlayTargetPosi succeeds.
		m_nCurPlayTargetIndex = 1;
		m_nCurShotPlayerIndex = 0;
		m_bPossiblePlayQuaveVex = false;
		m_nOnesetShotCount = 1;
		//
		m_bFinishGame = false;
		//
		m_nSendChargeTime = 0;
		//
		m_BallStop_Result = new BallStop_Result();
	}
	/// <summary>
	/// Clears the target tables first and the player records second. Both steps index lists built
	/// by Init, so Init must have run.
	/// </summary>
	public void FreeMemory()
	{
		FreeAllQuaveVexInfo();
		FreePlayerInfo();
	}

	public short CreateDartImpactMesh()
	{
		short nRet = 1;
		return nRet;
	}

	public void ClearDartImpactPosi()
	{
	}

	public void AddDartImpactPosi( Vector3 vOldPosi, Vector3 vPosi, Vector3 vDir, short nObtainedScore )
	{
	}

	/// <summary>
	/// Resets only the target and tee tables; player records and the stored putting spots stay as
	/// they are.
	/// </summary>
	public void NewQuaveVexInfo()
	{
		FreeAllQuaveVexInfo();
	}

	public short SaveQuaveVexInfo( string wstrFN )
	{
		short nRet = 1;
		return nRet;
	}

	public short SaveQuaveVexInfo()
	{
		short nRet = 1;
		return nRet;
	}

	public short LoadQuaveVexInfo( string wstrFN )
	{
		short nRet = 1;
		return nRet;
	}

	public short LoadQuaveVexInfo()
	{
		short nRet = 1;
		return nRet;
	}

	/// <summary>
	/// For each type index below GT2_MAX, frees every target's score data and then empties the
	/// target and tee lists, zeroing their counts and master keys. The inner loop runs to
	/// nTargetCount, so that count must match the list length, which the Add, Del and Modify
	/// methods maintain.
	/// </summary>
	public void FreeAllQuaveVexInfo()
	{
		for( short i = 0; i < (short)GolfParameter._GAME_TYPE_2.GT2_MAX; i++ )
		{
			for( short j = 0; j < m_oQuaveVexTarget[i].nTargetCount; j++ )
			{
				m_oQuaveVexTarget[i].vecTargetInfo[j].nScoreCount = 0;
				m_oQuaveVexTarget[i].vecTargetInfo[j].FreeMemory();
				m_oQuaveVexTarget[i].vecTargetInfo[j].vecScoreMeshIndex.Clear();
			}
			m_oQuaveVexTarget[i].lTargetMasterkey = 0;
			m_oQuaveVexTarget[i].nTargetCount = 0;
			m_oQuaveVexTarget[i].vecTargetInfo.Clear();
			//
			m_oQuaveVexTarget[i].lTeePosiMasterkey = 0;
			m_oQuaveVexTarget[i].nTeePosiCount = 0;
			m_oQuaveVexTarget[i].vecTeePosi.Clear();
		}
	}

	/// <summary>
	/// Returns 0 for an out-of-range type. That is also the key of a freshly reset type, so a 0
	/// result does not tell the two cases apart.
	/// </summary>
	public ulong GetTargetMasterkey( short nTypeIdx )
	{
		if( ( nTypeIdx < (int)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0 ) || ( nTypeIdx >= (int)GolfParameter._GAME_TYPE_2.GT2_MAX ) )
		{
			return 0;
		}
		return m_oQuaveVexTarget[nTypeIdx].lTargetMasterkey;
	}

	public ulong GetTeePosiMasterkey( short nTypeIdx )
	{
		if( ( nTypeIdx < (int)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0 ) || ( nTypeIdx >= (int)GolfParameter._GAME_TYPE_2.GT2_MAX ) )
		{
			return 0;
		}
		return m_oQuaveVexTarget[nTypeIdx].lTeePosiMasterkey;
	}

	/// <summary>
	/// Appends the target, resyncs the count from the list and bumps the master key, returning 1.
	/// It returns 0 with no change for a bad type. Example: a type with 2 targets and key 5 ends
	/// with 3 targets and key 6.
	/// </summary>
	public short AddTarget( short nTypeIdx, QUAVEVEX_TARGET_INFO oTargetInfo )
	{
		if( ( nTypeIdx < (short)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0 ) || ( nTypeIdx >= (short)GolfParameter._GAME_TYPE_2.GT2_MAX ) )
		{
			return 0;
		}
		//
		m_oQuaveVexTarget[nTypeIdx].vecTargetInfo.Add( oTargetInfo );
		// The count is re-read from the list rather than incremented, so it equals the list length
		// after the add.
		m_oQuaveVexTarget[nTypeIdx].nTargetCount = (short)m_oQuaveVexTarget[nTypeIdx].vecTargetInfo.Count;
		m_oQuaveVexTarget[nTypeIdx].lTargetMasterkey++;
		//
		return 1;
	}

	/// <summary>
	/// Unlike the other methods, the type check here accepts any index from 0. The master key is
	/// not changed on delete.
	/// </summary>
	public short DelTarget( short nTypeIdx, short nTargetIdx )
	{
		if( ( nTypeIdx < 0 ) || ( nTypeIdx >= (short)GolfParameter._GAME_TYPE_2.GT2_MAX ) )
		{
			return 0;
		}
		if( ( nTargetIdx < 0 ) || ( nTargetIdx >= m_oQuaveVexTarget[nTypeIdx].nTargetCount ) )
		{
			return 0;
		}
		//
		m_oQuaveVexTarget[nTypeIdx].vecTargetInfo[nTargetIdx].nScoreCount = 0;
		m_oQuaveVexTarget[nTypeIdx].vecTargetInfo[nTargetIdx].vecScoreList.Clear();
		m_oQuaveVexTarget[nTypeIdx].vecTargetInfo[nTargetIdx].vecScoreMeshIndex.Clear();
		// RemoveAt shifts every later target down one index, so stored target indices past this
		// one now point at the next target.
		m_oQuaveVexTarget[nTypeIdx].vecTargetInfo.RemoveAt( nTargetIdx );
		m_oQuaveVexTarget[nTypeIdx].nTargetCount = (short)m_oQuaveVexTarget[nTypeIdx].vecTargetInfo.Count;
		//
		return 1;
	}

	/// <summary>
	/// Replaces a target by deleting it and inserting the new one at the same index. All bounds
	/// checks happen in DelTarget, so a bad index returns 0 before anything is inserted. Example:
	/// [A,B,C] with index 1 and D becomes [A,C], then [A,D,C]. The master key is left unchanged.
	/// </summary>
	public short ModifyTarget( short nTypeIdx, short nTargetIdx, QUAVEVEX_TARGET_INFO oTargetInfo )
	{
		short nRet;
		//
		nRet = DelTarget( nTypeIdx, nTargetIdx );
		if( nRet != 1 ) return (short)0;
		//
		m_oQuaveVexTarget[nTypeIdx].vecTargetInfo.Insert( nTargetIdx, oTargetInfo );
		m_oQuaveVexTarget[nTypeIdx].nTargetCount = (short)m_oQuaveVexTarget[nTypeIdx].vecTargetInfo.Count;
		//
		return 1;
	}

	public short SetScoreListApply( short nTypeIdx, short nTargetIdx, string strScoreList, short nScoreListStringSize )
	{
		return 1;
	}

	/// <summary>
	/// Same pattern as AddTarget. It appends the tee, resyncs nTeePosiCount and bumps
	/// lTeePosiMasterkey, returning 1, or returns 0 for a bad type.
	/// </summary>
	public short AddTeePosi( short nTypeIdx, Vector3 vPosi )
	{
		if( ( nTypeIdx < (short)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0 ) || ( nTypeIdx >= (short)GolfParameter._GAME_TYPE_2.GT2_MAX ) )
		{
			return 0;
		}
		//
		m_oQuaveVexTarget[nTypeIdx].vecTeePosi.Add( vPosi );
		m_oQuaveVexTarget[nTypeIdx].nTeePosiCount = (short)m_oQuaveVexTarget[nTypeIdx].vecTeePosi.Count;
		m_oQuaveVexTarget[nTypeIdx].lTeePosiMasterkey++;
		//
		return 1;
	}

	/// <summary>
	/// Removes a tee, shifts later tees down one index and resyncs the count. The master key is not
	/// changed.
	/// </summary>
	public short DelTeePosi( short nTypeIdx, short nTeeIdx )
	{
		if( ( nTypeIdx < (short)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0 ) || ( nTypeIdx >= (short)GolfParameter._GAME_TYPE_2.GT2_MAX ) )
		{
			return 0;
		}
		if( ( nTeeIdx < 0 ) || ( nTeeIdx >= m_oQuaveVexTarget[nTypeIdx].nTeePosiCount ) )
		{
			return 0;
		}
		//
		m_oQuaveVexTarget[nTypeIdx].vecTeePosi.RemoveAt( nTeeIdx );
		m_oQuaveVexTarget[nTypeIdx].nTeePosiCount = (short)m_oQuaveVexTarget[nTypeIdx].vecTeePosi.Count;
		//
		return 1;
	}

	/// <summary>
	/// Replaces a tee in place by delete then insert, following the same order and failure rules as
	/// ModifyTarget.
	/// </summary>
	public short ModifyTeePosi( short nTypeIdx, short nTeeIdx, Vector3 vPosi )
	{
		short nRet = DelTeePosi( nTypeIdx, nTeeIdx );
		if( nRet != 1 ) return (short)0;
		//
		m_oQuaveVexTarget[nTypeIdx].vecTeePosi.Insert( nTeeIdx, vPosi );
		m_oQuaveVexTarget[nTypeIdx].nTeePosiCount = (short)m_oQuaveVexTarget[nTypeIdx].vecTeePosi.Count;
		//
		return 1;
	}

	/// <summary>
	/// Returns the stored count, or 0 for a bad type, which looks the same as an empty type.
	/// </summary>
	public short GetTargetCount( short nTypeIdx )
	{
		if( ( nTypeIdx < (int)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0 )
			|| ( nTypeIdx >= (int)GolfParameter._GAME_TYPE_2.GT2_MAX ) )
		{
			return 0;
		}
		return m_oQuaveVexTarget[nTypeIdx].nTargetCount;
	}

	/// <summary>
	/// Returns 1 and writes the listed target into the ref argument. On a bad type or index it
	/// returns 0 and leaves the argument as passed in.
	/// </summary>
	public short GetTarget( short nTypeIdx, short nTargetIdx, ref QUAVEVEX_TARGET_INFO oQuaveVexTargetInfo )
	{
		if( ( nTypeIdx < (int)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0 )
			|| ( nTypeIdx >= (int)GolfParameter._GAME_TYPE_2.GT2_MAX ) )
		{
			return 0;
		}
		if( ( nTargetIdx < 0 ) || ( nTargetIdx >= m_oQuaveVexTarget[nTypeIdx].nTargetCount ) )
		{
			return 0;
		}
		oQuaveVexTargetInfo = m_oQuaveVexTarget[nTypeIdx].vecTargetInfo[nTargetIdx];
		return 1;
	}

	public short GetTargetPosi( short nTypeIdx, short nTargetIdx, ref Vector3 vPosi )
	{
		if( ( nTypeIdx < (int)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0 )
			|| ( nTypeIdx >= (int)GolfParameter._GAME_TYPE_2.GT2_MAX ) )
		{
			return 0;
		}
		if( ( nTargetIdx < 0 ) || ( nTargetIdx >= m_oQuaveVexTarget[nTypeIdx].nTargetCount ) )
		{
			return 0;
		}
		long nGroupIdx = m_oQuaveVexTarget[nTypeIdx].vecTargetInfo[nTargetIdx].nGroupIdx;
		long nObjIdx = m_oQuaveVexTarget[nTypeIdx].vecTargetInfo[nTargetIdx].nObjIdx;
		long nPlantIdx = m_oQuaveVexTarget[nTypeIdx].vecTargetInfo[nTargetIdx].nPlantIdx;
		return 1;
	}

	public short GetCurPlayTargetPosi( ref Vector3 vPosi )
	{
		if( ( m_nCurPlayMainType < (int)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0 )
			|| ( m_nCurPlayMainType >= (int)GolfParameter._GAME_TYPE_2.GT2_MAX ) )
		{
			return 0;
		}
		if( ( m_nCurPlayTargetIndex < 0 ) || ( m_nCurPlayTargetIndex >= m_oQuaveVexTarget[m_nCurPlayMainType].nTargetCount ) )
		{
			return 0;
		}
		long nGroupIdx = m_oQuaveVexTarget[m_nCurPlayMainType].vecTargetInfo[m_nCurPlayTargetIndex].nGroupIdx;
		long nObjIdx = m_oQuaveVexTarget[m_nCurPlayMainType].vecTargetInfo[m_nCurPlayTargetIndex].nObjIdx;
		long nPlantIdx = m_oQuaveVexTarget[m_nCurPlayMainType].vecTargetInfo[m_nCurPlayTargetIndex].nPlantIdx;
		return 1;
	}

	public short GetTargetTeeCount( short nTypeIdx )
	{
		if( ( nTypeIdx < (int)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0 )
			|| ( nTypeIdx >= (int)GolfParameter._GAME_TYPE_2.GT2_MAX ) )
		{
			return 0;
		}
		return (short)m_oQuaveVexTarget[nTypeIdx].nTeePosiCount;
	}

	/// <summary>
	/// Vector3 is a struct, so the caller gets a copy of the tee position. Editing pTeePosi does
	/// not change the stored list.
	/// </summary>
	public short GetTargetTeePosi( short nTypeIdx, short nTeeIdx, ref Vector3 pTeePosi )
	{
		if( ( nTypeIdx < (int)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0 )
			|| ( nTypeIdx >= (int)GolfParameter._GAME_TYPE_2.GT2_MAX ) )
		{
			return 0;
		}
		if( ( nTeeIdx < 0 ) || ( nTeeIdx >= m_oQuaveVexTarget[nTypeIdx].nTeePosiCount ) )
		{
			return 0;
		}
		pTeePosi = m_oQuaveVexTarget[nTypeIdx].vecTeePosi[nTeeIdx];
		return 1;
	}

	/// <summary>
	/// Returns 0 only when the current main type is out of range. Scoring uses the white tee, and
	/// the dart zone uses a scene marker. Putting derives a distance from the sub type and the
	/// shooter's last game record. Any other in-range type returns 1 and leaves pTeePosi unchanged.
	/// </summary>
	public short GetCurTeePosi( short nTeeIdx, ref Vector3 pTeePosi )
	{
		if( m_nCurPlayMainType < (short)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0 || m_nCurPlayMainType >= (short)GolfParameter._GAME_TYPE_2.GT2_MAX ) {
			return 0;
		}
		Vector3 vHolecupPosi;
		// Bit mask of the Ball, Flag and Pole layers. The next line inverts it, so the downward
		// raycast hits every layer except those three and lands on the ground under the pin and
		// ball.
		int nCheckLayer = (1 << LayerMask.NameToLayer( "Ball" ))
			| (1 << LayerMask.NameToLayer( "Flag" ))
			| (1 << LayerMask.NameToLayer( "Pole" ));
		nCheckLayer = ~nCheckLayer;
		if( m_nCurPlayMainType == (int)GolfParameter._GAME_TYPE_2.GT2_SCORING_0 ) {
			pTeePosi = m_comGameProc.GetComPointer().GetTee_Pointer().GetTeePosition( GolfParameter._TEE_BOX_TYPE.TBT_WHITE );
			// Lifts the spot by one ball radius so the ball rests on the surface rather than
			// inside it.
			pTeePosi.y += m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetGolfBallRadius();
			return 1;
		} else if( m_nCurPlayMainType == (int)GolfParameter._GAME_TYPE_2.GT2_DARTZONE_101_28 ) {
			// The dart-zone start needs a scene object named DartZone_TeePosi; GetComponent throws
			// if Find returns null.
			Transform tDartZoneTeePosi = GameObject.Find( "DartZone_TeePosi" ).GetComponent<Transform>();
			pTeePosi = tDartZoneTeePosi.position;
			pTeePosi.y += m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetGolfBallRadius();
			return 1;
		} else if( m_nCurPlayMainType == (int)GolfParameter._GAME_TYPE_2.GT2_PUTTINGGAME_27 ) {
			int nTryCount, nRepeat;
			// Kept as the distance when the sub type is not 0, 1 or 2.
			float fDestDist = 5.0f;
			float fConcedeValue = m_comGameProc.GetComPointer().GetConcede_Pointer().GetConcedeValue();
			Vector3 vAutoHolePosi = Vector3.zero;

			bool bUseBallInfo = false;
			short nChallengeNum = 0;

			short nAutoHoleIdx = 0;
			short nHoleList = 0;
			// Number of stored start spots. An entry is reused when its index equals the try count
			// of the shooter's latest game of this sub type.
			nHoleList = (short)m_vecBallHolecupInfo.Count;

			switch( GetCurPlaySubType() ) {
				case 0:

					// Index of the shooter's latest hole-in-one game record, or -1 when none has
					// been played.
					nRepeat = m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.nHoleinoneGameCount - 1;
					if( nRepeat < 0 ) { //처음시작했을때는 기본 2M 초기값.
						fDestDist = 2.0f;
					} else {
						nTryCount = m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nRepeat].nTryCnt;
						// Reuses the stored spot at index nTryCount when one exists. Otherwise the
						// distance is tries plus 2 m, capped at 10 m. Example: with 3 stored spots
						// and nTryCnt 1, entry 1 is reused; with none and nTryCnt 4 the distance
						// is 6 m; with nTryCnt 9 it is 10 m.
						if( ( nHoleList > 0 ) && ( nHoleList > nTryCount ) ) {
							fDestDist = m_vecBallHolecupInfo[nTryCount].fToHoleDist;
							vAutoHolePosi = m_vecBallHolecupInfo[nTryCount].vBallPosi;
							nAutoHoleIdx = m_vecBallHolecupInfo[nTryCount].nHolecupIndex;
							bUseBallInfo = true;
						} else {
							fDestDist = (float)( m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nRepeat].nTryCnt );
							fDestDist += 2.0f;
							fDestDist = Mathf.Min( fDestDist, 10.0f );
						}
					}
					//
					m_comGameProc.GetComPointer().GetConcede_Pointer().SetConcedeValue( 0.0f );
					//
					break;
				// OK-zone putting. Without a stored spot, set index 1 to 20 cycles through 5, 10,
				// 15 and 20 m, and index 0 or anything above 20 gives 5 m.
				case 1:
					nRepeat = m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.nOkzoneGameCount - 1;
					if( nRepeat < 0 ) {//처음시작했을때는 기본 5M 초기값.
						fDestDist = 5.0f;
					} else {
						nTryCount = m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nRepeat].nTryCnt;
						if( ( nHoleList > 0 ) && ( nHoleList > nTryCount ) ) {
							fDestDist = m_vecBallHolecupInfo[nTryCount].fToHoleDist;
							vAutoHolePosi = m_vecBallHolecupInfo[nTryCount].vBallPosi;
							nAutoHoleIdx = m_vecBallHolecupInfo[nTryCount].nHolecupIndex;
							bUseBallInfo = true;
						} else {
							nChallengeNum = (short)m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nRepeat].nCurSetIdx;
							switch( nChallengeNum ) {
								case 0:				fDestDist = 5.0f;						break;
								case 1:				fDestDist = 5.0f;						break;
								case 2:				fDestDist = 10.0f;						break;
								case 3:				fDestDist = 15.0f;						break;
								case 4:				fDestDist = 20.0f;						break;

								case 5:				fDestDist = 5.0f;						break;
								case 6:				fDestDist = 10.0f;						break;
								case 7:				fDestDist = 15.0f;						break;
								case 8:				fDestDist = 20.0f;						break;

								case 9:				fDestDist = 5.0f;						break;
								case 10:			fDestDist = 10.0f;						break;
								case 11:			fDestDist = 15.0f;						break;
								case 12:			fDestDist = 20.0f;						break;

								case 13:			fDestDist = 5.0f;						break;
								case 14:			fDestDist = 10.0f;						break;
								case 15:			fDestDist = 15.0f;						break;
								case 16:			fDestDist = 20.0f;						break;

								case 17:			fDestDist = 5.0f;						break;
								case 18:			fDestDist = 10.0f;						break;
								case 19:			fDestDist = 15.0f;						break;
								case 20:			fDestDist = 20.0f;						break;


								default:			fDestDist = 5.0f;						break;
							}
						}
					}
					// The concede radius is 15% of the distance, for reused spots too. Example: 20
					// m gives 3.0 and 5 m gives 0.75.
					fConcedeValue = fDestDist * 0.15f;
					m_comGameProc.GetComPointer().GetConcede_Pointer().SetConcedeValue( fConcedeValue );
					//
					break;
				// Bull's-eye putting uses the same set-index pattern as OK-zone with 3, 6, 9 and
				// 12 m, starts at 3 m, and sets the concede radius to zero.
				case 2:
					nRepeat = m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.nBullseyeGameCount - 1;
					if( nRepeat < 0 ) {
						fDestDist = 3.0f;
					} else {
						nTryCount = m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nRepeat].nTryCnt;
						if( ( nHoleList > 0 ) && ( nHoleList > nTryCount ) ) {
							fDestDist = m_vecBallHolecupInfo[nTryCount].fToHoleDist;
							vAutoHolePosi = m_vecBallHolecupInfo[nTryCount].vBallPosi;
							nAutoHoleIdx = m_vecBallHolecupInfo[nTryCount].nHolecupIndex;
							bUseBallInfo = true;
						} else {
							nChallengeNum = (short)m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nRepeat].nCurSetIdx;
							switch( nChallengeNum ) {
								case 0:				fDestDist = 3.0f;						break;
								case 1:				fDestDist = 3.0f;						break;
								case 2:				fDestDist = 6.0f;						break;
								case 3:				fDestDist = 9.0f;						break;
								case 4:				fDestDist = 12.0f;						break;

								case 5:				fDestDist = 3.0f;						break;
								case 6:				fDestDist = 6.0f;						break;
								case 7:				fDestDist = 9.0f;						break;
								case 8:				fDestDist = 12.0f;						break;

								case 9:				fDestDist = 3.0f;						break;
								case 10:			fDestDist = 6.0f;						break;
								case 11:			fDestDist = 9.0f;						break;
								case 12:			fDestDist = 12.0f;						break;

								case 13:			fDestDist = 3.0f;						break;
								case 14:			fDestDist = 6.0f;						break;
								case 15:			fDestDist = 9.0f;						break;
								case 16:			fDestDist = 12.0f;						break;

								case 17:			fDestDist = 3.0f;						break;
								case 18:			fDestDist = 6.0f;						break;
								case 19:			fDestDist = 9.0f;						break;
								case 20:			fDestDist = 12.0f;						break;


								default:			fDestDist = 3.0f;						break;
							}
						}
					}
					m_comGameProc.GetComPointer().GetConcede_Pointer().SetConcedeValue( 0.0f );
					//
					break;
			}
			// With no stored spot, a holecup is selected and a start point searched on a circle of
			// fDestDist around it. The retry passes hole index 0, but PuttingAutoTeePosi does not
			// read that argument, so it searches the same circle from a new random angle. If both
			// searches fail, vAutoHolePosi keeps its Vector3.zero start.
			if( !bUseBallInfo ) {
				nAutoHoleIdx = m_comGameProc.GetComPointer().GetHolecup_Pointer().SelectHolecupIndex();
				vHolecupPosi = m_comGameProc.GetComPointer().GetHolecup_Pointer().GetHolecupPosi().position;
				short nRet = PuttingAutoTeePosi( fDestDist, nAutoHoleIdx, vHolecupPosi, ref vAutoHolePosi );
				if( nRet != 1 ) {
					//재설정.
					PuttingAutoTeePosi( fDestDist, 0, vHolecupPosi, ref vAutoHolePosi );
				}
				// Starts the ray 100 units up and casts straight down, past Ball, Flag and Pole,
				// to snap to the ground. If nothing is hit, y stays at the raised value.
				vAutoHolePosi.y += 100.0f;
				Ray rRay = new Ray( vAutoHolePosi, Vector3.down );
				RaycastHit rRaycastHit = new RaycastHit();
				if( Physics.Raycast( rRay, out rRaycastHit, float.PositiveInfinity, nCheckLayer ) ) {
					vAutoHolePosi.y = rRaycastHit.point.y;
				}
				//
				vAutoHolePosi.y += m_comGameProc.GetComPointer().GetBall_Mana_Pointer().GetGolfBallRadius();
				pTeePosi = vAutoHolePosi;
				// Records distance, spot and holecup so a later call whose try count matches this
				// entry's index reuses the same setup.
				PUTTING_BALL_HOLECUP_INFO oTemp = new PUTTING_BALL_HOLECUP_INFO();
				oTemp.fToHoleDist = fDestDist;
				oTemp.vBallPosi = vAutoHolePosi;
				oTemp.nHolecupIndex = nAutoHoleIdx;
				m_vecBallHolecupInfo.Add( oTemp );
				//
			} else {
				// Reselects the stored holecup by index so the hole matches the stored ball spot.
				// The index is cast to byte.
				m_comGameProc.GetComPointer().GetHolecup_Pointer().SelectHolecupIndex( (byte)nAutoHoleIdx );
				pTeePosi = vAutoHolePosi;
			}
		}
		return 1;
	}
	/// <summary>
	/// Probes up to 360 points on a circle of radius fDestDist around the holecup, each cast down
	/// from 100 units above. It takes the first hit whose collider is tagged Apron or Green. On
	/// success it writes the hit point to vRetPosi and returns 1; otherwise it returns 0 and leaves
	/// vRetPosi unchanged. The ball radius is not added here.
	/// </summary>
	private short PuttingAutoTeePosi( float fDestDist, int nHoleIdx, Vector3 vHolecupPosi, ref Vector3 vRetPosi ) //rondom point on circle of r_β around
	{
		short nRet = 1;
		int nLoop;
		float fRad;
		Vector3 vPosi;
		bool bTeePosiFound = false;
		//
		int nCheckLayer = (1 << LayerMask.NameToLayer( "Ball" ))
			| (1 << LayerMask.NameToLayer( "Flag" ))
			| (1 << LayerMask.NameToLayer( "Pole" ));
		nCheckLayer = ~nCheckLayer;
		//
		//Random
		fRad = UnityEngine.Random.Range( 0f, 360f );
		for( nLoop = 0; nLoop < 360; nLoop++ ) {
			vPosi.x = vHolecupPosi.x + fDestDist * Mathf.Cos( Mathf.Deg2Rad * fRad );
			vPosi.y = vHolecupPosi.y + 100.0f;
			vPosi.z = vHolecupPosi.z + fDestDist * Mathf.Sin( Mathf.Deg2Rad * fRad );
			// The angle grows by the loop count after each probe, so the probes sit at the start
			// angle plus 0, 0, 1, 3, 6, 10 and so on. Angles past 360 still work because cosine
			// and sine wrap.
			fRad += nLoop;
			Ray rRay = new Ray( vPosi, Vector3.down );
			RaycastHit rRaycastHit;
			if( Physics.Raycast( rRay, out rRaycastHit, float.PositiveInfinity, nCheckLayer ) ) {
				if( ( rRaycastHit.collider.tag == "Apron" ) || ( rRaycastHit.collider.tag == "Green" ) ) {
					vRetPosi = rRaycastHit.point;
					bTeePosiFound = true;
					break;
				}
			}
		}
		nRet = 0;
		if( bTeePosiFound ) {
			nRet = 1;
		}
		return nRet;
	}

	/// <summary>
	/// Copies the type into the first m_nPlayerCount play records. SetPlayerCount must run first,
	/// or later slots keep their old type.
	/// </summary>
	public void SetCurPlayMainType( short nType )
	{
		m_nCurPlayMainType = nType;
		for( short i = 0; i < m_nPlayerCount; i++ ) {
			m_oQuaveVexPlayInfo[i].nMainGameType = nType;
		}
	}

	public short GetCurPlayMainType()
	{
		return m_nCurPlayMainType;
	}

	public void SetCurPlaySubType( short nType )
	{
		m_nCurPlaySubType = nType;
		for( short i = 0; i < m_nPlayerCount; i++ ) {
			m_oQuaveVexPlayInfo[i].nSub1GameType = nType;
		}
	}

	public short GetCurPlaySubType()
	{
		return m_nCurPlaySubType;
	}

	/// <summary>
	/// Like the other setters, updates only the first m_nPlayerCount records; GetCurPlayTargetPosi
	/// reads only the shared field.
	/// </summary>
	public void SetCurPlayTargetIdx( short nTargetIdx )
	{
		m_nCurPlayTargetIndex = nTargetIdx;
		for( short i = 0; i < m_nPlayerCount; i++ ) {
			m_oQuaveVexPlayInfo[i].nTargetIndex = nTargetIdx;
		}
	}

	public short GetCurPlayTargetIdx()
	{
		return m_nCurPlayTargetIndex;
	}

	/// <summary>
	/// Resets the common fields as Init does, without rebuilding lists or touching
	/// m_bPossiblePlayQuaveVex or m_nOnesetShotCount. It then clears all player records and resets
	/// both HUD score tables for MAX_PLAYER_COUNT slots. Init must have run.
	/// </summary>
	public void InitQuaveVexInfo()
	{
		m_nPlayerCount = 0;
		m_nCurPlayMainType = (int)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0;
		m_nCurPlaySubType = (int)GolfParameter._GAME_TYPE_2.GT2_TARGETGAME_0;
		m_nCurPlayTargetIndex = 1;
		m_nCurShotPlayerIndex = 0;
		m_nSendChargeTime = 0;
		//
		FreePlayerInfo();
		m_bFinishGame = false;
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ResetScoreInfo_Type1( m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, 0 );
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ResetScoreInfo_Type2( m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT, 0 );	// HUD 초기화.
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().HideBonusTable();                                                                                       // 보너스 표 초기화.
	}

	// 게임에서 졌는지(다 사용했는지) 체크합니다.
	public bool CheckFinishGame()
	{
		// Starts true and turns false at the first active player whose bPossibleGame is set. With
		// m_nPlayerCount at 0 the game counts as finished.
		bool bRet = true;
		for( short i = 0; i < m_nPlayerCount; i++ ) {
			if( m_oQuaveVexPlayInfo[i].bPossibleGame ) {
				bRet = false;
				break;
			}
		}
		//
		m_bFinishGame = bRet;
		// A finished game also turns off quavevex play.
		if( m_bFinishGame ) {
			SetPossiblePlayQuaveVex( false );
		}
		//
		return m_bFinishGame;
	}

	/// <summary>
	/// Sets the flag directly. Unlike CheckFinishGame, it leaves the possible-play flag unchanged.
	/// </summary>
	public void FinishGame( bool bFinish )
	{
		m_bFinishGame = bFinish;
	}

	public bool IsFinishGame()
	{
		return m_bFinishGame;
	}

	/// <summary>
	/// Resets every MAX_PLAYER_COUNT record, not just the active players. The stored putting spots
	/// are cleared first, so the next putting start is chosen fresh. nCurSetIdx returns to 1.
	/// </summary>
	public void FreePlayerInfo()
	{
		m_vecBallHolecupInfo.Clear();
		for( short i = 0; i < m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT; i++ ) {
			m_oQuaveVexPlayInfo[i].bPossibleGame = false;
			m_oQuaveVexPlayInfo[i].nHaveGameBallCount = 0;
			m_oQuaveVexPlayInfo[i].nCurSetIdx = 1;
			m_oQuaveVexPlayInfo[i].nTotalShotCount = 0;
			m_oQuaveVexPlayInfo[i].nBonusBallCount = 0;
			m_oQuaveVexPlayInfo[i].nBonusBallShotCount = 0;
			m_oQuaveVexPlayInfo[i].nMainGameType = (int)GolfParameter._GAME_TYPE_2.GT2_NONE;
			m_oQuaveVexPlayInfo[i].nSub1GameType = (int)GolfParameter._GAME_TYPE_2.GT2_NONE;
			m_oQuaveVexPlayInfo[i].nSub2GameType = (int)GolfParameter._GAME_TYPE_2.GT2_NONE;
			m_oQuaveVexPlayInfo[i].nTargetIndex = 0;
			m_oQuaveVexPlayInfo[i].nTeePosiIdx = 0;
			//Reward,
			m_oQuaveVexPlayInfo[i].nApplyBonusIndex = 0;
			//
			//Target Play Score list
			short nTargetArrayCnt;
			short nLoop;
			//1 Highscore
			nTargetArrayCnt = (short)m_oQuaveVexPlayInfo[i].oTargetGame.vecHighscore.Count;
			for( nLoop = 0; nLoop < nTargetArrayCnt; nLoop++ ) {
				m_oQuaveVexPlayInfo[i].oTargetGame.vecHighscore[nLoop].FreeMemory();
			}
			m_oQuaveVexPlayInfo[i].oTargetGame.vecHighscore.Clear();
			m_oQuaveVexPlayInfo[i].oTargetGame.nHighscoreGameCount = 0;
			//2 Allcolor
			nTargetArrayCnt = (short)m_oQuaveVexPlayInfo[i].oTargetGame.vecAllcolor.Count;
			for( nLoop = 0; nLoop < nTargetArrayCnt; nLoop++ ) {
				m_oQuaveVexPlayInfo[i].oTargetGame.vecAllcolor[nLoop].FreeMemory();
			}
			m_oQuaveVexPlayInfo[i].oTargetGame.vecAllcolor.Clear();
			m_oQuaveVexPlayInfo[i].oTargetGame.nAllcolorGameCount = 0;
			//3 Allin
			nTargetArrayCnt = (short)m_oQuaveVexPlayInfo[i].oTargetGame.vecAllin.Count;
			for( nLoop = 0; nLoop < nTargetArrayCnt; nLoop++ ) {
				m_oQuaveVexPlayInfo[i].oTargetGame.vecAllin[nLoop].FreeMemory();
			}
			m_oQuaveVexPlayInfo[i].oTargetGame.vecAllin.Clear();
			m_oQuaveVexPlayInfo[i].oTargetGame.nAllinGameCount = 0;
			//4 Drivetotile
			nTargetArrayCnt = (short)m_oQuaveVexPlayInfo[i].oTargetGame.vecDrivetotile.Count;
			for( nLoop = 0; nLoop < nTargetArrayCnt; nLoop++ ) {
				m_oQuaveVexPlayInfo[i].oTargetGame.vecDrivetotile[nLoop].FreeMemory();
			}
			m_oQuaveVexPlayInfo[i].oTargetGame.vecDrivetotile.Clear();
			m_oQuaveVexPlayInfo[i].oTargetGame.nDrivetotileGameCount = 0;
			//5 Straight
			nTargetArrayCnt = (short)m_oQuaveVexPlayInfo[i].oTargetGame.vecStraight.Count;
			for( nLoop = 0; nLoop < nTargetArrayCnt; nLoop++ ) {
				m_oQuaveVexPlayInfo[i].oTargetGame.vecStraight[nLoop].FreeMemory();
			}
			m_oQuaveVexPlayInfo[i].oTargetGame.vecStraight.Clear();
			m_oQuaveVexPlayInfo[i].oTargetGame.nStraightGameCount = 0;
			//
			//Putting Play Score list
			//1
			nTargetArrayCnt = (short)m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone.Count;
			for( nLoop = 0; nLoop < nTargetArrayCnt; nLoop++ ) {
				m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone[nLoop].FreeMemory();
			}
			m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone.Clear();
			// Zeroing the game counts makes nRepeat -1 in GetCurTeePosi, so the next putting game
			// of each kind starts at its default distance.
			m_oQuaveVexPlayInfo[i].oPuttingGame.nHoleinoneGameCount = 0;
			//2
			nTargetArrayCnt = (short)m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone.Count;
			for( nLoop = 0; nLoop < nTargetArrayCnt; nLoop++ ) {
				m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone[nLoop].FreeMemory();
			}
			m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone.Clear();
			m_oQuaveVexPlayInfo[i].oPuttingGame.nOkzoneGameCount = 0;
			//3
			nTargetArrayCnt = (short)m_oQuaveVexPlayInfo[i].oPuttingGame.vecBullseye.Count;
			for( nLoop = 0; nLoop < nTargetArrayCnt; nLoop++ ) {
				m_oQuaveVexPlayInfo[i].oPuttingGame.vecBullseye[nLoop].FreeMemory();
			}
			m_oQuaveVexPlayInfo[i].oPuttingGame.vecBullseye.Clear();
			m_oQuaveVexPlayInfo[i].oPuttingGame.nBullseyeGameCount = 0;
			//
			//Dart Play Score list
			//1
			nTargetArrayCnt = (short)m_oQuaveVexPlayInfo[i].oDartGame.vecDartScore.Count;
			for( nLoop = 0; nLoop < nTargetArrayCnt; nLoop++ ) {
				m_oQuaveVexPlayInfo[i].oDartGame.vecDartScore[nLoop].FreeMemory();
			}
			m_oQuaveVexPlayInfo[i].oDartGame.vecDartScore.Clear();
			m_oQuaveVexPlayInfo[i].oDartGame.nScoreGameCount = 0;
			//2
			nTargetArrayCnt = (short)m_oQuaveVexPlayInfo[i].oDartGame.vecDart101.Count;
			for( nLoop = 0; nLoop < nTargetArrayCnt; nLoop++ ) {
				m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nLoop].FreeMemory();
			}
			m_oQuaveVexPlayInfo[i].oDartGame.vecDart101.Clear();
			m_oQuaveVexPlayInfo[i].oDartGame.n101GameCount = 0;
		}
	}
	/// <summary>
	/// Sets how many records the Set methods and CheckFinishGame walk. It must not exceed
	/// MAX_PLAYER_COUNT, or those loops index past the play-info list.
	/// </summary>
	public void SetPlayerCount( short nPlayerCnt )
	{
		m_nPlayerCount = nPlayerCnt;
	}
}
