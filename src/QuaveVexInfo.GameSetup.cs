/*
 * Sets up per-player state for a new round of this class's games and keeps the play screen, player
 * list and two score cards in step with it. AddGame appends a fresh result record to each player's
 * list for their chosen subtype. SetChallengeCount and SetTargetStraightTargetColor edit only the
 * last record of that list, so they must run after AddGame to have any effect. The ball-count
 * methods change per-player counters, recompute bPossibleGame from them and push the new numbers
 * to the same three views. The records reached through m_oQuaveVexPlayInfo are the state all of
 * these methods share.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class QuaveVexInfo : MonoBehaviour {

//-------------------------------------------------------------------------------------------------------
	public void AddGame()
	{
		// Starts a new round. It rejects main types outside 0 to 5 and resets the play screen's
		// score list. Then, for each player, it resets the set and bonus indexes, decides whether
		// they still have balls and appends a new zeroed record for their subtype. Names and ball
		// counts are then copied to every view, the bonus table is shown or hidden, and play
		// returns to the first player. Main types in range that match none of the three cases
		// still get the name, count and bonus-table updates.
		if(m_nCurPlayMainType >= 6 || m_nCurPlayMainType < 0)		return;


		// Cleared before any per-player record is added, so the score list starts empty for the
		// new round.
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().InitPlayerListScore();


		// Hole-cup data from the previous round is dropped here; nothing in this method refills
		// it.
		m_vecBallHolecupInfo.Clear();

		short nPlayerCnt;		
		
		// Builds a random order of the five values 0 to 4 by redrawing until an unused value comes
		// up; pIsHave marks values already placed. For example, draws 3, 3, 0, 4, 1, 0, 2 give the
		// order 3, 0, 4, 1, 2. The order is drawn once per call, before the player loop, so in
		// random colour chasing every player gets the same sequence.
		bool[]	pIsHave = new bool[5];
		short idx;
		byte	nTemp;
		byte[]	pSequence = new byte[5];
		for( idx = 0 ; idx < 5 ; idx++ )
		{	
			while(true)
			{
				// The int overload of Random.Range excludes the upper bound, so nTemp is 0 to 4
				// and always a valid index into pIsHave.
				nTemp = (byte)(Random.Range(0, 5));

				if(pIsHave[nTemp] == false)
				{
					pSequence[idx]	=	nTemp;
					pIsHave[nTemp]	=	true;
					break;
				}

			}			
		}//for( idx = 0 ; idx < 5 ; idx++ )

		// Only TARGET, PUTTING and DART have cases. Each branch reads the player's own
		// nSub1GameType, so players can get different record types in the same round.
		switch(m_nCurPlayMainType)
		{
		case (short)QuavevexDefine.QUAVEVEX_PLAY_TARGET_GAMETYPE.TARGET:
			for(nPlayerCnt = 0 ; nPlayerCnt < m_nPlayerCount ; nPlayerCnt++)
			{
				// Each round restarts the player at set 1 with bonus index 0, whatever the
				// previous round left there.
				m_oQuaveVexPlayInfo[(short)nPlayerCnt].nCurSetIdx=1;
				m_oQuaveVexPlayInfo[(short)nPlayerCnt].nApplyBonusIndex=0;
				// A player can still play while owned plus bonus balls exceed shots plus bonus
				// shots. For example, 10 owned and 2 bonus against 11 shots and 1 bonus shot gives
				// 12 > 12, so bPossibleGame is false; equality counts as out of balls. The same
				// test is repeated in every method below that changes a count.
				if(((m_oQuaveVexPlayInfo[(short)nPlayerCnt].nHaveGameBallCount+m_oQuaveVexPlayInfo[(short)nPlayerCnt].nBonusBallCount)>(m_oQuaveVexPlayInfo[(short)nPlayerCnt].nTotalShotCount+m_oQuaveVexPlayInfo[(short)nPlayerCnt].nBonusBallShotCount)))
				{
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].bPossibleGame=true;
				}
				else
				{
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].bPossibleGame=false;
				}
				// A subtype with no case adds no record, so the matching count and the later
				// last-record lookups stay as they were.
				switch(m_oQuaveVexPlayInfo[(short)nPlayerCnt].nSub1GameType)
				{
				case (short)QuavevexDefine.QUAVEVEX_PLAY_TARGET_SUBTYPE.HIGHSCORE:
					QUAVEVEX_PLAY_GAME_HIGHSCORE	stPlayInfoHighscore= new QUAVEVEX_PLAY_GAME_HIGHSCORE();
					stPlayInfoHighscore.nChallengeCnt=0;
					stPlayInfoHighscore.nCurSetIdx=1;
					stPlayInfoHighscore.nTryCnt=0;
					stPlayInfoHighscore.bFinishGame=false;
					stPlayInfoHighscore.lTotalScore=0;
					stPlayInfoHighscore.nRank=1;
					// The new record is appended rather than replacing earlier ones, so past
					// rounds stay in the list. The count field is then copied from the list's
					// Count, which keeps count minus one pointing at this round's record for
					// SetChallengeCount.
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.vecHighscore.Add(stPlayInfoHighscore);
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.nHighscoreGameCount=(ushort)m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.vecHighscore.Count;
					break;
				case (short)QuavevexDefine.QUAVEVEX_PLAY_TARGET_SUBTYPE.ALLCOLORS:
					QUAVEVEX_PLAY_GAME_ALLCOLOR	stPlayInfoAllEven= new QUAVEVEX_PLAY_GAME_ALLCOLOR();
					stPlayInfoAllEven.nChallengeCnt=0;
					stPlayInfoAllEven.nCurSetIdx=1;
					stPlayInfoAllEven.nTryCnt=0;
					stPlayInfoAllEven.bFinishGame=false;
					stPlayInfoAllEven.nSuccessCnt=0;
					stPlayInfoAllEven.bSuccess=false;
					stPlayInfoAllEven.nSuccessTryIdx=999;
					stPlayInfoAllEven.nRank=1;
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.vecAllcolor.Add(stPlayInfoAllEven);
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.nAllcolorGameCount=(ushort)m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.vecAllcolor.Count;
					break;
				case (short)QuavevexDefine.QUAVEVEX_PLAY_TARGET_SUBTYPE.TENCC:
					QUAVEVEX_PLAY_GAME_ALLIN	stPlayInfoAllin= new QUAVEVEX_PLAY_GAME_ALLIN();
					stPlayInfoAllin.nChallengeCnt=0;
					stPlayInfoAllin.nCurSetIdx=1;
					stPlayInfoAllin.nTryCnt=0;
					stPlayInfoAllin.bFinishGame=false;
					stPlayInfoAllin.nSuccessCnt=0;
					stPlayInfoAllin.bSuccess=false;
					stPlayInfoAllin.nSuccessTryIdx=999;
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.vecAllin.Add(stPlayInfoAllin);
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.nAllinGameCount=(ushort)m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.vecAllin.Count;
					break;
				case (short)QuavevexDefine.QUAVEVEX_PLAY_TARGET_SUBTYPE.DRIVE:
					QUAVEVEX_PLAY_GAME_DRIVETOTILE	stPlayInfoTile= new QUAVEVEX_PLAY_GAME_DRIVETOTILE();
					stPlayInfoTile.nChallengeCnt=0;
					stPlayInfoTile.nCurSetIdx=1;
					stPlayInfoTile.nTryCnt=0;
					stPlayInfoTile.bFinishGame=false;
					stPlayInfoTile.lTotalScore=0;
					stPlayInfoTile.nRank=1;
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.vecDrivetotile.Add(stPlayInfoTile);
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.nDrivetotileGameCount=(ushort)m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.vecDrivetotile.Count;
					break;
				case (short)QuavevexDefine.QUAVEVEX_PLAY_TARGET_SUBTYPE.CHASING:
					QUAVEVEX_PLAY_GAME_STRAIGHT	stPlayInfoStraight= new QUAVEVEX_PLAY_GAME_STRAIGHT();
					stPlayInfoStraight.nChallengeCnt=0;
					stPlayInfoStraight.nCurSetIdx=1;
					stPlayInfoStraight.nTryCnt=0;
					stPlayInfoStraight.bFinishGame=false;
					stPlayInfoStraight.nSuccessCnt=0;
					stPlayInfoStraight.bSuccess=false;
					stPlayInfoStraight.nSuccessTryIdx=999;
					stPlayInfoStraight.nRank=1;
					// The chasing order comes from the subtype-two selection on the game-type
					// screen, not from the player record. Ascending and descending give the same
					// five colours in opposite order. Any other value leaves vecTargetColorList
					// empty, though SetTargetStraightTargetColor can fill it later.
					switch ((short)m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().GetPlayQuaveVexSubGame2Type())
					{
					case (short)QuavevexDefine.QUAVEVEX_COLORCHASING_TYPE.ASCENDING:
						stPlayInfoStraight.vecTargetColorList.Add((short)QuavevexDefine.CLUB_COLOR.RED);
						stPlayInfoStraight.vecTargetColorList.Add((short)QuavevexDefine.CLUB_COLOR.BLUE);
						stPlayInfoStraight.vecTargetColorList.Add((short)QuavevexDefine.CLUB_COLOR.YELLOW);
						stPlayInfoStraight.vecTargetColorList.Add((short)QuavevexDefine.CLUB_COLOR.GREEN);
						stPlayInfoStraight.vecTargetColorList.Add((short)QuavevexDefine.CLUB_COLOR.PURPLE);
						break;
					case (short)QuavevexDefine.QUAVEVEX_COLORCHASING_TYPE.DESCENDING:
						stPlayInfoStraight.vecTargetColorList.Add((short)QuavevexDefine.CLUB_COLOR.PURPLE);
						stPlayInfoStraight.vecTargetColorList.Add((short)QuavevexDefine.CLUB_COLOR.GREEN);
						stPlayInfoStraight.vecTargetColorList.Add((short)QuavevexDefine.CLUB_COLOR.YELLOW);
						stPlayInfoStraight.vecTargetColorList.Add((short)QuavevexDefine.CLUB_COLOR.BLUE);
						stPlayInfoStraight.vecTargetColorList.Add((short)QuavevexDefine.CLUB_COLOR.RED);
						break;
					case (short)QuavevexDefine.QUAVEVEX_COLORCHASING_TYPE.RANDOM:
						// Random mode copies the shared pSequence, adding the raw values 0 to 4 as
						// the colour entries.
						for( idx = 0 ; idx < 5 ; idx++ )
						{	
							stPlayInfoStraight.vecTargetColorList.Add(pSequence[(short)idx]);
						}
						break;
					}
					// The list count is refreshed right after the append, as in the other
					// subtypes.
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.vecStraight.Add(stPlayInfoStraight);
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.nStraightGameCount=(ushort)m_oQuaveVexPlayInfo[(short)nPlayerCnt].oTargetGame.vecStraight.Count;
					break;
				}

			}
			break;

		case (short)QuavevexDefine.QUAVEVEX_PLAY_PUTTING_GAMETYPE.PUTTING:
			for(nPlayerCnt = 0 ; nPlayerCnt < m_nPlayerCount ; nPlayerCnt++)
			{
				m_oQuaveVexPlayInfo[(short)nPlayerCnt].nCurSetIdx=1;
				m_oQuaveVexPlayInfo[(short)nPlayerCnt].nApplyBonusIndex=0;

				if(((m_oQuaveVexPlayInfo[(short)nPlayerCnt].nHaveGameBallCount+m_oQuaveVexPlayInfo[(short)nPlayerCnt].nBonusBallCount)>(m_oQuaveVexPlayInfo[(short)nPlayerCnt].nTotalShotCount+m_oQuaveVexPlayInfo[(short)nPlayerCnt].nBonusBallShotCount)))
				{
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].bPossibleGame=true;
				}
				else
				{
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].bPossibleGame=false;
				}

				switch(m_oQuaveVexPlayInfo[(short)nPlayerCnt].nSub1GameType)
				{
				case (short)QuavevexDefine.QUAVEVEX_PLAY_PUTTING_SUBTYPE.HOLEINONE:
					QUAVEVEX_PLAY_GAME_HOLEINONE	stPlayInfoHoleinone= new QUAVEVEX_PLAY_GAME_HOLEINONE();
					stPlayInfoHoleinone.nChallengeCnt=0;
					stPlayInfoHoleinone.nCurSetIdx=1;
					stPlayInfoHoleinone.nTryCnt=0;
					stPlayInfoHoleinone.bFinishGame=false;
					stPlayInfoHoleinone.nSuccessCnt=0;
					stPlayInfoHoleinone.nRank=1;
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oPuttingGame.vecHoleinone.Add(stPlayInfoHoleinone);
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oPuttingGame.nHoleinoneGameCount=(ushort)m_oQuaveVexPlayInfo[(short)nPlayerCnt].oPuttingGame.vecHoleinone.Count;
					break;
				case (short)QuavevexDefine.QUAVEVEX_PLAY_PUTTING_SUBTYPE.OKZONE:
					QUAVEVEX_PLAY_GAME_OKZONE	stPlayInfoOkzone= new QUAVEVEX_PLAY_GAME_OKZONE();
					stPlayInfoOkzone.nChallengeCnt=0;
					stPlayInfoOkzone.nCurSetIdx=1;
					stPlayInfoOkzone.nTryCnt=0;
					stPlayInfoOkzone.bFinishGame=false;
					stPlayInfoOkzone.nSuccessCnt=0;
					stPlayInfoOkzone.nRank=1;
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oPuttingGame.vecOkzone.Add(stPlayInfoOkzone);
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oPuttingGame.nOkzoneGameCount=(ushort)m_oQuaveVexPlayInfo[(short)nPlayerCnt].oPuttingGame.vecOkzone.Count;
					break;
				case (short)QuavevexDefine.QUAVEVEX_PLAY_PUTTING_SUBTYPE.BULLSEYE:
					QUAVEVEX_PLAY_GAME_BULLSEYE	stPlayInfoBullseye= new QUAVEVEX_PLAY_GAME_BULLSEYE();
					stPlayInfoBullseye.nChallengeCnt=0;
					stPlayInfoBullseye.nCurSetIdx=1;
					stPlayInfoBullseye.nTryCnt=0;
					stPlayInfoBullseye.bFinishGame=false;
					stPlayInfoBullseye.lTotalScore=0;
					stPlayInfoBullseye.nRank=1;
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oPuttingGame.vecBullseye.Add(stPlayInfoBullseye);
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oPuttingGame.nBullseyeGameCount=(ushort)m_oQuaveVexPlayInfo[(short)nPlayerCnt].oPuttingGame.vecBullseye.Count;
					break;
				}
			}
			break;
		case (short)QuavevexDefine.QUAVEVEX_PLAY_DART_GAMETYPE.DART:
			for(nPlayerCnt = 0 ; nPlayerCnt < m_nPlayerCount ; nPlayerCnt++)
			{
				m_oQuaveVexPlayInfo[(short)nPlayerCnt].nCurSetIdx=1;
				m_oQuaveVexPlayInfo[(short)nPlayerCnt].nApplyBonusIndex=0;

				if(((m_oQuaveVexPlayInfo[(short)nPlayerCnt].nHaveGameBallCount+m_oQuaveVexPlayInfo[(short)nPlayerCnt].nBonusBallCount)>(m_oQuaveVexPlayInfo[(short)nPlayerCnt].nTotalShotCount+m_oQuaveVexPlayInfo[(short)nPlayerCnt].nBonusBallShotCount)))
				{
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].bPossibleGame=true;
				}
				else
				{
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].bPossibleGame=false;
				}


				switch(m_oQuaveVexPlayInfo[(short)nPlayerCnt].nSub1GameType)
				{
				case (short)QuavevexDefine.QUAVEVEX_PLAY_DART_SUBTYPE.SCORE:
					// Dart records get no nChallengeCnt value in this method, and
					// SetChallengeCount has no dart branch either.
					QUAVEVEX_PLAY_GAME_DARTSCORE	stPlayInfoScore= new QUAVEVEX_PLAY_GAME_DARTSCORE();
					stPlayInfoScore.nCurSetIdx=1;
					stPlayInfoScore.nTryCnt=0;
					stPlayInfoScore.bFinishGame=false;
					stPlayInfoScore.nTotalScoreResult=0;
					stPlayInfoScore.nRank=1;
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oDartGame.vecDartScore.Add(stPlayInfoScore);
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oDartGame.nScoreGameCount=(ushort)m_oQuaveVexPlayInfo[(short)nPlayerCnt].oDartGame.vecDartScore.Count;
					break;
				case (short)QuavevexDefine.QUAVEVEX_PLAY_DART_SUBTYPE.D101:
					QUAVEVEX_PLAY_GAME_DART101	stPlayInfo101= new QUAVEVEX_PLAY_GAME_DART101();
					stPlayInfo101.nCurSetIdx=1;
					stPlayInfo101.nTryCnt=0;
					stPlayInfo101.bFinishGame=false;
					// The 101 game record starts its score field at 101, unlike the score game's
					// total, which starts at 0.
					stPlayInfo101.n101ScoreReuslt=101;
					stPlayInfo101.nSuccessTryIdx=999;
					stPlayInfo101.nRank=1;
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oDartGame.vecDart101.Add(stPlayInfo101);
					m_oQuaveVexPlayInfo[(short)nPlayerCnt].oDartGame.n101GameCount=(ushort)m_oQuaveVexPlayInfo[(short)nPlayerCnt].oDartGame.vecDart101.Count;
					break;
				}
			}
			break;
		}
		// One PLAYER_BASE_INFO is reused for every player and refilled through the ref argument on
		// each pass.
		User.PLAYER_BASE_INFO		stPlayer= new User.PLAYER_BASE_INFO();
		for (nPlayerCnt = 0; nPlayerCnt < m_nPlayerCount; nPlayerCnt++)
		{
				// Each player's name is copied to the play screen, its player list and both score
				// cards, so all four show the same name.
				m_comGameProc.GetComPointer().GetUser_Pointer().GetPlayerInfo((byte)nPlayerCnt, ref stPlayer);
				m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerName(nPlayerCnt, stPlayer.strName);
				m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerListName(nPlayerCnt, stPlayer.strName);

				m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerName(nPlayerCnt, stPlayer.strName);
				m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerName(nPlayerCnt, stPlayer.strName);


				// Ball counts go to the three views as shots taken and balls owned. The bonus
				// lines below follow the same pattern with bonus shots and bonus balls.
				m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount(nPlayerCnt, m_oQuaveVexPlayInfo[(short)nPlayerCnt].nTotalShotCount, m_oQuaveVexPlayInfo[(short)nPlayerCnt].nHaveGameBallCount);
				m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBallCount(nPlayerCnt, m_oQuaveVexPlayInfo[(short)nPlayerCnt].nTotalShotCount, m_oQuaveVexPlayInfo[(short)nPlayerCnt].nHaveGameBallCount);
				m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerBallCount(nPlayerCnt, m_oQuaveVexPlayInfo[(short)nPlayerCnt].nTotalShotCount, m_oQuaveVexPlayInfo[(short)nPlayerCnt].nHaveGameBallCount);


				m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBonusBallCount(nPlayerCnt, m_oQuaveVexPlayInfo[(short)nPlayerCnt].nBonusBallShotCount, m_oQuaveVexPlayInfo[(short)nPlayerCnt].nBonusBallCount);
				m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBonusBallCount(nPlayerCnt, m_oQuaveVexPlayInfo[(short)nPlayerCnt].nBonusBallShotCount, m_oQuaveVexPlayInfo[(short)nPlayerCnt].nBonusBallCount);
				m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerBonusBallCount(nPlayerCnt, m_oQuaveVexPlayInfo[(short)nPlayerCnt].nBonusBallShotCount, m_oQuaveVexPlayInfo[(short)nPlayerCnt].nBonusBallCount);

		}

		// The bonus table follows whether a bonus game was chosen on the game-type screen, and it
		// is passed the current main type.
		if(m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().IsTryBonusGame())
		{
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowBonusTable((byte)m_nCurPlayMainType);
		}
		else
		{
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().HideBonusTable();
		}

		// The shooter is reset to player 0 before ApplyPlayerTeePosi runs.
		m_nCurShotPlayerIndex=0;


		ApplyPlayerTeePosi();

		// Club changing is switched off on the play screen at the start of each round.
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetChangeClub(false);
	}

	/// <summary>
	/// Replaces the colour order of each player's latest chasing record with the first nCnt entries
	/// of pTargetColorList. It does nothing unless the current main type is TARGET and the
	/// class-level subtype is CHASING, nCnt is positive and the list is non-null. The list must
	/// hold at least nCnt entries, because each index below nCnt is read.
	/// </summary>
	public void SetTargetStraightTargetColor(short nCnt, List<short> pTargetColorList)
	{
		if(m_nCurPlayMainType != (short)QuavevexDefine.QUAVEVEX_PLAY_TARGET_GAMETYPE.TARGET)				return;
		if(m_nCurPlaySubType != (short)QuavevexDefine.QUAVEVEX_PLAY_TARGET_SUBTYPE.CHASING)				return;

		if(nCnt <= 0)							return;
		if(pTargetColorList == null)			return;


		for( short idx = 0 ; idx < m_nPlayerCount ; idx++ )
		{
			// A chasing count of 0 gives -1, meaning AddGame has not added a chasing record for
			// this player, so the player is skipped.
			short nLastIndex=(short)(m_oQuaveVexPlayInfo[idx].oTargetGame.nStraightGameCount-1);
			if(nLastIndex<0)
			{
				continue;
			}

			// Cleared first so the new order replaces, rather than extends, the one AddGame set.
			m_oQuaveVexPlayInfo[idx].oTargetGame.vecStraight[nLastIndex].vecTargetColorList.Clear();
			for(short ncnt=0;ncnt<nCnt;ncnt++)
			{
				m_oQuaveVexPlayInfo[idx].oTargetGame.vecStraight[nLastIndex].vecTargetColorList.Add(pTargetColorList[ncnt]);

			}
		}
	}

	/// <summary>
	/// Sets the owned-ball count for one player, or for every player when nPlayerIdx equals
	/// MAX_PLAYER_COUNT. It then recomputes bPossibleGame and refreshes the ball display in the
	/// play screen and both score cards. Any other index at or above the player count is ignored,
	/// and bonus displays are not touched.
	/// </summary>
	public void ResetHaveGameBallCount(ushort nPlayerIdx, int nHaveGameBallCount)
	{
		if(nPlayerIdx != m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT &&
			nPlayerIdx >= m_nPlayerCount)				return;

		if(nPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
		{
			// The all-players branch loops only to m_nPlayerCount, so slots beyond the current
			// players keep their values.
			for( short idx = 0 ; idx < m_nPlayerCount ; idx++ )
			{
				m_oQuaveVexPlayInfo[idx].nHaveGameBallCount = nHaveGameBallCount;
				if(((m_oQuaveVexPlayInfo[(short)idx].nHaveGameBallCount+m_oQuaveVexPlayInfo[(short)idx].nBonusBallCount)>(m_oQuaveVexPlayInfo[(short)idx].nTotalShotCount+m_oQuaveVexPlayInfo[(short)idx].nBonusBallShotCount)))
				{
					m_oQuaveVexPlayInfo[(short)idx].bPossibleGame=true;
				}
				else
				{
					m_oQuaveVexPlayInfo[(short)idx].bPossibleGame=false;
				}
				m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount(idx, m_oQuaveVexPlayInfo[idx].nTotalShotCount, m_oQuaveVexPlayInfo[(short)idx].nHaveGameBallCount);	
				m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBallCount(idx, m_oQuaveVexPlayInfo[idx].nTotalShotCount, m_oQuaveVexPlayInfo[(short)idx].nHaveGameBallCount);	
				m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerBallCount(idx, m_oQuaveVexPlayInfo[idx].nTotalShotCount, m_oQuaveVexPlayInfo[(short)idx].nHaveGameBallCount);	
			}
		}
		else
		{
			// Assigns rather than adds, so the previous count is overwritten; AddHaveGameBallCount
			// is the adding form.
			m_oQuaveVexPlayInfo[nPlayerIdx].nHaveGameBallCount = nHaveGameBallCount;
			if(((m_oQuaveVexPlayInfo[(short)nPlayerIdx].nHaveGameBallCount+m_oQuaveVexPlayInfo[(short)nPlayerIdx].nBonusBallCount)>(m_oQuaveVexPlayInfo[(short)nPlayerIdx].nTotalShotCount+m_oQuaveVexPlayInfo[(short)nPlayerIdx].nBonusBallShotCount)))
			{
				m_oQuaveVexPlayInfo[(short)nPlayerIdx].bPossibleGame=true;
			}
			else
			{
				m_oQuaveVexPlayInfo[(short)nPlayerIdx].bPossibleGame=false;
			}
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount((short)nPlayerIdx, m_oQuaveVexPlayInfo[nPlayerIdx].nTotalShotCount, m_oQuaveVexPlayInfo[(short)nPlayerIdx].nHaveGameBallCount);	
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBallCount((short)nPlayerIdx, m_oQuaveVexPlayInfo[nPlayerIdx].nTotalShotCount, m_oQuaveVexPlayInfo[(short)nPlayerIdx].nHaveGameBallCount);	
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerBallCount((short)nPlayerIdx, m_oQuaveVexPlayInfo[nPlayerIdx].nTotalShotCount, m_oQuaveVexPlayInfo[(short)nPlayerIdx].nHaveGameBallCount);	
		}		
	}

	/// <summary>
	/// Adds nAddGameBallCount to the owned-ball count for one player, or for all players when
	/// nPlayerIdx equals MAX_PLAYER_COUNT. It uses the same index rules, possibility test and view
	/// refresh as ResetHaveGameBallCount. A negative amount lowers the count: 10 owned, 9 shots and
	/// no bonus with an add of -1 leaves 9 &gt; 9 false, so bPossibleGame becomes false.
	/// </summary>
	public void AddHaveGameBallCount(ushort nPlayerIdx, short nAddGameBallCount)
	{
		if(nPlayerIdx != m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT &&
			nPlayerIdx >= m_nPlayerCount)				return;

		if(nPlayerIdx == m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
		{
			for( short idx = 0 ; idx < m_nPlayerCount ; idx++ )
			{
				m_oQuaveVexPlayInfo[idx].nHaveGameBallCount += nAddGameBallCount;
				if(((m_oQuaveVexPlayInfo[(short)idx].nHaveGameBallCount+m_oQuaveVexPlayInfo[(short)idx].nBonusBallCount)>(m_oQuaveVexPlayInfo[(short)idx].nTotalShotCount+m_oQuaveVexPlayInfo[(short)idx].nBonusBallShotCount)))
				{
					m_oQuaveVexPlayInfo[(short)idx].bPossibleGame=true;
				}
				else
				{
					m_oQuaveVexPlayInfo[(short)idx].bPossibleGame=false;
				}
				m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount(idx, m_oQuaveVexPlayInfo[idx].nTotalShotCount, m_oQuaveVexPlayInfo[(short)idx].nHaveGameBallCount);	
				m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBallCount(idx, m_oQuaveVexPlayInfo[idx].nTotalShotCount, m_oQuaveVexPlayInfo[(short)idx].nHaveGameBallCount);	
				m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerBallCount(idx, m_oQuaveVexPlayInfo[idx].nTotalShotCount, m_oQuaveVexPlayInfo[(short)idx].nHaveGameBallCount);	
			}
		}
		else
		{
			m_oQuaveVexPlayInfo[nPlayerIdx].nHaveGameBallCount += nAddGameBallCount;

			if(((m_oQuaveVexPlayInfo[(short)nPlayerIdx].nHaveGameBallCount+m_oQuaveVexPlayInfo[(short)nPlayerIdx].nBonusBallCount)>(m_oQuaveVexPlayInfo[(short)nPlayerIdx].nTotalShotCount+m_oQuaveVexPlayInfo[(short)nPlayerIdx].nBonusBallShotCount)))
			{
				m_oQuaveVexPlayInfo[(short)nPlayerIdx].bPossibleGame=true;
			}
			else
			{
				m_oQuaveVexPlayInfo[(short)nPlayerIdx].bPossibleGame=false;
			}


			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount((short)nPlayerIdx, m_oQuaveVexPlayInfo[nPlayerIdx].nTotalShotCount, m_oQuaveVexPlayInfo[(short)nPlayerIdx].nHaveGameBallCount);	
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBallCount((short)nPlayerIdx, m_oQuaveVexPlayInfo[nPlayerIdx].nTotalShotCount, m_oQuaveVexPlayInfo[(short)nPlayerIdx].nHaveGameBallCount);	
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerBallCount((short)nPlayerIdx, m_oQuaveVexPlayInfo[nPlayerIdx].nTotalShotCount, m_oQuaveVexPlayInfo[(short)nPlayerIdx].nHaveGameBallCount);	
		}
	}

	/// <summary>
	/// Returns owned balls minus shots taken, narrowed to short, ignoring bonus balls and bonus
	/// shots. For example, 10 owned and 7 shots gives 3; more shots than balls gives a negative
	/// result.
	/// </summary>
	public short GetPossibleGameBallCount(ushort nPlayerIdx)
	{
		if(nPlayerIdx != m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT &&
			nPlayerIdx >= m_nPlayerCount)				return 0;

		short	nRetCount = (short)( m_oQuaveVexPlayInfo[nPlayerIdx].nHaveGameBallCount - m_oQuaveVexPlayInfo[nPlayerIdx].nTotalShotCount );
		return nRetCount;
	}

	/// <summary>
	/// Adds to one player's bonus balls, recomputes bPossibleGame and refreshes the bonus display
	/// in the three views. Unlike the owned-ball methods there is no all-players form, so any index
	/// at or above the player count is ignored.
	/// </summary>
	public void AddBonusBallCount(ushort nPlayerIdx, short nBonusBallCount)
	{
		if(nPlayerIdx >= m_nPlayerCount)				return;

		m_oQuaveVexPlayInfo[nPlayerIdx].nBonusBallCount += nBonusBallCount;
		if(((m_oQuaveVexPlayInfo[(short)nPlayerIdx].nHaveGameBallCount+m_oQuaveVexPlayInfo[(short)nPlayerIdx].nBonusBallCount)>(m_oQuaveVexPlayInfo[(short)nPlayerIdx].nTotalShotCount+m_oQuaveVexPlayInfo[(short)nPlayerIdx].nBonusBallShotCount)))
		{
			m_oQuaveVexPlayInfo[(short)nPlayerIdx].bPossibleGame=true;
		}
		else
		{
			m_oQuaveVexPlayInfo[(short)nPlayerIdx].bPossibleGame=false;
		}



		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBonusBallCount((short)nPlayerIdx, m_oQuaveVexPlayInfo[(short)nPlayerIdx].nBonusBallShotCount, m_oQuaveVexPlayInfo[(short)nPlayerIdx].nBonusBallCount);	
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBonusBallCount((short)nPlayerIdx, m_oQuaveVexPlayInfo[(short)nPlayerIdx].nBonusBallShotCount, m_oQuaveVexPlayInfo[(short)nPlayerIdx].nBonusBallCount);	
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerBonusBallCount((short)nPlayerIdx, m_oQuaveVexPlayInfo[(short)nPlayerIdx].nBonusBallShotCount, m_oQuaveVexPlayInfo[(short)nPlayerIdx].nBonusBallCount);	
	}

	/// <summary>
	/// Returns 0 for an index at or above the player count, which a caller cannot tell apart from a
	/// player with no bonus balls.
	/// </summary>
	public int GetBonusBallCount(ushort nPlayerIdx)
	{
		if(nPlayerIdx >= m_nPlayerCount)				return 0;

		return m_oQuaveVexPlayInfo[nPlayerIdx].nBonusBallCount;
	}

	//-------------------------------------------------------------------------------------------------------
	public void SetPossiblePlayQuaveVex(bool bPossible)
	{
		// Only stores the flag; IsPossiblePlayQuaveVex combines it with the finished state.
		m_bPossiblePlayQuaveVex = bPossible;
	}

	/// <summary>
	/// True only when play has been allowed through SetPossiblePlayQuaveVex and m_bFinishGame is
	/// false. Finishing a game therefore blocks play without clearing the flag.
	/// </summary>
	public bool IsPossiblePlayQuaveVex()
	{
		bool bRet = false;

		if(m_bPossiblePlayQuaveVex == true && m_bFinishGame == false)			bRet = true;

		return bRet;
	}
	/// <summary>
	/// Sets the challenge count for the round. Every player's try display in the play screen and
	/// both score cards becomes try 1 of nChallengeCount. Then the latest record of each player's
	/// subtype gets that count and has bFinishGame cleared. Like AddGame, it rejects main types
	/// outside 0 to 5.
	/// </summary>
	public void SetChallengeCount(short nChallengeCount)
	{
		if(m_nCurPlayMainType >= 6 || m_nCurPlayMainType < 0)		return;
	
		for(short idx = 0; idx < m_nPlayerCount; idx++)
		{
			// The display update runs for every main type that passes the range check, including
			// dart, before the record updates below.
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerTryCount(idx, 1,nChallengeCount);
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerTryCount(idx, 1,nChallengeCount);
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerTryCount(idx, 1,nChallengeCount);
		}

		switch(m_nCurPlayMainType)
		{
		case (short)QuavevexDefine.QUAVEVEX_PLAY_TARGET_GAMETYPE.TARGET:
			for(short idx = 0; idx < m_nPlayerCount; idx++)
			{
				switch(m_oQuaveVexPlayInfo[idx].nSub1GameType)
				{
				case (short)QuavevexDefine.QUAVEVEX_PLAY_TARGET_SUBTYPE.HIGHSCORE:
					// Count minus one picks this round's record appended by AddGame; -1 means no
					// record of this subtype exists yet and the player is skipped. Writing a field
					// through the list indexer only compiles for reference types, so this changes
					// the stored record itself.
					short	nHighscoreLastIdx=(short)(m_oQuaveVexPlayInfo[idx].oTargetGame.nHighscoreGameCount-1);
					if(nHighscoreLastIdx<0)
					{
						break;
					}
					m_oQuaveVexPlayInfo[idx].oTargetGame.vecHighscore[nHighscoreLastIdx].nChallengeCnt = nChallengeCount;
					m_oQuaveVexPlayInfo[idx].oTargetGame.vecHighscore[nHighscoreLastIdx].bFinishGame = false;
					break;
				case (short)QuavevexDefine.QUAVEVEX_PLAY_TARGET_SUBTYPE.ALLCOLORS:
					short	nAllColorLastIdx=(short)(m_oQuaveVexPlayInfo[idx].oTargetGame.nAllcolorGameCount-1);
					if(nAllColorLastIdx<0)
					{
						break;
					}
					m_oQuaveVexPlayInfo[idx].oTargetGame.vecAllcolor[nAllColorLastIdx].nChallengeCnt = nChallengeCount;
					m_oQuaveVexPlayInfo[idx].oTargetGame.vecAllcolor[nAllColorLastIdx].bFinishGame = false;
					break;
				case (short)QuavevexDefine.QUAVEVEX_PLAY_TARGET_SUBTYPE.TENCC:
					short	nAllInLastIdx=(short)(m_oQuaveVexPlayInfo[idx].oTargetGame.nAllinGameCount-1);
					if(nAllInLastIdx<0)
					{
						break;
					}
					m_oQuaveVexPlayInfo[idx].oTargetGame.vecAllin[nAllInLastIdx].nChallengeCnt = nChallengeCount;
					m_oQuaveVexPlayInfo[idx].oTargetGame.vecAllin[nAllInLastIdx].bFinishGame = false;
					break;
				case (short)QuavevexDefine.QUAVEVEX_PLAY_TARGET_SUBTYPE.DRIVE:
					short	nDrivetotileLastIdx=(short)(m_oQuaveVexPlayInfo[idx].oTargetGame.nDrivetotileGameCount-1);
					if(nDrivetotileLastIdx<0)
					{
						break;
					}
					m_oQuaveVexPlayInfo[idx].oTargetGame.vecDrivetotile[nDrivetotileLastIdx].nChallengeCnt = nChallengeCount;
					m_oQuaveVexPlayInfo[idx].oTargetGame.vecDrivetotile[nDrivetotileLastIdx].bFinishGame = false;
					break;
				case (short)QuavevexDefine.QUAVEVEX_PLAY_TARGET_SUBTYPE.CHASING:
					short	nStraightLastIdx=(short)(m_oQuaveVexPlayInfo[idx].oTargetGame.nStraightGameCount-1);
					if(nStraightLastIdx<0)
					{
						break;
					}
					m_oQuaveVexPlayInfo[idx].oTargetGame.vecStraight[nStraightLastIdx].nChallengeCnt = nChallengeCount;
					m_oQuaveVexPlayInfo[idx].oTargetGame.vecStraight[nStraightLastIdx].bFinishGame = false;
					break;
				}
			}
			break;
		// Putting handles the same three subtypes AddGame creates. There is no dart branch, so
		// dart records keep their values.
		case (short)QuavevexDefine.QUAVEVEX_PLAY_PUTTING_GAMETYPE.PUTTING:
			for(short idx = 0; idx < m_nPlayerCount; idx++)
			{
				switch(m_oQuaveVexPlayInfo[idx].nSub1GameType)
				{
				case (short)QuavevexDefine.QUAVEVEX_PLAY_PUTTING_SUBTYPE.HOLEINONE:
					short	nHoleinoneLastIdx=(short)(m_oQuaveVexPlayInfo[idx].oPuttingGame.nHoleinoneGameCount-1);
					if(nHoleinoneLastIdx<0)
					{
						break;
					}
					m_oQuaveVexPlayInfo[idx].oPuttingGame.vecHoleinone[nHoleinoneLastIdx].nChallengeCnt = nChallengeCount;
					m_oQuaveVexPlayInfo[idx].oPuttingGame.vecHoleinone[nHoleinoneLastIdx].bFinishGame = false;
					break;
				case (short)QuavevexDefine.QUAVEVEX_PLAY_PUTTING_SUBTYPE.OKZONE:
					short	nOkzoneLastIdx=(short)(m_oQuaveVexPlayInfo[idx].oPuttingGame.nOkzoneGameCount-1);
					if(nOkzoneLastIdx<0)
					{
						break;
					}
					m_oQuaveVexPlayInfo[idx].oPuttingGame.vecOkzone[nOkzoneLastIdx].nChallengeCnt = nChallengeCount;
					m_oQuaveVexPlayInfo[idx].oPuttingGame.vecOkzone[nOkzoneLastIdx].bFinishGame = false;
					break;
				case (short)QuavevexDefine.QUAVEVEX_PLAY_PUTTING_SUBTYPE.BULLSEYE:
					short	nBullseyeLastIdx=(short)(m_oQuaveVexPlayInfo[idx].oPuttingGame.nBullseyeGameCount-1);
					if(nBullseyeLastIdx<0)
					{
						break;
					}
					m_oQuaveVexPlayInfo[idx].oPuttingGame.vecBullseye[nBullseyeLastIdx].nChallengeCnt = nChallengeCount;
					m_oQuaveVexPlayInfo[idx].oPuttingGame.vecBullseye[nBullseyeLastIdx].bFinishGame = false;
					break;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Only stores the per-set shot count; nothing here recalculates counts or updates views.
	/// </summary>
	public void SetOnesetShotCount(short nShotCount)
	{
		m_nOnesetShotCount=nShotCount;
	}
}
