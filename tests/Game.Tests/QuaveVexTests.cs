using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    /// <summary>
    /// The QuaveVex mini games from the start: a member logs in and the packs download; the main
    /// menu's QuaveVex button opens SettingPlayerCCInfo, whose player step (with any partners) loads
    /// the QuaveVex scene, and the today-mission buttons load it 4 s after the click. The course
    /// bundle terrain_QuaveVex holds the target, putting and dart zones. A menu button bound in the
    /// scene opens the charging popup; the selector chooses the game. Shots are real flights
    /// (Ball_Mana.ShotProcess, what a swing ends in) or a ball put at rest where the game's stop
    /// check finds it (the dart: just in front of the board, flying at it).
    /// </summary>
    public class QuaveVexTests : IDisposable
    {
        GameRun _run;

        public void Dispose()
        {
            _run?.Dispose();
        }

        static GameProcess Game { get { return GameObject.Find("GameProcess").GetComponent<GameProcess>(); } }
        static QuaveVexInfo Info { get { return Parts.GetQuaveVexInfo_Pointer(); } }
        static QuaveVexInfo.QUAVEVEX_PLAY_INFO Player(int i) { return Info.m_oQuaveVexPlayInfo[i]; }

        static bool InScene()
        {
            return Engine.CurrentScene == "QuaveVex" && GameObject.Find("GameProcess") != null && Game.IsCompleteLoadAssetsBundle() && Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY;
        }

        /// <summary>
        /// From the start to the QuaveVex scene in free play: the main menu's QuaveVex button, then
        /// the player step with the given partners, and its Next button.
        /// </summary>
        GameRun EnterQuaveVex(params string[] partners)
        {
            _run = new GameRun();
            UnityEngine.Random.InitState(7);
            _run.ReachMainMenu();
            _run.Do("call MainMenu Click_QuaveVex");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "SettingPlayerCCInfo", 3f));
            Assert.True(_run.RunUntil(() => GameRun.Active("PlayerInput_Root"), 5f));
            _run.Run(0.1f);
            for (int i = 0; i < partners.Length; i++)
            {
                _run.Do("type Player" + (i + 2) + "_Input Player" + (i + 2) + "_InputNickName " + partners[i]);
                _run.Do("call PlayerInput_Root AddPlayer " + (i + 1));
            }
            _run.Do("call CanvasSub Click_PlayerLogin_NextButton");
            Assert.True(_run.RunUntil(InScene, 15f));
            return _run;
        }

        /// <summary>The scene's charge button opens the popup; OK with the balls it shows.</summary>
        void Charge()
        {
            _run.Do("call Set_Charging ShowActive True");
            _run.Do("call Set_Charging ShowDialog");
            _run.Do("call Set_Charging OnClickPopup_QuaveVex_SetChargingEvent_OK");
        }

        /// <summary>Clicks through the game selector; the game is set up and the first player ready.</summary>
        void Select(params string[] clicks)
        {
            foreach (string click in clicks) _run.Do("call Select_QuaveVex_GameType " + click);
            Assert.True(UntilReady());
        }

        /// <summary>Ready for the next shot: the score card shown after a set has closed itself (3 s).</summary>
        bool UntilReady()
        {
            return _run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY && !Parts.GetQuaveVex_Play_Pointer().IsShowScoreCard(), 10f);
        }

        bool UntilResult() { return _run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT, 30f); }

        /// <summary>
        /// A shot whose ball comes to rest at (x, z): the shot is made (a ball used, the shot
        /// counted), then the rolling ball lies still there, where the run's stop check ends it and
        /// the QuaveVex stop handler scores the zone under it.
        /// </summary>
        void ShotStopsAt(float x, float z)
        {
            Ball.ShotProcess(20f, 0f, 15f, 3000f, 0f, 0f);
            Assert.True(_run.RunUntil(() => Status != Ball_Mana.PLAY_STATUS.PSTATUS_SHOT, 1f));
            Ball.SetupBall(OnGround(x, z));
            Ball.SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_RUN_BALL);
            Assert.True(_run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT, 5f));
        }

        /// <summary>
        /// A dart that meets the board x to the side of its centre at that height (the centre is 6 m
        /// up): after the shot the ball flies at the board from just in front of it, where the
        /// flight's forward check finds the ring.
        /// </summary>
        void DartHits(float x, float height)
        {
            Ball.ShotProcess(20f, 0f, 15f, 3000f, 0f, 0f);
            Assert.True(_run.RunUntil(() => Status != Ball_Mana.PLAY_STATUS.PSTATUS_SHOT, 1f));
            Vector3 board = GameObject.Find("Dart1").transform.position;
            Ball.SetupBall(new Vector3(board.x + x, height, board.z - 0.5f));
            Rigidbody body = Ball.GetComponent<Rigidbody>();
            body.WakeUp();
            body.velocity = new Vector3(0f, 0f, 5f);
            Ball.SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_RUN_BALL);
            Assert.True(UntilResult());
        }

        /// <summary>The shot's result on screen: the shown slot ("2_TargetScore1") and its text.</summary>
        static string Result()
        {
            Text shown = GameObject.Find("QuaveVex_Result").GetComponentsInChildren<Text>().Single();
            return shown.gameObject.name + " " + shown.text;
        }

        /// <summary>The text of a Text widget, shown or not (a score card that has closed itself).</summary>
        static string TextIn(string name) { return Engine.Objects.First(g => g.name == name).GetComponent<Text>().text; }

        static int Score(string result) { return int.Parse(result.Split(' ')[1]); }

        // ---------------------------------------------------------------- jobs

        [Fact]
        public void ChargingSetsBallsOrMinutesAndOkOpensTheGameSelector()
        {
            EnterQuaveVex();
            Popup_QuaveVex_SetCharging charging = Parts.GetQuaveVex_SetCharging_Pointer();
            int balls = ItemManager.Instance.GetBallItemCount();

            // The scene starts with the popups closed; the charge button opens it on the member's balls.
            Assert.False(GameRun.Active("Set_Charging"));
            Assert.False(GameRun.Active("Select_QuaveVex_GameType"));
            _run.Do("call Set_Charging ShowActive True");
            _run.Do("call Set_Charging ShowDialog");
            Assert.True(GameRun.Active("Set_Charging"));
            Assert.Equal(balls, charging.GetChargeValue());

            // Balls go in tens between 10 and 200, minutes in fives between 5 and 240.
            var steps = new[]
            {
                ("GameBall_UP_10", (balls + 10) / 10 * 10), ("GameBall_UP_60", Math.Min((balls + 10) / 10 * 10 + 60, 200)), ("GameBall_UP_60", 200), ("GameBall_UP_60", 200),
                ("GameBall_DOWN_60", 140), ("GameBall_DOWN_10", 130), ("GameBall_DOWN_60", 70), ("GameBall_DOWN_60", 10), ("GameBall_DOWN_10", 10),
                ("GameTime_UP_5", 10), ("GameTime_UP_30", 40), ("GameTime_DOWN_30", 10), ("GameTime_DOWN_5", 5), ("GameTime_DOWN_5", 5),
            };
            foreach (var (button, value) in steps)
            {
                _run.Do("call Set_Charging OnClickPopup_" + button);
                Assert.Equal(value, charging.GetChargeValue());
            }
            for (int i = 0; i < 9; i++) _run.Do("call Set_Charging OnClickPopup_GameTime_UP_30");
            Assert.Equal(240, charging.GetChargeValue());
            Assert.Equal(QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_TIME, charging.GetChargeType());

            // Cancel closes it and sets nothing up.
            _run.Do("call Set_Charging OnClickPopup_QuaveVex_SetChargingEvent_CANCEL");
            Assert.False(GameRun.Active("Set_Charging"));
            Assert.False(GameRun.Active("Select_QuaveVex_GameType"));
            Assert.Equal(0, Info.m_nPlayerCount);

            // Opened again it starts from balls; OK charges the players and opens the selector.
            _run.Do("call Set_Charging ShowActive True");
            _run.Do("call Set_Charging ShowDialog");
            Assert.Equal(QuaveVex_Type.QUAVEVEX_CHARGING_TYPE.FG_CHARGE_GAMEBALL, charging.GetChargeType());
            _run.Do("call Set_Charging OnClickPopup_GameBall_DOWN_60");
            int charged = charging.GetChargeValue();
            _run.Do("call Set_Charging OnClickPopup_QuaveVex_SetChargingEvent_OK");
            Assert.False(GameRun.Active("Set_Charging"));
            Assert.Equal(1, Info.m_nPlayerCount);
            Assert.Equal(charged, Player(0).nHaveGameBallCount);
            Assert.Equal(StringTable.Instance.GetString(211), GameRun.TextOf("textMain_Title"));
            Assert.Equal(Ball_Mana.PLAY_STATUS.PSTATUS_BEFORE_PLAYGAME, Status);

            // A time charge gives every player balls without end.
            _run.Do("call Set_Charging ShowActive True");
            _run.Do("call Set_Charging ShowDialog");
            _run.Do("call Set_Charging OnClickPopup_GameTime_UP_30");
            _run.Do("call Set_Charging OnClickPopup_QuaveVex_SetChargingEvent_OK");
            Assert.Equal(10000, Player(0).nHaveGameBallCount);
            Assert.True(GameRun.Active("Select_QuaveVex_GameType_Main"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TargetBattleHighScoreOnTheChosenTargetAndDriveToTileScoreTheZoneUnderTheStoppedBall()
        {
            EnterQuaveVex();
            Charge();
            _run.Do("call Select_QuaveVex_GameType OnClickPopup_TargetBattle");
            Assert.Equal(StringTable.Instance.GetString(591), GameRun.TextOf("textTargetBattle_HigScore"));
            Select("OnClickPopup_HighScore", "OnClickPopup_Challenge_15");

            // The target menu lists the eight targets with their distance from the tee; the game
            // starts on the red centre target.
            Assert.Equal("77yd", GameRun.TextOf("QuaveVex_Menu_TargetZone_Red_Center_Dist"));
            Assert.Equal("153yd", GameRun.TextOf("QuaveVex_Menu_TargetZone_Blue_Dist"));
            Assert.Equal("High score", GameRun.TextOf("QuaveVex_PlayerInfo_GameType_Back_Text"));
            Assert.Equal("Try : 1/15", GameRun.TextOf("QuaveVex_PlayerInfo_Type1_Player1_Try"));
            Vector3 blue = GameObject.Find("TargetZone_FT_INDEX_BLUE").transform.position;

            // Choosing blue moves the flag there and aims the shot at it.
            _run.Do("call Canvas OnClickSelQuaveVex_Target_Blue");
            Assert.True(UntilReady());
            Assert.Equal(blue, GameObject.Find("Flag").transform.position);
            Assert.True(Vector3.Angle(Parts.GetUser_Pointer().GetCurrentPlayerShotDirection(), blue - Ball.GetBallPosi()) < 0.5f);

            // A shot that stops on the blue plane scores its 15, shown in the blue slot.
            Ball.ShotProcess(44f, 0f, 18f, 4000f, 0f, 0f);
            Assert.True(UntilResult());
            Assert.True(Vector2.Distance(new Vector2(Ball.GetBallPosi().x, Ball.GetBallPosi().z), new Vector2(blue.x, blue.z)) < 5f);
            Assert.Matches("^4_TargetScore[12] 15$", Result());
            Assert.True(UntilReady());
            Assert.Equal("15", GameRun.TextOf("QuaveVex_PlayerInfo_Type1_Player1_Total"));
            Assert.Equal("Try : 2/15", GameRun.TextOf("QuaveVex_PlayerInfo_Type1_Player1_Try"));
            Assert.Equal(new short[] { 15 }, Player(0).oTargetGame.vecHighscore[0].vecObtainedScore);

            // Each target's score, shown in its colour's slot (1 red ... 5 pink, 6 the miss). A ball
            // on a frame takes the best zone within 1 m of it; the tiles and the grass score nothing.
            var spots = new[]
            {
                (x: 0f, z: 70f, result: "1_TargetScore 10"),     // red centre, middle panel
                (x: -3f, z: 73f, result: "1_TargetScore 5"),     // red centre, panel 1
                (x: 5f, z: 70f, result: "1_TargetScore 5"),      // red frame beside panel 6
                (x: 30f, z: 100f, result: "2_TargetScore 10"),   // gold right
                (x: 0f, z: 115.5f, result: "3_TargetScore 12"),  // green frame, by its plane
                (x: 0f, z: 140f, result: "4_TargetScore 15"),    // blue
                (x: 0f, z: 170f, result: "5_TargetScore 20"),    // pink
                (x: 0f, z: 230f, result: "6_TargetScore " + StringTable.Instance.GetString(215)),   // a tile
                (x: 40f, z: 40f, result: "6_TargetScore " + StringTable.Instance.GetString(215)),   // rough
            };
            int total = 15;
            foreach (var spot in spots)
            {
                ShotStopsAt(spot.x, spot.z);
                // Result() names the slot of either look (TargetScore1 or TargetScore2).
                Assert.Equal(spot.result, Result().Replace("_TargetScore1", "_TargetScore").Replace("_TargetScore2", "_TargetScore"));
                total += spot.result.StartsWith("6_") ? 0 : Score(Result());
                Assert.True(UntilReady());
            }
            Assert.Equal(total, Player(0).oTargetGame.vecHighscore[0].lTotalScore);
            Assert.Equal(total.ToString(), GameRun.TextOf("QuaveVex_PlayerInfo_Type1_Player1_Total"));

            // Drive to tile: the tiles, 10 to 50 the farther they lie, and their frame 5; nothing
            // else scores.
            NewGame();
            Select("OnClickPopup_TargetBattle", "OnClickPopup_DriveToTile", "OnClickPopup_Challenge_5");
            Assert.True(GameRun.Active("QuaveVex_Menu_TargetZone_DriveToTile"));
            Assert.Equal(GameObject.Find("HoleCupPosi").transform.position, Parts.GetHolecup_Pointer().GetHolecupPosi().position);
            var tiles = new[] { (z: 198f, x: 0f, score: 10), (z: 262f, x: 0f, score: 50), (z: 230f, x: 22f, score: 5), (z: 70f, x: 0f, score: 0) };
            foreach (var tile in tiles)
            {
                ShotStopsAt(tile.x, tile.z);
                Assert.Equal(tile.score, Player(0).oTargetGame.vecDrivetotile[0].vecObtainedScore.Last());
                Assert.True(UntilReady());
            }
            Assert.Equal(65, Player(0).oTargetGame.vecDrivetotile[0].lTotalScore);
            Assert.Empty(Engine.Exceptions);
        }

        static float Flat(Vector3 a, Vector3 b) { return new Vector2(a.x - b.x, a.z - b.z).magnitude; }

        [Fact]
        public void PuttingOkZoneFromASpotNearACup()
        {
            EnterQuaveVex();
            Charge();
            _run.Do("call Select_QuaveVex_GameType OnClickPopup_Putting");
            Assert.Equal(StringTable.Instance.GetString(597), GameRun.TextOf("textPutting_OKZone"));
            Select("OnClickPopup_Okzone", "OnClickPopup_Challenge_5");

            // Only the putting green is out; the ball lies on it 5 m from one of its five cups,
            // with the putter, and a putt within 15 % of that (0.75 m) is OK.
            Assert.True(GameRun.Active("PuttingZone"));
            Assert.False(GameRun.Active("TargetZone"));
            Assert.False(GameRun.Active("DartZone"));
            Vector3 cup = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
            Assert.EndsWith("_HoleCupPosi", Parts.GetHolecup_Pointer().GetHolecupPosi().name);
            Assert.InRange(Flat(Ball.GetBallPosi(), cup), 4.95f, 5.05f);
            Assert.Equal(GolfParameter._TerrainPosi.TP_GREEN, Parts.GetUser_Pointer().GetCurrentPlayerGround());
            Assert.Equal(GolfClub._CLUB_KIND.PUTTER, Parts.GetGolfClub_Pointer().GetCurrentSelectClubType());
            Assert.Equal(0.75f, Parts.GetConcede_Pointer().GetConcedeValue(), 3);

            // A putt that stops within it is a success.
            Ball.ShotProcess(2.4f, 0f, 0f, 0f, 0f, 0f);
            Assert.True(UntilResult());
            Assert.True(Flat(Ball.GetBallPosi(), cup) <= 0.75f);
            Assert.Equal("6_DartPutting " + StringTable.Instance.GetString(216), Result());
            Assert.True(UntilReady());
            Assert.Equal("1", GameRun.TextOf("QuaveVex_PlayerInfo_Type1_Player1_Total"));

            // The next putt is from 10 m; one that stops short fails.
            cup = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
            Assert.InRange(Flat(Ball.GetBallPosi(), cup), 9.95f, 10.05f);
            Assert.Equal(1.5f, Parts.GetConcede_Pointer().GetConcedeValue(), 3);
            Ball.ShotProcess(2.4f, 0f, 0f, 0f, 0f, 0f);
            Assert.True(UntilResult());
            Assert.True(Flat(Ball.GetBallPosi(), cup) > 1.5f);
            Assert.Equal("7_DartPutting " + StringTable.Instance.GetString(215), Result());
            Assert.Equal(new[] { true, false }, Player(0).oPuttingGame.vecOkzone[0].vecSuccess);
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>The menu's game button: the box asks first, Yes starts over with the charging.</summary>
        void NewGame()
        {
            _run.Do("call Canvas OnClickSelQuaveVex_Menu");
            Assert.Equal(StringTable.Instance.GetString(211), GameRun.TextOf("m_comCaption"));
            _run.Do("call MessagePopupWindowRoot(Clone) OnClick_YESNO_Yes");
            _run.Run(0.1f);
            Charge();
        }

        [Fact]
        public void GolfDartRingsScoreAtEachDistanceAndTheHundredAndOneMustEndExactly()
        {
            EnterQuaveVex();
            Charge();
            _run.Do("call Select_QuaveVex_GameType OnClickPopup_GolfDart");
            _run.Do("call Select_QuaveVex_GameType OnClickPopup_DartHighScore");
            Assert.Equal(new[] { "50yd", "70yd", "90yd", "110yd" }, new[] { 1, 2, 3, 4 }.Select(i => GameRun.TextOf("textGolfDartDistMenu_" + i)));
            Select("OnClickPopup_GolfDart_Dist_1");

            // Only the dart is out, 50 yards from the dart tee, where the ball waits.
            Assert.True(GameRun.Active("DartZone"));
            Assert.False(GameRun.Active("TargetZone"));
            Vector3 tee = GameObject.Find("DartZone_TeePosi").transform.position;
            Assert.Equal(45.72f, Flat(GameObject.Find("Dart1").transform.position, tee), 2);
            Assert.True(Flat(Ball.GetBallPosi(), tee) < 0.01f);
            Assert.True(GameRun.Active("QuaveVex_PlayerInfo_Type2"));
            Assert.Equal("High score", GameRun.TextOf("QuaveVex_PlayerInfo_GameType_Back_Text"));
            // The distance line reads the board's distance from the tee.
            Assert.Equal("50.0yd", GameRun.TextOf("IPDistHeightInfo_Dist_2"));

            // A flight that meets the board three metres below its centre scores that ring's 10.
            Ball.ShotProcess(30f, 0f, 15f, 3000f, 0f, 0f);
            Assert.True(UntilResult());
            Assert.Equal("1_DartPutting 10", Result());
            Assert.True(UntilReady());
            Assert.Equal("10", GameRun.TextOf("QuaveVex_PlayerInfo_Type2_Player1_Total"));
            Assert.Equal("10", GameRun.TextOf("QuaveVex_PlayerInfo_Type2_Player1_Hole1_Obtained_Text"));
            QuaveVexInfo.QUAVEVEX_PLAY_GAME_DARTSCORE game = Player(0).oDartGame.vecDartScore.Single();

            // From the centre out: 50, 25, 15, 10, 5, 1; the frame and a miss score nothing.
            var darts = new[] { (h: 6f, score: 50), (h: 6.8f, score: 25), (h: 7.5f, score: 15), (h: 8.5f, score: 10), (h: 9.5f, score: 5), (h: 10.5f, score: 1), (h: 11.5f, score: 0), (h: 13f, score: 0) };
            foreach (var dart in darts)
            {
                DartHits(0f, dart.h);
                Assert.Equal(dart.score, game.vecObtainedScore.Last());
                Assert.Equal(dart.score > 0 ? dart.score.ToString() : StringTable.Instance.GetString(215), Result().Split(' ')[1]);
                Assert.True(UntilReady());
            }
            Assert.Equal(116, game.nTotalScoreResult);
            Assert.Equal("116", GameRun.TextOf("QuaveVex_PlayerInfo_Type2_Player1_Total"));

            // Each distance puts the dart that far out (a new game from the menu each time).
            foreach (var (button, yards) in new[] { ("Dist_2", 70f), ("Dist_3", 90f), ("Dist_4", 110f) })
            {
                NewGame();
                Select("OnClickPopup_GolfDart", "OnClickPopup_DartHighScore", "OnClickPopup_GolfDart_" + button);
                Assert.Equal(yards * 0.9144f, Flat(GameObject.Find("Dart1").transform.position, tee), 2);
                Assert.Equal(yards * 0.9144f, Parts.GetQuaveVex_Select_GameType_Pointer().GetDartGameDist(), 2);
                Assert.Equal(yards.ToString("F1", System.Globalization.CultureInfo.InvariantCulture) + "yd", GameRun.TextOf("IPDistHeightInfo_Dist_2"));
            }

            // 101: the darts count down from 101; one that would go below zero counts nothing; the
            // game ends on exactly zero, with the success shown.
            NewGame();
            Select("OnClickPopup_GolfDart", "OnClickPopup_101Score", "OnClickPopup_GolfDart_Dist_1");
            Assert.Equal("101 score", GameRun.TextOf("QuaveVex_PlayerInfo_GameType_Back_Text"));
            QuaveVexInfo.QUAVEVEX_PLAY_GAME_DART101 countDown = Player(0).oDartGame.vecDart101.Single();
            var throws = new[] { (h: 6f, left: 51), (h: 6f, left: 1), (h: 9.5f, left: 1), (h: 10.5f, left: 0) };
            foreach (var t in throws)
            {
                DartHits(0f, t.h);
                Assert.Equal(t.left, countDown.n101ScoreReuslt);
                if (t.left > 0) Assert.True(UntilReady());
            }
            Assert.Equal(new short[] { 50, 50, 0, 1 }, countDown.vecObtainedScore);
            Assert.True(countDown.bFinishGame);
            Assert.Equal(4, countDown.nSuccessTryIdx);
            Assert.True(_run.RunUntil(() => GameRun.Active("AcquireItemRoot(Clone)"), 5f));
            Assert.Equal(StringTable.Instance.GetString(617) + "\r\n" + StringTable.Instance.GetString(618), GameRun.TextOf("m_strMsg"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void PlayersTakeTurnsTiesShareARankAndTheHundredAndOneRanksTheFewestLeftFirst()
        {
            GameServer.Member member = EnterQuaveVex("Lee", "Park").Server.State.Members.Single();
            int balls = member.Balls;
            Charge();
            foreach (string click in new[] { "OnClickPopup_TargetBattle", "OnClickPopup_HighScore", "OnClickPopup_Challenge_5" })
                _run.Do("call Select_QuaveVex_GameType " + click);
            // Two or more players choose how many shots each takes in a row.
            Assert.True(GameRun.Active("Select_QuaveVex_ShotCount"));
            Select("OnClickPopup_ShotCount_2");
            Assert.Equal(new[] { "Kim", "Lee", "Park" }, Enumerable.Range(1, 3).Select(i => GameRun.TextOf("QuaveVex_PlayerInfo_Type1_Player" + i + "_Name")));

            // Kim, Kim, Lee, Lee, Park, Park, ...: Kim and Park on the red centre's middle panel
            // (10), Lee beside it (5).
            int[] shooters = new int[15];
            for (int i = 0; i < 15; i++)
            {
                shooters[i] = Parts.GetUser_Pointer().GetCurrentShotPlayerIndex();
                Assert.True(GameRun.Active("QuaveVex_PlayerInfo_Type1_Player" + (shooters[i] + 1) + "_Back"));
                ShotStopsAt(0f, shooters[i] == 1 ? 73f : 70f);
                if (i < 14) Assert.True(UntilReady());
            }
            Assert.Equal(new[] { 0, 0, 1, 1, 2, 2, 0, 0, 1, 1, 2, 2, 0, 1, 2 }, shooters);

            // After the last shot: the finish popup and the score card with totals and ranks; the
            // two with the most points share first place, and the next is third.
            Assert.True(_run.RunUntil(() => GameRun.Active("AcquireItemRoot(Clone)"), 5f));
            Assert.Equal(StringTable.Instance.GetString(615), GameRun.TextOf("m_strTitle"));
            Assert.Equal("Target Battle - High score", GameRun.TextOf("QuaveVex_ScoreCard_Type1_Title_Text"));
            Assert.Equal(new[] { "50", "25", "50" }, Enumerable.Range(1, 3).Select(i => TextIn("QuaveVex_ScoreCard_Type1_Player" + i + "_Total")));
            Assert.Equal(new[] { "1", "3", "1" }, Enumerable.Range(1, 3).Select(i => TextIn("QuaveVex_ScoreCard_Type1_Player" + i + "_Rank")));
            Assert.Equal(new short[] { 1, 3, 1 }, Enumerable.Range(0, 3).Select(i => Player(i).oTargetGame.vecHighscore[0].nRank));
            Assert.Equal("Try : 5/5", TextIn("QuaveVex_ScoreCard_Type1_Player2_Try"));

            // One ball was used for each shot, on both sides.
            Assert.True(_run.RunUntil(() => member.Balls == balls - 15, 2f));
            Assert.Equal(balls - 15, ItemManager.Instance.GetBallItemCount());

            // Closing the card offers the next game.
            _run.Do("call QuaveVex_ScoreCard_Type1 OnClickPopup_ScoreCard_Type1_Normal_Close");
            Assert.False(GameRun.Active("QuaveVex_ScoreCard"));
            Assert.True(GameRun.Active("Select_QuaveVex_GameType_Main"));

            // 101, three darts each in turn: the fewer points left, the better.
            foreach (string click in new[] { "OnClickPopup_GolfDart", "OnClickPopup_101Score", "OnClickPopup_GolfDart_Dist_1" })
                _run.Do("call Select_QuaveVex_GameType " + click);
            Assert.True(UntilReady());
            foreach (float h in new[] { 6.8f, 6.8f, 6.8f, 6f, 10.5f, 13f })
            {
                DartHits(0f, h);
                Assert.True(UntilReady());
            }
            Assert.Equal(new short[] { 26, 50, 101 }, Enumerable.Range(0, 3).Select(i => Player(i).oDartGame.vecDart101[0].n101ScoreReuslt));
            Assert.Equal(new short[] { 1, 2, 3 }, Enumerable.Range(0, 3).Select(i => Player(i).oDartGame.vecDart101[0].nRank));
            Assert.Equal(2, Parts.GetUser_Pointer().GetCurrentShotPlayerIndex());

            // Hole in one, a putt each in turn: the ranks count the putt just made.
            _run.Do("call Canvas OnClickSelQuaveVex_Menu");
            _run.Do("call MessagePopupWindowRoot(Clone) OnClick_YESNO_Yes");
            _run.Run(0.1f);
            Select("OnClickPopup_Putting", "OnClickPopup_Holeinone", "OnClickPopup_Challenge_5", "OnClickPopup_ShotCount_1");
            int missed = Parts.GetUser_Pointer().GetCurrentShotPlayerIndex();
            Vector3 cup = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
            ShotStopsAt(cup.x + 0.3f, cup.z);
            Assert.True(UntilReady());
            int holed = Parts.GetUser_Pointer().GetCurrentShotPlayerIndex();
            Assert.NotEqual(missed, holed);
            cup = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
            ShotStopsAt(cup.x, cup.z);
            Assert.Equal(1, Player(holed).oPuttingGame.vecHoleinone.Single().nSuccessCnt);
            Assert.Equal(new short[] { 1, 2 }, new[] { holed, missed }.Select(i => Player(i).oPuttingGame.vecHoleinone.Single().nRank));
            Assert.Equal("1", TextIn("QuaveVex_ScoreCard_Type1_Player" + (holed + 1) + "_Rank"));

            // Leaving goes back to the main menu.
            _run.Do("call Canvas OnClickSelQuaveVex_Menu");
            _run.Do("call MessagePopupWindowRoot(Clone) OnClick_YESNO_Yes");
            _run.Run(0.1f);
            _run.Do("call Select_QuaveVex_GameType OnClickPopup_QuaveVexGameExit");
            _run.Do("call GameExitPopup(Clone) OnClick_YESNO_Yes");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "MainMenu", 3f));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TodaysMissionPlaysItsGameAndTheServerRewardsSuccess()
        {
            GameServer.Member member = null;
            _run = new GameRun();
            UnityEngine.Random.InitState(7);
            _run.ReachMainMenu(before: m => { member = m; m.Day = _run.Server.State.Today; });
            int balls = member.Balls;

            // The target mission from the main menu's panel; 4 s later the QuaveVex scene.
            _run.Do("call MainMenu Click_TodayMission");
            _run.Do("call MainMenu Click_TodayMission_TargetScore_100");
            Assert.True(_run.RunUntil(InScene, 10f));
            Assert.Equal(GolfParameter.MISSION_KIND.MK_TODAY_MISSION_TARGETGOLF, GameModeMana.Instance.GetMissionKind());

            // The game sets itself up: 20 balls, the high score on the red centre, 20 challenges.
            Assert.True(UntilReady());
            Assert.False(GameRun.Active("Set_Charging"));
            Assert.False(GameRun.Active("Select_QuaveVex_GameType"));
            Assert.Equal(20, Player(0).nHaveGameBallCount);
            Assert.Equal(1, Info.GetCurPlayTargetIdx());
            QuaveVexInfo.QUAVEVEX_PLAY_GAME_HIGHSCORE game = Player(0).oTargetGame.vecHighscore.Single();
            Assert.Equal(20, game.nChallengeCnt);
            Assert.Equal("Try : 1/20", GameRun.TextOf("QuaveVex_PlayerInfo_Type1_Player1_Try"));

            // The menu cannot change the game; a mission shot uses no ball.
            _run.Do("call Canvas OnClickSelQuaveVex_Menu");
            Assert.False(GameRun.Active("MessagePopupWindowRoot(Clone)"));
            ShotStopsAt(0f, 70f);
            Assert.True(UntilReady());
            Assert.Equal(10, game.lTotalScore);

            // Nineteen shots on, 190 points: the last one reaches 200, the mission's mark; the
            // success goes to the server, whose reward shows and is added.
            game.nTryCnt = 19;
            game.lTotalScore = 190;
            ShotStopsAt(0f, 70f);
            Assert.True(_run.RunUntil(() => GameRun.Active("AcquireItemRoot(Clone)"), 5f));
            Assert.Equal(StringTable.Instance.GetString(372), GameRun.TextOf("m_strTitle"));
            const int reward = 5;   // what the mission's reward text says (StringTable 37)
            Assert.True(member.MissionDone[0]);
            Assert.Equal(balls + reward, member.Balls);
            Assert.Equal(balls + reward, ItemManager.Instance.GetBallItemCount());
            Assert.Equal(0, GameModeMana.Instance.GetTodayGame().oTodayMission.bPossibleTargetBattle);

            // The score card stays up, then the game goes back to the main menu by itself.
            Assert.Equal("200", GameRun.TextOf("QuaveVex_ScoreCard_Type1_Player1_Total"));
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "MainMenu", 35f));

            // The dart and bull's-eye missions set up their games the same way; leaving one counts
            // it as failed for the day.
            foreach (string button in new[] { "DartScore_50", "BullseyeScore_50" })
            {
                _run.Run(0.1f);
                _run.Do("call MainMenu Click_TodayMission");
                _run.Do("call MainMenu Click_TodayMission_" + button);
                Assert.True(_run.RunUntil(InScene, 10f));
                Assert.True(UntilReady());
                if (button == "DartScore_50")
                {
                    Assert.Equal(12, Player(0).nHaveGameBallCount);
                    Assert.Equal(0, Player(0).oDartGame.vecDartScore.Single().nTryCnt);
                    Assert.Equal(70f * 0.9144f, Parts.GetQuaveVex_Select_GameType_Pointer().GetDartGameDist(), 2);
                    Assert.True(GameRun.Active("DartZone"));
                }
                else
                {
                    Assert.Equal(20, Player(0).oPuttingGame.vecBullseye.Single().nChallengeCnt);
                    Assert.True(GameRun.Active("QuaveVex_Menu_Putting_BullsEye"));
                    Assert.True(GameRun.Active("PuttingZone"));
                }
                _run.Do("call Canvas ExitGame");
                _run.Do("call MessagePopupWindowRoot(Clone) OnClick_YESNO_Yes");
                Assert.True(_run.RunUntil(() => Engine.CurrentScene == "MainMenu", 3f));
            }
            GameModeMana._TODAY_MISSION_INFO missions = GameModeMana.Instance.GetTodayGame().oTodayMission;
            Assert.Equal(new[] { 0, 0, 0 }, new[] { missions.bPossibleTargetBattle, missions.bPossibleGolfDart, missions.bPossiblePuttingBullseye });
            Assert.Equal(balls + reward, member.Balls);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TodaysMissionSuccessMessageShowsInJapanese()
        {
            _run = new GameRun();
            Platform.SystemLanguage = SystemLanguage.Japanese;
            _run.ReachMainMenu(before: m => m.Day = _run.Server.State.Today);
            _run.Do("call MainMenu Click_TodayMission");
            _run.Do("call MainMenu Click_TodayMission_TargetScore_100");
            Assert.True(_run.RunUntil(InScene, 10f));
            Assert.True(UntilReady());
            QuaveVexInfo.QUAVEVEX_PLAY_GAME_HIGHSCORE game = Player(0).oTargetGame.vecHighscore.Single();
            game.nTryCnt = 19;
            game.lTotalScore = 190;
            ShotStopsAt(0f, 70f);
            Assert.True(_run.RunUntil(() => GameRun.Active("AcquireItemRoot(Clone)"), 5f));
            Assert.StartsWith("今日の任務(<color=#fd5a37ff>" + StringTable.Instance.GetString(36) + "</color>)の成功", GameRun.TextOf("m_strMsg"));
            Assert.Empty(Engine.Exceptions);
        }

        // ---------------------------------------------------------------- rules: target zones

        [Fact]
        public void AllColorCountsEachColourOnceAndStraightWantsTheColoursInOrder()
        {
            EnterQuaveVex();
            Charge();
            Select("OnClickPopup_TargetBattle", "OnClickPopup_AllColor", "OnClickPopup_Challenge_10");
            QuaveVexInfo.QUAVEVEX_PLAY_GAME_ALLCOLOR game = Player(0).oTargetGame.vecAllcolor.Single();

            // The target shown is always of a colour not hit yet; a second hit of a colour counts
            // nothing; the fifth colour wins on that try and ends the game.
            Vector3 first = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
            ShotStopsAt(first.x, first.z);
            Assert.Equal(1, game.nSuccessCnt);
            Assert.True(UntilReady());
            ShotStopsAt(first.x, first.z);
            Assert.Equal(1, game.nSuccessCnt);
            for (int i = 0; i < 4; i++)
            {
                Assert.True(UntilReady());
                Vector3 target = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
                ShotStopsAt(target.x, target.z);
                Assert.DoesNotContain(game.vecSuccessTargerColor.Last(), game.vecSuccessTargerColor.Take(game.nTryCnt - 1));
            }
            Assert.Equal(5, game.nSuccessCnt);
            Assert.True(game.bSuccess);
            Assert.Equal(6, game.nSuccessTryIdx);
            Assert.Equal(new short[] { 0, 1, 2, 3, 4 }, game.vecSuccessTargerColor.Distinct().OrderBy(c => c));
            Assert.True(_run.RunUntil(() => GameRun.Active("AcquireItemRoot(Clone)"), 5f));

            // Straight, forward: red, gold, green, blue, pink. Each next colour is the target; a
            // wrong colour breaks the run for good.
            _run.Do("call QuaveVex_ScoreCard_Type1 OnClickPopup_ScoreCard_Type1_Normal_Close");
            _run.Do("call Select_QuaveVex_GameType OnClickPopup_TargetBattle");
            _run.Do("call Select_QuaveVex_GameType OnClickPopup_Straight");
            Assert.Equal(StringTable.Instance.GetString(599), GameRun.TextOf("textStraight_Forward"));
            Select("OnClickPopup_StraightForward", "OnClickPopup_Challenge_5");
            QuaveVexInfo.QUAVEVEX_PLAY_GAME_STRAIGHT straight = Player(0).oTargetGame.vecStraight.Single();
            Assert.Equal(new short[] { 0, 1, 2, 3, 4 }, straight.vecTargetColorList);
            Assert.True(GameRun.Active("QuaveVex_Menu_TargetZone_AllColor_Red"));
            Vector3 red = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
            ShotStopsAt(red.x, red.z);
            Assert.True(UntilReady());
            Assert.True(GameRun.Active("QuaveVex_Menu_TargetZone_AllColor_Gold"));
            Vector3 gold = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
            Assert.Equal(100f, gold.z);
            ShotStopsAt(gold.x, gold.z);
            Assert.Equal(2, straight.nSuccessCnt);
            Assert.True(UntilReady());
            ShotStopsAt(0f, 170f);                 // pink, not green
            Assert.True(UntilReady());
            ShotStopsAt(0f, 110f);                 // green, too late
            Assert.Equal(2, straight.nSuccessCnt);

            // Backward starts on pink; random on the first colour of the order drawn for the round
            // (each colour once).
            foreach (var (button, first_colour) in new[] { ("OnClickPopup_StraightBackward", (short)4), ("OnClickPopup_StraightRandom", (short)-1) })
            {
                NewGame();
                Select("OnClickPopup_TargetBattle", "OnClickPopup_Straight", button, "OnClickPopup_Challenge_5");
                straight = Player(0).oTargetGame.vecStraight.Last();
                Assert.Equal(5, straight.vecTargetColorList.Distinct().Count());
                if (first_colour >= 0) Assert.Equal(first_colour, straight.vecTargetColorList[0]);
                string[] names = { "Red", "Gold", "Green", "Blue", "Pink" };
                Assert.True(GameRun.Active("QuaveVex_Menu_TargetZone_AllColor_" + names[straight.vecTargetColorList[0]]));
                Vector3 target = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
                ShotStopsAt(target.x, target.z);
                Assert.Equal(1, straight.nSuccessCnt);
                Assert.True(UntilReady());
            }
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AllInLightsEachRedPanelOnceAndHighScoreTryBonusPaysBonusBalls()
        {
            EnterQuaveVex();
            Charge();
            Select("OnClickPopup_TargetBattle", "OnClickPopup_AllIn", "OnClickPopup_Challenge_10");
            QuaveVexInfo.QUAVEVEX_PLAY_GAME_ALLIN game = Player(0).oTargetGame.vecAllin.Single();

            // Panels 1 to 9 of the red centre, one of them twice: the panel's number shows and the
            // panels hit so far light up; the ninth panel wins on the tenth try.
            int[] order = { 1, 2, 3, 4, 4, 5, 6, 7, 8, 9 };
            for (int i = 0; i < order.Length; i++)
            {
                int n = order[i];
                ShotStopsAt(((n - 1) % 3 - 1) * 3f, 70f + (1 - (n - 1) / 3) * 3f);
                Assert.Equal(n.ToString(), Result().Split(' ')[1]);
                if (i == order.Length - 1) break;
                Assert.True(UntilReady());
                Assert.Equal(order.Take(i + 1).Distinct().Count(), game.nSuccessCnt);
                for (int panel = 1; panel <= 9; panel++)
                    Assert.Equal(order.Take(i + 1).Contains(panel), GameRun.Active("QuaveVex_Menu_TargetZone_AllIn_" + panel));
            }
            Assert.Equal(9, game.nSuccessCnt);
            Assert.True(game.bSuccess);
            Assert.Equal(10, game.nSuccessTryIdx);

            // High score, try bonus: 20 challenges of 2 shots; reaching 50 points pays 1 bonus ball.
            _run.RunUntil(() => GameRun.Active("QuaveVex_ScoreCard"), 5f);
            _run.Do("call QuaveVex_ScoreCard_Type1 OnClickPopup_ScoreCard_Type1_Normal_Close");
            _run.Do("call Select_QuaveVex_GameType OnClickPopup_TargetBattle");
            Assert.True(GameRun.Active("FG_TargetBattle_Sub_Bonus"));
            _run.Do("call Select_QuaveVex_GameType OnClickPopup_HighScore_TryBonus");
            Assert.True(UntilReady());
            Assert.Equal("Target Battle - High score" + StringTable.Instance.GetString(219), TextIn("QuaveVex_ScoreCard_Type1_Title_Text"));
            QuaveVexInfo.QUAVEVEX_PLAY_GAME_HIGHSCORE highScore = Player(0).oTargetGame.vecHighscore.Single();
            Assert.Equal(20, highScore.nChallengeCnt);
            Assert.Equal(2, Info.m_nOnesetShotCount);
            highScore.lTotalScore = 40;
            ShotStopsAt(0f, 70f);
            Assert.Equal(1, Player(0).nBonusBallCount);
            Assert.True(UntilReady());
            Assert.Equal("Bonus : 0/1", GameRun.TextOf("QuaveVex_PlayerInfo_Type1_Player1_Bonus"));

            // The last charged ball is a plain shot; only the shot after it takes the bonus ball,
            // and that ends the play.
            Player(0).nHaveGameBallCount = Player(0).nTotalShotCount + 1;
            ShotStopsAt(0f, 70f);
            Assert.Equal(0, Player(0).nBonusBallShotCount);
            Assert.True(Player(0).bPossibleGame);
            Assert.True(UntilReady());
            ShotStopsAt(0f, 70f);
            Assert.Equal(1, Player(0).nBonusBallShotCount);
            Assert.False(Player(0).bPossibleGame);
            Assert.Empty(Engine.Exceptions);
        }

        // ---------------------------------------------------------------- rules: putting

        [Fact]
        public void HoleInOneNeedsTheCupAndBullsEyeScoresTheRingByDistance()
        {
            EnterQuaveVex();
            Charge();
            Select("OnClickPopup_Putting", "OnClickPopup_Holeinone", "OnClickPopup_Challenge_5");
            QuaveVexInfo.QUAVEVEX_PLAY_GAME_HOLEINONE holeInOne = Player(0).oPuttingGame.vecHoleinone.Single();

            // Hole in one from 2 m: only a ball at rest in the cup counts, not one beside it.
            Vector3 cup = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
            Assert.InRange(Flat(Ball.GetBallPosi(), cup), 1.95f, 2.05f);
            ShotStopsAt(cup.x, cup.z);
            Assert.Equal("6_DartPutting " + StringTable.Instance.GetString(216), Result());
            Assert.True(UntilReady());
            cup = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
            ShotStopsAt(cup.x + 0.3f, cup.z);
            Assert.Equal("7_DartPutting " + StringTable.Instance.GetString(215), Result());
            Assert.Equal(1, holeInOne.nSuccessCnt);

            // Bull's eye: five rings around the cup, the inner one worth 5 from 3 m and more from
            // farther (6 from 6 m); beyond the rings nothing.
            NewGame();
            Select("OnClickPopup_Putting", "OnClickPopup_BullsEye", "OnClickPopup_Challenge_5");
            Assert.True(GameRun.Active("QuaveVex_Menu_Putting_BullsEye"));
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, new[] { 1, 2, 3, 4, 5 }.Select(i => GameRun.TextOf("QuaveVex_Menu_Putting_BullsEye_" + i)));
            Assert.True(GameRun.Active("BullsEye_Circle_Red"));
            QuaveVexInfo.QUAVEVEX_PLAY_GAME_BULLSEYE bullsEye = Player(0).oPuttingGame.vecBullseye.Single();
            var putts = new[] { (from: 3f, off: 0.1f, score: 5), (from: 6f, off: 0.5f, score: 5), (from: 9f, off: 3f, score: 0) };
            foreach (var putt in putts)
            {
                cup = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
                Assert.InRange(Flat(Ball.GetBallPosi(), cup), putt.from - 0.05f, putt.from + 0.05f);
                ShotStopsAt(cup.x + putt.off, cup.z);
                Assert.Equal(putt.score, bullsEye.vecObtainedScore.Last());
                Assert.True(UntilReady());
            }
            Assert.Equal(10, bullsEye.lTotalScore);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
