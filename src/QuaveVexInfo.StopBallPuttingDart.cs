/*
 * Three ball-stop handlers score a finished shot for the current player in one of three
 * mini-games: a pass/fail putting zone, a ringed putting target, and a dart zone whose score
 * arrives already computed. Each one finds the player's latest game record, advances its try and
 * set counters, and marks it finished at the try limit. It then scores and stores the shot,
 * reranks every player, and pushes feedback, ball counts, try counts, shot index, result and ranks
 * to the play screen and a score card. All three share the current-player index, the per-player
 * play info array, the shots-per-set count, and the game process component through which every
 * display is reached.
 */
using UnityEngine;

public partial class QuaveVexInfo : MonoBehaviour
{
	/// <summary>
	/// Scores a putt as a pass or a miss against the concede distance, then refreshes the Type1
	/// play screen and score card. The ball position argument is not read; the distance comes from
	/// the user component.
	/// </summary>
	public void StopBall_Putting_OkZone (Vector3 vBallPosi)
	{
		// Returns early when the current player index is outside the active players, so no record
		// is touched and no display is updated.
		if (m_nCurShotPlayerIndex >= m_nPlayerCount)
			return;

		short i;
		short nCurShotIdx;
		float fToHoleDist = 0;
		float fConcedeValue = 0;
		bool bSuccess = false;

		// The latest zone game is the last entry, at count minus one; a count of zero gives -1 and
		// the method returns before indexing the list.
		nCurShotIdx = (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.nOkzoneGameCount - 1);
		if (nCurShotIdx < 0)
			return;

		// The try counter is raised before scoring, so every display value below describes the
		// state after this shot. The set index uses integer division, for example 4 tries with 3
		// shots per set gives 4/3+1 = 2.
		m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nTryCnt++;
		m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nCurSetIdx = (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nTryCnt / m_nOnesetShotCount + 1);
		// Once the tries reach the record's challenge count the game is flagged finished and the
		// player-level set index goes back to 1; the finished flag later switches the shown shot
		// index to -1.
		if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nTryCnt >= m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nChallengeCnt)
		{
			m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].bFinishGame = true;
			m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nCurSetIdx = 1;	//일정시도를 하였다. 다시 처음으로 간다.
		}

		// Equality counts as a success, so with a concede value of 0.5 a ball resting 0.5 from the
		// hole passes and 0.51 misses.
		fToHoleDist = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerToHoleDist();
		fConcedeValue = m_comGameProc.GetComPointer().GetConcede_Pointer().GetConcedeValue();
		if (fToHoleDist <= fConcedeValue)
			bSuccess = true;

		// One flag is appended per shot handled here, and only successes raise the success count
		// that becomes the displayed total.
		m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].vecSuccess.Add (bSuccess);
		if (bSuccess == true)
			m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nSuccessCnt++;

		// Ranking must run after the success count is updated and before the rank loop at the end,
		// which reads the nRank values it sets.
		ProcessRank_Putting_OkZone ();

		if (bSuccess == true)		//Success
		{
			// Both branches make the same feedback call; they differ only in the sound index and
			// the 1 or 0 passed to the result score display.
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_bool (true, bSuccess, true);
			OutputSuccessSoundPlayForIndex (4);

			m_comGameProc.GetComPointer().GetQuaveVex_ResultScore_Pointer().ShowResultScore_DartPutting (1);
		}
		else
		{
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_bool (true, bSuccess, true);
			OutputSuccessSoundPlayForIndex (0);

			m_comGameProc.GetComPointer().GetQuaveVex_ResultScore_Pointer().ShowResultScore_DartPutting (0);
		}

		// Ball and bonus-ball counts are only read and re-sent here; nothing in this method
		// changes them.
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBonusBallCount ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount);

		// The try number shown is nTryCnt + 1, the number of the next try, paired with the
		// challenge count as the limit.
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerTryCount ((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nTryCnt + 1), m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nChallengeCnt);
		// This shot index is set to the try just played, then overwritten below with -1 when
		// finished or with the next try number.
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 ((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nTryCnt));
		if (bSuccess == true)
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotResult_Type1 ((short)m_nCurShotPlayerIndex, 1, false);
		else
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotResult_Type1 ((short)m_nCurShotPlayerIndex, 0, false);
		// For this game the total result is the number of successful putts, not a point sum.
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetTotalResult_Type1 ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nSuccessCnt);
		if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].bFinishGame == true)		//인덱스 -1은 완료되었음을 의미..
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 ((short)m_nCurShotPlayerIndex, -1);
		else
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 ((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nTryCnt + 1));


		// The score card receives the same sequence as the play screen: counts, next try, current
		// index, 1 or 0 result, success total, then the finished or next index.
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBallCount ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBonusBallCount ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount);

		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerTryCount ((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nTryCnt + 1), m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nChallengeCnt);
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex ((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nTryCnt));
		if (bSuccess == true)
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotResult ((short)m_nCurShotPlayerIndex, 1, false);
		else
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotResult ((short)m_nCurShotPlayerIndex, 0, false);
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetTotalResult ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nSuccessCnt);
		if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].bFinishGame == true)		//인덱스 -1은 완료되었음을 의미..
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex ((short)m_nCurShotPlayerIndex, -1);
		else
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex ((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nCurShotIdx].nTryCnt + 1));

		// Each player's rank is read at the current player's game index, so every player's zone
		// list must already have an entry at that index or the lookup throws.
		for (i = 0; i < m_nPlayerCount; i++)
		{
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetRank ((short)i, m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone[nCurShotIdx].nRank);
		}
	}



	/// <summary>
	/// Scores a putt on a five-ring target whose size and top score depend on the setup distance of
	/// the try, then updates the Type1 displays and, when enabled, bonus processing. The ball
	/// position argument is not read.
	/// </summary>
	public void StopBall_Putting_BullsEye (Vector3 vBallPosi)
	{
		if (m_nCurShotPlayerIndex >= m_nPlayerCount)
			return;


		// As in the zone game, a zero game count gives -1 and the method returns without changes.
		short nCurShotIdx = (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.nBullseyeGameCount - 1);
		if (nCurShotIdx < 0)
			return;

		float fToHoleDist = 0;

		float fConcedeDist = PUTTING_BULLS_EYE_CONCEDEDIST;			/*거리가 작을수록 파인점수를 얻기는 수월해진다. 그래서 거리가 중요한 인자가 된다.*/
		// The setup distance is read at the try counter before it is raised. Mathf.Lerp clamps its
		// factor to 0..1, so setups of 3 or less use the constant radius, 12 or more use 2.8, and
		// 7.5 lands halfway between.
		fConcedeDist = Mathf.Lerp (PUTTING_BULLS_EYE_CONCEDEDIST, 2.8f, (m_vecBallHolecupInfo[m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nTryCnt].fToHoleDist - 3)/9);	//3미터 의 범위로 어려움을 둔다. 

		short i;
		short m;
		short nObtainedScore = 0;
		short nScore_Count = 5;			//파인(파란색, 흰색으로 처리됨.)

		// The radius R is cut into a centre disc of radius R/9 and rings each 2R/9 wide, the fifth
		// ring ending exactly at R; with R = 0.9 the edges fall at 0.1, 0.3, 0.5, 0.7 and 0.9.
		float fBound = fConcedeDist * 2/(nScore_Count*2 - 1);
		float fRate = fBound * 0.5f;
		// Here the distance is the setup distance, used only to choose the top score; it is
		// replaced by the ball's real distance before scoring.
		fToHoleDist = m_vecBallHolecupInfo[m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nTryCnt].fToHoleDist;

		byte nLastScore = 5;
		// Setups from 5 to 7 give a top score of 6, 8 to 10 give 7, 11 to 13 give 8; any other
		// distance, including values between these bands, gives 5.
		if (fToHoleDist >= 5 && fToHoleDist <= 7)
			nLastScore = 6;
		else if (fToHoleDist >= 8 && fToHoleDist <= 10)
			nLastScore = 7;
		else if (fToHoleDist >= 11 && fToHoleDist <= 13)
			nLastScore = 8;
		else
			nLastScore = 5;


		// This increment has to stay after the two setup-distance lookups above, which index by
		// the try counter before it is raised.
		m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nTryCnt++;
		m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nCurSetIdx = (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nTryCnt / m_nOnesetShotCount + 1);
		if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nTryCnt >= m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nChallengeCnt)
		{
			m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].bFinishGame = true;
			m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nCurSetIdx = 1;	//일정시도를 하였다. 다시 처음으로 간다.
		}

		fToHoleDist = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerToHoleDist();
		// A ball inside the centre disc takes the top score. Otherwise ring i is worth the top
		// score minus (i - 1); for example, with a top score of 7, R = 0.9 and a distance of 0.45,
		// the 0.3 edge fails, the 0.5 edge holds, and the score is 5.
		if (fToHoleDist <= fRate)
			nObtainedScore = nLastScore;
		else
		{
			bool bScoreFound = false;
			nObtainedScore = (short)(nLastScore - 1);
			for (i = 2; i <= nScore_Count; i++)
			{
				if (fToHoleDist <= fBound*i - fRate)
				{
					bScoreFound = true;
					break;
				}
				nObtainedScore--;
			}
			// A ball past the outer edge R scores 0.
			if (bScoreFound == false) nObtainedScore = 0;
		}

		// Every score, zero included, is stored, so the list keeps one entry per shot handled
		// here, and lTotalScore is their running sum.
		m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].vecObtainedScore.Add (nObtainedScore);
		if (nObtainedScore >= 0)
			m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].lTotalScore += nObtainedScore;

		// Bonus processing runs only when a bonus game is selected, and receives the running total
		// rather than this shot's score.
		if (m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().IsTryBonusGame() == true)
			ProcessBonus (m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nMainGameType, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nSub1GameType, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].lTotalScore);

		// Reranking comes before the displays so the rank loop at the end reads up-to-date values.
		ProcessRank_Putting_BullsEye ();

		//파악홀점수 출력 
		if (nObtainedScore > 0)
		{
			// A positive score shows its number and plays a sound chosen by that score; a zero
			// shows the miss display with sound index 0.
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_short (true, nObtainedScore, true);
			OutputSuccessSoundPlay (nObtainedScore);
		}
		else
		{
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_bool (true, false, true);
			OutputSuccessSoundPlayForIndex (0);
		}
		m_comGameProc.GetComPointer().GetQuaveVex_ResultScore_Pointer().ShowResultScore_DartPutting (nObtainedScore);


		// Display order matches the zone game, but the shot result is the ring score and the total
		// is the accumulated point sum.
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBonusBallCount ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount);

		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerTryCount ((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nTryCnt + 1), m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nChallengeCnt);
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 ((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nTryCnt));
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotResult_Type1 ((short)m_nCurShotPlayerIndex, nObtainedScore, false);
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetTotalResult_Type1 ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].lTotalScore);
		if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].bFinishGame == true)		//인덱스 -1은 완료되었음을 의미..
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 ((short)m_nCurShotPlayerIndex, -1);
		else
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 ((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nTryCnt + 1));


		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBallCount ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBonusBallCount ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount);
		
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerTryCount ((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nTryCnt + 1), m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nChallengeCnt);
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex ((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nTryCnt));
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotResult ((short)m_nCurShotPlayerIndex, nObtainedScore, false);
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetTotalResult ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].lTotalScore);
		if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].bFinishGame == true)		//인덱스 -1은 완료되었음을 의미..
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex ((short)m_nCurShotPlayerIndex, -1);
		else
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex ((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nCurShotIdx].nTryCnt + 1));

		// As in the zone game, every player needs a target record at the current player's game
		// index.
		for (m = 0; m < m_nPlayerCount; m++)
		{
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetRank ((short)m, m_oQuaveVexPlayInfo[m].oPuttingGame.vecBullseye[nCurShotIdx].nRank);
		}
	}






	/// <summary>
	/// Records a dart score already placed in m_BallStop_Result, keeps a running total and its
	/// history, then updates the Type2 play screen, player list and score card. The ball position
	/// argument is not read.
	/// </summary>
	public void StopBall_Dartzone_HighScore (Vector3 vBallPosi)
	{
		if (m_nCurShotPlayerIndex >= m_nPlayerCount)
			return;


		short nCurShotIdx;

		short k;
		short nObtainedScore = 0;

		// A zero dart game count gives -1 and the method returns before indexing.
		nCurShotIdx = (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.nScoreGameCount - 1);
		if (nCurShotIdx < 0)
			return;

		m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTryCnt++;
		m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nCurSetIdx = (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTryCnt / m_nOnesetShotCount + 1);
		// The try limit here is the fixed DART_CHALLENGE_COUNT, not a count stored per record, and
		// the same constant is shown as the limit below.
		if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTryCnt >= DART_CHALLENGE_COUNT)
		{
			m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].bFinishGame = true;
			m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nCurSetIdx = 1;					//일정시도를 하였다. 다시 처음으로 간다.
		}

		// The score is taken as given; this method does not check it against the ball position.
		nObtainedScore = m_BallStop_Result.nDart_ObtainedScore;

		// The result score appears before the shot is recorded or ranked.
		m_comGameProc.GetComPointer().GetQuaveVex_ResultScore_Pointer().ShowResultScore_DartPutting (nObtainedScore);

		// Every score is appended, but only positive ones raise the total; the total after each
		// shot is also appended, so scores 20, 0, 15 give totals 20, 20, 35.
		m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].vecObtainedScore.Add (nObtainedScore);
		if (nObtainedScore > 0)
			m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTotalScoreResult += nObtainedScore;
		m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].vecTotalScore.Add (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTotalScoreResult);

		// Bonus processing, when a bonus game is selected, gets the running total after this shot.
		if (m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().IsTryBonusGame() == true)
			ProcessBonus (m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nMainGameType, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nSub1GameType, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTotalScoreResult);

		// Ranking runs after the total is updated and before the score card reads each player's
		// nRank.
		ProcessRank_Dartzone_HighScore ();


		//파악홀점수 출력 
		if (nObtainedScore > 0)
		{
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_short (true, nObtainedScore, true);
			OutputSuccessSoundPlay (nObtainedScore);
		}
		else
		{
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_bool (true, false, true);
			OutputSuccessSoundPlayForIndex (0);
		}


		// Only the dart game also sends the running total to the player list on the play screen.
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerListScore ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTotalScoreResult);
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBonusBallCount ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount);

		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerTryCount ((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTryCnt + 1), DART_CHALLENGE_COUNT);
		// Type2 displays take both the set index and the try count; the pair is sent once for the
		// shot just played and again below as -1, -1 when finished or as the same set with the
		// next try.
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType2 ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nCurSetIdx, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTryCnt);
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotResult_Type2 ((short)m_nCurShotPlayerIndex, nObtainedScore, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTotalScoreResult);
		m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetTotalResult_Type2 ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTotalScoreResult);
		if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].bFinishGame == true)		//인덱스 -1은 완료되었음을 의미..
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType2 ((short)m_nCurShotPlayerIndex, -1, -1);
		else
			m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType2 ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nCurSetIdx, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTryCnt + 1));


		// The Type2 score card receives the same values in the same order as the play screen.
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerBallCount ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerBonusBallCount ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount);

		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerTryCount ((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTryCnt + 1), DART_CHALLENGE_COUNT);
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetCurrentShotIndex ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nCurSetIdx, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTryCnt);
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetCurrentShotResult ((short)m_nCurShotPlayerIndex, nObtainedScore, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTotalScoreResult);
		m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetTotalResult ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTotalScoreResult);
		if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].bFinishGame == true)		//인덱스 -1은 완료되었음을 의미..
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetCurrentShotIndex ((short)m_nCurShotPlayerIndex, -1, -1);
		else
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetCurrentShotIndex ((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nCurSetIdx, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nCurShotIdx].nTryCnt + 1));

		// Every player needs a dart record at the current player's game index for this rank
		// lookup.
		for (k = 0; k < m_nPlayerCount; k++)
		{
			m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetRank (k, m_oQuaveVexPlayInfo[k].oDartGame.vecDartScore[nCurShotIdx].nRank);
		}
	}

}
