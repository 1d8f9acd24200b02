/*
 * Chooses who shoots next in the putting and dart modes, and counts each stopped ball before
 * handing it to the handler for its mode. The five NextPlayer methods share one scheme over
 * m_oQuaveVexPlayInfo, m_nCurShotPlayerIndex and each player's nCurSetIdx. The current shooter
 * keeps the turn while eligible; otherwise the next eligible later seat takes it; otherwise
 * lagging set indices are moved forward, the score card is redrawn and the search restarts at seat
 * 0. When nobody is eligible, the outputs report whether every player has finished the current
 * game entry. StopBall counts the shot against regular and bonus balls, may end the player's play,
 * dispatches on main and sub game type, then calls CheckFinishGame.
 */
using UnityEngine;
using System.Xml.Serialization;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public partial class QuaveVexInfo : MonoBehaviour
{
    /// <summary>
    /// Returns 1 with nNextPlayerIdx set to the player who putts next in the hole-in-one game, or 0
    /// when nobody can. On the two final 0 returns, nNextPlayerIdx is set to MAX_PLAYER_COUNT
    /// rather than a seat index, and bFinishAllPlayer says whether every player finished this
    /// entry. The two early 0 returns leave both ref arguments exactly as the caller passed them.
    /// </summary>
    public short NextPlayer_Putting_HoleInOne(ref ushort nNextPlayerIdx, ref bool bFinishAllPlayer)
    {
        // Guards every array read below: with the shooter index at or past the player count,
        // nothing is chosen and nothing changes.
        if (m_nCurShotPlayerIndex >= m_nPlayerCount)
            return 0;

        short nReturn = 0;
        short i;
        // The entry read is the last one the shooter has started, so a count of 2 selects index 1.
        // That same index is used for every player's vecHoleinone, so each player needs at least
        // that many entries.
        short nGameCountIndex = (short)((short)m_oQuaveVexPlayInfo[(int)m_nCurShotPlayerIndex].oPuttingGame.nHoleinoneGameCount - 1);
        // A count of 0 gives -1, so there is no entry to read and the method returns before
        // touching the outputs or any set index.
        if (nGameCountIndex < 0)
            return 0;

        // The shooter keeps the turn only while bPossibleGame is set, this entry is unfinished,
        // and the entry's set index equals the player's own. The same three tests decide every
        // candidate below.
        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].bPossibleGame &&
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nGameCountIndex].bFinishGame == false &&
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecHoleinone[nGameCountIndex].nCurSetIdx == m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nCurSetIdx)
        {
            nNextPlayerIdx = m_nCurShotPlayerIndex;
            return 1;
        }

        // Later seats are tried first, so turns move in seat order within a set. For example, with
        // 4 players and shooter 1, seats 2 then 3 are tried before anyone earlier.
        for (i = (short)(m_nCurShotPlayerIndex + 1); i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                continue;
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone[nGameCountIndex].bFinishGame == true)
                continue;
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                continue;

            nNextPlayerIdx = (ushort)i;
            nReturn = 1;
            break;
        }

        if (nReturn == 1)
            return nReturn;

        // Reached only when no later seat can go. Any player whose set index differs from the
        // entry's is moved one set forward. For example, entry set 2 and player set 1 make the
        // player's set 2, so the player passes the set test in the wrap-around search.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone[nGameCountIndex].nCurSetIdx == m_oQuaveVexPlayInfo[i].nCurSetIdx)
            {
                if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                    continue;
                if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone[nGameCountIndex].bFinishGame == true)
                    continue;
                if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                    continue;
            }
            else
            {
                // This runs whether or not the player can still play or has finished the entry,
                // and it moves one step per call. A player two sets behind the entry therefore
                // stays ineligible until a later call.
                m_oQuaveVexPlayInfo[i].nCurSetIdx++;
            }
        }

        // The score card is redrawn after the set indices change and before the search restarts at
        // seat 0.
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowScoreCard(false, false, true);

        if (nReturn == 1)
            return nReturn;

        // Wrap-around search with the advanced set indices. It can pick seats at or before the
        // shooter, and it can pick the shooter itself if the shooter was rejected above only
        // because its set index was behind.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                continue;
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone[nGameCountIndex].bFinishGame == true)
                continue;
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                continue;

            nNextPlayerIdx = (ushort)i;
            nReturn = 1;
            break;
        }

        if (nReturn == 1)
            return nReturn;


        // This check ignores bPossibleGame and set indices. A single unfinished entry, even one
        // belonging to a player who can no longer play, makes the result "not all finished".
        bool bFinish = true;
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecHoleinone[nGameCountIndex].bFinishGame == false)
            {
                bFinish = false;
                break;
            }
        }

        // Nobody is eligible but some entry is open: the caller gets MAX_PLAYER_COUNT and false,
        // and the set indices keep the values advanced above.
        if (!bFinish)
        {
            nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
            bFinishAllPlayer = false;
            return 0;
        }

        // Every player's entry is finished, so all set indices start again at 1. This is the only
        // path in the method that lowers a set index.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            m_oQuaveVexPlayInfo[i].nCurSetIdx = 1;
        }

        nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
        bFinishAllPlayer = true;

        return 0;
    }

    /// <summary>
    /// Same turn scheme as NextPlayer_Putting_HoleInOne, but it reads vecOkzone entries selected by
    /// nOkzoneGameCount. The return values and ref outputs mean the same.
    /// </summary>
    public short NextPlayer_Putting_OkZone(ref ushort nNextPlayerIdx, ref bool bFinishAllPlayer)
    {
        if (m_nCurShotPlayerIndex >= m_nPlayerCount)
            return 0;

        short nReturn = 0;
        short i;
        // nOkzoneGameCount of 1 selects vecOkzone[0]; a count of 0 returns early with the outputs
        // untouched.
        short nGameCountIndex = (short)((short)m_oQuaveVexPlayInfo[(int)m_nCurShotPlayerIndex].oPuttingGame.nOkzoneGameCount - 1);
        if (nGameCountIndex < 0)
            return 0;

        // The shooter keeps the turn if still allowed to play, the Okzone entry is unfinished, and
        // the set indices agree.
        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].bPossibleGame &&
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nGameCountIndex].bFinishGame == false &&
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecOkzone[nGameCountIndex].nCurSetIdx == m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nCurSetIdx)
        {
            nNextPlayerIdx = m_nCurShotPlayerIndex;
            return 1;
        }

        // Seats after the shooter, in order; the first one passing all three tests is chosen and
        // the method returns 1.
        for (i = (short)(m_nCurShotPlayerIndex + 1); i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                continue;
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone[nGameCountIndex].bFinishGame == true)
                continue;
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                continue;

            nNextPlayerIdx = (ushort)i;
            nReturn = 1;
            break;
        }

        if (nReturn == 1)
            return nReturn;

        // No later seat qualified, so each player whose set index disagrees with its Okzone entry
        // moves one set forward, whether or not that player can still play.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone[nGameCountIndex].nCurSetIdx == m_oQuaveVexPlayInfo[i].nCurSetIdx)
            {
                if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                    continue;
                if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone[nGameCountIndex].bFinishGame == true)
                    continue;
                if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                    continue;
            }
            else
            {
                m_oQuaveVexPlayInfo[i].nCurSetIdx++;
            }
        }

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowScoreCard(false, false, true);

        if (nReturn == 1)
            return nReturn;

        // Searches again from seat 0 after the advance, so an earlier seat, or the shooter itself,
        // can now be chosen.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                continue;
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone[nGameCountIndex].bFinishGame == true)
                continue;
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                continue;

            nNextPlayerIdx = (ushort)i;
            nReturn = 1;
            break;
        }

        if (nReturn == 1)
            return nReturn;


        // Every player's Okzone entry must be finished for the all-finished result; bPossibleGame
        // is not considered here.
        bool bFinish = true;
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecOkzone[nGameCountIndex].bFinishGame == false)
            {
                bFinish = false;
                break;
            }
        }

        if (!bFinish)
        {
            nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
            bFinishAllPlayer = false;
            return 0;
        }

        // All Okzone entries are finished, so each set index returns to 1 before the caller is
        // told that every player is done.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            m_oQuaveVexPlayInfo[i].nCurSetIdx = 1;
        }

        nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
        bFinishAllPlayer = true;

        return 0;
    }

    /// <summary>
    /// Same turn scheme as the two putting methods above, applied to vecBullseye entries selected
    /// by nBullseyeGameCount, with the same meaning for outputs and return value.
    /// </summary>
    public short NextPlayer_Putting_BullsEye(ref ushort nNextPlayerIdx, ref bool bFinishAllPlayer)
    {
        if (m_nCurShotPlayerIndex >= m_nPlayerCount)
            return 0;

        short nReturn = 0;
        short i;
        // A count of 3 selects vecBullseye[2] for every player; a count of 0 ends the call with 0
        // and no changes.
        short nGameCountIndex = (short)((short)m_oQuaveVexPlayInfo[(int)m_nCurShotPlayerIndex].oPuttingGame.nBullseyeGameCount - 1);
        if (nGameCountIndex < 0)
            return 0;

        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].bPossibleGame &&
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nGameCountIndex].bFinishGame == false &&
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oPuttingGame.vecBullseye[nGameCountIndex].nCurSetIdx == m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nCurSetIdx)
        {
            nNextPlayerIdx = m_nCurShotPlayerIndex;
            return 1;
        }

        // A shooter who cannot continue passes the turn to the first qualifying later seat.
        for (i = (short)(m_nCurShotPlayerIndex + 1); i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                continue;
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecBullseye[nGameCountIndex].bFinishGame == true)
                continue;
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecBullseye[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                continue;

            nNextPlayerIdx = (ushort)i;
            nReturn = 1;
            break;
        }

        if (nReturn == 1)
            return nReturn;

        // The set advance happens only when no later seat qualified. Each player lagging behind
        // the Bullseye entry's set index gains one set.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecBullseye[nGameCountIndex].nCurSetIdx == m_oQuaveVexPlayInfo[i].nCurSetIdx)
            {
                if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                    continue;
                if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecBullseye[nGameCountIndex].bFinishGame == true)
                    continue;
                if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecBullseye[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                    continue;
            }
            else
            {
                m_oQuaveVexPlayInfo[i].nCurSetIdx++;
            }
        }

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowScoreCard(false, false, true);

        if (nReturn == 1)
            return nReturn;

        // Second pass from seat 0 with the updated set indices.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                continue;
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecBullseye[nGameCountIndex].bFinishGame == true)
                continue;
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecBullseye[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                continue;

            nNextPlayerIdx = (ushort)i;
            nReturn = 1;
            break;
        }

        if (nReturn == 1)
            return nReturn;


        // Any unfinished Bullseye entry keeps bFinishAllPlayer false, even when nobody can shoot.
        bool bFinish = true;
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].oPuttingGame.vecBullseye[nGameCountIndex].bFinishGame == false)
            {
                bFinish = false;
                break;
            }
        }

        if (!bFinish)
        {
            nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
            bFinishAllPlayer = false;
            return 0;
        }

        // Set indices reset to 1 only on this all-finished path.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            m_oQuaveVexPlayInfo[i].nCurSetIdx = 1;
        }

        nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
        bFinishAllPlayer = true;

        return 0;
    }

    /// <summary>
    /// Same turn scheme as the putting methods, for vecDartScore entries selected by
    /// nScoreGameCount. It also calls ClearDartImpactPosi when the turn leaves the shooter and
    /// again when every entry is finished.
    /// </summary>
    public short NextPlayer_Dartzone_HighScore(ref ushort nNextPlayerIdx, ref bool bFinishAllPlayer)
    {
        if (m_nCurShotPlayerIndex >= m_nPlayerCount)
            return 0;

        short nReturn = 0;
        short i;
        // nScoreGameCount of 1 selects vecDartScore[0]; a count of 0 returns 0 before any
        // clearing.
        short nGameCountIndex = (short)((short)m_oQuaveVexPlayInfo[(int)m_nCurShotPlayerIndex].oDartGame.nScoreGameCount - 1);
        if (nGameCountIndex < 0)
            return 0;

        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].bPossibleGame &&
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nGameCountIndex].bFinishGame == false &&
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDartScore[nGameCountIndex].nCurSetIdx == m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nCurSetIdx)
        {
            nNextPlayerIdx = m_nCurShotPlayerIndex;
            return 1;
        }

        // Runs only after the shooter has lost the turn, so a shooter who keeps shooting does not
        // trigger it. It runs before the search, even if the search then finds nobody.
        ClearDartImpactPosi();

        // The first qualifying later seat gets the turn.
        for (i = (short)(m_nCurShotPlayerIndex + 1); i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                continue;
            if (m_oQuaveVexPlayInfo[i].oDartGame.vecDartScore[nGameCountIndex].bFinishGame == true)
                continue;
            if (m_oQuaveVexPlayInfo[i].oDartGame.vecDartScore[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                continue;

            nNextPlayerIdx = (ushort)i;
            nReturn = 1;
            break;
        }

        if (nReturn == 1)
            return nReturn;

        // Each player whose set index differs from the vecDartScore entry's gains one set,
        // regardless of bPossibleGame or bFinishGame.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].oDartGame.vecDartScore[nGameCountIndex].nCurSetIdx == m_oQuaveVexPlayInfo[i].nCurSetIdx)
            {
                if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                    continue;
                if (m_oQuaveVexPlayInfo[i].oDartGame.vecDartScore[nGameCountIndex].bFinishGame == true)
                    continue;
                if (m_oQuaveVexPlayInfo[i].oDartGame.vecDartScore[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                    continue;
            }
            else
            {
                m_oQuaveVexPlayInfo[i].nCurSetIdx++;
            }
        }

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowScoreCard(false, false, true);

        if (nReturn == 1)
            return nReturn;

        // Wrap-around search from seat 0 after the set advance.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                continue;
            if (m_oQuaveVexPlayInfo[i].oDartGame.vecDartScore[nGameCountIndex].bFinishGame == true)
                continue;
            if (m_oQuaveVexPlayInfo[i].oDartGame.vecDartScore[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                continue;

            nNextPlayerIdx = (ushort)i;
            nReturn = 1;
            break;
        }

        if (nReturn == 1)
            return nReturn;


        // The all-finished test looks only at bFinishGame of each player's vecDartScore entry.
        bool bFinish = true;
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].oDartGame.vecDartScore[nGameCountIndex].bFinishGame == false)
            {
                bFinish = false;
                break;
            }
        }

        if (!bFinish)
        {
            // The not-finished return skips the second ClearDartImpactPosi call and the set reset
            // below.
            nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
            bFinishAllPlayer = false;
            return 0;
        }

        // Called again on the all-finished path, just before set indices return to 1.
        ClearDartImpactPosi();

        for (i = 0; i < m_nPlayerCount; i++)
        {
            m_oQuaveVexPlayInfo[i].nCurSetIdx = 1;
        }

        nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
        bFinishAllPlayer = true;

        return 0;
    }

    /// <summary>
    /// Same as NextPlayer_Dartzone_HighScore, including both ClearDartImpactPosi calls, but it
    /// reads vecDart101 entries selected by n101GameCount.
    /// </summary>
    public short NextPlayer_Dartzone_101Score(ref ushort nNextPlayerIdx, ref bool bFinishAllPlayer)
    {
        if (m_nCurShotPlayerIndex >= m_nPlayerCount)
            return 0;

        short nReturn = 0;
        short i;
        // n101GameCount of 2 selects vecDart101[1] for every player; a count of 0 returns 0 with
        // nothing cleared or changed.
        short nGameCountIndex = (short)((short)m_oQuaveVexPlayInfo[(int)m_nCurShotPlayerIndex].oDartGame.n101GameCount - 1);
        if (nGameCountIndex < 0)
            return 0;

        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].bPossibleGame &&
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameCountIndex].bFinishGame == false &&
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].oDartGame.vecDart101[nGameCountIndex].nCurSetIdx == m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nCurSetIdx)
        {
            nNextPlayerIdx = m_nCurShotPlayerIndex;
            return 1;
        }

        // Reached only when the shooter cannot continue this vecDart101 entry; the clear happens
        // before any other seat is tried.
        ClearDartImpactPosi();

        for (i = (short)(m_nCurShotPlayerIndex + 1); i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                continue;
            if (m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameCountIndex].bFinishGame == true)
                continue;
            if (m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                continue;

            nNextPlayerIdx = (ushort)i;
            nReturn = 1;
            break;
        }

        if (nReturn == 1)
            return nReturn;

        // No later seat qualified, so each player whose set index lags the vecDart101 entry's
        // moves one set forward.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameCountIndex].nCurSetIdx == m_oQuaveVexPlayInfo[i].nCurSetIdx)
            {
                if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                    continue;
                if (m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameCountIndex].bFinishGame == true)
                    continue;
                if (m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                    continue;
            }
            else
            {
                m_oQuaveVexPlayInfo[i].nCurSetIdx++;
            }
        }

        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowScoreCard(false, false, true);

        if (nReturn == 1)
            return nReturn;

        // Seat 0 onward is searched again with the advanced set indices.
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].bPossibleGame == false)
                continue;
            if (m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameCountIndex].bFinishGame == true)
                continue;
            if (m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameCountIndex].nCurSetIdx != m_oQuaveVexPlayInfo[i].nCurSetIdx)
                continue;

            nNextPlayerIdx = (ushort)i;
            nReturn = 1;
            break;
        }

        if (nReturn == 1)
            return nReturn;


        // Any open vecDart101 entry, whether or not its player can still play, means not every
        // player is finished.
        bool bFinish = true;
        for (i = 0; i < m_nPlayerCount; i++)
        {
            if (m_oQuaveVexPlayInfo[i].oDartGame.vecDart101[nGameCountIndex].bFinishGame == false)
            {
                bFinish = false;
                break;
            }
        }

        if (!bFinish)
        {
            nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
            bFinishAllPlayer = false;
            return 0;
        }

        // Cleared again only when every vecDart101 entry is finished, before the set indices reset
        // to 1.
        ClearDartImpactPosi();

        for (i = 0; i < m_nPlayerCount; i++)
        {
            m_oQuaveVexPlayInfo[i].nCurSetIdx = 1;
        }

        nNextPlayerIdx = m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT;
        bFinishAllPlayer = true;

        return 0;
    }

    /// <summary>
    /// Always returns 1 and copies m_nCurShotPlayerIndex out. Unlike the other methods here, it
    /// does not check the index against the player count.
    /// </summary>
    public short GetCurPlayerIndex(ref ushort nCurPlayerIdx)
    {
        short nReturn = 1;

        nCurPlayerIdx = m_nCurShotPlayerIndex;

        return nReturn;
    }

    /// <summary>
    /// Resets m_BallStop_Result through its own Reset. Each setter below overwrites exactly one
    /// field of it and leaves the rest unchanged.
    /// </summary>
    public void BallStop_Result_Reset()
    {
        m_BallStop_Result.Reset();
    }

    /// <summary>
    /// Each setter stores a single outcome in m_BallStop_Result without checks. Six take a short;
    /// the hole-in-one setter takes a bool.
    /// </summary>
    public void StopBallResult_Target_HighScore(short result) { m_BallStop_Result.nTarget_HighScore_ObtainedScore = result; }
    public void StopBallResult_Target_AllColor(short result) { m_BallStop_Result.nTarget_Allcolor_nSuccessColorTarget = result; }
    public void StopBallResult_Target_AllIn(short result) { m_BallStop_Result.nTarget_AllIn_nSuccessTargetScore = result; }
    public void StopBallResult_Target_DriveToTile(short result) { m_BallStop_Result.nTarget_DriveToTile_ObtainedScore = result; }
    public void StopBallResult_Target_Straight(short result) { m_BallStop_Result.nTarget_Straight_SuccessColorTarget = result; }
    public void StopBallResult_Putting_HoleInOne(bool result) { m_BallStop_Result.bPutting_HoleInOne_HoleIn = result; }
    public void StopBallResult_DartZone_Result(short result) { m_BallStop_Result.nDart_ObtainedScore = result; }

    /// <summary>
    /// Handles one stopped ball for the current shooter. It updates the user's shot state, counts
    /// the shot against regular and bonus balls, dispatches the position to the handler for the
    /// player's game type, and then runs CheckFinishGame. Only the target high-score handler
    /// receives nTargetColorIndex.
    /// </summary>
    public void StopBall(Vector3 vBallPosi, short nTargetColorIndex)
    {
        // With an out-of-range shooter index, nothing is counted, no handler runs and
        // CheckFinishGame is not called.
        if (m_nCurShotPlayerIndex >= m_nPlayerCount)
            return;

        bool bCheckBonusBall = false;

            // The user object is updated on every ball, before this object's counters change.
            m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerTShot(true);
            m_comGameProc.GetComPointer().GetUser_Pointer().SetCurrentPlayerShotCount(0);
            // nTotalShotCount is clamped below, so it never stays above nHaveGameBallCount. Any
            // shot after the last regular ball therefore reads as the ball count plus one at this
            // point.
            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount++;
            // With 3 balls and no bonus balls, the 3rd shot enters here with a total of 3; the
            // bonus test fails and bPossibleGame becomes false. With a bonus ball left, the 3rd
            // shot enters but changes nothing.
            if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount >= m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount)
            {
                // True only for a shot past the regular ball count; equality means the last
                // regular ball itself.
                bool bBonusShot = m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount > m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount;
                // Clamping makes each later shot arrive at the ball count plus one, so every bonus
                // shot is detected the same way.
                m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nTotalShotCount = (short)(m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nHaveGameBallCount);
                // Only shots after the ball count use a bonus ball. With 3 balls and
                // 1 bonus, the 4th shot sets nBonusBallShotCount to 1 and ends play for that
                // player. With 3 balls and 2 bonus, the 4th and 5th shots use the bonus balls.
                if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount > m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount)
                {
                    if (bBonusShot)
                    {
                        m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount++;
                        // Once bPossibleGame is false, the player fails the first eligibility test
                        // in every NextPlayer search in this file.
                        if (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallShotCount >= m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nBonusBallCount)
                        {
                            m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].bPossibleGame = false;
                        }
                        bCheckBonusBall = true;
                    }
                }
                else
                {
                    // The ball count has been reached and no bonus ball remains, so play ends for
                    // this player.
                    m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].bPossibleGame = false;
                }
            }

        // Dispatch happens after the counters and bPossibleGame are updated, so a handler still
        // runs for the ball that ended the player's play. Type values matching no case call no
        // handler, but CheckFinishGame still runs.
        switch (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nMainGameType)
        {
            case (short)TYPE_QUAVEVEX_MAIN.TARGET:
                {
                    switch (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nSub1GameType)
                    {
                        // This is the only handler that receives nTargetColorIndex; every other
                        // handler gets the position alone.
                        case (short)TYPE_QUAVEVEXTARGET_SUB.HIGHSCORE:        StopBall_Targetzone_HighScore(vBallPosi, nTargetColorIndex);                         break;
                        case (short)TYPE_QUAVEVEXTARGET_SUB.ALLCOLOR:         StopBall_Targetzone_AllColor(vBallPosi);                         break;
                        case (short)TYPE_QUAVEVEXTARGET_SUB.ALLIN:            StopBall_Targetzone_AllIn(vBallPosi);                         break;
                        case (short)TYPE_QUAVEVEXTARGET_SUB.DRIVETOTILE:      StopBall_Targetzone_DriveToTile(vBallPosi);                         break;
                        case (short)TYPE_QUAVEVEXTARGET_SUB.STRAIGHT:         StopBall_Targetzone_Straight(vBallPosi);                         break;
                    }
                }
                break;
            case (short)TYPE_QUAVEVEX_MAIN.PUTTING:
                {
                    switch (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nSub1GameType)
                    {
                        // Putting handlers take only the stop position; the nTargetColorIndex
                        // argument is not forwarded.
                        case (short)TYPE_QUAVEVEXPUTTING_SUB.HOLEINONE:       StopBall_Putting_HoleInOne(vBallPosi);                         break;
                        case (short)TYPE_QUAVEVEXPUTTING_SUB.OKZONE:          StopBall_Putting_OkZone(vBallPosi);                         break;
                        case (short)TYPE_QUAVEVEXPUTTING_SUB.BULLSEYE:        StopBall_Putting_BullsEye(vBallPosi);                         break;
                    }
                }
                break;
            case (short)TYPE_QUAVEVEX_MAIN.DART:
                {
                    switch (m_oQuaveVexPlayInfo[m_nCurShotPlayerIndex].nSub1GameType)
                    {
                        // HIGHSCORE here is the dart sub-type enum, distinct from the target enum
                        // value used above.
                        case (short)TYPE_QUAVEVEXDART_SUB.HIGHSCORE:          StopBall_Dartzone_HighScore(vBallPosi);                         break;
                        case (short)TYPE_QUAVEVEXDART_SUB.OUT101:             StopBall_Dartzone_101Score(vBallPosi);                         break;
                    }
                }
                break;
        }

        // Runs for every ball that passed the index guard, after the counters are updated and
        // after any handler has run.
        CheckFinishGame();
    }

}
