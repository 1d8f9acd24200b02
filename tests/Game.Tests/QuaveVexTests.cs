using System;
using System.Linq;
using GameHost;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    public class QuaveVexTests : IDisposable
    {
        GameRun _run;
        readonly ITestOutputHelper _out;
        public QuaveVexTests(ITestOutputHelper o) { _out = o; }

        public void Dispose()
        {
            _run?.Dispose();
        }

        static GameProcess Game { get { return GameObject.Find("GameProcess").GetComponent<GameProcess>(); } }
        static ComponentPointer Parts { get { return Game.GetComPointer(); } }
        static Ball_Mana Ball { get { return Parts.GetBall_Mana_Pointer(); } }
        static Ball_Mana.PLAY_STATUS Status { get { return Ball.GetPlayStatus(); } }

        void Show(string title) { var sw = new System.IO.StringWriter(); Runner.Execute("show", sw); _out.WriteLine("==== " + title); _out.WriteLine(sw.ToString()); }
        void Do(string l) { var sw = new System.IO.StringWriter(); Runner.Execute(l, sw); _out.WriteLine("> " + l + " " + sw); }

        GameRun EnterQuaveVex(params string[] partners)
        {
            _run = new GameRun();
            UnityEngine.Random.InitState(7);
            _run.ReachMainMenu();
            _run.Do("call MainMenu Click_QuaveVex");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "SettingPlayerCCInfo", 3f));
            foreach (string p in partners) InputPlayerMana.Instance.AddPartnerPlayer(p);
            SceneManager.LoadScene("QuaveVex");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "QuaveVex" && GameObject.Find("GameProcess") != null && Game.IsCompleteLoadAssetsBundle() && Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 10f));
            return _run;
        }

        void Dump(string t) { foreach (var e in Engine.Exceptions.Select(e => e.GetType().Name + " " + e.Message + " " + e.StackTrace.Split('\n')[0]).Distinct()) _out.WriteLine(e); Show(t); }

        [Fact]
        public void Probe3()
        {
            try
            {
                EnterQuaveVex();
                Do("call Set_Charging ShowActive True");
                Do("call Set_Charging ShowDialog");
                _out.WriteLine("charge " + Parts.GetQuaveVex_SetCharging_Pointer().GetChargeValue());
                Do("call Set_Charging OnClickPopup_GameBall_UP_10");
                _out.WriteLine("charge " + Parts.GetQuaveVex_SetCharging_Pointer().GetChargeValue());
                Do("call Set_Charging OnClickPopup_QuaveVex_SetChargingEvent_OK");
                Dump("selector");
                Do("call Select_QuaveVex_GameType OnClickPopup_TargetBattle");
                Do("call Select_QuaveVex_GameType OnClickPopup_HighScore");
                Do("call Select_QuaveVex_GameType OnClickPopup_Challenge_5");
                _run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 3f);
                Dump("ready");
                _out.WriteLine("ball " + Ball.GetBallPosi() + " cup " + Parts.GetHolecup_Pointer().GetHolecupPosi().position + " status " + Status);
                Do("call Canvas Click_ShotButton");
                _run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT, 30f);
                _out.WriteLine("ball " + Ball.GetBallPosi() + " status " + Status);
                Dump("result");
                _run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 10f);
                Dump("ready2");
            }
            finally { Dump("end"); }
        }

        [Theory]
        [InlineData(20f, 20f)]
        [InlineData(25f, 20f)]
        [InlineData(30f, 15f)]
        [InlineData(0f, 0f)]
        public void ProbeDart(float speed, float launch)
        {
            try
            {
                EnterQuaveVex();
                Do("call Set_Charging ShowActive True");
                Do("call Set_Charging OnClickPopup_QuaveVex_SetChargingEvent_OK");
                Do("call Select_QuaveVex_GameType OnClickPopup_GolfDart");
                Do("call Select_QuaveVex_GameType OnClickPopup_DartHighScore");
                Do("call Select_QuaveVex_GameType OnClickPopup_GolfDart_Dist_1");
                _run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 3f);
                _out.WriteLine("ball " + Ball.GetBallPosi() + " cup " + Parts.GetHolecup_Pointer().GetHolecupPosi().position + " dart " + GameObject.Find("Dart1").transform.position + " club " + Parts.GetGolfClub_Pointer().GetCurrentSelectClubType());
                if (speed == 0f) Do("call Canvas Click_ShotButton"); else Ball.ShotProcess(speed, 0f, launch, 3000f, 0f, 0f);
                float maxy = 0; Vector3 at = Vector3.zero;
                _run.RunUntil(() => { var p = Ball.GetBallPosi(); if (p.z < 40.5f) at = p; return Status == Ball_Mana.PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT; }, 30f);
                _out.WriteLine("at board " + at + " ball " + Ball.GetBallPosi() + " status " + Status);
                Dump("result");
            }
            finally { Dump("end"); }
        }

        static QuaveVexInfo Info { get { return Parts.GetQuaveVexInfo_Pointer(); } }

        void Charge()
        {
            _run.Do("call Set_Charging ShowActive True");
            _run.Do("call Set_Charging ShowDialog");
            _run.Do("call Set_Charging OnClickPopup_QuaveVex_SetChargingEvent_OK");
        }

        void Select(params string[] clicks)
        {
            foreach (string c in clicks) _run.Do("call Select_QuaveVex_GameType " + c);
            Assert.True(UntilReady());
        }

        bool UntilReady() { return _run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY && !Parts.GetQuaveVex_Play_Pointer().IsShowScoreCard(), 10f); }

        static Vector3 OnGround(float x, float z)
        {
            int mask = ~(1 << LayerMask.NameToLayer("Ball") | 1 << LayerMask.NameToLayer("Flag") | 1 << LayerMask.NameToLayer("Pole"));
            Physics.Raycast(new Vector3(x, 50f, z), Vector3.down, out RaycastHit hit, 100f, mask);
            return hit.point + Vector3.up * Ball.GetGolfBallRadius();
        }

        void ShotStopsAt(float x, float z)
        {
            Ball.ShotProcess(20f, 0f, 15f, 3000f, 0f, 0f);
            _run.RunUntil(() => Status != Ball_Mana.PLAY_STATUS.PSTATUS_SHOT, 1f);
            Ball.SetupBall(OnGround(x, z));
            Ball.SetPlayStatus(Ball_Mana.PLAY_STATUS.PSTATUS_RUN_BALL);
            Assert.True(_run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT, 5f));
        }

        [Theory]
        [InlineData("HS", "OnClickPopup_TargetBattle,OnClickPopup_HighScore,OnClickPopup_Challenge_5", "0,70;0,73;30,100;0,230")]
        [InlineData("HSB", "OnClickPopup_TargetBattle,OnClickPopup_HighScore_TryBonus", "0,70;0,73;30,100;0,230")]
        [InlineData("AC", "OnClickPopup_TargetBattle,OnClickPopup_AllColor,OnClickPopup_Challenge_5", "T;T;0,0;T")]
        [InlineData("AI", "OnClickPopup_TargetBattle,OnClickPopup_AllIn,OnClickPopup_Challenge_5", "-3,73;0,73;3,73;0,0")]
        [InlineData("DT", "OnClickPopup_TargetBattle,OnClickPopup_DriveToTile,OnClickPopup_Challenge_5", "0,230;0,262;0,0")]
        [InlineData("SF", "OnClickPopup_TargetBattle,OnClickPopup_Straight,OnClickPopup_StraightForward,OnClickPopup_Challenge_5", "T;T;0,0;T")]
        [InlineData("HIO", "OnClickPopup_Putting,OnClickPopup_Holeinone,OnClickPopup_Challenge_5", "C;N")]
        [InlineData("OK", "OnClickPopup_Putting,OnClickPopup_Okzone,OnClickPopup_Challenge_5", "C;N")]
        [InlineData("BE", "OnClickPopup_Putting,OnClickPopup_BullsEye,OnClickPopup_Challenge_5", "C;N")]
        public void ProbeModes(string name, string clicks, string spots)
        {
            try
            {
                EnterQuaveVex();
                Charge();
                Select(clicks.Split(','));
                _out.WriteLine(name + " main " + Info.GetCurPlayMainType() + " sub " + Info.GetCurPlaySubType() + " target " + Info.GetCurPlayTargetIdx() + " ball " + Ball.GetBallPosi() + " cup " + Parts.GetHolecup_Pointer().GetHolecupPosi().position);
                foreach (string sp in spots.Split(';'))
                {
                    Vector3 cup = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
                    float x, z;
                    if (sp == "T" || sp == "C") { x = cup.x; z = cup.z; }
                    else if (sp == "N") { x = cup.x + 0.5f; z = cup.z; }
                    else { x = float.Parse(sp.Split(',')[0]); z = float.Parse(sp.Split(',')[1]); }
                    ShotStopsAt(x, z);
                    var r = GameObject.Find("QuaveVex_Result");
                    _out.WriteLine("shot at " + x + "," + z + " -> " + string.Join(" ", r.GetComponentsInChildren<Text>().Select(t => t.gameObject.name + "=" + t.text)) + " total " + GameRun.TextOf("QuaveVex_PlayerInfo_Type1_Player1_Total") + " try " + GameRun.TextOf("QuaveVex_PlayerInfo_Type1_Player1_Try"));
                    Assert.True(UntilReady());
                    _out.WriteLine("   next target " + Info.GetCurPlayTargetIdx() + " cup " + Parts.GetHolecup_Pointer().GetHolecupPosi().position + " ball " + Ball.GetBallPosi());
                }
            }
            finally { foreach (var e in Engine.Exceptions.Select(e => e.GetType().Name + " " + e.Message + " " + e.StackTrace.Split('\n')[0]).Distinct()) _out.WriteLine(e); }
        }

        [Fact]
        public void ProbeFinish()
        {
            try
            {
                EnterQuaveVex("Lee");
                Charge();
                Select("OnClickPopup_TargetBattle", "OnClickPopup_HighScore", "OnClickPopup_Challenge_5", "OnClickPopup_ShotCount_2");
                for (int i = 0; i < 10; i++)
                {
                    _out.WriteLine("shooter " + Parts.GetUser_Pointer().GetCurrentShotPlayerIndex() + " ball " + Ball.GetBallPosi());
                    ShotStopsAt(0, 70 + (i % 3));
                    if (i < 9) Assert.True(UntilReady());
                }
                _run.Run(4f);
                Dump("finish");
                _run.Do("call QuaveVex_ScoreCard_Type1 OnClickPopup_ScoreCard_Type1_Normal_Close");
                _run.Run(1f);
                Dump("after close");
            }
            finally { foreach (var e in Engine.Exceptions.Select(e => e.GetType().Name + " " + e.Message + " " + e.StackTrace.Split('\n')[0]).Distinct()) _out.WriteLine(e); }
        }

        [Fact]
        public void ProbeMission()
        {
            try
            {
                _run = new GameRun();
                GameServer.Member member = null;
                _run.ReachMainMenu(before: m => { member = m; m.Day = _run.Server.State.Today; });
                _run.Do("call MainMenu Click_TodayMission");
                _run.Do("call MainMenu Click_TodayMission_TargetScore_100");
                Assert.True(_run.RunUntil(() => Engine.CurrentScene == "QuaveVex" && GameObject.Find("GameProcess") != null && Game.IsCompleteLoadAssetsBundle() && Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 10f));
                _run.Run(0.5f);
                Dump("mission ready");
                _out.WriteLine("main " + Info.GetCurPlayMainType() + " sub " + Info.GetCurPlaySubType() + " balls " + ItemManager.Instance.GetBallItemCount());
                var hs = Info.m_oQuaveVexPlayInfo[0].oTargetGame.vecHighscore[0];
                _out.WriteLine("challenge " + hs.nChallengeCnt + " try " + hs.nTryCnt);
                hs.nTryCnt = 19; hs.lTotalScore = 195;
                ShotStopsAt(0, 73);
                _run.Run(5f);
                Dump("mission end");
                _out.WriteLine("member balls " + member.Balls + " done " + member.MissionDone[0] + " client " + ItemManager.Instance.GetBallItemCount());
            }
            finally { foreach (var e in Engine.Exceptions.Select(e => e.GetType().Name + " " + e.Message + " " + e.StackTrace.Split('\n')[0]).Distinct()) _out.WriteLine(e); }
        }

        [Theory]
        [InlineData(1.5f)]
        [InlineData(2.0f)]
        [InlineData(2.5f)]
        [InlineData(3.0f)]
        public void ProbePutt(float speed)
        {
            try
            {
                EnterQuaveVex();
                Charge();
                Select("OnClickPopup_Putting", "OnClickPopup_Holeinone", "OnClickPopup_Challenge_5");
                Vector3 cup = Parts.GetHolecup_Pointer().GetHolecupPosi().position;
                _out.WriteLine("ball " + Ball.GetBallPosi() + " cup " + cup + " dist " + Parts.GetUser_Pointer().GetCurrentPlayerToHoleDist() + " club " + Parts.GetGolfClub_Pointer().GetCurrentSelectClubType() + " ground " + Parts.GetUser_Pointer().GetCurrentPlayerGround());
                Ball.ShotProcess(speed, 0f, 0f, 0f, 0f, 0f);
                _run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT, 20f);
                _out.WriteLine("stop " + Ball.GetBallPosi() + " todist " + Parts.GetUser_Pointer().GetCurrentPlayerToHoleDist() + " status " + Status);
                var r = GameObject.Find("QuaveVex_Result");
                _out.WriteLine(string.Join(" ", r.GetComponentsInChildren<Text>().Select(t => t.gameObject.name + "=" + t.text)));
            }
            finally { foreach (var e in Engine.Exceptions.Select(e => e.GetType().Name + " " + e.Message + " " + e.StackTrace.Split('\n')[0]).Distinct()) _out.WriteLine(e); }
        }

        [Theory]
        [InlineData("OnClickSelQuaveVex_Target_Green", 38f, 18f)]
        [InlineData("OnClickSelQuaveVex_Target_Green", 40f, 18f)]
        [InlineData("OnClickSelQuaveVex_Target_Blue", 44f, 18f)]
        [InlineData("OnClickSelQuaveVex_Target_Blue", 46f, 18f)]
        [InlineData("OnClickSelQuaveVex_Target_Blue", 0f, 0f)]
        public void ProbeAim(string target, float speed, float launch)
        {
            try
            {
                EnterQuaveVex();
                Charge();
                Select("OnClickPopup_TargetBattle", "OnClickPopup_HighScore", "OnClickPopup_Challenge_5");
                _run.Do("call Canvas " + target);
                Assert.True(UntilReady());
                _out.WriteLine("cup " + Parts.GetHolecup_Pointer().GetHolecupPosi().position + " dir " + Parts.GetUser_Pointer().GetCurrentPlayerShotDirection() + " club " + Parts.GetGolfClub_Pointer().GetCurrentSelectClubType() + " flag " + GameObject.Find("Flag").transform.position);
                if (speed == 0f) _run.Do("call Canvas Click_ShotButton"); else Ball.ShotProcess(speed, 0f, launch, 4000f, 0f, 0f);
                _run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT, 30f);
                var r = GameObject.Find("QuaveVex_Result");
                _out.WriteLine(speed + "/" + launch + " stop " + Ball.GetBallPosi() + " " + string.Join(" ", r.GetComponentsInChildren<Text>().Select(t => t.gameObject.name + "=" + t.text)));
            }
            finally { foreach (var e in Engine.Exceptions.Select(e => e.GetType().Name + " " + e.Message + " " + e.StackTrace.Split('\n')[0]).Distinct()) _out.WriteLine(e); }
        }

        [Fact]
        public void Probe2()
        {
            Runner.Boot();
            System.Collections.Generic.List<GameObject> roots = null; try { roots = SceneFile.Load(System.IO.Path.Combine(Runner.ScenesFolder, "QuaveVex.txt"), false); } catch (Exception e) { _out.WriteLine("BUILD " + e); throw; }
            var canvas = roots[0].GetComponent<TouchShotUI>() ?? roots.SelectMany(r => r.GetComponentsInChildren<TouchShotUI>(true)).First();
            _out.WriteLine("field " + (canvas.comLaunchAngle_CurrentMaxAngle == null));
            int n = 0;
            void Walk(Transform t, int d) { n++; if (t.name.StartsWith("MainMenu_Club") || t.name.StartsWith("comLaunchAngle_Current") || d < 2) _out.WriteLine(new string(' ', d*2) + t.name); foreach (Transform c in t) Walk(c, d+1); }
            foreach (var r in roots) Walk(r.transform, 0);
            _out.WriteLine("count " + n);
        }

        [Fact]
        public void Probe()
        {
            try { EnterQuaveVex(); }
            finally
            {
                foreach (var e in Engine.Exceptions.Select(e => e.GetType().Name + " " + e.StackTrace.Split('\n')[0]).Distinct()) _out.WriteLine(e);
                foreach (var g in Engine.Objects.Where(g => g.name == "GameUI" || g.name == "Canvas" || g.name == "GameProcess")) _out.WriteLine(g.name + " parent=" + g.transform.parent?.name + " active=" + g.activeInHierarchy + " comps=" + string.Join(",", g.GetComponents<Component>().Select(c => c.GetType().Name)));
                var arr = (GameObject[])typeof(GolfClub).GetField("m_comClubUI", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance).GetValue(Parts.GetGolfClub_Pointer());
                _out.WriteLine(string.Join(",", arr.Select(g => g == null ? "null" : g.name)));
                foreach (var g in Engine.Objects.Where(g => g.name.StartsWith("MainMenu_Club"))) _out.WriteLine(g.name + " " + g.transform.parent?.name);
            }
            Show("start");
        }
    }
}
