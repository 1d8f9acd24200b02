/*
 * Holds per-player data records for the quavevex mini-games, plus bonus and tee-placement helpers
 * on the partial QuaveVexInfo component. QUAVEVEX_PLAY_INFO owns one target, one putting and one
 * dart container. Each container holds lists of per-game records, and each list has a count field
 * stored apart from it. In the play records and containers, FreeMemory puts fields back to their
 * constructor values (counters zero, flags false, rank 1) and clears lists in place; containers
 * reset every child record before clearing its list, so the objects can be reused. ProcessBonus
 * compares a score with the player's nApplyBonusIndex, moves that index up one rung, and then
 * either credits bonus balls to all players or shows a bonus-time message, depending on the
 * charging type.
 */
using System.Collections.Generic;
using UnityEngine;
using NPacket;
using NFrameClass;

public partial class QuaveVexInfo : MonoBehaviour
{



    public class _FS_QUAVEVEX_CHARGE
    {
        ulong dwGameGuid;
        ulong dwShopGuid;
        ulong dwRoomGuid;

        byte nChargeType;
    }



    /// <summary>
    /// One target entry: name, plant mesh name, three long indices and two short lists. nScoreCount
    /// is a separate field that nothing in this class ties to vecScoreList.Count, so code that
    /// fills the lists must also set it.
    /// </summary>
    public class QUAVEVEX_TARGET_INFO
    {
        public string wstrName;
        public string wstrPlantMeshName;
        public long nGroupIdx;
        public long nObjIdx;
        public long nPlantIdx;
        public short nScoreCount;
        public List<short> vecScoreList;
        public List<short> vecScoreMeshIndex;


        /// <summary>
        /// Strings start as string.Empty rather than null, and both lists are allocated, so a new
        /// entry can be read or appended to at once.
        /// </summary>
        public QUAVEVEX_TARGET_INFO()
        {
            wstrName = string.Empty;
            wstrPlantMeshName = string.Empty;
            nGroupIdx = 0L;
            nObjIdx = 0L;
            nPlantIdx = 0L;
            nScoreCount = 0;
            vecScoreList = new List<short>();
            vecScoreMeshIndex = new List<short>();
        }

        /// <summary>
        /// Puts the entry back to its constructor state, but clears the existing lists instead of
        /// replacing them, so any other holder of a reference to these lists sees them emptied as
        /// well.
        /// </summary>
        public void FreeMemory()
        {
            wstrName = string.Empty;
            wstrPlantMeshName = string.Empty;
            nGroupIdx = 0L;
            nObjIdx = 0L;
            nPlantIdx = 0L;
            nScoreCount = 0;
            vecScoreList.Clear();
            vecScoreMeshIndex.Clear();
        }


    }

    /// <summary>
    /// Pairs a list of target entries with a list of tee positions; each half has its own masterkey
    /// and its own count field, kept apart from the list Count.
    /// </summary>
    public class QUAVEVEX_TARGET_LIST
    {
        public ulong lTargetMasterkey;
        public short nTargetCount;
        public List<QUAVEVEX_TARGET_INFO> vecTargetInfo;

        public ulong lTeePosiMasterkey;
        public short nTeePosiCount;
        public List<Vector3> vecTeePosi;

        public QUAVEVEX_TARGET_LIST()
        {
            lTargetMasterkey = 0UL;
            nTargetCount = 0;
            vecTargetInfo = new List<QUAVEVEX_TARGET_INFO>();

            lTeePosiMasterkey = 0UL;
            nTeePosiCount = 0;
            vecTeePosi = new List<Vector3>();
        }

        /// <summary>
        /// Resets each target entry before clearing vecTargetInfo. An entry that is still
        /// referenced elsewhere is therefore blanked, not just dropped from this list.
        /// </summary>
        public void FreeMemory()
        {
            lTargetMasterkey = 0UL;
            nTargetCount = 0;
            for (short i = 0; i < vecTargetInfo.Count; i++)
            {
                vecTargetInfo[i].FreeMemory();
            }
            vecTargetInfo.Clear();

            lTeePosiMasterkey = 0UL;
            nTeePosiCount = 0;
            vecTeePosi.Clear();

        }
    }


    /// <summary>
    /// Record for one high-score target game: set index, try count, per-shot scores in
    /// vecObtainedScore, an int total and a rank. The total is its own field; nothing here sums
    /// vecObtainedScore into it.
    /// </summary>
    public class QUAVEVEX_PLAY_GAME_HIGHSCORE
    {
        public short nChallengeCnt;
        public short nCurSetIdx;
        public short nTryCnt;
        public bool bFinishGame;
        public List<short> vecObtainedScore;
        public int lTotalScore;
        public short nRank;


        /// <summary>
        /// nRank starts at 1 rather than 0, and FreeMemory restores the same value, so a new record
        /// and a reset record both read as rank 1.
        /// </summary>
        public QUAVEVEX_PLAY_GAME_HIGHSCORE()
        {
            nChallengeCnt = 0;
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecObtainedScore = new List<short>();
            lTotalScore = 0;
            nRank = 1;
        }

        public void FreeMemory()
        {
            nChallengeCnt = 0;
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecObtainedScore.Clear();
            lTotalScore = 0;
            nRank = 1;
        }

    }

    /// <summary>
    /// Record for an all-color game. Success colors are kept as shorts in vecSuccessTargerColor,
    /// while nSuccessCnt, bSuccess and nSuccessTryIdx are stored apart from that list.
    /// </summary>
    public class QUAVEVEX_PLAY_GAME_ALLCOLOR
    {
        public short nChallengeCnt;
        public short nCurSetIdx;
        public short nTryCnt;
        public bool bFinishGame;
        public List<short> vecSuccessTargerColor;
        public short nSuccessCnt;
        public bool bSuccess;
        public short nSuccessTryIdx;
        public short nRank;

        public QUAVEVEX_PLAY_GAME_ALLCOLOR()
        {
            nChallengeCnt = 0;
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecSuccessTargerColor = new List<short>();
            nSuccessCnt = 0;
            bSuccess = false;
            nSuccessTryIdx = 0;
            nRank = 1;
        }

        /// <summary>
        /// Same reset pattern as the other play records: counters to zero, flags false, list
        /// cleared in place, rank back to 1.
        /// </summary>
        public void FreeMemory()
        {
            nChallengeCnt = 0;
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecSuccessTargerColor.Clear();
            nSuccessCnt = 0;
            bSuccess = false;
            nSuccessTryIdx = 0;
            nRank = 1;
        }

    }

    /// <summary>
    /// Same shape as the all-color record, but successes are stored as target score indices instead
    /// of colors.
    /// </summary>
    public class QUAVEVEX_PLAY_GAME_ALLIN
    {
        public short nChallengeCnt;
        public short nCurSetIdx;
        public short nTryCnt;
        public bool bFinishGame;
        public List<short> vecSuccessTargetScoreIndex;
        public short nSuccessCnt;
        public bool bSuccess;
        public short nSuccessTryIdx;
        public short nRank;


        public QUAVEVEX_PLAY_GAME_ALLIN()
        {
            nChallengeCnt = 0;
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecSuccessTargetScoreIndex = new List<short>();
            nSuccessCnt = 0;
            bSuccess = false;
            nSuccessTryIdx = 0;
            nRank = 1;
        }

        public void FreeMemory()
        {
            nChallengeCnt = 0;
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecSuccessTargetScoreIndex.Clear();
            nSuccessCnt = 0;
            bSuccess = false;
            nSuccessTryIdx = 0;
            nRank = 1;
        }

    }



    /// <summary>
    /// Field for field the same as the high-score record, including the int total and the rank that
    /// starts at 1.
    /// </summary>
    public class QUAVEVEX_PLAY_GAME_DRIVETOTILE
    {
        public short nChallengeCnt;
        public short nCurSetIdx;
        public short nTryCnt;
        public bool bFinishGame;
        public List<short> vecObtainedScore;
        public int lTotalScore;
        public short nRank;


        public QUAVEVEX_PLAY_GAME_DRIVETOTILE()
        {
            nChallengeCnt = 0;
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecObtainedScore = new List<short>();
            lTotalScore = 0;
            nRank = 1;
        }

        public void FreeMemory()
        {
            nChallengeCnt = 0;
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecObtainedScore.Clear();
            lTotalScore = 0;
            nRank = 1;
        }


    }


    /// <summary>
    /// Unlike the other target records, this one also carries vecTargetColorList. The constructor
    /// and FreeMemory treat it like the success list: allocated once, then cleared in place.
    /// </summary>
    public class QUAVEVEX_PLAY_GAME_STRAIGHT
    {
        public short nChallengeCnt;
        public List<short> vecTargetColorList;
        public short nCurSetIdx;
        public short nTryCnt;
        public bool bFinishGame;
        public List<short> vecSuccessTargetColor;
        public short nSuccessCnt;
        public bool bSuccess;
        public short nSuccessTryIdx;
        public short nRank;


        public QUAVEVEX_PLAY_GAME_STRAIGHT()
        {
            nChallengeCnt = 0;
            vecTargetColorList = new List<short>();
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecSuccessTargetColor = new List<short>();
            nSuccessCnt = 0;
            bSuccess = false;
            nSuccessTryIdx = 0;
            nRank = 1;
        }


        public void FreeMemory()
        {
            nChallengeCnt = 0;
            vecTargetColorList.Clear();
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecSuccessTargetColor.Clear();
            nSuccessCnt = 0;
            bSuccess = false;
            nSuccessTryIdx = 0;
            nRank = 1;
        }


    }




    /// <summary>
    /// Container for the five target game kinds. Each kind has a ushort count beside its list; the
    /// counts are plain fields that code filling the lists must keep in step.
    /// </summary>
    public class QUAVEVEX_TARGET_GAME
    {
        public ushort nHighscoreGameCount;
        public List<QUAVEVEX_PLAY_GAME_HIGHSCORE> vecHighscore;

        public ushort nAllcolorGameCount;
        public List<QUAVEVEX_PLAY_GAME_ALLCOLOR> vecAllcolor;

        public ushort nAllinGameCount;
        public List<QUAVEVEX_PLAY_GAME_ALLIN> vecAllin;

        public ushort nDrivetotileGameCount;
        public List<QUAVEVEX_PLAY_GAME_DRIVETOTILE> vecDrivetotile;

        public ushort nStraightGameCount;
        public List<QUAVEVEX_PLAY_GAME_STRAIGHT> vecStraight;

        public QUAVEVEX_TARGET_GAME()
        {
            nHighscoreGameCount = 0;
            vecHighscore = new List<QUAVEVEX_PLAY_GAME_HIGHSCORE>();

            nAllcolorGameCount = 0;
            vecAllcolor = new List<QUAVEVEX_PLAY_GAME_ALLCOLOR>();

            nAllinGameCount = 0;
            vecAllin = new List<QUAVEVEX_PLAY_GAME_ALLIN>();

            nDrivetotileGameCount = 0;
            vecDrivetotile = new List<QUAVEVEX_PLAY_GAME_DRIVETOTILE>();

            nStraightGameCount = 0;
            vecStraight = new List<QUAVEVEX_PLAY_GAME_STRAIGHT>();

        }

        /// <summary>
        /// For each kind it zeroes the count, resets every record, then clears the list. Because of
        /// this order, records still referenced elsewhere are reset too, and the container itself
        /// stays allocated for reuse.
        /// </summary>
        public void FreeMemory()
        {

            nHighscoreGameCount = 0;
            for (short i = 0; i < vecHighscore.Count; i++)
            {
                vecHighscore[i].FreeMemory();
            }
            vecHighscore.Clear();

            nAllcolorGameCount = 0;
            for (short i = 0; i < vecAllcolor.Count; i++)
            {
                vecAllcolor[i].FreeMemory();
            }
            vecAllcolor.Clear();

            nAllinGameCount = 0;
            for (short i = 0; i < vecAllin.Count; i++)
            {
                vecAllin[i].FreeMemory();
            }
            vecAllin.Clear();

            nDrivetotileGameCount = 0;
            for (short i = 0; i < vecDrivetotile.Count; i++)
            {
                vecDrivetotile[i].FreeMemory();
            }
            vecDrivetotile.Clear();

            nStraightGameCount = 0;
            for (short i = 0; i < vecStraight.Count; i++)
            {
                vecStraight[i].FreeMemory();
            }
            vecStraight.Clear();

        }

    }


    /// <summary>
    /// Plain data for a putting ball relative to a hole cup: distance, ball position and cup index,
    /// all zero on construction. Unlike the play records it has no FreeMemory.
    /// </summary>
    public class PUTTING_BALL_HOLECUP_INFO
    {
        public float fToHoleDist;
        public Vector3 vBallPosi;
        public short nHolecupIndex;
        public PUTTING_BALL_HOLECUP_INFO()
        {
            fToHoleDist = 0.0f;
            vBallPosi = Vector3.zero;
            nHolecupIndex = 0;
        }
    }



    /// <summary>
    /// Putting record that stores the outcome of each try as a bool in vecSuccess rather than as a
    /// score; nSuccessCnt is a separate counter that is not derived from the list.
    /// </summary>
    public class QUAVEVEX_PLAY_GAME_HOLEINONE
    {
        public short nChallengeCnt;
        public short nCurSetIdx;
        public short nTryCnt;
        public bool bFinishGame;
        public List<bool> vecSuccess;
        public short nSuccessCnt;
        public short nRank;

        public QUAVEVEX_PLAY_GAME_HOLEINONE()
        {
            nChallengeCnt = 0;
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecSuccess = new List<bool>();
            nSuccessCnt = 0;
            nRank = 1;
        }

        public void FreeMemory()
        {
            nChallengeCnt = 0;
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecSuccess.Clear();
            nSuccessCnt = 0;
            nRank = 1;
        }



    }


    /// <summary>
    /// Same layout and defaults as the hole-in-one record: bool success list, separate success
    /// count, rank starting at 1.
    /// </summary>
    public class QUAVEVEX_PLAY_GAME_OKZONE
    {
        public short nChallengeCnt;
        public short nCurSetIdx;
        public short nTryCnt;
        public bool bFinishGame;
        public List<bool> vecSuccess;
        public short nSuccessCnt;
        public short nRank;

        public QUAVEVEX_PLAY_GAME_OKZONE()
        {
            nChallengeCnt = 0;
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecSuccess = new List<bool>();
            nSuccessCnt = 0;
            nRank = 1;
        }

        public void FreeMemory()
        {
            nChallengeCnt = 0;
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecSuccess.Clear();
            nSuccessCnt = 0;
            nRank = 1;
        }



    }


    /// <summary>
    /// Same shape as the high-score record, except that lTotalScore is a short here, so this total
    /// can hold at most 32767, unlike the int totals in the target records.
    /// </summary>
    public class QUAVEVEX_PLAY_GAME_BULLSEYE
    {
        public short nChallengeCnt;
        public short nCurSetIdx;
        public short nTryCnt;
        public bool bFinishGame;
        public List<short> vecObtainedScore;
        public short lTotalScore;
        public short nRank;

        public QUAVEVEX_PLAY_GAME_BULLSEYE()
        {
            nChallengeCnt = 0;
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecObtainedScore = new List<short>();
            lTotalScore = 0;
            nRank = 1;
        }

        public void FreeMemory()
        {
            nChallengeCnt = 0;
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecObtainedScore.Clear();
            lTotalScore = 0;
            nRank = 1;
        }
    }



    /// <summary>
    /// Container for the three putting game kinds, with the same count-plus-list layout as the
    /// target container.
    /// </summary>
    public class QUAVEVEX_PUTTING_GAME
    {
        public ushort nHoleinoneGameCount;
        public List<QUAVEVEX_PLAY_GAME_HOLEINONE> vecHoleinone;

        public ushort nOkzoneGameCount;
        public List<QUAVEVEX_PLAY_GAME_OKZONE> vecOkzone;

        public ushort nBullseyeGameCount;
        public List<QUAVEVEX_PLAY_GAME_BULLSEYE> vecBullseye;

        public QUAVEVEX_PUTTING_GAME()
        {
            nHoleinoneGameCount = 0;
            vecHoleinone = new List<QUAVEVEX_PLAY_GAME_HOLEINONE>();

            nOkzoneGameCount = 0;
            vecOkzone = new List<QUAVEVEX_PLAY_GAME_OKZONE>();

            nBullseyeGameCount = 0;
            vecBullseye = new List<QUAVEVEX_PLAY_GAME_BULLSEYE>();
        }

        /// <summary>
        /// Uses the target container's reset order for each kind: count to zero, each record reset,
        /// then the list cleared.
        /// </summary>
        public void FreeMemory()
        {
            nHoleinoneGameCount = 0;
            for (short i = 0; i < vecHoleinone.Count; i++)
            {
                vecHoleinone[i].FreeMemory();
            }
            vecHoleinone.Clear();

            nOkzoneGameCount = 0;
            for (short i = 0; i < vecOkzone.Count; i++)
            {
                vecOkzone[i].FreeMemory();
            }
            vecOkzone.Clear();

            nBullseyeGameCount = 0;
            for (short i = 0; i < vecBullseye.Count; i++)
            {
                vecBullseye[i].FreeMemory();
            }
            vecBullseye.Clear();

        }


    }


    /// <summary>
    /// Dart score record. Unlike the target and putting records it has no nChallengeCnt; next to
    /// the per-throw scores it keeps a second short list in vecTotalScore and a single
    /// nTotalScoreResult.
    /// </summary>
    public class QUAVEVEX_PLAY_GAME_DARTSCORE
    {
        public short nCurSetIdx;
        public short nTryCnt;
        public bool bFinishGame;
        public List<short> vecObtainedScore;
        public List<short> vecTotalScore;
        public short nTotalScoreResult;
        public short nRank;

        public QUAVEVEX_PLAY_GAME_DARTSCORE()
        {
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecObtainedScore = new List<short>();
            vecTotalScore = new List<short>();
            nTotalScoreResult = 0;
            nRank = 1;
        }

        public void FreeMemory()
        {
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecObtainedScore.Clear();
            vecTotalScore.Clear();
            nTotalScoreResult = 0;
            nRank = 1;
        }
    }

    /// <summary>
    /// Dart 101 record, also without nChallengeCnt. Next to the obtained scores it keeps
    /// vec101SubtractObtainedScore, the result in n101ScoreReuslt and the success try index.
    /// </summary>
    public class QUAVEVEX_PLAY_GAME_DART101
    {
        public short nCurSetIdx;
        public short nTryCnt;
        public bool bFinishGame;
        public List<short> vecObtainedScore;
        public List<short> vec101SubtractObtainedScore;
        public short n101ScoreReuslt;
        public short nSuccessTryIdx;
        public short nRank;

        public QUAVEVEX_PLAY_GAME_DART101()
        {
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecObtainedScore = new List<short>();
            vec101SubtractObtainedScore = new List<short>();
            n101ScoreReuslt = 0;
            nSuccessTryIdx = 0;
            nRank = 1;
        }

        public void FreeMemory()
        {
            nCurSetIdx = 0;
            nTryCnt = 0;
            bFinishGame = false;
            vecObtainedScore.Clear();
            vec101SubtractObtainedScore.Clear();
            n101ScoreReuslt = 0;
            nSuccessTryIdx = 0;
            nRank = 1;
        }


    }

    /// <summary>
    /// Dart container with two kinds, each a ushort count beside its list, stored separately from
    /// the list Count.
    /// </summary>
    public class QUAVEVEX_DART_GAME
    {
        public ushort nScoreGameCount;
        public List<QUAVEVEX_PLAY_GAME_DARTSCORE> vecDartScore;

        public ushort n101GameCount;
        public List<QUAVEVEX_PLAY_GAME_DART101> vecDart101;

        public QUAVEVEX_DART_GAME()
        {
            nScoreGameCount = 0;
            vecDartScore = new List<QUAVEVEX_PLAY_GAME_DARTSCORE>();

            n101GameCount = 0;
            vecDart101 = new List<QUAVEVEX_PLAY_GAME_DART101>();
        }

        /// <summary>
        /// Same reset order as the other containers: zero the count, reset each record, clear the
        /// list, for both dart kinds.
        /// </summary>
        public void FreeMemory()
        {
            nScoreGameCount = 0;
            for (short i = 0; i < vecDartScore.Count; i++)
            {
                vecDartScore[i].FreeMemory();
            }
            vecDartScore.Clear();

            n101GameCount = 0;
            for (short i = 0; i < vecDart101.Count; i++)
            {
                vecDart101[i].FreeMemory();
            }
            vecDart101.Clear();
        }


    }

    /// <summary>
    /// Holds one player's quavevex state: balls, bonus balls, the current set, the selected game
    /// types and the per-game records for the target, putting and darts modes.
    /// </summary>
    public class QUAVEVEX_PLAY_INFO
    {
        // 펀골프 컨텐츠를 플레이할 수 있는 지 여부
        public bool bPossibleGame;

        // 게임공
        public int nHaveGameBallCount;

        // 현재 플레이하는 게임 셋트번호
        public short nCurSetIdx;

        // 현재 플레이하고 있는 게임셋트에서 진행한 총 샷회수 (tryCnt 이랑 비교해서 게임셋트를 끝낼 수 있는지 판단하기 위함)
        public short nTotalShotCount;

        // 상황에 따라서 받게 되는 보너스 게임공
        public int nBonusBallCount;

        // 보너스 게임공도 1회 차감되야 한다. 보너스 게임공으로만 하나의 게임셋트를 진행하는 게 아니기 대문에..
        public int nBonusBallShotCount;


        public short nMainGameType;
        public short nSub1GameType;
        public short nSub2GameType;

        // main game type 에 따른 세부타입
        public short nTargetIndex;
        public short nTeePosiIdx;

        /// <summary>
        /// Bonus rung the player has reached, which ProcessBonus reads and raises: 0 before any
        /// bonus, then 1 to 4 as each score threshold is passed. ProcessBonus has no branch for 4,
        /// so once a player reaches it no further bonus is granted to that player.
        /// </summary>
        public short nApplyBonusIndex;


        // 타겟 게임
        public QUAVEVEX_TARGET_GAME oTargetGame;


        // 퍼팅 게임
        public QUAVEVEX_PUTTING_GAME oPuttingGame;


        // 다트 게임
        public QUAVEVEX_DART_GAME oDartGame;


        /// <summary>
        /// Allocates the three mode containers up front so their lists can be used without null
        /// checks. Every counter and type starts at 0, including nApplyBonusIndex, so bonus
        /// tracking begins at the first rung.
        /// </summary>
        public QUAVEVEX_PLAY_INFO()
        {
            bPossibleGame = false;
            nHaveGameBallCount = 0;
            nCurSetIdx = 0;
            nTotalShotCount = 0;
            nBonusBallCount = 0;
            nBonusBallShotCount = 0;
            nMainGameType = 0;
            nSub1GameType = 0;
            nSub2GameType = 0;
            nTargetIndex = 0;
            nTeePosiIdx = 0;
            nApplyBonusIndex = 0;
            oTargetGame = new QUAVEVEX_TARGET_GAME();
            oPuttingGame = new QUAVEVEX_PUTTING_GAME();
            oDartGame = new QUAVEVEX_DART_GAME();
        }



    }



    /// <summary>
    /// Grants at most one bonus rung per call. nCurPlayMainType (0, 1 or 2) picks a threshold
    /// ladder and the player's nApplyBonusIndex picks the rung to check. If nScore reaches that
    /// rung, the index rises by one and nPlus is set from the charging type. Example: type 0, index
    /// 0, score 120 checks only the 50 rung, so the index becomes 1 and nPlus is 1. A second call
    /// with 120 then passes the 100 rung, giving index 2 and nPlus 3 (charge type 0) or 2
    /// (FG_CHARGE_TIME). nCurPlaySubType is not read.
    /// </summary>
    public void ProcessBonus(ushort nPlayerIdx, short nCurPlayMainType, short nCurPlaySubType, short nScore)
    {
        // Guards the m_oQuaveVexPlayInfo index. An out-of-range player gets no bonus and no
        // message.
        if (nPlayerIdx >= m_comGameProc.GetComPointer().GetConstants_Pointer().MAX_PLAYER_COUNT)
        {
            return;
        }

        bool bApply = false;
        // nPlus stays 0 when no rung is passed, when nCurPlayMainType is not 0, 1 or 2, or when
        // the charge type is neither 0 nor FG_CHARGE_TIME; a zero skips the whole reward block
        // below.
        short nPlus = 0;

        switch (nCurPlayMainType)
        {
            // Type 0 ladder: 50, 100, 300, 500. The else-if chain checks only the current rung, so
            // a single score of 600 from index 0 still reaches only index 1 on that call.
            case 0:
                if (m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex == 0)
                {
                    if (nScore >= 50)
                    {
                        // The index is raised before the charge type is checked, so the rung is
                        // used up even when neither charge branch sets nPlus.
                        m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex = 1;
                        bApply = true;
                        // Across the four rungs, charge type 0 pays 1, 3, 5, 7 and FG_CHARGE_TIME
                        // pays 1, 2, 3, 5; the same payouts repeat in every ladder.
                        if ((int)m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == 0)
                        {
                            nPlus = 1;
                        }
                        else if (m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
                        {
                            nPlus = 1;
                        }
                    }
                }
                else if (m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex == 1)
                {
                    if (nScore >= 100)
                    {
                        m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex = 2;
                        bApply = true;
                        if ((int)m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == 0)
                        {
                            nPlus = 3;
                        }
                        else if (m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
                        {
                            nPlus = 2;
                        }
                    }
                }
                else if (m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex == 2)
                {
                    if (nScore >= 300)
                    {
                        m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex = 3;
                        bApply = true;
                        if ((int)m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == 0)
                        {
                            nPlus = 5;
                        }
                        else if (m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
                        {
                            nPlus = 3;
                        }
                    }
                }
                else if (m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex == 3)
                {
                    if (nScore >= 500)
                    {
                        m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex = 4;
                        bApply = true;
                        if ((int)m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == 0)
                        {
                            nPlus = 7;
                        }
                        else if (m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
                        {
                            nPlus = 5;
                        }
                    }
                }

                break;
            // Type 1 ladder: 70, 80, 90, 100, with the same per-rung payouts as type 0.
            case 1:
                if (m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex == 0)
                {
                    if (nScore >= 70)
                    {
                        m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex = 1;
                        bApply = true;
                        if ((int)m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == 0)
                        {
                            nPlus = 1;
                        }
                        else if (m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
                        {
                            nPlus = 1;
                        }
                    }
                }
                else if (m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex == 1)
                {
                    if (nScore >= 80)
                    {
                        m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex = 2;
                        bApply = true;
                        if ((int)m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == 0)
                        {
                            nPlus = 3;
                        }
                        else if (m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
                        {
                            nPlus = 2;
                        }
                    }
                }
                else if (m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex == 2)
                {
                    if (nScore >= 90)
                    {
                        m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex = 3;
                        bApply = true;
                        if ((int)m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == 0)
                        {
                            nPlus = 5;
                        }
                        else if (m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
                        {
                            nPlus = 3;
                        }
                    }
                }
                else if (m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex == 3)
                {
                    if (nScore >= 100)
                    {
                        m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex = 4;
                        bApply = true;
                        if ((int)m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == 0)
                        {
                            nPlus = 7;
                        }
                        else if (m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
                        {
                            nPlus = 5;
                        }
                    }
                }

                break;
            // Type 2 ladder: 200, 300, 400, 500, with the same per-rung payouts as type 0.
            case 2:
                if (m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex == 0)
                {
                    if (nScore >= 200)
                    {
                        m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex = 1;
                        bApply = true;
                        if ((int)m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == 0)
                        {
                            nPlus = 1;
                        }
                        else if (m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
                        {
                            nPlus = 1;
                        }
                    }
                }
                else if (m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex == 1)
                {
                    if (nScore >= 300)
                    {
                        m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex = 2;
                        bApply = true;
                        if ((int)m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == 0)
                        {
                            nPlus = 3;
                        }
                        else if (m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
                        {
                            nPlus = 2;
                        }
                    }
                }
                else if (m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex == 2)
                {
                    if (nScore >= 400)
                    {
                        m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex = 3;
                        bApply = true;
                        if ((int)m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == 0)
                        {
                            nPlus = 5;
                        }
                        else if (m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
                        {
                            nPlus = 3;
                        }
                    }
                }
                else if (m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex == 3)
                {
                    if (nScore >= 500)
                    {
                        m_oQuaveVexPlayInfo[nPlayerIdx].nApplyBonusIndex = 4;
                        bApply = true;
                        if ((int)m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == 0)
                        {
                            nPlus = 7;
                        }
                        else if (m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME)
                        {
                            nPlus = 5;
                        }
                    }
                }

                break;
        }


        // Reached only when a rung was passed and the charge type matched one of the two branches.
        if (nPlus > 0)
        {
            string wstrMessage;
            // With charge type 0, the method credits bonus balls and builds a bonus game ball
            // message. Otherwise it builds only a bonus-time message counted in minutes and
            // credits nothing itself.
            if ((int)m_comGameProc.GetComPointer().GetQuaveVex_SetCharging_Pointer().GetChargeType() == 0)
            {
                wstrMessage = string.Format("{0}{1}{2}", "보너스 게임볼 획득 : ", nPlus, " 개");
                for (short i = 0; i < m_nPlayerCount; i++)
                {
                    // Every player index from 0 to m_nPlayerCount - 1 gets the same nPlus, not
                    // only nPlayerIdx. With three players, a rung paying 3 adds 3 to each player,
                    // 9 balls in total.
                    this.AddBonusBallCount((ushort)i, nPlus);
                }
            }
            else
            {
                wstrMessage = string.Format("{0}{1}{2}", "보너스 시간 획득 : ", nPlus, " 분");
            }

            // Shown in both branches, with the same two fixed flags either way.
            m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().ShowObtained_BonusScore_string(true, wstrMessage, false);
        }


    }



    /// <summary>
    /// Asks GetCurTeePosi for a position, with 0 as the first argument, and goes on only when the
    /// call returns 1. Any other return leaves every ball position untouched. On 1, the same
    /// position is written to the ball of each player from 0 to m_nPlayerCount - 1, with the index
    /// cast to byte.
    /// </summary>
    public void ApplyPlayerTeePosi()
    {
        short nCurTeePosiIdx;
        Vector3 curTeePosi = Vector3.zero;

        nCurTeePosiIdx = GetCurTeePosi(0, ref curTeePosi);
        if (nCurTeePosiIdx != 1)
        {
            return;
        }

        for (short i = 0; i < m_nPlayerCount; i++)
        {
            m_comGameProc.GetComPointer().GetUser_Pointer().SetPlayerBallPosi((byte)i, curTeePosi);
        }

    }




    public void StopAllQuaveVexScoreFlashPlay()
    {

    }

    /// <summary>
    /// nFlashIdx is not read; every call hides the obtained-score display in the same way.
    /// </summary>
    private void OnFlashPlayer_StopScore(ushort nFlashIdx)
    {
        m_comGameProc.GetComPointer().GetQuaveVex_Play_Pointer().HideObtained_Score_short();
    }


    /// <summary>
    /// Holds one shot's result, with one field per game kind. The constructor calls Reset, so a new
    /// instance and a reset one start from the same values.
    /// </summary>
    public class BallStop_Result
    {
        public short nTarget_HighScore_ObtainedScore;

        public short nTarget_Allcolor_nSuccessColorTarget;

        public short nTarget_AllIn_nSuccessTargetScore;

        public short nTarget_DriveToTile_ObtainedScore;

        public short nTarget_Straight_SuccessColorTarget;

        public bool bPutting_HoleInOne_HoleIn;

        public short nDart_ObtainedScore;


        public BallStop_Result() { Reset(); }

        /// <summary>
        /// Not every default is zero: the two color-target fields start at 5 and the all-in score
        /// index at -1. Code that tests a reset result must compare against those values, not 0.
        /// </summary>
        public void Reset()
        {
            nTarget_HighScore_ObtainedScore = 0;
            nTarget_Allcolor_nSuccessColorTarget = 5;
            nTarget_AllIn_nSuccessTargetScore = -1;
            nTarget_DriveToTile_ObtainedScore = 0;
            nTarget_Straight_SuccessColorTarget = 5;
            bPutting_HoleInOne_HoleIn = false;
            nDart_ObtainedScore = 0;
        }
    }



    /// <summary>
    /// Position, direction, scale, texture id and world matrix for a dart impact. Scale starts at 1
    /// and the matrix at identity, so a new instance applies no scaling or transform.
    /// </summary>
    public class DART_IMPACT_POSI
    {
        public Vector3 vPosi;
        public Vector3 vDir;
        public float fScale;
        public short nTexId;
        public Matrix4x4 matWorld;
        public DART_IMPACT_POSI()
        {
            vPosi = Vector3.zero;
            vDir = Vector3.zero;
            fScale = 1.0f;
            nTexId = 0;
            matWorld = Matrix4x4.identity;
        }

    }


    /// <summary>
    /// Like the impact record, but with visibility, show time, life time, a texture kind and a
    /// frame index. It starts hidden, both times are 0, scale is 1 and the matrix is identity.
    /// </summary>
    public class DART_EXP_INFO
    {
        public bool bShow;
        public float fShowTime;
        public float fLifeTime;
        public Vector3 vPosi;
        public Vector3 vDir;
        public float fScale;
        public short nTexKindId;
        public short nTexFrameIndex;
        public Matrix4x4 matWorld;

        public DART_EXP_INFO()
        {
            bShow = false;
            fShowTime = 0.0f;
            fLifeTime = 0.0f;
            vPosi = Vector3.zero;
            vDir = Vector3.zero;
            fScale = 1.0f;
            nTexKindId = 0;
            nTexFrameIndex = 0;
            matWorld = Matrix4x4.identity;
        }
    }



}
