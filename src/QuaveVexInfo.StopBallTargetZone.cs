/*
 * Handles the end of a shot in the three target-zone modes: high score, all color and all in. Each
 * method works on the current shooter's newest record for its mode. It counts the try and marks
 * the record finished once the try limit is reached. It then reads that mode's outcome from
 * m_BallStop_Result and scores it, either by adding points or by collecting distinct hits. After
 * that it re-ranks every player and refreshes the play panel and the normal type-1 score card.
 * m_BallStop_Result must already hold the stopped ball's outcome, and each player's list for the
 * mode must hold the same number of records, because ranks are read by one shared index.
 */
using UnityEngine;

public partial class QuaveVexInfo : MonoBehaviour
{
    // 과녁존 - 하이스코어 게임.
    public void StopBall_Targetzone_HighScore ( Vector3 vBallPosi, short nTargetColorIndex )
    {
        // Only the upper bound of m_nCurShotPlayerIndex is checked; when it is at or past
        // m_nPlayerCount the method returns before any record, counter or UI is touched.
        if ( m_nCurShotPlayerIndex >= m_nPlayerCount )
        {
            return;
        }

        short   i;
        ushort  j;
        short   nSuccessScore = 0;

        // j selects the newest high-score record, so nHighscoreGameCount must be at least 1; a
        // count of 3 gives j = 2, the third entry of vecHighscore.
        j   = ( ushort )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.nHighscoreGameCount - 1 );

        if ( j < 0 )
        {
            return;
        }

        // 타겟존 하이스코어 게임 도전 횟수를 늘림.
        m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].nTryCnt++;

        // 현재세트 인덱스
        m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].nCurSetIdx
            = ( short )( ( int )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].nTryCnt / m_nOnesetShotCount ) + 1 );

        // 마지막샷까지 다 다친 경우
        if ( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].nTryCnt
            >= m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].nChallengeCnt )
        {
            // Reached once the incremented nTryCnt meets nChallengeCnt. The record's nCurSetIdx,
            // set just above as nTryCnt / m_nOnesetShotCount + 1 with integer division, moves to
            // the next set on each multiple of the set size: with 10 shots a set, try 9 gives set
            // 1 and try 10 gives set 2.
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].bFinishGame = true;

            // The player's own set index, not the record's, goes back to 1 when the try limit ends
            // the game.
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nCurSetIdx = 1;
        }


        // 좌표는 약간 위로...
        Vector3 vResultPosi;

        vResultPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerBallPosi();
        vResultPosi.y += 100.0f;

        // 획득 점수
        nSuccessScore = m_BallStop_Result.nTarget_HighScore_ObtainedScore;

        // 1 or 2
        if ( Random.Range ( 0, 2 ) == 0 )
        {
            // Random.Range with int arguments excludes the upper bound, so it returns 0 or 1 and
            // each of the two score presentations is picked about half the time; both receive the
            // same score and target color index.
            m_comGameProc.GetComPointer().GetQuaveVex_ResultScore_Pointer().ShowResultScore_TargetScore1( nSuccessScore, nTargetColorIndex );
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ResultScore_Pointer().ShowResultScore_TargetScore2( nSuccessScore, nTargetColorIndex );
        }

        // 성공 목록에 추가
        m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].vecObtainedScore.Add ( nSuccessScore );

        // 누적 점수.
        if ( nSuccessScore >= 0 )
        {
            // Every outcome is appended to vecObtainedScore, negatives included, but only
            // non-negative ones add to lTotalScore; outcomes -1, 30 and 20 leave three list
            // entries and a total of 50.
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].lTotalScore += nSuccessScore;
        }


        // 보너스 게임이면... -------------------------------------------
        if ( m_comGameProc.GetComPointer().GetQuaveVex_Select_GameType_Pointer().IsTryBonusGame() == true )
        {
            // Runs after lTotalScore has been updated, so the bonus sees a total that includes
            // this shot; the long total is narrowed to short for the call.
            ProcessBonus (
                m_nCurShotPlayerIndex,
                m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nMainGameType,
                m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nSub1GameType,
                ( short )m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].lTotalScore
                );

        }   // 보너스 게임이면...        ---------------------------------



        // 전체 순위 표시 부분을 갱신.
        ProcessRank_Targetzone_HighScore();



        // 획득 금액 표시
        if ( nSuccessScore > 0 )
        {
            // UI 처리
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_short ( true, nSuccessScore, true );

            // A positive score shows the numeric obtained-score popup and lets
            // OutputSuccessSoundPlay pick the sound from the score itself.
            OutputSuccessSoundPlay ( nSuccessScore );
        }
        else
        {
            // UI 처리
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_bool ( true, false, true );

            // Zero or negative scores show the boolean popup with false and always play sound
            // index 0.
            OutputSuccessSoundPlayForIndex ( 0 );
        }



        // 경기장 오른쪽 UI ---
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nTotalShotCount,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nHaveGameBallCount
            );

        // The play panel is refreshed from the player's shared ball and bonus ball counters, which
        // this method reads but does not change.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBonusBallCount (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nBonusBallShotCount,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nBonusBallCount
            );

        // The try counter shows nTryCnt + 1, the number of the next shot, against nChallengeCnt;
        // after the third of ten tries it reads 4 of 10.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerTryCount (
            ( short )m_nCurShotPlayerIndex,
            ( short )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].nTryCnt + 1 ),
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].nChallengeCnt
            );

        // The current shot index first points at the try just taken, so the result and total below
        // are pushed while it does. It is then moved to the next try, or to -1 when the record is
        // finished.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].nTryCnt
            );

        // The high-score mode has no notion of a repeated hit, so the duplicate flag is always
        // false here.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotResult_Type1 (
            ( short )m_nCurShotPlayerIndex,
            nSuccessScore,
            false
            );

        // The running total is narrowed to short for display, as it is for the bonus call.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetTotalResult_Type1 (
            ( short )m_nCurShotPlayerIndex,
            ( short )m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].lTotalScore
            );

        // -1 is passed as the shot index once the game is finished, whether by reaching the try
        // limit.
        if ( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].bFinishGame == true )
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 (
                ( short )m_nCurShotPlayerIndex,
                -1
                );
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 (
                ( short )m_nCurShotPlayerIndex,
                ( short )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].nTryCnt + 1 )
                );
        }
        // -----------



        // 스코어 카드 - 타입1 - 일반 -------------------
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBallCount (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nTotalShotCount,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nHaveGameBallCount
            );

        // The normal type-1 score card gets the same ball counts, try counter, shot index
        // sequence, result and total as the play panel above, in the same order.
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBonusBallCount (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nBonusBallShotCount,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nBonusBallCount
            );

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerTryCount (
            ( short )m_nCurShotPlayerIndex,
            ( short )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].nTryCnt + 1 ),
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].nChallengeCnt
            );

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].nTryCnt
            );

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotResult (
            ( short )m_nCurShotPlayerIndex,
            nSuccessScore,
            false
            );

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetTotalResult (
            ( short )m_nCurShotPlayerIndex,
            ( short )m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].lTotalScore
            );

        if ( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].bFinishGame == true )
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex (
                ( short )m_nCurShotPlayerIndex,
                -1
                );
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex (
                ( short )m_nCurShotPlayerIndex,
                ( short )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecHighscore[ ( int )j ].nTryCnt + 1 )
                );
        }


        // Ranks come from ProcessRank_Targetzone_HighScore, which is called earlier, so the
        // ranking has to run before this loop. Every player's vecHighscore is read at the current
        // shooter's j, which requires each list to hold at least j + 1 entries.
        for ( i = 0; i < m_nPlayerCount; i++ )
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetRank (
                i, m_oQuaveVexPlayInfo[ ( int )i ].oTargetGame.vecHighscore[ ( int )j ].nRank
                );
        }
        // 스코어 카드 - 타입1 - 일반 -------------------
    }

    // 과녁존 - 올컬러 게임.
    public void StopBall_Targetzone_AllColor ( Vector3 vBallPosi )
    {
        // Same shooter-range guard as the high-score method: an index at or past m_nPlayerCount
        // leaves all state untouched.
        if ( m_nCurShotPlayerIndex >= m_nPlayerCount )
        {
            return;
        }

        ushort  j;
        short   nSuccessScore = 0;
        short   i, nCount;
        bool    bDuplicate      = false;
        bool    bNewSuccessColor = false;

        // j selects the newest all-color record; nAllcolorGameCount 1 gives index 0.
        j   = ( ushort )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.nAllcolorGameCount - 1 );

        if ( j < 0 )
        {
            return;
        }

        // 타겟존 올컬러 게임 도전 횟수를 늘림.
        m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nTryCnt++;

        // 현재세트 인덱스
        m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nCurSetIdx
            = ( short )( ( int )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nTryCnt / m_nOnesetShotCount ) + 1 );

        // 마지막샷까지 다 다친 경우
        if ( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nTryCnt
            >= m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nChallengeCnt )
        {
            // The try limit ends the record exactly as in the high-score mode, with the same
            // set-index arithmetic applied to vecAllcolor.
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].bFinishGame = true;

            // The player's set index is reset to 1 only on this try-limit path.
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nCurSetIdx = 1;
        }


        // 좌표는 약간 위로...
        Vector3 vResultPosi;

        vResultPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerBallPosi();
        vResultPosi.y += 100.0f;





        // 색 결과
        nSuccessScore = m_BallStop_Result.nTarget_Allcolor_nSuccessColorTarget;

        // 결과 그림 표시.
        m_comGameProc.GetComPointer().GetQuaveVex_ResultScore_Pointer().ShowResultScore_TargetColor (
            ( QuaveVex_Type._QUAVEVEX_TARGET_GOLOR )nSuccessScore
            );


        // 리스트에 추가.
        m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].vecSuccessTargerColor.Add ( nSuccessScore );


        // 획득 상태이고.
        if ( nSuccessScore >= 0
            && nSuccessScore < 5 )
        {
            // 중복 체크.
            nCount  = ( short )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].vecSuccessTargerColor.Count - 1 );

            // The outcome from nTarget_Allcolor_nSuccessColorTarget has already been appended to
            // vecSuccessTargerColor and shown as a color result. Only values 0 to 4 count as hits.
            // The scan stops at Count - 1 so the entry just added is not compared with itself.
            for ( i = 0; i < nCount; i++ )
            {
                if ( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].vecSuccessTargerColor[ ( int )i ]
                    == nSuccessScore )
                {
                    // A match with any earlier entry marks the hit as a repeat; the loop stops at
                    // the first match.
                    bDuplicate  = true;

                    break;
                }
            }

            // 중복이 아니라면...
            if ( bDuplicate == false )
            {
                // Only a color not seen before in this record raises nSuccessCnt. Hits 2, 0, 2
                // give a count of 2, and the third shot is flagged as a duplicate.
                bNewSuccessColor    = true;

                // 올컬러 완성 숫자 증가.
                m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nSuccessCnt++;
            }


            // 만약 완성한 수가 5라면...
            if ( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nSuccessCnt >= 5 )
            {
                // Five distinct colors complete the record. nSuccessTryIdx stores the try count at
                // that moment, so completing on the seventh shot stores 7, and the record is
                // finished even when tries remain.
                m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].bSuccess = true;
                m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nSuccessTryIdx = m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nTryCnt;

                // 모두 완료한 상태로 한다.
                m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].bFinishGame = true;
            }
        }






        // 전체 순위 표시 부분을 갱신.
        ProcessRank_Targetzone_AllColor();



        // 획득 효과음
        if ( bNewSuccessColor == true )
        {
            // Sound index 4 marks a newly collected color; repeats, misses and out-of-range
            // outcomes all play index 0.
            OutputSuccessSoundPlayForIndex ( 4 );
        }
        else
        {
            OutputSuccessSoundPlayForIndex ( 0 );
        }




        // 경기장 오른쪽 UI ---
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nTotalShotCount,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nHaveGameBallCount
            );

        // The ball and bonus ball counters are redrawn unchanged, as in the high-score mode.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBonusBallCount (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nBonusBallShotCount,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nBonusBallCount
            );

        // The next try number is shown against the limit, computed as nTryCnt + 1 the same way as
        // for high score.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerTryCount (
            ( short )m_nCurShotPlayerIndex,
            ( short )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nTryCnt + 1 ),
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nChallengeCnt
            );

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nTryCnt
            );

        // The raw color outcome and the duplicate flag go to the panel, so a repeated color can be
        // shown differently from a new one.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotResult_Type1 (
            ( short )m_nCurShotPlayerIndex,
            nSuccessScore,
            bDuplicate
            );

        // The total shown for this mode is the count of distinct colors collected, 0 to 5, not a
        // point sum.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetTotalResult_Type1 (
            ( short )m_nCurShotPlayerIndex,
            ( short )m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nSuccessCnt
            );

        // Finishing by collecting all five colors also sets the shot index to -1, because it sets
        // bFinishGame too.
        if ( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].bFinishGame == true )
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 (
                ( short )m_nCurShotPlayerIndex,
                -1
                );
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 (
                ( short )m_nCurShotPlayerIndex,
                ( short )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nTryCnt + 1 )
                );
        }
        // -----------



        // 스코어 카드 - 타입1 - 일반 -------------------
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBallCount (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nTotalShotCount,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nHaveGameBallCount
            );

        // The score card mirrors the play panel, again with the duplicate flag and the
        // distinct-color count as the total.
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBonusBallCount (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nBonusBallShotCount,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nBonusBallCount
            );

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerTryCount (
            ( short )m_nCurShotPlayerIndex,
            ( short )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nTryCnt + 1 ),
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nChallengeCnt
            );

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nTryCnt
            );

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotResult (
            ( short )m_nCurShotPlayerIndex,
            nSuccessScore,
            bDuplicate
            );

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetTotalResult (
            ( short )m_nCurShotPlayerIndex,
            ( short )m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nSuccessCnt
            );

        if ( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].bFinishGame == true )
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex (
                ( short )m_nCurShotPlayerIndex,
                -1
                );
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex (
                ( short )m_nCurShotPlayerIndex,
                ( short )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllcolor[ ( int )j ].nTryCnt + 1 )
                );
        }


        // Ranks from ProcessRank_Targetzone_AllColor are read at the shooter's j from every
        // player's vecAllcolor, so all players need a record at that index.
        for ( i = 0; i < m_nPlayerCount; i++ )
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetRank (
                i, m_oQuaveVexPlayInfo[ ( int )i ].oTargetGame.vecAllcolor[ ( int )j ].nRank
                );
        }
        // 스코어 카드 - 타입1 - 일반 -------------------
    }

    // 과녁존 - 올인 게임.
    public void StopBall_Targetzone_AllIn ( Vector3 vBallPosi )
    {
        // Same shooter-range guard as the other two modes.
        if ( m_nCurShotPlayerIndex >= m_nPlayerCount )
        {
            return;
        }

        ushort  j;
        short   nSuccessScore = 0;
        short   i, nCount;
        bool    bDuplicate  = false;

        // j selects the newest all-in record; nAllinGameCount must be at least 1 for a valid
        // index.
        j   = ( ushort )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.nAllinGameCount - 1 );

        if ( j < 0 )
        {
            return;
        }

        // 타겟존 올인 게임 도전 횟수를 늘림.
        m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nTryCnt++;

        // 현재세트 인덱스
        m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nCurSetIdx
            = ( short )( ( int )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nTryCnt / m_nOnesetShotCount ) + 1 );

        // 마지막샷까지 다 다친 경우
        if ( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nTryCnt
>= m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nChallengeCnt )
        {
            // The try limit finishes the all-in record with the same rule as the other modes.
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].bFinishGame = true;

            // As in the other modes, the player's set index returns to 1 only when the try limit
            // is reached.
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nCurSetIdx = 1;
        }




        // 좌표는 약간 위로...
        Vector3 vResultPosi;

        vResultPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerBallPosi();
        vResultPosi.y += 100.0f;



        // 숫자 획득 결과.
        nSuccessScore = m_BallStop_Result.nTarget_AllIn_nSuccessTargetScore;

        // 1 or 2
        if ( Random.Range ( 0, 2 ) == 0 )
        {
            // The number taken from nTarget_AllIn_nSuccessTargetScore is shown with a fixed target
            // color index of 0, unlike the high-score mode, which passes the hit color.
            m_comGameProc.GetComPointer().GetQuaveVex_ResultScore_Pointer().ShowResultScore_TargetScore1( nSuccessScore, 0 );
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ResultScore_Pointer().ShowResultScore_TargetScore2( nSuccessScore, 0 );
        }


        // 리스트에 추가.
        m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].vecSuccessTargetScoreIndex.Add ( nSuccessScore );

        // nCount is taken after the append and before the hit check, so it is the number of
        // earlier outcomes; the new entry is left out of the duplicate scan.
        nCount  = ( short )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].vecSuccessTargetScoreIndex.Count - 1 );

        // 획득 상태이고.
        if ( nSuccessScore > 0 )
        {
            // 중복 체크.
            for ( i = 0; i < nCount; i++ )
            {
                // Only outcomes above zero are checked and counted. Zero and negative outcomes
                // stay in the list and never match a later hit, because hits are always positive.
                if ( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].vecSuccessTargetScoreIndex[ ( int )i ]
                    == nSuccessScore )
                {
                    bDuplicate  = true;

                    break;
                }
            }

            // 중복이 아니라면...
            if ( bDuplicate == false )
            {
                // 올인 완성 숫자 증가.
                m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nSuccessCnt++;
            }


            // 만약 완성한 수가 9라면...
            if ( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nSuccessCnt >= 9 )
            {
                // Nine distinct positive numbers complete the record. Hits 3, 7, 3 leave
                // nSuccessCnt at 2, so a repeated number never moves the count toward nine.
                m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].bSuccess  = true;
                m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nSuccessTryIdx = m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nTryCnt;

                // 모두 완료한 상태로 한다.
                m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].bFinishGame = true;
            }
        }






        // 전체 순위 표시 부분을 갱신.
        ProcessRank_Targetzone_AllIn();



        // 획득 금액 표시
        if ( nSuccessScore > 0 )
        {
            // UI 처리
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_short ( true, nSuccessScore, true );

            // The sound here follows the number even when it repeats an earlier hit; the duplicate
            // state affects only the shot result passed to the UI.
            OutputSuccessSoundPlay ( nSuccessScore );
        }
        else
        {
            // UI 처리
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_bool ( true, false, true );

            // A zero or negative outcome shows the boolean popup with false and plays sound index
            // 0.
            OutputSuccessSoundPlayForIndex ( 0 );
        }




        // 경기장 오른쪽 UI ---
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nTotalShotCount,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nHaveGameBallCount
            );

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBonusBallCount (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nBonusBallShotCount,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nBonusBallCount
            );

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerTryCount (
            ( short )m_nCurShotPlayerIndex,
            ( short )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nTryCnt + 1 ),
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nChallengeCnt
            );

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nTryCnt
            );

        // The hit number and duplicate flag are passed together, so a repeated number is still
        // shown with its value.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotResult_Type1 (
            ( short )m_nCurShotPlayerIndex,
            nSuccessScore,
            bDuplicate
            );

        // As in the all-color mode, the total displayed is the distinct-hit count, here 0 to 9.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetTotalResult_Type1 (
            ( short )m_nCurShotPlayerIndex,
            ( short )m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nSuccessCnt
            );

        // -1 is used whether the record ended through the try limit or by collecting all nine
        // numbers.
        if ( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].bFinishGame == true )
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 (
                ( short )m_nCurShotPlayerIndex,
                -1
                );
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1 (
                ( short )m_nCurShotPlayerIndex,
                ( short )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nTryCnt + 1 )
                );
        }
        // -----------



        // 스코어 카드 - 타입1 - 일반 -------------------
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBallCount (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nTotalShotCount,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nHaveGameBallCount
            );

        // The score card repeats the play-panel updates for the all-in record, in the same order.
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBonusBallCount (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nBonusBallShotCount,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].nBonusBallCount
            );

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerTryCount (
            ( short )m_nCurShotPlayerIndex,
            ( short )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nTryCnt + 1 ),
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nChallengeCnt
            );

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex (
            ( short )m_nCurShotPlayerIndex,
            m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nTryCnt
            );

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotResult (
            ( short )m_nCurShotPlayerIndex,
            nSuccessScore,
            bDuplicate
            );

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetTotalResult (
            ( short )m_nCurShotPlayerIndex,
            ( short )m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nSuccessCnt
            );

        if ( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].bFinishGame == true )
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex (
                ( short )m_nCurShotPlayerIndex,
                -1
                );
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex (
                ( short )m_nCurShotPlayerIndex,
                ( short )( m_oQuaveVexPlayInfo[ ( int )m_nCurShotPlayerIndex ].oTargetGame.vecAllin[ ( int )j ].nTryCnt + 1 )
                );
        }


        // Ranks from ProcessRank_Targetzone_AllIn are read from every player's vecAllin at the
        // shooter's j, which requires matching record counts across players.
        for ( i = 0; i < m_nPlayerCount; i++ )
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetRank (
                i, m_oQuaveVexPlayInfo[ ( int )i ].oTargetGame.vecAllin[ ( int )j ].nRank
                );
        }
        // 스코어 카드 - 타입1 - 일반 -------------------
    }
}
