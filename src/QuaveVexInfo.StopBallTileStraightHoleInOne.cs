/*
 * Handles a ball coming to rest in three single-player modes: a drive-to-tile target game, a
 * straight colour-sequence target game and a hole-in-one putting game. Each handler takes the
 * current shooter's latest game record (its game count minus one). It adds one to that record's
 * try count, works out the set number, and marks the game finished once tries reach the challenge
 * count. It then reads this shot's outcome from m_BallStop_Result, folds it into the record and
 * runs the mode's ProcessRank method. Last, it pushes ball counts, try counts, shot results,
 * totals and every player's rank to both the play screen and the normal scorecard, so the ranks
 * shown include this shot.
 */
using UnityEngine;



public partial class QuaveVexInfo : MonoBehaviour
{
    //정밀 타겟게임의 드라이브 투 티부분에 대한 볼정지 시 처리.(개인전)
    public void StopBall_Targetzone_DriveToTile(Vector3 vBallPosi)
    {

        // A shooter index at or past m_nPlayerCount cannot be used to index m_oQuaveVexPlayInfo,
        // so the method returns before touching any record or display.
        if (m_nCurShotPlayerIndex >= m_nPlayerCount)
        {
            return;
        }

        short nSuccessColorIdx;
        
        ushort nCurGameIdx;
        int i;

        // The game being played is the last one counted, so with two drive-to-tile games started
        // the index is 1. Every later lookup here uses this same index, including the rank loop
        // over all players.
        nCurGameIdx = (ushort)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.nDrivetotileGameCount - 1);

        if (nCurGameIdx < 0)
        {
            return;
        }

        // The increment comes first so that the set number and the finish check below both count
        // this shot.
        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nTryCnt++;                //도전횟수 1카운트 증가:
        // The set number is integer division plus one. With m_nOnesetShotCount 5, tries 1 to 4
        // give set 1 and try 5 gives set 2, so the set moves on with the shot that completes a
        // set.
        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nCurSetIdx = (short)((m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nTryCnt / m_nOnesetShotCount) + 1);			//현재세트번호 셋팅./.

        // The check runs after the increment, so with nChallengeCnt 10 the tenth stop finishes the
        // game. The player-level nCurSetIdx is also reset to 1 here, apart from the per-game set
        // number above.
        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nTryCnt >= m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nChallengeCnt)
        {
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].bFinishGame = true;      //게임 종료.
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nCurSetIdx = 1;
        }
        
        Vector3 vCurBallPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerBallPosi();
        vCurBallPosi.y += 100.0f;


        //결과점수계산.(타겟의 색상과 그에해당하는 점수 계산.)(타시타겟에의해... 점수계산.)0 ~ 4
        nSuccessColorIdx = m_BallStop_Result.nTarget_DriveToTile_ObtainedScore;
        
        //결과 점수확인할수 있는.
        m_comGameProc.GetComPointer().GetQuaveVex_ResultScore_Pointer().ShowResultScore_DartPutting(nSuccessColorIdx);
        // The value is appended even when negative, so vecObtainedScore holds one entry per stop.
        // Only non-negative values add to lTotalScore: stops worth 3, -1 and 2 leave three entries
        // and a total of 5.
        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].vecObtainedScore.Add(nSuccessColorIdx);
        if (nSuccessColorIdx >= 0)
        {
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].lTotalScore += nSuccessColorIdx;
        }
        
        //driveTointi 게임을해서 결과점수를 .(COUNT)이므로 계산.
        ProcessRank_Targetzone_DriveToTile();
        
        // A positive score shows the numeric badge and picks the sound by the score value. Zero or
        // a negative value shows the boolean badge with false and sound index 0.
        if (nSuccessColorIdx > 0)
        {                
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_short(true, nSuccessColorIdx, true);
            OutputSuccessSoundPlay(nSuccessColorIdx);
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_bool(true, false, true);
            OutputSuccessSoundPlayForIndex(0);
        }

        //진행개수및 현재 win.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount((short)m_nCurShotPlayerIndex,
                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount,
                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);

        // Bonus-ball counts are copied straight from the player record; this handler does not
        // change them.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBonusBallCount((short)m_nCurShotPlayerIndex,
                                                        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount,
                                                        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount);

        // The try count shown is nTryCnt + 1, the number of the next try, against the challenge
        // total. After the third stop of ten it reads 4 of 10.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerTryCount((short)m_nCurShotPlayerIndex,
                                                      (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nTryCnt + 1),
                                                      m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nChallengeCnt);
        // The current-shot marker is first placed on the try just taken, so the shot result set
        // next lands in that slot. The marker is moved on afterwards.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1((short)m_nCurShotPlayerIndex,
                                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nTryCnt);

        // Drive-to-tile always passes false as the third flag. The straight game passes bAllUse in
        // the same place.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotResult_Type1((short)m_nCurShotPlayerIndex,
                                                    nSuccessColorIdx, false);

        // lTotalScore is narrowed to short for display.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetTotalResult_Type1((short)m_nCurShotPlayerIndex,
                                            (short)m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].lTotalScore);
        

        // Both branches move the marker to nTryCnt + 1. So in this mode the marker points one past
        // the last try even after the game ends, whereas the other two handlers pass -1 at that
        // point.
        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].bFinishGame)
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1((short)m_nCurShotPlayerIndex,
                                                        (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nTryCnt + 1));
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1((short)m_nCurShotPlayerIndex,
                                                        (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nTryCnt + 1));
        }
        //투시점수표 스코어 네임핸들.
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBallCount((short)m_nCurShotPlayerIndex,
                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount,
                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);

        // The normal scorecard gets the same sequence as the play screen: ball counts, bonus
        // counts, next-try count, the marker on this try, its result, the total, then the marker
        // moved on.
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBonusBallCount((short)m_nCurShotPlayerIndex,
                                                        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount,
                                                        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount);

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerTryCount((short)m_nCurShotPlayerIndex,
                                                      (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nTryCnt + 1),
                                                      m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nChallengeCnt);

        // The marker goes on the try just taken first so that SetCurrentShotResult writes this
        // shot's score to the right column.
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex((short)m_nCurShotPlayerIndex,
                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nTryCnt);

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotResult((short)m_nCurShotPlayerIndex,
                                                    nSuccessColorIdx, false);

        // The scorecard total matches the play screen: the running lTotalScore narrowed to short.
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetTotalResult((short)m_nCurShotPlayerIndex,
                                            (short)m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].lTotalScore);

        // As on the play screen, finished or not, the scorecard marker ends at nTryCnt + 1.
        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].bFinishGame)
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex((short)m_nCurShotPlayerIndex,
                                                        (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nTryCnt + 1));
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex((short)m_nCurShotPlayerIndex,
                                                        (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecDrivetotile[nCurGameIdx].nTryCnt + 1));
        }

        
        //기본점수표에서 등수계산처리.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            // Ranks come from ProcessRank_Targetzone_DriveToTile above. Every player's record is
            // read at the shooter's game index, so each player needs at least nCurGameIdx + 1
            // drive-to-tile games.
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetRank((short)i, m_oQuaveVexPlayInfo[i].oTargetGame.vecDrivetotile[nCurGameIdx].nRank);
        }
    }




    //정밀 타겟게임의 STRAIGHT 게임부분 볼이 정지했을시 결과처리.(개인전)
    public void StopBall_Targetzone_Straight(Vector3 vBallPosi)
    {

        // Same guard as the other handlers: an out-of-range shooter index returns before any
        // record is changed.
        if (m_nCurShotPlayerIndex >= m_nPlayerCount)
        {
            return;
        }

        ushort nCurGameIdx;
        short    nSuccessColorIdx = 0;

        short nDefTargetColorCount;
        short nTargetTotalCount;
        short i, j;
        bool bAllUse = false;
        bool bColorDban = false;


        // The straight game being played is the last one counted. This index is reused for every
        // player in the rank loop at the end.
        nCurGameIdx = (ushort)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.nStraightGameCount - 1);

        if (nCurGameIdx < 0)
        {
            return;
        }

        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nTryCnt++;                //도전횟수 1카운트 증가:
        // Same set rule as drive-to-tile: with 5 shots per set, try 5 moves the set number from 1
        // to 2.
        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nCurSetIdx = (short)((m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nTryCnt / m_nOnesetShotCount) + 1);			//현재세트번호 셋팅./.

        // Running out of tries finishes the game here. A completed colour sequence can also finish
        // it early further down.
        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nTryCnt >= m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nChallengeCnt)
        {
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].bFinishGame = true;      //게임 종료.
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nCurSetIdx = 1;
        }

        Vector3 vCurBallPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerBallPosi();
        vCurBallPosi.y += 100.0f;

        // The colour hit by this shot is shown and appended to the history before it is judged, so
        // the checks below see it as the last entry.
        nSuccessColorIdx = m_BallStop_Result.nTarget_Straight_SuccessColorTarget;

        //결과 점수확인할수 있는.
        m_comGameProc.GetComPointer().GetQuaveVex_ResultScore_Pointer().ShowResultScore_TargetColor((QuaveVex_Type._QUAVEVEX_TARGET_GOLOR)nSuccessColorIdx);
        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].vecSuccessTargetColor.Add(nSuccessColorIdx);

        // Only colour indices 0 to 4 are judged. Any other value is still stored in the history
        // but leaves nSuccessCnt, bSuccess and bColorDban unchanged, so the shot plays sound 0.
        if (nSuccessColorIdx >= 0 && nSuccessColorIdx < 5)
        {            

            // nSuccessCnt is rebuilt from zero on every judged shot by replaying the whole history
            // below. It is not added to one step at a time.
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nSuccessCnt = 0;

            nTargetTotalCount = (short)m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].vecSuccessTargetColor.Count;
            nDefTargetColorCount = (short)m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].vecTargetColorList.Count;
            bAllUse = false;

            //우선기본은 다 틀린거로 한다.
            for (i = 0; i < nTargetTotalCount - 1; i++)
            {
                if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].vecSuccessTargetColor[i] == nSuccessColorIdx)
                {
                    bAllUse = true;
                    break;
                }
            }
            if (bAllUse == false)
            {
                bColorDban = true;
            }

            //비교할 시작점 찾기.
            short nBiguiStart = (short)(nTargetTotalCount - 1);

            // Matching starts at the earliest hit of the first colour in vecTargetColorList.
            // Entries before that point are ignored, so colours hit before the sequence began do
            // not break it.
            for (i = 0; i < nTargetTotalCount; i++)
            {
                if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].vecSuccessTargetColor[i] == m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].vecTargetColorList[0])
                {
                    //비교할 시작점 찾음.
                    nBiguiStart = i;
                    break;
                }
            }            

            //정해진 결과선수값은 성공으로 취급된다.
            j = 0;
            // The walk matches the history against vecTargetColorList in order, using j, and each
            // match adds one to nSuccessCnt. Example: targets [2,0,3] and history [1,2,0]. The
            // start is index 1, colours 2 and 0 both match, nSuccessCnt becomes 2, and the game
            // goes on.
            for (i = nBiguiStart; i < nTargetTotalCount; i++)
            {
                //만약 이전값이없는 -1 이면 계속 아령이다.
                if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].vecSuccessTargetColor[i] == -1)
                {
                    // A -1 entry is passed over without moving j or ending the run, so it neither
                    // counts nor breaks the sequence.
                    continue;   
                }
                else
                {
                    if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].vecSuccessTargetColor[i] == m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].vecTargetColorList[j])
                    {
                        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nSuccessCnt++;
                        j++;
                    }
                    else
                    {
                        // The first colour out of order ends the run and sets bAllUse, which both
                        // displays receive as the shot-result flag. Example: targets [2,0,3] and
                        // history [2,3] stop at the 3 with nSuccessCnt 1.
                        if (i <= nTargetTotalCount - 1)
                        {
                            bAllUse = true;
                        }
                        break;
                    }
                }
            }


            // The game is won only when the run matched as many colours as the target list holds.
            // The winning try number is kept in nSuccessTryIdx, and the game ends even if tries
            // remain.
            if (nDefTargetColorCount == m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nSuccessCnt)
            {
                m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].bSuccess = true;

                m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nSuccessTryIdx = m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nTryCnt;
                m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].bFinishGame = true;

            }
            else
            {
                // Any shorter run clears bSuccess, so the flag always reflects the latest replay
                // of the history.
                m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].bSuccess = false;
            }
        }

        // Ranking runs after nSuccessCnt and bSuccess are updated, so it sees this shot.
        ProcessRank_Targetzone_Straight();

        // A colour new to this game shows the badge with bColorDban true and sound 4. A repeated
        // colour or an unjudged value shows it with false and sound 0.
        if (bColorDban == true)
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_bool(true, bColorDban, true);
            OutputSuccessSoundPlayForIndex(4);
        }
        else
        {

            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_bool(true, bColorDban, true);
            OutputSuccessSoundPlayForIndex(0);
        }

        //진행개수및 현재 win.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount((short)m_nCurShotPlayerIndex,
                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount,
                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);


        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBonusBallCount((short)m_nCurShotPlayerIndex,
                                                        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount,
                                                        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount);

        // As in drive-to-tile, the shown try count is the next try, nTryCnt + 1, against
        // nChallengeCnt.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerTryCount((short)m_nCurShotPlayerIndex,
                                                      (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nTryCnt + 1),
                                                      m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nChallengeCnt);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1((short)m_nCurShotPlayerIndex,
                                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nTryCnt);

        // The third argument carries bAllUse: true when the colour was hit before or broke the
        // sequence.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotResult_Type1((short)m_nCurShotPlayerIndex,
                                                    nSuccessColorIdx, bAllUse);

        // The total here is the number of colours matched in order, not a sum of scores.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetTotalResult_Type1((short)m_nCurShotPlayerIndex,
                                           m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nSuccessCnt);


        // Once the game is finished, whether by success or by running out of tries, the marker is
        // cleared with -1. Otherwise it moves to the next try.
        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].bFinishGame)
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1((short)m_nCurShotPlayerIndex, -1);
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1((short)m_nCurShotPlayerIndex,
                                                        (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nTryCnt + 1));
        }

        //투시점수표 스코어 네임핸들.
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBallCount((short)m_nCurShotPlayerIndex,
                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount,
                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBonusBallCount((short)m_nCurShotPlayerIndex,
                                                        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount,
                                                        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount);

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerTryCount((short)m_nCurShotPlayerIndex,
                                                      (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nTryCnt + 1),
                                                      m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nChallengeCnt);

        // The scorecard marker goes to the try just taken before the result is written, as on the
        // play screen.
        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex((short)m_nCurShotPlayerIndex,
                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nTryCnt);

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotResult((short)m_nCurShotPlayerIndex,
                                                    nSuccessColorIdx, bAllUse);

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetTotalResult((short)m_nCurShotPlayerIndex,
                                            (short)m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nSuccessCnt);

        // The scorecard follows the same rule: -1 once finished, the next try otherwise.
        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].bFinishGame)
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex((short)m_nCurShotPlayerIndex, -1);
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex((short)m_nCurShotPlayerIndex,
                                                        (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oTargetGame.vecStraight[nCurGameIdx].nTryCnt + 1));
        }

        //기본점수표에서 등수계산처리.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            // Ranks come from ProcessRank_Targetzone_Straight and are read at the shooter's game
            // index for every player, so each player needs that many straight games.
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetRank((short)i, m_oQuaveVexPlayInfo[i].oTargetGame.vecStraight[nCurGameIdx].nRank);
        }
    }



    //정밀 퍼팅게임의 hole in one부분 볼이 정지했을시 결과처리.(개인전)
    public void StopBall_Putting_HoleInOne(Vector3 vBallPosi)
    {

        // An out-of-range shooter index returns before any record is touched.
        if (m_nCurShotPlayerIndex >= m_nPlayerCount)
        {
            return;
        }

        short i;
        ushort nCurGameIdx;
        bool bSuccess = false;

        // The latest hole-in-one game is the one updated. Its index is shared with the rank loop
        // at the end.
        nCurGameIdx = (ushort)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.nHoleinoneGameCount - 1);


        if (nCurGameIdx < 0)
        {
            return;
        }

        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nTryCnt++;                //도전횟수 1카운트 증가:
        // Same set rule as the target games: integer division of tries by m_nOnesetShotCount, plus
        // one.
        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nCurSetIdx = (short)((m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nTryCnt / m_nOnesetShotCount) + 1);			//현재세트번호 셋팅./.

        // This game ends only when tries run out. Unlike the straight game, a success does not end
        // it early.
        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nTryCnt >= m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nChallengeCnt)
        {
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].bFinishGame = true;      //게임 종료.
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nCurSetIdx = 1;
        }

        // Success starts from the ball-stop flag. A ball resting on TP_HOLEIN terrain also counts,
        // and the terrain check can only turn a miss into a success, never clear a flag already
        // set.
        bSuccess = m_BallStop_Result.bPutting_HoleInOne_HoleIn;

        GolfParameter._TerrainPosi TerPosi = m_comGameProc.GetComPointer().GetUser_Pointer().GetCurrentPlayerGround();
        if (TerPosi == GolfParameter._TerrainPosi.TP_HOLEIN)
        {
            bSuccess = true;
        }

        // One bool is kept per stop, and nSuccessCnt counts the true ones. Three holes in five
        // tries leave five entries and nSuccessCnt 3.
        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].vecSuccess.Add(bSuccess);

        if (bSuccess == true)
        {
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nSuccessCnt++;
        }

        //순위처리.
        ProcessRank_Putting_HoleInOne();


        // The result screen gets 1 for a hole and 0 for a miss, through the same display call used
        // for drive-to-tile scores.
        if (bSuccess == true)
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ResultScore_Pointer().ShowResultScore_DartPutting(1);
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ResultScore_Pointer().ShowResultScore_DartPutting(0);
        }



        // A hole plays sound index 4 and a miss plays sound 0, matching the new-colour and other
        // cases of the straight game.
        if (bSuccess == true)
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_bool(true, bSuccess, true);            
            OutputSuccessSoundPlayForIndex(4);
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_Score_bool(true, false, true);            
            OutputSuccessSoundPlayForIndex(0);
        }

        //진행개수및 현재 win.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBallCount((short)m_nCurShotPlayerIndex,
                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount,
                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);


        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerBonusBallCount((short)m_nCurShotPlayerIndex,
                                                        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount,
                                                        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount);

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetPlayerTryCount((short)m_nCurShotPlayerIndex,
                                                      (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nTryCnt + 1),
                                                      m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nChallengeCnt);
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1((short)m_nCurShotPlayerIndex,
                                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nTryCnt);

        // The shot result is shown as 1 or 0, and the third flag is always false in this mode.
        if (bSuccess == true)
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotResult_Type1((short)m_nCurShotPlayerIndex,
                                                    1, false);
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotResult_Type1((short)m_nCurShotPlayerIndex,
                                                    0, false);
        }
        // The total is the running count of holes, nSuccessCnt.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetTotalResult_Type1((short)m_nCurShotPlayerIndex,
                                            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nSuccessCnt);

        // A finished game clears the marker with -1. Otherwise the marker moves to the next try.
        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].bFinishGame)
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1((short)m_nCurShotPlayerIndex, -1);
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().SetCurrentShotIndexType1((short)m_nCurShotPlayerIndex,
                                                        (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nTryCnt + 1));
        }
        //투시점수표 스코어 네임핸들.

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBallCount((short)m_nCurShotPlayerIndex,
                                                    m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount,
                                                    m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerBonusBallCount((short)m_nCurShotPlayerIndex,
                                                        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount,
                                                        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount);

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetPlayerTryCount((short)m_nCurShotPlayerIndex,
                                                      (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nTryCnt + 1),
                                                      m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nChallengeCnt);

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex((short)m_nCurShotPlayerIndex,
                                             m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nTryCnt);

        // The scorecard gets the same 1 or 0 result as the play screen.
        if (bSuccess == true)
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotResult((short)m_nCurShotPlayerIndex,
                                                    1, false);
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotResult((short)m_nCurShotPlayerIndex,
                                                    0, false);
        }

        m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetTotalResult((short)m_nCurShotPlayerIndex,
                                            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nSuccessCnt);

        // The scorecard marker follows the play screen: -1 once finished, the next try otherwise.
        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].bFinishGame)
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex((short)m_nCurShotPlayerIndex, -1);
        }
        else
        {
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetCurrentShotIndex((short)m_nCurShotPlayerIndex,
                                                        (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nCurGameIdx].nTryCnt + 1));
        }

        //기본점수표에서 등수계산처리.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            // Ranks come from ProcessRank_Putting_HoleInOne and are read at the shooter's game
            // index for each player, so every player needs at least that many hole-in-one games.
            m_comGameProc.GetComPointer().GetQuaveVex_ScoreCard_Type1_Normal_Pointer().SetRank(i, m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone[nCurGameIdx].nRank);
        }

    }

}
