using UnityEngine;

/*
2015년 11월. 웹 서버-게임 클라이언트 통신 시나리오에 맞추어 소스 교정 및 추가작업.

본 스크립트는 QuaveVexManager가 플레이 진행정보를 일정 오브젝트에서 관리하기 위해 추가되었으며,
기존 QuaveVexManager에서 처리/저장하던 각종 진행정보을 본 스크립트로 옮겨서 각 게임보드의 내용을 관리한다.

*/

/* QuaveVexInfo 스크립트 개선작업 내용.
  - 게임의 진행을 관리하는데에 필요하지 않은 변수나 함수, 오브젝트들은 제거
  - 자료구조를 8개 모드로 분할한 게임구조체에 맞게 수정.
  
  8개의 모드(타겟 4개 : Rush, Pinpoit, Tiletile, Ouroboros, 퍼팅 3개 : Holeinone, Okzone, Bullseye, 다트 1개 : 다트)
*/

public partial class QuaveVexInfo : MonoBehaviour
{
    //------------------------------------- 다트존(101점수) 홀판정 함수  --------------------------------
    public void StopBall_Dartzone_101Score(Vector3 vBallPosi)
    {
        // Shots that arrive with no valid current shooter are ignored, so the player arrays below
        // are never indexed past the player count.
        if (m_nCurShotPlayerIndex >= m_nPlayerCount)
            return;

        ushort nGameIdx;
        short nObtained_Score = 0, nTemp;

        // 대기중인 DART게임 찾기.
        nGameIdx = (ushort)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.n101GameCount - 1);
        if (nGameIdx < 0)
            return;

        //  [ 터치스플라이어 ] 게임 현재 차수 판정. 
        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nTryCnt++;
        // The set number comes from the try count by integer division. With m_nOnesetShotCount =
        // 3, tries 1 and 2 give set 1, and tries 3 to 5 give set 2. It is recalculated on every
        // shot, so it always follows nTryCnt.
        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nCurSetIdx = (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nTryCnt / m_nOnesetShotCount + 1);        // 아마도 지금 시도한 세트 
        // 도전 횟수를 넘어서면 해당 게임을 종료 처리한다.
        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nTryCnt >= DART_CHALLENGE_COUNT)
        {
            // 다트 종목 시행횟수 모두 된 싱글도전 완료(다른 도전 OK)
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].bFinishGame = true;
            // Reaching the try limit ends this round for the player even when points remain. The
            // player's club-bar progress is reset to set 1, the same as on a success.
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nCurSetIdx = 1;  // 게임클럽 바 진행상황 표시
        }

        // The raw dart score is shown in the result popup before the overshoot check below. The
        // popup can therefore show points that are not counted.
        nObtained_Score = m_BallStop_Result.nDart_ObtainedScore;
        // 획득점수(정답/샷투입후10초후 비  표시)
        m_comGameProc.GetComPointer().GetQuaveVex_ResultScore_Pointer().ShowResultScore_DartPutting(nObtained_Score);

        //각 상황에 따른 팝업 정보 전달후. 중간계산(내부에서만 쓸 값들)
        nTemp = (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].n101ScoreReuslt - nObtained_Score);
        // A shot worth more than the remaining score counts as 0 and the remaining score stays the
        // same. For example, with 5 left, a 9-point shot is recorded as 0 and 5 remain. This keeps
        // the remaining score from going below zero.
        if (nTemp < 0)
            nObtained_Score = 0;


        //리스트 업.
        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].vecObtainedScore.Add(nObtained_Score);

        // 현재 진행중인 옵션에 따른 홀판요청.
        if (nObtained_Score > 0)
        {
            // Only a positive, non-overshooting score lowers the remaining score, so it reaches
            // exactly zero and never passes it.
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].n101ScoreReuslt -= nObtained_Score;

            // 성공판정.
            if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].n101ScoreReuslt == 0)
            {
                // The round is won only on an exact zero. nSuccessTryIdx records the try that got
                // there, and the 101 ranking uses it to break ties between finished players.
                m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].bFinishGame = true;

                // 성공시도 차수를 설정한다.
                m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nSuccessTryIdx = m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nTryCnt;

                // 게임클럽바 진행상황 돌려준다.
                m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nCurSetIdx = 1;  // 진행바 초기화.
            }
        }
        // One remaining-score entry is added per shot, including misses and overshoots. This list
        // stays the same length as vecObtainedScore, and each pair shows the shot score and the
        // score left after it.
        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].vec101SubtractObtainedScore.Add(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].n101ScoreReuslt);

        // #. 스타터별 순위 갱신을 위해 타겟 게임을 호출한다.
        ProcessRank_Dartzone_101Score();


        //----------  플레이 화면 스코어판 갱신.  -----------------
        // 1.획득점수.
        if (nObtained_Score > 0)
        {
            // A scored shot plays the sound for its point band.
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_short(true, nObtained_Score, true);
            OutputSuccessSoundPlay(nObtained_Score);                // 성공음향.   
        }
        else
        {
            // A miss and an overshoot both end here, because both leave nObtained_Score at 0. Both
            // show the same failure display and play sound 0.
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_bool(true, false, true);
            OutputSuccessSoundPlayForIndex(0);                      // 실패음향.
        }
        // 2.스코어 처리.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerListScore((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].n101ScoreReuslt);
        // 3.전체 공때린횟수.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBonusBallCount((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount);
        // 4. 도전횟수
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerTryCount((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nTryCnt + 1), DART_CHALLENGE_COUNT);
        // 5.샷 세트/시행 횟수
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType2((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nCurSetIdx, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nTryCnt);
        // 6.게임 1회 결과
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotResult_Type2((short)m_nCurShotPlayerIndex, nObtained_Score, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].n101ScoreReuslt);
        // 7. 전체게임 결과(냥냥터치)
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetTotalResult_Type2((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].n101ScoreReuslt);
        //---------------------------------------------------------

        // 7-4. 게임 종목별 다함판정 종료 및 시도횟수 표시.
        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].bFinishGame)
        {
            // Once the round has finished, -1/-1 replaces the set/try indicator that was just
            // written, so no next shot is shown.
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType2((short)m_nCurShotPlayerIndex, -1, -1);
        }
        else
        {
            // While the round is still open, the indicator points at the next try instead of the
            // try just taken.
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType2((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nCurSetIdx, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nTryCnt + 1));
        }

        //---------------------------------------------------------
        //----------  스코어 카드 스코어판 갱신.  -----------------
        //---------------------------------------------------------
        // 1.전체 공때린횟수.
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerBallCount((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerBonusBallCount((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount);
        // 2. 도전횟수
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetPlayerTryCount((short)m_nCurShotPlayerIndex, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nTryCnt + 1), DART_CHALLENGE_COUNT);
        // 3.샷 세트/시행 횟수
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetCurrentShotIndex((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nCurSetIdx, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nTryCnt);
        // 4.게임 1회 결과
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetCurrentShotResult((short)m_nCurShotPlayerIndex, nObtained_Score, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].n101ScoreReuslt);
        // 5. 전체게임 결과(냥냥터치)
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetTotalResult((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].n101ScoreReuslt);

        // 6-4.게임 종목별 다함 판정, 종료 및 시도횟수 표시
        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].bFinishGame)
        {
            // Same as the play screen: a finished round clears the scorecard's shot indicator with
            // -1/-1.
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetCurrentShotIndex((short)m_nCurShotPlayerIndex, -1, -1);
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetCurrentShotIndex((short)m_nCurShotPlayerIndex, m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nCurSetIdx, (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameIdx].nTryCnt + 1));
        }

        // 플레이어별 순위 표시.
        for (short i = 0; i < m_nPlayerCount; i++)
        {
            // Every player is read at the current shooter's game index. This relies on all players
            // having the same n101GameCount.
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type2_Normal_Pointer().SetRank(i, m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameIdx].nRank);
        }
    }

    /// <summary>
    /// Returns true as soon as any one player's current 101 round has reached exactly zero. Each
    /// player is checked at their own latest game index.
    /// </summary>
    public bool IsSuccessDart101Score()
    {
        short i;
        ushort nGameIdx;

        for (i = 0; i < m_nPlayerCount; i++)
        {
            // 진행중인 다트 게임 찾기.
            nGameIdx = (ushort)(m_oQuaveVexPlayInfo[i].oDartGame.n101GameCount - 1);
            if (m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameIdx].n101ScoreReuslt == 0)
            {
                return true;
            }
        }
        return false;
    }

    public void OutputSuccessSoundPlayForIndex(byte nSndIdx)
    {
        // Only indexes 0 to 12 are played, which is the range of sound slots
        // OutputSuccessSoundPlay can choose from.
        if (nSndIdx < 0 || nSndIdx > 12)
            return;

        // An empty slot is skipped instead of being played.
        if (m_comAudioResultScore[nSndIdx])
        {
            // A sound that is already playing is not restarted, so quick repeated calls do not cut
            // it off.
            if (!m_comAudioResultScore[nSndIdx].isPlaying)
            {
                m_comAudioResultScore[nSndIdx].Play();
            }
        }
    }

    // 획득 점수에 따른 음향 재생.
    public void OutputSuccessSoundPlay(short nObtainedScore)
    {
        //     29.Score_26 point, 30.Score_21 point, 31.Score_20 point,
        //     32.Score_16 point, 33.Score_15 point, 34.Score_12 point, 35.Score_10 point,
        //     36.Score_9 point,37.Score_8 point, 38.Score_6 point, 39.Score_3 point,
        byte nSndIdx = 0;

        // Bands are checked from the highest score down, and the first lower bound that is met
        // wins. For example, 18 points selects slot 4 (16 and up) and 7 points selects slot 10 (6
        // and up). Scores of 1 or 2 select slot 12, and 0 selects the failure slot 0.
        if (nObtainedScore >= 26)
            nSndIdx = 1;
        else if (nObtainedScore >= 21)
            nSndIdx = 2;
        else if (nObtainedScore >= 20)
            nSndIdx = 3;
        else if (nObtainedScore >= 16)
            nSndIdx = 4;
        else if (nObtainedScore >= 15)
            nSndIdx = 5;
        else if (nObtainedScore >= 12)
            nSndIdx = 6;
        else if (nObtainedScore >= 10)
            nSndIdx = 7;
        else if (nObtainedScore >= 9)
            nSndIdx = 8;
        else if (nObtainedScore >= 8)
            nSndIdx = 9;
        else if (nObtainedScore >= 6)
            nSndIdx = 10;
        else if (nObtainedScore >= 3)
            nSndIdx = 11;
        else if (nObtainedScore == 0)
            nSndIdx = 0;
        else
            nSndIdx = 12;
        // As in OutputSuccessSoundPlayForIndex, an empty slot is skipped and a sound that is
        // already playing is left to finish.
        if (m_comAudioResultScore[nSndIdx])
        {
            if (!m_comAudioResultScore[nSndIdx].isPlaying)
            {
                m_comAudioResultScore[nSndIdx].Play();
            }
        }

    }

    public void CheckScore_Targetzone_HighScore()
    {
    }

    public void CheckScore_Targetzone_AllColor()
    {
    }

    public void CheckScore_Targetzone_AllIn()
    {
    }

    public void CheckScore_Targetzone_DriveToTile()
    {
    }

    public void CheckScore_Targetzone_Straight()
    {
    }

    public void CheckScore_Putting_HoleInOne()
    {
    }

    public void CheckScore_Putting_OkZone()
    {
    }

    public void CheckScore_Putting_BullsEye()
    {
    }

    public void CheckScore_Dartzone_HighScore()
    {
    }

    public void CheckScore_Dartzone_101Score()
    {
    }

    /// <summary>
    /// 점수 계산후 순위 정렬 진행 함수.
    /// </summary>
    public void ProcessRank_Targetzone_HighScore()
    {
        // Rank is 1 plus the number of players with a strictly higher lTotalScore, so tied players
        // share a rank. For example, scores 50, 30 and 30 give ranks 1, 2 and 2.
        short i, j;
        ushort nGameIdx;

        // 종료된 타겟 게임 찾기.
        nGameIdx = (ushort)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.nHighscoreGameCount - 1);
        // The game index is taken from the current shooter and then used for every player, so all
        // players need to be on the same game count.
        if (nGameIdx < 0)
            return;

        // #. 순위 초기화.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            // Every rank is reset to 1 before counting, because the loop below only ever adds to
            // it.
            m_oQuaveVexPlayInfo[i].oTargetGame.vecHighscore[nGameIdx].nRank = 1;       // 기본 랭크 1등.
        }
        // 플레이어 별 for문 처리 순위 계산
        for (i = 0; i < m_nPlayerCount; i++)
        {
            for (j = 0; j < m_nPlayerCount; j++)
            {
                if (i == j)
                {
                    continue;
                }

                // 최하 점수의 경우 플레이어에 대한 순위 추가 처리.
                if (m_oQuaveVexPlayInfo[i].oTargetGame.vecHighscore[nGameIdx].lTotalScore < m_oQuaveVexPlayInfo[j].oTargetGame.vecHighscore[nGameIdx].lTotalScore)
                {
                    m_oQuaveVexPlayInfo[i].oTargetGame.vecHighscore[nGameIdx].nRank++;
                }
            }
        }
    }

    public void ProcessRank_Targetzone_AllColor()
    {
        // Players are ranked by nSuccessCnt, and more successes rank higher. When counts are equal
        // and both players succeeded, the one whose success came on a later try drops one place.
        short i, j;
        ushort nGameIdx;

        // 종료된 타겟 게임 찾기.
        nGameIdx = (ushort)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.nAllcolorGameCount - 1);
        if (nGameIdx < 0)
            return;

        // #. 순위 초기화.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            m_oQuaveVexPlayInfo[i].oTargetGame.vecAllcolor[nGameIdx].nRank = 1;       // 기본 랭크 1등.
        }
        // 플레이어 별 for문 처리 순위 계산
        for (i = 0; i < m_nPlayerCount; i++)
        {
            for (j = 0; j < m_nPlayerCount; j++)
            {
                if (i == j)
                {
                    continue;
                }

                // 최하 점수의 경우 플레이어에 대한 순위 추가 처리.
                if (m_oQuaveVexPlayInfo[i].oTargetGame.vecAllcolor[nGameIdx].nSuccessCnt < m_oQuaveVexPlayInfo[j].oTargetGame.vecAllcolor[nGameIdx].nSuccessCnt)
                {
                    m_oQuaveVexPlayInfo[i].oTargetGame.vecAllcolor[nGameIdx].nRank += 1;
                }
                else if (m_oQuaveVexPlayInfo[i].oTargetGame.vecAllcolor[nGameIdx].nSuccessCnt == m_oQuaveVexPlayInfo[j].oTargetGame.vecAllcolor[nGameIdx].nSuccessCnt
                    && m_oQuaveVexPlayInfo[i].oTargetGame.vecAllcolor[nGameIdx].bSuccess && m_oQuaveVexPlayInfo[j].oTargetGame.vecAllcolor[nGameIdx].bSuccess
                    && m_oQuaveVexPlayInfo[i].oTargetGame.vecAllcolor[nGameIdx].nSuccessTryIdx > m_oQuaveVexPlayInfo[j].oTargetGame.vecAllcolor[nGameIdx].nSuccessTryIdx)
                {
                    // This tie-break applies only when both players have bSuccess set. Otherwise
                    // equal counts share a rank.
                    m_oQuaveVexPlayInfo[i].oTargetGame.vecAllcolor[nGameIdx].nRank += 1;
                }
            }
        }
    }

    public void ProcessRank_Targetzone_AllIn()
    {
        // This uses the same rules as AllColor: rank by nSuccessCnt first, then an earlier
        // nSuccessTryIdx wins among equal players who both succeeded.
        short i, j;
        ushort nGameIdx;

        // 종료된 타겟 게임 찾기.
        nGameIdx = (ushort)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.nAllinGameCount - 1);
        if (nGameIdx < 0)
            return;

        // #. 순위 초기화.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            m_oQuaveVexPlayInfo[i].oTargetGame.vecAllin[nGameIdx].nRank = 1;       // 기본 랭크 1등.
        }
        // 플레이어 별 for문 처리 순위 계산
        for (i = 0; i < m_nPlayerCount; i++)
        {
            for (j = 0; j < m_nPlayerCount; j++)
            {
                if (i == j)
                {
                    continue;
                }

                // 최하 점수의 경우 플레이어에 대한 순위 추가 처리.
                if (m_oQuaveVexPlayInfo[i].oTargetGame.vecAllin[nGameIdx].nSuccessCnt < m_oQuaveVexPlayInfo[j].oTargetGame.vecAllin[nGameIdx].nSuccessCnt)
                {
                    m_oQuaveVexPlayInfo[i].oTargetGame.vecAllin[nGameIdx].nRank += 1;
                }
                else if (m_oQuaveVexPlayInfo[i].oTargetGame.vecAllin[nGameIdx].nSuccessCnt == m_oQuaveVexPlayInfo[j].oTargetGame.vecAllin[nGameIdx].nSuccessCnt
                    && m_oQuaveVexPlayInfo[i].oTargetGame.vecAllin[nGameIdx].bSuccess && m_oQuaveVexPlayInfo[j].oTargetGame.vecAllin[nGameIdx].bSuccess
                    && m_oQuaveVexPlayInfo[i].oTargetGame.vecAllin[nGameIdx].nSuccessTryIdx > m_oQuaveVexPlayInfo[j].oTargetGame.vecAllin[nGameIdx].nSuccessTryIdx)
                {
                    m_oQuaveVexPlayInfo[i].oTargetGame.vecAllin[nGameIdx].nRank += 1;
                }
            }
        }
    }

    public void ProcessRank_Targetzone_DriveToTile()
    {
        // Ranked by lTotalScore only. Players with equal scores share a rank.
        short i, j;
        ushort nGameIdx;

        // 종료된 타겟 게임 찾기.
        nGameIdx = (ushort)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.nDrivetotileGameCount - 1);
        if (nGameIdx < 0)
            return;

        // #. 순위 초기화.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            m_oQuaveVexPlayInfo[i].oTargetGame.vecDrivetotile[nGameIdx].nRank = 1;       // 기본 랭크 1등.
        }
        // 플레이어 별 for문 처리 순위 계산
        for (i = 0; i < m_nPlayerCount; i++)
        {
            for (j = 0; j < m_nPlayerCount; j++)
            {
                if (i == j)
                {
                    continue;
                }

                // 최하 점수의 경우 플레이어에 대한 순위 추가 처리.
                if (m_oQuaveVexPlayInfo[i].oTargetGame.vecDrivetotile[nGameIdx].lTotalScore < m_oQuaveVexPlayInfo[j].oTargetGame.vecDrivetotile[nGameIdx].lTotalScore)
                {
                    m_oQuaveVexPlayInfo[i].oTargetGame.vecDrivetotile[nGameIdx].nRank++;
                }
            }
        }
    }

    public void ProcessRank_Targetzone_Straight()
    {
        // This uses the same rules as AllColor: rank by nSuccessCnt first, then an earlier
        // nSuccessTryIdx wins among equal players who both succeeded.
        short i, j;
        ushort nGameIdx;

        // 종료된 타겟 게임 찾기.
        nGameIdx = (ushort)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.nStraightGameCount - 1);
        if (nGameIdx < 0)
            return;

        // #. 순위 초기화.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            m_oQuaveVexPlayInfo[i].oTargetGame.vecStraight[nGameIdx].nRank = 1;       // 기본 랭크 1등.
        }
        // 플레이어 별 for문 처리 순위 계산
        for (i = 0; i < m_nPlayerCount; i++)
        {
            for (j = 0; j < m_nPlayerCount; j++)
            {
                if (i == j)
                {
                    continue;
                }

                // 최하 점수의 경우 플레이어에 대한 순위 추가 처리.
                if (m_oQuaveVexPlayInfo[i].oTargetGame.vecStraight[nGameIdx].nSuccessCnt < m_oQuaveVexPlayInfo[j].oTargetGame.vecStraight[nGameIdx].nSuccessCnt)
                {
                    m_oQuaveVexPlayInfo[i].oTargetGame.vecStraight[nGameIdx].nRank += 1;
                }
                else if (m_oQuaveVexPlayInfo[i].oTargetGame.vecStraight[nGameIdx].nSuccessCnt == m_oQuaveVexPlayInfo[j].oTargetGame.vecStraight[nGameIdx].nSuccessCnt
                    && m_oQuaveVexPlayInfo[i].oTargetGame.vecStraight[nGameIdx].bSuccess && m_oQuaveVexPlayInfo[j].oTargetGame.vecStraight[nGameIdx].bSuccess
                    && m_oQuaveVexPlayInfo[i].oTargetGame.vecStraight[nGameIdx].nSuccessTryIdx > m_oQuaveVexPlayInfo[j].oTargetGame.vecStraight[nGameIdx].nSuccessTryIdx)
                {
                    m_oQuaveVexPlayInfo[i].oTargetGame.vecStraight[nGameIdx].nRank += 1;
                }
            }
        }
    }

    public void ProcessRank_Putting_HoleInOne()
    {
        // Ranked by nSuccessCnt only. Players with equal counts share a rank.
        short i, j;
        ushort nGameIdx;

        // 종료된 퍼팅 게임 찾기.
        nGameIdx = (ushort)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.nHoleinoneGameCount - 1);
        if (nGameIdx < 0)
            return;

        // #. 순위 초기화.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone[nGameIdx].nRank = 1;       // 기본 랭크 1등.
        }
        // 플레이어 별 for문 처리 순위 계산
        for (i = 0; i < m_nPlayerCount; i++)
        {
            for (j = 0; j < m_nPlayerCount; j++)
            {
                if (i == j)
                {
                    continue;
                }

                // 최하 점수의 경우 플레이어에 대한 순위 추가 처리.
                if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone[nGameIdx].nSuccessCnt < m_oQuaveVexPlayInfo[j].oPuttingGame.vecHoleinone[nGameIdx].nSuccessCnt)
                {
                    m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone[nGameIdx].nRank++;
                }
            }
        }
    }

    public void ProcessRank_Putting_OkZone()
    {
        // Ranked by nSuccessCnt only. Players with equal counts share a rank.
        short i, j;
        ushort nGameIdx;

        // 종료된 퍼팅 게임 찾기.
        nGameIdx = (ushort)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.nOkzoneGameCount - 1);
        if (nGameIdx < 0)
            return;

        // #. 순위 초기화.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone[nGameIdx].nRank = 1;       // 기본 랭크 1등.
        }
        // 플레이어 별 for문 처리 순위 계산
        for (i = 0; i < m_nPlayerCount; i++)
        {
            for (j = 0; j < m_nPlayerCount; j++)
            {
                if (i == j)
                {
                    continue;
                }

                // 최하 점수의 경우 플레이어에 대한 순위 추가 처리.
                if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone[nGameIdx].nSuccessCnt < m_oQuaveVexPlayInfo[j].oPuttingGame.vecOkzone[nGameIdx].nSuccessCnt)
                {
                    m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone[nGameIdx].nRank++;
                }
            }
        }
    }

    public void ProcessRank_Putting_BullsEye()
    {
        // Ranked by lTotalScore only. Players with equal scores share a rank.
        short i, j;
        ushort nGameIdx;

        // 종료된 퍼팅 게임 찾기.
        nGameIdx = (ushort)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.nBullseyeGameCount - 1);
        if (nGameIdx < 0)
            return;

        // #. 순위 초기화.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            m_oQuaveVexPlayInfo[i].oPuttingGame.vecBullseye[nGameIdx].nRank = 1;       // 기본 랭크 1등.
        }
        // 플레이어 별 for문 처리 순위 계산
        for (i = 0; i < m_nPlayerCount; i++)
        {
            for (j = 0; j < m_nPlayerCount; j++)
            {
                if (i == j)
                {
                    continue;
                }

                // 최하 점수의 경우 플레이어에 대한 순위 추가 처리.
                if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecBullseye[nGameIdx].lTotalScore < m_oQuaveVexPlayInfo[j].oPuttingGame.vecBullseye[nGameIdx].lTotalScore)
                {
                    m_oQuaveVexPlayInfo[i].oPuttingGame.vecBullseye[nGameIdx].nRank++;
                }
            }
        }
    }

    public void ProcessRank_Dartzone_HighScore()
    {
        // Ranked by nTotalScoreResult only, where the higher total ranks better. Players with
        // equal totals share a rank.
        short i, j;
        ushort nGameIdx;

        // 종료된 다트 게임 찾기.
        nGameIdx = (ushort)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.nScoreGameCount - 1);
        if (nGameIdx < 0)
            return;

        // #. 순위 초기화.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            m_oQuaveVexPlayInfo[i].oDartGame.vecDartScore[nGameIdx].nRank = 1;       // 기본 랭크 1등.
        }
        // 플레이어 별 for문 처리 순위 계산
        for (i = 0; i < m_nPlayerCount; i++)
        {
            for (j = 0; j < m_nPlayerCount; j++)
            {
                if (i == j)
                {
                    continue;
                }

                // 최하 점수의 경우 플레이어에 대한 순위 추가 처리.
                if (m_oQuaveVexPlayInfo[i].oDartGame.vecDartScore[nGameIdx].nTotalScoreResult < m_oQuaveVexPlayInfo[j].oDartGame.vecDartScore[nGameIdx].nTotalScoreResult)
                {
                    m_oQuaveVexPlayInfo[i].oDartGame.vecDartScore[nGameIdx].nRank++;
                }
            }
        }
    }

    public void ProcessRank_Dartzone_101Score()
    {
        // In 101 a lower remaining score is better. Each player drops one place for every opponent
        // who has strictly fewer points left. For example, remaining scores 0, 12 and 40 give
        // ranks 1, 2 and 3.
        short i, j;
        ushort nGameIdx;

        // 종료된 다트 게임 찾기.
        nGameIdx = (ushort)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.n101GameCount - 1);
        if (nGameIdx < 0)
            return;

        // #. 순위 초기화.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameIdx].nRank = 1;       // 기본 랭크 1등.
        }
        // 플레이어 별 for문 처리 순위 계산
        for (i = 0; i < m_nPlayerCount; i++)
        {
            for (j = 0; j < m_nPlayerCount; j++)
            {
                if (i == j)
                {
                    continue;
                }

                // 남은 점수가 많은 경우 플레이어에 대한 순위 추가 처리.
                if (m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameIdx].n101ScoreReuslt > m_oQuaveVexPlayInfo[j].oDartGame.vecDart101[nGameIdx].n101ScoreReuslt)
                {
                    // Having more points left than an opponent pushes this player down one place.
                    m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameIdx].nRank += 1;
                }
                else if (m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameIdx].n101ScoreReuslt == m_oQuaveVexPlayInfo[j].oDartGame.vecDart101[nGameIdx].n101ScoreReuslt
                    && m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameIdx].bFinishGame && m_oQuaveVexPlayInfo[j].oDartGame.vecDart101[nGameIdx].bFinishGame
                    && m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameIdx].nSuccessTryIdx > m_oQuaveVexPlayInfo[j].oDartGame.vecDart101[nGameIdx].nSuccessTryIdx)
                {
                    m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameIdx].nRank += 1;
                }
            }
        }
    }
}
