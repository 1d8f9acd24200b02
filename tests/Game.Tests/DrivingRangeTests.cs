using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GameHost;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    /// <summary>
    /// The driving range from the start: a member logs in, the packs download, the main menu's
    /// driving-range (or today's-practice) button loads the DrivingRange scene 4 s later, and the
    /// course bundle terrain_DrivingRange builds the range. Shots come from the touch-shot gauges,
    /// the test-shot button or Ball_Mana.ShotProcess (what the sensor's swing ends in).
    /// </summary>
    public class DrivingRangeTests : IDisposable
    {
        GameRun _run;

        public void Dispose()
        {
            _run?.Dispose();
        }

        static GameProcess Game { get { return GameObject.Find("GameProcess").GetComponent<GameProcess>(); } }
        static DrivingRange Range { get { return Parts.GetDrivingRange_Pointer(); } }

        /// <summary>From the start to the range: main menu, the given button, the range ready to shoot.</summary>
        GameRun EnterRange(string button = "Click_DrivingRange", bool sensor = true, Action<GameServer.Member> before = null)
        {
            _run = new GameRun();
            Phone.SensorPresent = sensor;
            UnityEngine.Random.InitState(7);
            _run.ReachMainMenu(before: before);
            _run.Do("call MainMenu " + button);
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "DrivingRange", 6f));
            Assert.True(_run.RunUntil(() => Game.IsCompleteLoadAssetsBundle() && Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 10f));
            return _run;
        }

        /// <summary>Runs until the shot's result shows (the ball has stopped and the range has taken the shot).</summary>
        bool UntilStopped() { return _run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT, 30f); }

        bool UntilReady() { return _run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 15f); }

        /// <summary>A number in a statistics cell ("▶1.5" and "◀1.5" are right and left).</summary>
        static float Cell(string name)
        {
            string text = GameRun.TextOf(name);
            float sign = text.StartsWith("◀") ? -1f : 1f;
            return sign * float.Parse(text.TrimStart('▶', '◀'), CultureInfo.InvariantCulture);
        }

        static string F1(float value) { return value.ToString("F1", CultureInfo.InvariantCulture); }

        /// <summary>Flies one shot: the ball leaves the tee, flies (its highest point returned), lands and rolls, then stops.</summary>
        float FlyLandRollStop()
        {
            float apex = 0f;
            Assert.True(_run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_CARRY_BALL, 2f));
            Assert.True(_run.RunUntil(() => { apex = Mathf.Max(apex, Ball.GetBallPosi().y); return Status == Ball_Mana.PLAY_STATUS.PSTATUS_RUN_BALL; }, 15f));
            Assert.True(UntilStopped());
            return apex;
        }

        // ---------------------------------------------------------------- jobs

        [Fact]
        public void RangePracticeTouchShotAndTestShotFillTheStatistics()
        {
            EnterRange(sensor: false);

            // The range is built and the ball waits on the white tee for a driver shot at 250.
            Assert.NotNull(GameObject.Find("Terrain").GetComponent<CCManager>());
            Vector3 tee = Parts.GetTee_Pointer().GetTeePosition(GolfParameter._TEE_BOX_TYPE.TBT_WHITE);
            Assert.True(Vector3.Distance(tee, Ball.GetBallPosi()) < 0.001f);
            Assert.Equal(DrivingRange._DR_SubGame_Type.DRST_Driver, Range.GetDRSubGameMode());
            Assert.Equal(GolfParameter._TerrainPosi.TP_TEEBOX, Parts.GetUser_Pointer().GetCurrentPlayerGround());
            Assert.Equal(GolfClub._CLUB_KIND.WOOD1, Parts.GetGolfClub_Pointer().GetCurrentSelectClubType());
            Assert.Equal("[ 0 ]", GameRun.TextOf("DRMode_Statistics_Driver_ShoutCount"));

            // No sensor answers the scan, so the touch shot shows: launch angle, ball speed, in-path, out-path.
            Assert.True(_run.RunUntil(() => GameRun.Active("comLaunchAngleRoot"), 10f));
            string[] gauges = { "comBallSpeedRoot", "comClubInPathRoot", "comClubOutPathRoot" };
            foreach (string next in gauges)
            {
                _run.Run(0.5f);
                _run.Do("call TouchShotUI Click_UIShot");
                Assert.True(_run.RunUntil(() => GameRun.Active(next), 1f));
            }
            _run.Run(0.3f);
            _run.Do("call TouchShotUI Click_UIShot");
            float apex = FlyLandRollStop();

            User user = Parts.GetUser_Pointer();
            float carry1 = user.GetCurrentPlayerCarryDist(), total1 = user.GetCurrentPlayerTotDist();
            Assert.True(carry1 > 5f && total1 > carry1 && apex > 1f);
            Vector3 rest = Ball.GetBallPosi();
            Assert.InRange(new Vector2(rest.x - tee.x, rest.z - tee.z).magnitude, total1 - 1f, total1 + 1f);
            Assert.Equal("[ 1 ]", GameRun.TextOf("DRMode_Statistics_Driver_ShoutCount"));
            Assert.Equal(F1(carry1), GameRun.TextOf("DRMode_Statistics_Driver_Last_Carry"));
            Assert.Equal(F1(total1), GameRun.TextOf("DRMode_Statistics_Driver_Last_Dist"));
            Assert.True(Cell("DRMode_Statistics_Driver_Last_LaunchAngle") > 0f);
            // The direction: the side angle's sign follows the side the ball came to rest on.
            Assert.Equal(Math.Sign(rest.x), Math.Sign(Cell("DRMode_Statistics_Driver_Last_SideAngle")));

            // The next ball waits on the tee again; the test-shot button hits it.
            Assert.True(UntilReady());
            Assert.True(Vector3.Distance(tee, Ball.GetBallPosi()) < 0.001f);
            _run.Do("call Canvas Click_ShotButton");
            FlyLandRollStop();
            float carry2 = user.GetCurrentPlayerCarryDist();
            Assert.Equal("[ 2 ]", GameRun.TextOf("DRMode_Statistics_Driver_ShoutCount"));
            Assert.Equal(F1(carry2), GameRun.TextOf("DRMode_Statistics_Driver_Last_Carry"));
            Assert.Equal(F1((carry1 + carry2) / 2f), GameRun.TextOf("DRMode_Statistics_Driver_Avg_Carry"));
            Assert.Equal(F1(Mathf.Max(carry1, carry2)), GameRun.TextOf("DRMode_Statistics_Driver_Max_Carry"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void DrillsTargetDistanceAndClearingTheStatistics()
        {
            EnterRange();

            // Each drill places the ball on its ground and shows its statistics table.
            var drills = new[]
            {
                (mode: 2, ground: GolfParameter._TerrainPosi.TP_TEEBOX, table: "DRMode_Statistics_DriverIron"),
                (mode: 3, ground: GolfParameter._TerrainPosi.TP_FAIRWAY, table: "DRMode_Statistics_Par3"),
                (mode: 4, ground: GolfParameter._TerrainPosi.TP_TEEBOX, table: "DRMode_Statistics_ShotGame"),
                (mode: 5, ground: GolfParameter._TerrainPosi.TP_FAIRWAY, table: "DRMode_Statistics_ShotGame"),
                (mode: 6, ground: GolfParameter._TerrainPosi.TP_BUNKER, table: "DRMode_Statistics_ShotGame"),
                (mode: 7, ground: GolfParameter._TerrainPosi.TP_GREEN, table: "DRMode_Statistics_Putting"),
                (mode: 1, ground: GolfParameter._TerrainPosi.TP_TEEBOX, table: "DRMode_Statistics_DriverIron"),
            };
            foreach (var d in drills)
            {
                _run.Do("call Canvas OnClick_ShowSubGameMenu");
                Assert.True(GameRun.Active("DRMode_GameMenu_PracticeMode_Root"));
                _run.Do("call Canvas OnClick_SelectSubGameMode " + d.mode);
                Assert.True(UntilReady());
                Assert.Equal((DrivingRange._DR_SubGame_Type)d.mode, Range.GetDRSubGameMode());
                Assert.Equal(d.ground, Parts.GetUser_Pointer().GetCurrentPlayerGround());
                Assert.True(GameRun.Active(d.table));
                Assert.Equal(d.ground == GolfParameter._TerrainPosi.TP_GREEN, Parts.GetGolfClub_Pointer().GetCurrentSelectClubType() == GolfClub._CLUB_KIND.PUTTER);
            }

            // The iron's target distance: the cup moves 200 m down the range from the tee.
            _run.Do("call Canvas OnClick_SelectSubGameMode 2");
            Assert.True(UntilReady());
            _run.Do("call Canvas OnClick_ShowTargetDistMenu");
            Assert.True(GameRun.Active("DRMode_GameMenu_Distance_Iron_Root"));
            _run.Do("call Canvas OnClick_SelectDistance 200");
            Assert.True(UntilReady());
            Assert.Equal(200f, Range.GetTargetDist());
            Vector3 tee = Parts.GetTee_Pointer().GetTeePosition(GolfParameter._TEE_BOX_TYPE.TBT_WHITE);
            Vector3 cup = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
            Assert.InRange(new Vector2(cup.x - tee.x, cup.z - tee.z).magnitude, 199.9f, 200.1f);
            Assert.InRange(Parts.GetUser_Pointer().GetCurrentPlayerToHoleDist(), 199.9f, 200.1f);

            // A shot counts in the iron table; clearing empties only that drill's table.
            _run.Do("call Canvas Click_ShotButton");
            Assert.True(UntilStopped());
            Assert.Equal("[ 1 ]", GameRun.TextOf("DRMode_Statistics_Driver_ShoutCount"));
            Assert.True(UntilReady());
            _run.Do("call Canvas OnClick_ClearStatistics");
            Assert.Equal("[ 0 ]", GameRun.TextOf("DRMode_Statistics_Driver_ShoutCount"));
            Assert.Equal("0.0", GameRun.TextOf("DRMode_Statistics_Driver_Last_Carry"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void Par3BallHoledAtTheCupEndsTheHole()
        {
            EnterRange();
            _run.Do("call Canvas OnClick_SelectSubGameMode 3");
            Assert.True(UntilReady());
            Assert.Equal("[ 0 ]", GameRun.TextOf("DRMode_Statistics_Par3_ShoutCount"));

            // The shot, then the ball comes to rest in cup 16, where the hole's stop check finds it.
            Ball.ShotProcess(30f, 0f, 20f, 3000f, 0f, 0f);
            Assert.True(_run.RunUntil(() => Status != Ball_Mana.PLAY_STATUS.PSTATUS_SHOT, 1f));
            Vector3 cup = GameObject.Find("Hole1_Sub_Holecup16_HoleCupPosi").transform.position;
            Ball.SetupBall(OnGround(cup.x, cup.z));
            Ball.SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_RUN_BALL);
            Assert.True(UntilStopped());

            // Holed with the one shot: the hole is over, a hole-in-one, no putts.
            Assert.Equal(("[ 1 ]", "1", "0", "0"), (GameRun.TextOf("DRMode_Statistics_Par3_ShoutCount"), GameRun.TextOf("DRMode_Statistics_Par3_Holeinone"),
                GameRun.TextOf("DRMode_Statistics_Par3_Par"), GameRun.TextOf("DRMode_Statistics_Par3_Last_PuttingCount")));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void InGameControlsClubAimSettingsAndExit()
        {
            EnterRange();
            GolfClub clubs = Parts.GetGolfClub_Pointer();

            // The iron drill takes an iron from the club box; on the green only the putter.
            _run.Do("call Canvas OnClick_SelectSubGameMode 2");
            Assert.True(UntilReady());
            _run.Do("call GolfClub OnClick_ChangeClub");
            Assert.True(GameRun.Active("Popup_SelectClub"));
            _run.Do("call Popup_SelectClub OnClick_IRON5");
            Assert.Equal(GolfClub._CLUB_KIND.IRON5, clubs.GetCurrentSelectClubType());
            Assert.False(GameRun.Active("Popup_SelectClub"));
            _run.Do("call Canvas OnClick_SelectSubGameMode 7");
            Assert.True(UntilReady());
            _run.Do("call GolfClub OnClick_ChangeClub");
            _run.Do("call Popup_SelectClub OnClick_IRON7");
            Assert.Equal(GolfClub._CLUB_KIND.PUTTER, clubs.GetCurrentSelectClubType());
            Assert.True(GameRun.Active("Popup_SelectClub"));
            _run.Do("call Popup_SelectClub OnClick_PUTTER");
            Assert.False(GameRun.Active("Popup_SelectClub"));

            // Aim: each turn moves the pole (and the camera behind the ball) half a degree; a shot
            // aimed 10 degrees left lands left of the range's centre line.
            _run.Do("call Canvas OnClick_SelectSubGameMode 2");
            Assert.True(UntilReady());
            _run.Do("call Canvas Click_RightRotate");
            _run.Run(0.3f);
            Assert.True(Parts.GetPole_Pointer().GetPolePosi().x > 1f);
            Assert.True(GameObject.Find("Main Camera").transform.position.x < 0f);
            for (int i = 0; i < 21; i++)
            {
                _run.Do("call Canvas Click_LeftRotate");
                _run.Run(0.2f);
            }
            Assert.True(Parts.GetPole_Pointer().GetPolePosi().x < -20f);
            _run.Do("call Canvas Click_ShotButton");
            Assert.True(UntilStopped());
            Assert.True(Ball.GetBallPosi().x < -10f);
            Assert.True(UntilReady());

            // The in-game menu's settings popup shows the course settings; Apply keeps a new unit.
            _run.Do("call Canvas ShowMainMenu");
            Assert.True(GameRun.Active("GameMenu"));
            _run.Do("call GameMenu GameSetting");
            Assert.False(GameRun.Active("GameMenu"));
            GameObject popup = GameObject.Find("Popup_GameSetting_Root(Clone)");
            Assert.NotNull(popup);
            GamePlay_GameSetting setting = popup.GetComponent<GamePlay_GameSetting>();
            Assert.Equal((int)GolfParameter.UNIT_LENGTH.UL_YARD, setting.m_comDistUnit.value);
            setting.m_comDistUnit.value = (int)GolfParameter.UNIT_LENGTH.UL_METTER;
            // An emptied concede length is no number and keeps the stored one.
            ushort concede = CCEnv.Instance.GetConcedeLength();
            setting.m_comConcedeLength.text = string.Empty;
            _run.Do("call Popup_GameSetting_Root(Clone) Click_Apply");
            _run.Run(0.1f);
            Assert.False(GameRun.Active("Popup_GameSetting_Root(Clone)"));
            Assert.Equal(concede, CCEnv.Instance.GetConcedeLength());
            Assert.Equal(GolfParameter.UNIT_LENGTH.UL_METTER, CCEnv.Instance.GetDistUnit());
            Assert.Equal(GolfParameter.UNIT_LENGTH.UL_METTER, Parts.GetCCManager_Pointer().CCEnv_GetUnitLength());
            Assert.True(UntilReady());

            // Exit: the box asks first; No stays, Yes goes back to the main menu a second later.
            _run.Do("call Canvas ExitGame");
            Assert.Equal(StringTable.Instance.GetString(226), GameRun.TextOf("m_comCaption"));
            _run.Do("call GameExitPopup(Clone) OnClick_YESNO_No");
            _run.Run(0.5f);
            Assert.False(GameRun.Active("GameExitPopup(Clone)"));
            Assert.Equal("DrivingRange", Engine.CurrentScene);
            _run.Do("call Canvas ExitGame");
            _run.Do("call GameExitPopup(Clone) OnClick_YESNO_Yes");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "MainMenu", 3f));
            Assert.Equal(GolfParameter.PLAYGAME_STATE.PGS_STANBY, GameModeMana.Instance.GetPlayGameState());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TodaysPracticeCountsEachShotAndRewardsTheFiftieth()
        {
            GameServer.Member member = null;
            _run = new GameRun();
            UnityEngine.Random.InitState(11);
            // 48 driver shots were made earlier today.
            _run.ReachMainMenu(before: m => { member = m; m.Day = _run.Server.State.Today; m.ExamCount[0] = 48; });

            _run.Do("call MainMenu Click_TodayPractice");
            Assert.Contains("(48/50)", GameRun.TextOf("TodayPractice_1"));
            _run.Do("call MainMenu Click_TodayPractice_Driver_100");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "DrivingRange", 6f));
            Assert.True(_run.RunUntil(() => Game.IsCompleteLoadAssetsBundle() && Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 10f));
            Assert.Equal(GolfParameter.MISSION_KIND.MK_TODAY_PRACTICE_DRIVER, GameModeMana.Instance.GetMissionKind());
            Assert.Equal("48/50", GameRun.TextOf("m_TodayExercises_DriverValue"));
            int balls = ItemManager.Instance.GetBallItemCount();

            // The 49th: counted and sent, no reward yet.
            _run.Do("call Canvas Click_ShotButton");
            Assert.True(UntilStopped());
            Assert.Equal("49/50", GameRun.TextOf("m_TodayExercises_DriverValue"));
            Assert.True(_run.RunUntil(() => member.ExamCount[0] == 49, 2f));
            Assert.False(GameRun.Active("AcquireItemRoot(Clone)"));

            // The 50th: the server's reward shows and the ball count grows on both sides.
            Assert.True(UntilReady());
            _run.Do("call Canvas Click_ShotButton");
            Assert.True(UntilStopped());
            Assert.Equal("50/50", GameRun.TextOf("m_TodayExercises_DriverValue"));
            Assert.True(_run.RunUntil(() => GameRun.Active("AcquireItemRoot(Clone)"), 2f));
            Assert.Equal(StringTable.Instance.GetString(372), GameRun.TextOf("m_strTitle"));
            const int reward = 5;   // what the practice's reward text says (StringTable 28)
            Assert.Equal(balls + reward, ItemManager.Instance.GetBallItemCount());
            Assert.Equal(balls + reward, member.Balls);
            Assert.True(member.ExamDone[0]);
            Assert.Empty(Engine.Exceptions);
        }

        // ---------------------------------------------------------------- rules

        /// <summary>The carry engine's flight: the carry is where the path comes back down to its start height.</summary>
        static (float carry, float side, float apex, float time) Flight(float speed, float launch, float side = 0f, float backSpin = 3000f, float sideSpin = 0f)
        {
            CarryEngine engine = new CarryEngine();
            List<double> x = new List<double>(), y = new List<double>(), z = new List<double>(), t = new List<double>();
            List<double> vx = new List<double>(), vy = new List<double>(), vz = new List<double>();
            List<double> wx = new List<double>(), wy = new List<double>(), wz = new List<double>();
            double px = 0, py = 0, pz = 0, ax = 0, ay = 0, az = 0, r1 = 0, r2 = 0, r3 = 0;
            int index = 0;
            // The arguments as GolfBall_CarryEngine.BegineCarryBall passes them (no wind).
            engine.GetTrajectoryVW(ref x, ref y, ref z, ref t, ref vx, ref vy, ref vz, ref wx, ref wy, ref wz,
                ref px, ref py, ref pz, ref ax, ref ay, ref az, ref r1, ref r2, ref r3, ref index,
                speed, launch, side, backSpin, 0f, sideSpin, 0.0, 1, 0f, 0f, 0f, 0.022222223f, false);
            int k = 1;
            while (k < z.Count && !(z[k] < 0 && z[k - 1] >= 0)) k++;
            return ((float)y[k], (float)x[k], (float)z.Max(), (float)t[k]);
        }

        [Fact]
        public void CarryEngineSpeedLaunchAngleAndSpinShapeTheFlight()
        {
            // A faster ball carries farther.
            float c40 = Flight(40f, 15f).carry, c50 = Flight(50f, 15f).carry, c60 = Flight(60f, 15f).carry;
            Assert.True(c40 > 80f && c50 > c40 + 20f && c60 > c50 + 20f);
            Assert.InRange(Flight(70f, 12f, backSpin: 2700f).carry, 220f, 270f);

            // A higher launch flies higher and longer in the air; the carry is best in between.
            var low = Flight(50f, 5f);
            var mid = Flight(50f, 25f);
            var high = Flight(50f, 45f);
            Assert.True(low.apex < mid.apex && mid.apex < high.apex);
            Assert.True(low.time < mid.time && mid.time < high.time);
            Assert.True(mid.carry > low.carry && mid.carry > high.carry);

            // Back spin lifts the ball; too little or too much costs carry.
            var little = Flight(50f, 15f, backSpin: 1000f);
            var some = Flight(50f, 15f, backSpin: 3000f);
            var much = Flight(50f, 15f, backSpin: 6000f);
            Assert.True(little.apex < some.apex && some.apex < much.apex);
            Assert.True(some.carry > little.carry && some.carry > much.carry);

            // The side angle starts it off the line; side spin curves it.
            Assert.True(Flight(50f, 15f, side: 5f).side > 5f);
            Assert.True(Flight(50f, 15f, side: -5f).side < -5f);
            Assert.True(Flight(50f, 15f, sideSpin: 1000f).side < -1f);
            Assert.True(Flight(50f, 15f, sideSpin: -1000f).side > 1f);
            // 1000 rpm of side spin bends a 150 m carry by more than 10 m.
            Assert.True(Flight(50f, 15f, sideSpin: 1000f).side < -10f);
        }

        [Fact]
        public void StoppedBallLieFollowsTheSurfaceUnderIt()
        {
            EnterRange();
            _run.Do("call Canvas OnClick_SelectSubGameMode 2");
            Assert.True(UntilReady());

            // Iron shots off the tee at 45 m/s, straight and angled: fairway, rough left, OB further
            // left, the pond right of the fairway.
            var shots = new[]
            {
                (side: 0f, lie: GolfParameter._TerrainPosi.TP_FAIRWAY),
                (side: -27f, lie: GolfParameter._TerrainPosi.TP_ROUGH),
                (side: -40f, lie: GolfParameter._TerrainPosi.TP_OB),
                (side: 25f, lie: GolfParameter._TerrainPosi.TP_WATER),
            };
            foreach (var s in shots)
            {
                Assert.True(UntilReady());
                Ball.ShotProcess(45f, s.side, 20f, 4000f, 0f, 0f);
                Assert.True(UntilStopped());
                Assert.Equal(s.lie, Parts.GetUser_Pointer().GetCurrentPlayerGround());
                Assert.Equal(s.lie == GolfParameter._TerrainPosi.TP_OB, Parts.GetOBArea_Pointer().IsOBArea());
                Assert.Equal(s.lie == GolfParameter._TerrainPosi.TP_WATER, Parts.GetWaterArea_Pointer().IsWaterArea());
            }

            // The lob drill's ball lies on the tee 60 m short of the bunkered green; a short shot
            // stops in the bunker.
            _run.Do("call Canvas OnClick_SelectSubGameMode 4");
            Assert.True(UntilReady());
            Ball.ShotProcess(18f, 0f, 25f, 3000f, 0f, 0f);
            Assert.True(UntilStopped());
            Assert.Equal(GolfParameter._TerrainPosi.TP_BUNKER, Parts.GetUser_Pointer().GetCurrentPlayerGround());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void StatisticsKeepTheLastShotTheAverageAndTheLongestCarry()
        {
            EnterRange();
            float wait = 0f;
            // ball speed, total, carry, launch, side angle, off-pin, landing, side spin, back spin
            Range.SetShotInfo(ref wait, 60f, 230f, 210f, 12f, -2f, 5f, 40f, -300f, 2600f, false, false, 20f);
            Range.SetShotInfo(ref wait, 62f, 250f, 220f, 14f, 4f, -3f, 42f, 500f, 2800f, false, false, 10f);
            Range.SetShotInfo(ref wait, 58f, 215f, 200f, 10f, 1f, 7f, 38f, 100f, 2400f, false, false, 30f);

            Assert.Equal("[ 3 ]", GameRun.TextOf("DRMode_Statistics_Driver_ShoutCount"));
            Assert.Equal("215.0", GameRun.TextOf("DRMode_Statistics_Driver_Last_Dist"));
            Assert.Equal("200.0", GameRun.TextOf("DRMode_Statistics_Driver_Last_Carry"));
            Assert.Equal("▶1.0", GameRun.TextOf("DRMode_Statistics_Driver_Last_SideAngle"));
            // Averages; off-pin and spins as sizes, the side angle with its sign.
            Assert.Equal("231.7", GameRun.TextOf("DRMode_Statistics_Driver_Avg_Dist"));
            Assert.Equal("210.0", GameRun.TextOf("DRMode_Statistics_Driver_Avg_Carry"));
            Assert.Equal(1f, Cell("DRMode_Statistics_Driver_Avg_SideAngle"));
            Assert.Equal(5f, Cell("DRMode_Statistics_Driver_Avg_Offpin"));
            Assert.Equal(2600f, Cell("DRMode_Statistics_Driver_Avg_BackSpin"));
            // The "max" row is the shot with the longest carry, all of it.
            Assert.Equal("220.0", GameRun.TextOf("DRMode_Statistics_Driver_Max_Carry"));
            Assert.Equal("250.0", GameRun.TextOf("DRMode_Statistics_Driver_Max_Dist"));
            Assert.Equal("14.0", GameRun.TextOf("DRMode_Statistics_Driver_Max_LaunchAngle"));

            // Putting keeps the distances left to the cup and counts the holed putts.
            _run.Do("call Canvas OnClick_SelectSubGameMode 7");
            Range.SetShotInfo(ref wait, 3f, 4f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, true, false, 0.8f);
            Range.SetShotInfo(ref wait, 3f, 4f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, true, true, 0f);
            Assert.Equal("[ 2 ]", GameRun.TextOf("DRMode_Statistics_Putting_ShoutCount"));
            Assert.Equal("1", GameRun.TextOf("DRMode_Statistics_Putting_HoleinCount"));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
