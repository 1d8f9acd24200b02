/*
 * Chooses which player shoots next in the QuaveVex mini-games and, in some target-zone modes, sets
 * up the next target. NextPlayer switches on the main game type and on the sub-game type of the
 * player who just shot. It calls the matching per-mode search, and calls it a second time if the
 * first finds nobody and the round is not over. It then sends target colors, target indexes or
 * All-In success indexes to the play object before storing the chosen player in
 * m_nCurShotPlayerIndex. The five target-zone searches run one algorithm over m_oQuaveVexPlayInfo
 * and differ only in which per-mode game list they read. Each search starts from
 * m_nCurShotPlayerIndex, so that field must hold the player who just shot when NextPlayer is
 * called.
 */
using UnityEngine;
using com.kleberswf.lib.core;

public partial class QuaveVexInfo : MonoBehaviour {
	/// <summary>
	/// Returns the result code of the mode search, and on success nNextPlayerIdx holds the next
	/// shooter. bFinishAllPlayer is written only by a search that runs to its end, so the caller's
	/// value passes through unchanged when a search returns early or finds a player.
	/// bQuaveVexTargetChange is read only in All Color mode. A main or sub type not listed here
	/// leaves nResult at its initial 0 and both out parameters untouched.
	/// </summary>
	public short NextPlayer (ref ushort nNextPlayerIdx, ref bool bFinishAllPlayer, bool bQuaveVexTargetChange) {
		short			nResult			= 0;

		switch (m_nCurPlayMainType) {
		case (short)Constants.QUAVEVEX_MAIN_GAME_TYPE.FGMINGAME_TARGETZONE:			// target
			// The sub type is read from the player who just shot, and its meaning depends on the
			// main type matched above.
			switch (m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].nSub1GameType) {
			case (short)Constants.QUAVEVEX_TARGET_GAME_TYPE.FGTARGETZONE_TARGET_HIGHSCORE:
				nResult = NextPlayer_Targetzone_HighScore (ref nNextPlayerIdx, ref bFinishAllPlayer);
				// A first call that finds no eligible player may have stepped some players'
				// nCurSetIdx forward by one and returned 0 with bFinishAllPlayer false. Calling
				// again searches the updated state and can step those set indexes once more. When
				// bFinishAllPlayer comes back true the round is over and no retry is made. Every
				// mode below uses the same call-then-retry pattern.
				if (nResult == 0 && bFinishAllPlayer == false) {
					nResult = NextPlayer_Targetzone_HighScore (ref nNextPlayerIdx, ref bFinishAllPlayer);
				}
				break;

			case (short)Constants.QUAVEVEX_TARGET_GAME_TYPE.FGTARGETZONE_TARGET_ALLCOLOR:
				nResult = NextPlayer_Targetzone_AllColor (ref nNextPlayerIdx, ref bFinishAllPlayer);
				if (nResult == 0 && bFinishAllPlayer == false) {
					nResult = NextPlayer_Targetzone_AllColor (ref nNextPlayerIdx, ref bFinishAllPlayer);
				}

				// With target change requested, a fresh color is picked for the next player's All
				// Color game. A color of 0 and a target index of 1 are what get sent when no next
				// player was found.
				if (bQuaveVexTargetChange == true) {
					byte	nTargetColor			= 0;
					short	nTargetIdx				= 1;
					if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
						bool	bCheck				= false;
						// The next player's latest All Color game is the one in play. If that
						// player has no game recorded, this break leaves the sub-type switch, so
						// no color or target is sent.
						short	nAllColorGameIdx	= (short)(m_oQuaveVexPlayInfo [nNextPlayerIdx].oTargetGame.nAllcolorGameCount - 1);
						if (nAllColorGameIdx < 0) {
							break;
						}
						while (true) {
							// Random.Range with int bounds excludes the upper bound, hence the +1
							// so BLACK can be drawn; any value from YELLOW through BLACK may come
							// up.
							nTargetColor = (byte)Random.Range ((int)Constants.QUAVEVEX_TARGET_COLOR.FGTARGETCOLOR_YELLOW, ((int)Constants.QUAVEVEX_TARGET_COLOR.FGTARGETCOLOR_BLACK + 1));

							short	nTryCnt		= m_oQuaveVexPlayInfo [nNextPlayerIdx].oTargetGame.vecAllcolor [nAllColorGameIdx].nTryCnt;
							bCheck	= false;
							// The first nTryCnt entries of vecSuccessTargerColor are compared with
							// the draw. A draw found among them sets bCheck and is thrown away.
							// For example, with entries YELLOW and RED and nTryCnt 2, drawing RED
							// repeats the draw, while drawing BLUE is kept.
							for (short i = 0; i < nTryCnt; i++) {
								if (nTargetColor == m_oQuaveVexPlayInfo [nNextPlayerIdx].oTargetGame.vecAllcolor [nAllColorGameIdx].vecSuccessTargerColor [i]) {
									bCheck	= true;
									break;
								}
							}
							if (bCheck == true) {
								continue;
							}

							// Maps the kept color to a target. Yellow picks one of GOLD1 to GOLD3
							// at random, red picks one of SILVER1 to SILVER2, and green, blue and
							// black each have a single target. A drawn value matching none of
							// these cases keeps nTargetIdx at 1.
							switch (nTargetColor) {
							case (byte)Constants.QUAVEVEX_TARGET_COLOR.FGTARGETCOLOR_YELLOW:
								nTargetIdx	= (short)UnityEngine.Random.Range ((int)Constants.QUAVEVEX_TARGET.FGTARGET_GOLD1, ((int)Constants.QUAVEVEX_TARGET.FGTARGET_GOLD3 + 1));
								break;
							case (byte)Constants.QUAVEVEX_TARGET_COLOR.FGTARGETCOLOR_RED:
								nTargetIdx	= (short)UnityEngine.Random.Range ((int)Constants.QUAVEVEX_TARGET.FGTARGET_SILVER1, ((int)Constants.QUAVEVEX_TARGET.FGTARGET_SILVER2 + 1));
								break;
							case (byte)Constants.QUAVEVEX_TARGET_COLOR.FGTARGETCOLOR_GREEN:
								nTargetIdx	= (short)Constants.QUAVEVEX_TARGET.FGTARGET_BRONZE;
								break;
							case (byte)Constants.QUAVEVEX_TARGET_COLOR.FGTARGETCOLOR_BLUE:
								nTargetIdx	= (short)Constants.QUAVEVEX_TARGET.FGTARGET_TIN;
								break;
							case (byte)Constants.QUAVEVEX_TARGET_COLOR.FGTARGETCOLOR_BLACK:
								nTargetIdx	= (short)Constants.QUAVEVEX_TARGET.FGTARGET_WOOD;
								break;
							default:
								break;
							}

							// Ends the while loop once a color has passed the check; the continue
							// above is the loop's only other path.
							break;
						}
					}

					// The color is sent first, then the target index is stored locally, and then
					// the play object changes the target.
					m_comGameProc.GetComPointer ().GetQuaveVex_Play_Pointer ().SetColorTargetIndex (nTargetColor);
					SetCurPlayTargetIdx (nTargetIdx);
					m_comGameProc.GetComPointer ().GetQuaveVex_Play_Pointer ().ChangeTarget (nTargetIdx);
				}
				break;

			case (short)Constants.QUAVEVEX_TARGET_GAME_TYPE.FGTARGETZONE_TARGET_ALLIN:
				nResult = NextPlayer_Targetzone_AllIn (ref nNextPlayerIdx, ref bFinishAllPlayer);
				if (nResult == 0 && bFinishAllPlayer == false) {
					nResult = NextPlayer_Targetzone_AllIn (ref nNextPlayerIdx, ref bFinishAllPlayer);
				}
				// On success, the score indexes that the next player has already hit in the
				// current All-In game are gathered and sent to the play object.
				if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
					// Holds up to nine distinct indexes. Only the first nSuccessCount entries
					// carry data, and the rest stay 0.
					short[]			arySuccessIndex		= new short[9];
					short			nSuccessCount		= 0;
					for (short i = 0; i < arySuccessIndex.Length; i++) {
						arySuccessIndex [i]	= 0;
					}

					// If the next player has no All-In game recorded, gathering is skipped and
					// SetSuccessAllInIndex still receives a count of 0.
					short		nAllInGameIdx	= (short)(m_oQuaveVexPlayInfo [nNextPlayerIdx].oTargetGame.nAllinGameCount - 1);
					if (nAllInGameIdx >= 0) {
						for (short i = 0; i < m_oQuaveVexPlayInfo [nNextPlayerIdx].oTargetGame.vecAllin [nAllInGameIdx].nTryCnt; i++) {
							// Negative entries are skipped, and a value already in arySuccessIndex
							// is not added twice. For example, with nTryCnt 4 and entries 2, -1,
							// 2, 5, the array begins 2, 5 and nSuccessCount ends at 2.
							if (m_oQuaveVexPlayInfo [nNextPlayerIdx].oTargetGame.vecAllin [nAllInGameIdx].vecSuccessTargetScoreIndex [i] >= 0) {
								bool		bCheck		= false;
								for (short j = 0; j < nSuccessCount; j++) {
									if (arySuccessIndex [j] == m_oQuaveVexPlayInfo [nNextPlayerIdx].oTargetGame.vecAllin [nAllInGameIdx].vecSuccessTargetScoreIndex [i]) {
										bCheck	= true;
										break;
									}
								}
								if (bCheck == false) {
									arySuccessIndex [nSuccessCount]	= m_oQuaveVexPlayInfo [nNextPlayerIdx].oTargetGame.vecAllin [nAllInGameIdx].vecSuccessTargetScoreIndex [i];
									nSuccessCount++;
								}
							}
						}
					}

					m_comGameProc.GetComPointer ().GetQuaveVex_Play_Pointer ().SetSuccessAllInIndex (nSuccessCount, ref arySuccessIndex);
				}
				// All-In always stores GOLD2 as the current target, whether or not a next player
				// was found, and calls ChangeTarget in neither case.
				SetCurPlayTargetIdx ((short)(Constants.QUAVEVEX_TARGET.FGTARGET_GOLD2));
				break;

			case (short)Constants.QUAVEVEX_TARGET_GAME_TYPE.FGTARGETZONE_TARGET_DRIVETOTILE:
				nResult = NextPlayer_Targetzone_DriveToTile (ref nNextPlayerIdx, ref bFinishAllPlayer);
				if (nResult == 0 && bFinishAllPlayer == false) {
					nResult = NextPlayer_Targetzone_DriveToTile (ref nNextPlayerIdx, ref bFinishAllPlayer);
				}
				break;

			case (short)Constants.QUAVEVEX_TARGET_GAME_TYPE.FGTARGETZONE_TARGET_STRAIGHT:
				// YELLOW and GOLD2 are the values sent when the search fails.
				byte	nTargetColor2	= (byte)Constants.QUAVEVEX_TARGET_COLOR.FGTARGETCOLOR_YELLOW;
				nResult = NextPlayer_Targetzone_Straight (ref nNextPlayerIdx, ref bFinishAllPlayer);
				if (nResult == 0 && bFinishAllPlayer == false) {
					nResult = NextPlayer_Targetzone_Straight (ref nNextPlayerIdx, ref bFinishAllPlayer);
				}

				short		nTargetIdx2	= (short)Constants.QUAVEVEX_TARGET.FGTARGET_GOLD2;
				if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
					// If the next player has no Straight game recorded, break leaves the sub-type
					// switch without sending a color or target.
					short	nStraightIdx	= (short)(m_oQuaveVexPlayInfo [nNextPlayerIdx].oTargetGame.nStraightGameCount - 1);
					if (nStraightIdx < 0) {
						break;
					}
					short	nSuccessCnt		= m_oQuaveVexPlayInfo [nNextPlayerIdx].oTargetGame.vecStraight [nStraightIdx].nSuccessCnt;
					// nSuccessCnt counts the targets hit so far in this game, so it picks the next
					// color in vecTargetColorList. After two hits, for example, the third listed
					// color becomes the target color.
					nTargetColor2	= (byte)m_oQuaveVexPlayInfo [nNextPlayerIdx].oTargetGame.vecStraight [nStraightIdx].vecTargetColorList [nSuccessCnt];

					// Uses the same color-to-target mapping as All Color; a color not listed keeps
					// the GOLD2 default.
					switch (nTargetColor2) {
					case (byte)Constants.QUAVEVEX_TARGET_COLOR.FGTARGETCOLOR_YELLOW:
						nTargetIdx2	= (short)UnityEngine.Random.Range ((int)Constants.QUAVEVEX_TARGET.FGTARGET_GOLD1, ((int)Constants.QUAVEVEX_TARGET.FGTARGET_GOLD3 + 1));
						break;
					case (byte)Constants.QUAVEVEX_TARGET_COLOR.FGTARGETCOLOR_RED:
						nTargetIdx2	= (short)UnityEngine.Random.Range ((int)Constants.QUAVEVEX_TARGET.FGTARGET_SILVER1, ((int)Constants.QUAVEVEX_TARGET.FGTARGET_SILVER2 + 1));
						break;
					case (byte)Constants.QUAVEVEX_TARGET_COLOR.FGTARGETCOLOR_GREEN:
						nTargetIdx2	= (short)Constants.QUAVEVEX_TARGET.FGTARGET_BRONZE;
						break;
					case (byte)Constants.QUAVEVEX_TARGET_COLOR.FGTARGETCOLOR_BLUE:
						nTargetIdx2	= (short)Constants.QUAVEVEX_TARGET.FGTARGET_TIN;
						break;
					case (byte)Constants.QUAVEVEX_TARGET_COLOR.FGTARGETCOLOR_BLACK:
						nTargetIdx2	= (short)Constants.QUAVEVEX_TARGET.FGTARGET_WOOD;
						break;
					default:
						break;
					}
				}
				else {
					nTargetIdx2 = (short)Constants.QUAVEVEX_TARGET.FGTARGET_GOLD2;
				}
				// Once this point is reached, Straight always sends a color and target, whether
				// the search succeeded or failed.
				m_comGameProc.GetComPointer ().GetQuaveVex_Play_Pointer ().SetColorTargetIndex (nTargetColor2);
				SetCurPlayTargetIdx (nTargetIdx2);
				m_comGameProc.GetComPointer ().GetQuaveVex_Play_Pointer ().ChangeTarget (nTargetIdx2);
				break;
			default:
				break;
			}
			break;

		case (short)Constants.QUAVEVEX_MAIN_GAME_TYPE.FGMINGAME_PUTTING:				// putting
			// The putting and darts modes only choose the next player, using the same retry, and
			// set no target here.
			switch (m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].nSub1GameType) {
			case (short)Constants.QUAVEVEX_PUTTING_GAME_TYPE.FGPUTTING_HOLEINONE:
				nResult = NextPlayer_Putting_HoleInOne (ref nNextPlayerIdx, ref bFinishAllPlayer);
				if (nResult == 0 && bFinishAllPlayer == false) {
					nResult = NextPlayer_Putting_HoleInOne (ref nNextPlayerIdx, ref bFinishAllPlayer);
				}
				break;

			case (short)Constants.QUAVEVEX_PUTTING_GAME_TYPE.FGPUTTING_OKZONE:
				nResult = NextPlayer_Putting_OkZone (ref nNextPlayerIdx, ref bFinishAllPlayer);
				if (nResult == 0 && bFinishAllPlayer == false) {
					nResult = NextPlayer_Putting_OkZone (ref nNextPlayerIdx, ref bFinishAllPlayer);
				}
				break;

			case (short)Constants.QUAVEVEX_PUTTING_GAME_TYPE.FGPUTTING_BULLSEYE:
				nResult = NextPlayer_Putting_BullsEye (ref nNextPlayerIdx, ref bFinishAllPlayer);
				if (nResult == 0 && bFinishAllPlayer == false) {
					nResult = NextPlayer_Putting_BullsEye (ref nNextPlayerIdx, ref bFinishAllPlayer);
				}
				break;
			default:
				break;
			}
			break;

		case (short)Constants.QUAVEVEX_MAIN_GAME_TYPE.FGMINGAME_DARTZONE:			// darts
			switch (m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].nSub1GameType) {
			case (short)Constants.QUAVEVEX_DARTZONE_GAME_TYPE.FGDARTZONE_HIGHSCORE:
				nResult = NextPlayer_Dartzone_HighScore (ref nNextPlayerIdx, ref bFinishAllPlayer);
				if (nResult == 0 && bFinishAllPlayer == false) {
					nResult = NextPlayer_Dartzone_HighScore (ref nNextPlayerIdx, ref bFinishAllPlayer);
				}
				break;

			case (short)Constants.QUAVEVEX_DARTZONE_GAME_TYPE.FGDARTZONE_101SCORE:
				nResult = NextPlayer_Dartzone_101Score (ref nNextPlayerIdx, ref bFinishAllPlayer);
				if (nResult == 0 && bFinishAllPlayer == false) {
					nResult = NextPlayer_Dartzone_101Score (ref nNextPlayerIdx, ref bFinishAllPlayer);
				}
				break;
			default:
				break;
			}
			break;
		default:
			break;
		}

		// A failed search that reports bFinishAllPlayer true means every player's game in this
		// mode is finished; only that case is logged.
		if (nResult != (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			if (bFinishAllPlayer == true) {
				SingletonMonoBehaviour<GameModeMana>.Instance.DebugLog ("[펀골프]bFinishAllPlayer = true");
			}
		}
		
		// On failure the shooter index is reset to 0 instead of being kept, so the next search
		// starts its own-turn check from player 0.
		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			m_nCurShotPlayerIndex		= nNextPlayerIdx;
		}
		else {
			m_nCurShotPlayerIndex		= 0;
		}

		return nResult;
	}

	/// <summary>
	/// Finds the next High Score shooter. It tries the player who just shot, then later players,
	/// then, after stepping set indexes, every player from 0. A player is eligible when
	/// bPossibleGame is true, their game's bFinishGame is false and the game's nCurSetIdx equals
	/// the player's own nCurSetIdx. If nobody qualifies it returns 0 and sets nNextPlayerIdx to
	/// MAX_PLAYER_COUNT.
	/// </summary>
	public short NextPlayer_Targetzone_HighScore (ref ushort nNextPlayerIdx, ref bool bFinishAllPlayer) {
		// An out-of-range shooter index, or a shooter with no recorded game, returns 0 without
		// writing either out parameter.
		if (m_nCurShotPlayerIndex >= m_nPlayerCount) {
			return 0;
		}

		short		nResult		= 0;
		short		i	= 0;
		// The index comes from the current shooter's game count but is used on every player's
		// vecHighscore in the loops below.
		short		nHighGameIdx = (short)(m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.nHighscoreGameCount - 1);
		if (nHighGameIdx < 0) {
			return 0;
		}

		// The same shooter keeps the turn while their set is still open, so a player takes
		// consecutive shots until their set indexes no longer match.
		if (m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].bPossibleGame == true && 
			m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.vecHighscore [nHighGameIdx].bFinishGame == false && 
			m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.vecHighscore [nHighGameIdx].nCurSetIdx == m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].nCurSetIdx) {
			nNextPlayerIdx			= m_nCurShotPlayerIndex;
			return (short)Constants.RESULT_CODE.RESULT_SUCCESS;
		}

		// Scans only players after the shooter; earlier players are reached only by the scan that
		// follows the set-index step.
		for (i = (short)(m_nCurShotPlayerIndex + 1); i <m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecHighscore [nHighGameIdx].bFinishGame == true) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecHighscore [nHighGameIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				continue;
			}
			nNextPlayerIdx		= (ushort)(i);
			nResult				= (short)Constants.RESULT_CODE.RESULT_SUCCESS;
			break;
		}

		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		// The continue checks in the matching branch have nothing after them. The loop's only
		// effect is to add 1 to nCurSetIdx for each player whose value differs from their game's
		// nCurSetIdx. Example: with three players, player 1 just shot and is finished, and player
		// 2 has game set 2 but player set 1. The scan above skips player 2, this loop raises
		// player 2's set to 2, and the scan below picks player 2 unless player 0 is eligible
		// first.
		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecHighscore [nHighGameIdx].nCurSetIdx == m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
					continue;
				}
				if (m_oQuaveVexPlayInfo [i].oTargetGame.vecHighscore [nHighGameIdx].bFinishGame == true) {
					continue;
				}
				if (m_oQuaveVexPlayInfo [i].oTargetGame.vecHighscore [nHighGameIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
					continue;
				}
			}
			else {
				m_oQuaveVexPlayInfo [i].nCurSetIdx++;
			}
		}
		// The score card is shown every time the search gets past the first two scans, before
		// anyone is known to be eligible.
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowScoreCard(false, false, true);
		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		// Rescans from player 0 using the set indexes as just stepped.
		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecHighscore [nHighGameIdx].bFinishGame == true) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecHighscore [nHighGameIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				continue;
			}
			nNextPlayerIdx		= (ushort)(i);
			nResult				= (short)Constants.RESULT_CODE.RESULT_SUCCESS;
			break;
		}

		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		// bFinishGame is checked for every player, including those whose bPossibleGame is false.
		bool	bFinishedAll	= true;
		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecHighscore [nHighGameIdx].bFinishGame == false) {
				bFinishedAll	= false;
				break;
			}
		}

		// Some game is still open but nobody is eligible yet. MAX_PLAYER_COUNT marks that there is
		// no next player, and bFinishAllPlayer false lets NextPlayer retry.
		if (bFinishedAll == false) {
			nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
			bFinishAllPlayer = false;
			return 0;
		}

		// Every game is finished, so each player's set index goes back to 1 and bFinishAllPlayer
		// reports the end of the round.
		for (i = 0; i < m_nPlayerCount; i++) {
			m_oQuaveVexPlayInfo [i].nCurSetIdx = 1;
		}
		nNextPlayerIdx 		= (ushort)(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT);
		bFinishAllPlayer 	= true;

		return 0;
	}

	/// <summary>
	/// Runs the High Score search over vecAllcolor and nAllcolorGameCount, with the same
	/// eligibility rule, the same scan order and the same end-of-round reset.
	/// </summary>
	public short NextPlayer_Targetzone_AllColor (ref ushort nNextPlayerIdx, ref bool bFinishAllPlayer) {
		if (m_nCurShotPlayerIndex >= m_nPlayerCount) {
			return 0;
		}

		short		nResult		= 0;
		short		i	= 0;
		// The index taken from the current shooter is applied to every player's vecAllcolor.
		short		nAllColorGameIdx = (short)(m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.nAllcolorGameCount - 1);
		if (nAllColorGameIdx < 0) {
			return 0;
		}

		// The shooter keeps the turn while bPossibleGame is true, their All Color game is
		// unfinished and the set indexes match.
		if (m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].bPossibleGame == true && 
			m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.vecAllcolor [nAllColorGameIdx].bFinishGame == false && 
			m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.vecAllcolor [nAllColorGameIdx].nCurSetIdx == m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].nCurSetIdx) {
			nNextPlayerIdx			= m_nCurShotPlayerIndex;
			return (short)Constants.RESULT_CODE.RESULT_SUCCESS;
		}

		for (i = (short)(m_nCurShotPlayerIndex + 1); i <m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllcolor [nAllColorGameIdx].bFinishGame == true) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllcolor [nAllColorGameIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				continue;
			}
			nNextPlayerIdx		= (ushort)(i);
			nResult				= (short)Constants.RESULT_CODE.RESULT_SUCCESS;
			break;
		}

		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		// Only steps mismatched players' nCurSetIdx up by one; the checks in the matching branch
		// change nothing.
		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllcolor [nAllColorGameIdx].nCurSetIdx == m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
					continue;
				}
				if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllcolor [nAllColorGameIdx].bFinishGame == true) {
					continue;
				}
				if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllcolor [nAllColorGameIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
					continue;
				}
			}
			else {
				m_oQuaveVexPlayInfo [i].nCurSetIdx++;
			}
		}
		// Shows the score card before the rescan, whatever its outcome.
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowScoreCard(false, false, true);
		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllcolor [nAllColorGameIdx].bFinishGame == true) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllcolor [nAllColorGameIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				continue;
			}
			nNextPlayerIdx		= (ushort)(i);
			nResult				= (short)Constants.RESULT_CODE.RESULT_SUCCESS;
			break;
		}

		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		// An unfinished All Color game held by a player who cannot play still blocks the end of
		// the round.
		bool	bFinishedAll	= true;
		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllcolor [nAllColorGameIdx].bFinishGame == false) {
				bFinishedAll	= false;
				break;
			}
		}

		if (bFinishedAll == false) {
			nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
			bFinishAllPlayer = false;
			return 0;
		}

		// Set indexes return to 1 only when every All Color game is finished.
		for (i = 0; i < m_nPlayerCount; i++) {
			m_oQuaveVexPlayInfo [i].nCurSetIdx = 1;
		}
		nNextPlayerIdx 		= (ushort)(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT);
		bFinishAllPlayer 	= true;

		return 0;
	}

	/// <summary>
	/// Runs the High Score search over vecAllin and nAllinGameCount. NextPlayer then reads the
	/// chosen player's latest All-In game to gather its success indexes.
	/// </summary>
	public short NextPlayer_Targetzone_AllIn (ref ushort nNextPlayerIdx, ref bool bFinishAllPlayer) {
		if (m_nCurShotPlayerIndex >= m_nPlayerCount) {
			return 0;
		}

		short		nResult		= 0;
		short		i	= 0;
		// Applies the shooter's latest All-In game index to every player in the loops below.
		short		nAllInGameIdx = (short)(m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.nAllinGameCount - 1);
		if (nAllInGameIdx < 0) {
			return 0;
		}

		// Keeps the current shooter while their All-In set is open.
		if (m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].bPossibleGame == true && 
			m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.vecAllin [nAllInGameIdx].bFinishGame == false && 
			m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.vecAllin [nAllInGameIdx].nCurSetIdx == m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].nCurSetIdx) {
			nNextPlayerIdx			= m_nCurShotPlayerIndex;
			return (short)Constants.RESULT_CODE.RESULT_SUCCESS;
		}

		for (i = (short)(m_nCurShotPlayerIndex + 1); i <m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllin [nAllInGameIdx].bFinishGame == true) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllin [nAllInGameIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				continue;
			}
			nNextPlayerIdx		= (ushort)(i);
			nResult				= (short)Constants.RESULT_CODE.RESULT_SUCCESS;
			break;
		}

		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		// Steps by one the nCurSetIdx of each player whose value differs from their All-In game's
		// set index.
		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllin [nAllInGameIdx].nCurSetIdx == m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
					continue;
				}
				if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllin [nAllInGameIdx].bFinishGame == true) {
					continue;
				}
				if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllin [nAllInGameIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
					continue;
				}
			}
			else {
				m_oQuaveVexPlayInfo [i].nCurSetIdx++;
			}
		}
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowScoreCard(false, false, true);
		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		// Rescans from player 0 after the step.
		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllin [nAllInGameIdx].bFinishGame == true) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllin [nAllInGameIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				continue;
			}
			nNextPlayerIdx		= (ushort)(i);
			nResult				= (short)Constants.RESULT_CODE.RESULT_SUCCESS;
			break;
		}

		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		bool	bFinishedAll	= true;
		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecAllin [nAllInGameIdx].bFinishGame == false) {
				bFinishedAll	= false;
				break;
			}
		}

		// No one is eligible and some All-In game is still open, so bFinishAllPlayer stays false.
		if (bFinishedAll == false) {
			nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
			bFinishAllPlayer = false;
			return 0;
		}

		for (i = 0; i < m_nPlayerCount; i++) {
			m_oQuaveVexPlayInfo [i].nCurSetIdx = 1;
		}
		nNextPlayerIdx 		= (ushort)(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT);
		bFinishAllPlayer 	= true;

		return 0;
	}

	/// <summary>
	/// Runs the High Score search over vecDrivetotile and nDrivetotileGameCount. NextPlayer sets no
	/// target for this mode.
	/// </summary>
	public short NextPlayer_Targetzone_DriveToTile (ref ushort nNextPlayerIdx, ref bool bFinishAllPlayer) {
		if (m_nCurShotPlayerIndex >= m_nPlayerCount) {
			return 0;
		}

		short		nResult		= 0;
		short		i	= 0;
		// The shooter's latest Drive to Tile game index is used for every player.
		short		nDriveToTileGameIdx = (short)(m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.nDrivetotileGameCount - 1);
		if (nDriveToTileGameIdx < 0) {
			return 0;
		}

		if (m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].bPossibleGame == true && 
			m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile [nDriveToTileGameIdx].bFinishGame == false && 
			m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile [nDriveToTileGameIdx].nCurSetIdx == m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].nCurSetIdx) {
			nNextPlayerIdx			= m_nCurShotPlayerIndex;
			return (short)Constants.RESULT_CODE.RESULT_SUCCESS;
		}

		for (i = (short)(m_nCurShotPlayerIndex + 1); i <m_nPlayerCount ; i++) {
			if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecDrivetotile [nDriveToTileGameIdx].bFinishGame == true) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecDrivetotile [nDriveToTileGameIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				continue;
			}
			nNextPlayerIdx		= (ushort)(i);
			nResult				= (short)Constants.RESULT_CODE.RESULT_SUCCESS;
			break;
		}

		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		// Steps mismatched players' set indexes by one before the full rescan.
		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecDrivetotile [nDriveToTileGameIdx].nCurSetIdx == m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
					continue;
				}
				if (m_oQuaveVexPlayInfo [i].oTargetGame.vecDrivetotile [nDriveToTileGameIdx].bFinishGame == true) {
					continue;
				}
				if (m_oQuaveVexPlayInfo [i].oTargetGame.vecDrivetotile [nDriveToTileGameIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
					continue;
				}
			}
			else {
				m_oQuaveVexPlayInfo [i].nCurSetIdx++;
			}
		}
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowScoreCard(false, false, true);
		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecDrivetotile [nDriveToTileGameIdx].bFinishGame == true) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecDrivetotile [nDriveToTileGameIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				continue;
			}
			nNextPlayerIdx		= (ushort)(i);
			nResult				= (short)Constants.RESULT_CODE.RESULT_SUCCESS;
			break;
		}

		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		bool	bFinishedAll	= true;
		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecDrivetotile [nDriveToTileGameIdx].bFinishGame == false) {
				bFinishedAll	= false;
				break;
			}
		}

		// MAX_PLAYER_COUNT with bFinishAllPlayer false means that games remain open but nobody
		// matched on this pass.
		if (bFinishedAll == false) {
			nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
			bFinishAllPlayer = false;
			return 0;
		}

		for (i = 0; i < m_nPlayerCount; i++) {
			m_oQuaveVexPlayInfo [i].nCurSetIdx = 1;
		}
		nNextPlayerIdx 		= (ushort)(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT);
		bFinishAllPlayer 	= true;

		return 0;
	}

	/// <summary>
	/// Runs the High Score search over vecStraight and nStraightGameCount. On success, NextPlayer
	/// reads the chosen player's nSuccessCnt to pick the next target color.
	/// </summary>
	public short NextPlayer_Targetzone_Straight (ref ushort nNextPlayerIdx, ref bool bFinishAllPlayer) {
		if (m_nCurShotPlayerIndex >= m_nPlayerCount) {
			return 0;
		}

		short		nResult		= 0;
		short		i	= 0;
		// The shooter's latest Straight game index is used on every player's vecStraight.
		short		nStraightIdx = (short)(m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.nStraightGameCount - 1);
		if (nStraightIdx < 0) {
			return 0;
		}

		if (m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].bPossibleGame == true && 
			m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.vecStraight [nStraightIdx].bFinishGame == false && 
			m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].oTargetGame.vecStraight [nStraightIdx].nCurSetIdx == m_oQuaveVexPlayInfo [m_nCurShotPlayerIndex].nCurSetIdx) {
			nNextPlayerIdx			= m_nCurShotPlayerIndex;
			return (short)Constants.RESULT_CODE.RESULT_SUCCESS;
		}

		for (i = (short)(m_nCurShotPlayerIndex + 1); i <m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecStraight [nStraightIdx].bFinishGame == true) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecStraight [nStraightIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				continue;
			}
			nNextPlayerIdx		= (ushort)(i);
			nResult				= (short)Constants.RESULT_CODE.RESULT_SUCCESS;
			break;
		}

		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		// Adds 1 to nCurSetIdx of each player whose value differs from their Straight game's set
		// index.
		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecStraight [nStraightIdx].nCurSetIdx == m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
					continue;
				}
				if (m_oQuaveVexPlayInfo [i].oTargetGame.vecStraight [nStraightIdx].bFinishGame == true) {
					continue;
				}
				if (m_oQuaveVexPlayInfo [i].oTargetGame.vecStraight [nStraightIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
					continue;
				}
			}
			else {
				m_oQuaveVexPlayInfo [i].nCurSetIdx++;
			}
		}
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowScoreCard(false, false, true);
		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].bPossibleGame == false) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecStraight [nStraightIdx].bFinishGame == true) {
				continue;
			}
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecStraight [nStraightIdx].nCurSetIdx != m_oQuaveVexPlayInfo [i].nCurSetIdx) {
				continue;
			}
			nNextPlayerIdx		= (ushort)(i);
			nResult				= (short)Constants.RESULT_CODE.RESULT_SUCCESS;
			break;
		}

		if (nResult == (short)Constants.RESULT_CODE.RESULT_SUCCESS) {
			return nResult;
		}

		// The round ends only when every player's Straight game is finished.
		bool	bFinishedAll	= true;
		for (i = 0; i < m_nPlayerCount; i++) {
			if (m_oQuaveVexPlayInfo [i].oTargetGame.vecStraight [nStraightIdx].bFinishGame == false) {
				bFinishedAll	= false;
				break;
			}
		}

		if (bFinishedAll == false) {
			nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
			bFinishAllPlayer = false;
			return 0;
		}

		for (i = 0; i < m_nPlayerCount; i++) {
			m_oQuaveVexPlayInfo [i].nCurSetIdx = 1;
		}
		nNextPlayerIdx 		= (ushort)(m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT);
		bFinishAllPlayer 	= true;

		return 0;
	}

}
