using System;
using System.Linq;
using GameHost;
using ObnoTro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    /// <summary>
    /// Player and course setup (JOBS 2.D), the practice course and stroke play on an owned course
    /// (2.G), and the trophy won at a hole-out, each from the start: a member logs in, the packs
    /// download, and the main menu's stroke button opens SettingPlayerCCInfo (its screen is the
    /// bundle selectui_playerccselect) or its practice-course button loads StrokeGame 4 s later.
    /// Shots are Ball_Mana.ShotProcess (what the sensor's swing ends in) or the test-shot button.
    /// </summary>
    public class StrokeTests : IDisposable
    {
        GameRun _run;

        public void Dispose()
        {
            _run?.Dispose();
        }

        static GameProcess Game { get { return GameObject.Find("GameProcess").GetComponent<GameProcess>(); } }
        static User Player { get { return Parts.GetUser_Pointer(); } }
        static byte Hole { get { return Parts.GetCCManager_Pointer().GetCurHole(); } }

        static string Caption(string dropdown) { return Widget<Dropdown>(dropdown).captionText.text; }

        /// <summary>
        /// From the start to the setup screen's player step (the main menu's stroke button); first,
        /// unless told not to, the member redeems a coupon for membership 0, which opens course 1.
        /// </summary>
        GameRun EnterSetup(Action<GameServer.Member> before = null, bool membership = true)
        {
            _run = new GameRun();
            _run.ReachMainMenu(before: before);
            if (membership) _run.RedeemMembershipCoupon(0);
            OpenSetup();
            return _run;
        }

        void OpenSetup()
        {
            _run.Do("call MainMenu Click_Stroke");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "SettingPlayerCCInfo" && GameRun.Active("PlayerInput_Root") && !GameRun.Active("CCSelect_Root"), 6f));
        }

        /// <summary>Player step, course list (the owned course 1 is chosen), course settings (set), then the game ready to shoot.</summary>
        void StartOnOwnedCourse(Action settings = null)
        {
            _run.Do("call CanvasSub Click_PlayerLogin_NextButton");
            _run.Do("call CanvasSub Click_CCSelect_NextButton");
            settings?.Invoke();
            _run.Do("call CanvasSub Click_CCEnv_NextButton");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "StrokeGame", 5f));
            Assert.True(_run.RunUntil(() => Game.IsCompleteLoadAssetsBundle() && Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 10f));
        }

        bool UntilResult() { return _run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT, 30f); }

        bool UntilReady() { return _run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 15f); }

        // ---------------------------------------------------------------- jobs

        [Fact]
        public void SetupPlayersCourseListAndCourseSettings()
        {
            // A new member holds no course membership: the course list is empty and says why.
            EnterSetup(membership: false);
            _run.Do("call CanvasSub Click_PlayerLogin_NextButton");
            Assert.True(GameRun.Active("m_comCCSelectUI_List_Empty"));
            Assert.Equal("There is no course you can enter.\r\n\r\nTo play a course, you need a CC membership that includes it.\r\n\r\n"
                + "Select All Courses to see every course, or buy a CC membership in the Store.", GameRun.TextOf("textCCSelectUI_List_Empty_Desc"));
            _run.Do("call CanvasSub Click_CCSelect_PreviousButton");
            _run.Do("call CanvasSub Click_PlayerLogin_PreviousButton");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "MainMenu", 1f));

            // A coupon for membership 0 opens course 1.
            _run.Run(0.1f);
            _run.RedeemMembershipCoupon(0);
            OpenSetup();
            InputPlayerMana players = InputPlayerMana.Instance;

            // The member is player 1; the three partner rows wait for a nickname.
            Assert.Equal(Text(70), GameRun.TextOf("textPlayerTitle"));
            Assert.Equal("Kim", Widget<InputField>("Player1_NickName").text);
            Assert.Equal(Text(74), Caption("Player1_TeeBox"));
            Assert.True(GameRun.Active("Player2_Input") && GameRun.Active("Player4_Input"));

            // A nickname already playing is refused with a box.
            _run.Do("type Player2_Input Player2_InputNickName Kim");
            _run.Do("call PlayerInput_Root AddPlayer 1");
            Assert.Equal(Text(293), GameRun.TextOf("m_comCaption"));
            _run.Do("call MessagePopupWindowRoot(Clone) OnClick_OK_Ok");
            Assert.Equal(1, players.GetPlayerCount());

            // Three partners fill the four places; each row turns into the player's details.
            string[] partners = { "Lee", "Park", "Choi" };
            for (int i = 1; i <= 3; i++)
            {
                _run.Do("type Player" + (i + 1) + "_Input Player" + (i + 1) + "_InputNickName " + partners[i - 1]);
                _run.Do("call PlayerInput_Root AddPlayer " + i);
            }
            _run.Run(0.1f);
            Assert.Equal(4, players.GetPlayerCount());
            Assert.False(GameRun.Active("Player4_Input"));
            Assert.Equal("Choi", Widget<InputField>("Player4_NickName").text);

            // Rename player 2; give player 3 the red tee, the left hand and the pro grade.
            _run.Do("type Player2_Detail Player2_NickName Lim");
            _run.Do("call PlayerInput_Root ModifyPlayerNickName 1");
            _run.Do("type Player3_Detail Player3_TeeBox " + Text(72));
            _run.Do("type Player3_Detail Player3_Hand " + Text(79));
            _run.Do("type Player3_Detail Player3_Grade " + Text(83));
            _run.Do("call PlayerInput_Root ModifyPlayerInfo 2");
            string name = null;
            var tee = GolfParameter._TEE_BOX_TYPE.TBT_WHITE;
            var hand = GolfParameter.HAND_INDEX.HAND_RIGHT;
            var grade = GolfParameter.PLAYER_GRADE.PD_AMATEUR;
            bool slope = false, concede = false;
            players.GetPlayerInfo(1, ref name, ref tee, ref hand, ref grade, ref slope, ref concede);
            Assert.Equal("Lim", name);
            players.GetPlayerInfo(2, ref name, ref tee, ref hand, ref grade, ref slope, ref concede);
            Assert.Equal(("Park", GolfParameter._TEE_BOX_TYPE.TBT_RED, GolfParameter.HAND_INDEX.HAND_LEFT, GolfParameter.PLAYER_GRADE.PD_PRO), (name, tee, hand, grade));
            Assert.Equal(Text(72), Caption("Player3_TeeBox"));

            // Deleting player 2 asks first; the later players move up a row.
            _run.Do("call PlayerInput_Root DelPlayer 1");
            Assert.Equal(Text(296), GameRun.TextOf("m_comCaption"));
            _run.Do("call MessagePopupWindowRoot(Clone) OnClick_YESNO_Yes");
            _run.Run(0.1f);
            Assert.Equal(3, players.GetPlayerCount());
            Assert.Equal("Park", Widget<InputField>("Player2_NickName").text);
            Assert.Equal(Text(72), Caption("Player2_TeeBox"));
            Assert.True(GameRun.Active("Player4_Input"));

            // The course list shows the playable courses first: only the owned course 1, chosen.
            _run.Do("call CanvasSub Click_PlayerLogin_NextButton");
            Assert.True(GameRun.Active("CCSelect_Root") && !GameRun.Active("PlayerInput_Root"));
            Assert.Equal(Text(448), Caption("m_comCCSelectType"));
            Transform list = GameRun.Find("m_comListViewRoot").transform;
            Assert.Equal(new[] { "1. Lake Hills" }, Rows(list));
            Assert.Equal(Text(459), GameRun.TextOf("textHaveCCText"));
            Assert.Equal("1. Lake Hills", GameRun.TextOf("m_comCCNameText"));
            Assert.Contains(Text(461), GameRun.TextOf("textPossiblePlay"));
            Assert.True(Widget<Button>("CCSelect_NextBtn").interactable);

            // All courses; the search by number finds course 3, which the member does not own.
            _run.Do("type CCSelect_Root m_comCCSelectType " + Text(90));
            _run.Do("call CanvasSub Click_CCShowType");
            Assert.Equal(new[] { "1. Lake Hills", "2. Ocean View", "3. Mountain Ridge" }, Rows(list));
            _run.Do("type CCSelect_Root m_comSearchCCEdit 3");
            _run.Do("call CanvasSub SearchCC");
            Assert.Equal(new[] { "3. Mountain Ridge" }, Rows(list));
            // A name search ignores case.
            _run.Do("type CCSelect_Root m_comSearchCCEdit ridge");
            _run.Do("call CanvasSub SearchCC");
            Assert.Equal(new[] { "3. Mountain Ridge" }, Rows(list));
            _run.Do("call CCListViewItemButton(Clone) OnClick_SelectCC");
            Assert.Equal("3. Mountain Ridge", GameRun.TextOf("m_comCCNameText"));
            Assert.Contains(Text(460), GameRun.TextOf("textPossiblePlay"));
            Assert.False(Widget<Button>("CCSelect_NextBtn").interactable);

            // Showing all again picks course 1, playable; Next opens its settings.
            _run.Do("call CanvasSub Click_CCShowType");
            Assert.Contains(Text(461), GameRun.TextOf("textPossiblePlay"));
            Assert.True(Widget<Button>("CCSelect_NextBtn").interactable);
            _run.Do("call CanvasSub Click_CCSelect_NextButton");
            Assert.True(GameRun.Active("CCEnvRoot") && !GameRun.Active("CCSelect_Root"));
            Assert.Equal("1. Lake Hills", GameRun.TextOf("m_comCCName"));
            Assert.Equal("★★", GameRun.TextOf("m_comCCLevel"));
            Assert.Equal(Text(101), Caption("m_comHoleCount"));
            Assert.Equal(Text(106), Caption("m_comDistUnit"));
            Assert.Equal(Text(120), Caption("m_comGreenSpeed"));
            Assert.Equal("1 m/s", Caption("m_comWindPower"));
            Assert.Equal("100", Widget<InputField>("m_comConcedeLength").text);

            // An emptied concede length is no number: Back keeps the stored 100.
            _run.Do("type CCEnvRoot m_comConcedeLength");
            _run.Do("call CanvasSub Click_CCEnv_PreviousButton");
            Assert.True(GameRun.Active("CCSelect_Root") && !GameRun.Active("CCEnvRoot"));
            Assert.Equal((ushort)100, CCEnv.Instance.GetConcedeLength());
            _run.Do("call CanvasSub Click_CCSelect_NextButton");
            Assert.Equal("100", Widget<InputField>("m_comConcedeLength").text);

            // New settings; a concede length under 30 becomes 30; concede off locks its length.
            _run.Do("type CCEnvRoot m_comHoleCount " + Text(102));
            _run.Do("type CCEnvRoot m_comDistUnit " + Text(105));
            _run.Do("type CCEnvRoot m_comHeightUnit " + Text(105));
            _run.Do("type CCEnvRoot m_comSpeedUnit m/s");
            _run.Do("type CCEnvRoot m_comPuttingLevel " + Text(115));
            _run.Do("type CCEnvRoot m_comGreenSpeed " + Text(122));
            _run.Do("type CCEnvRoot m_comGreenStrength " + Text(127));
            _run.Do("type CCEnvRoot m_comHoleout " + Text(128));
            _run.Do("type CCEnvRoot m_comWindPower 3 m/s");
            _run.Do("type CCEnvRoot m_comGreenGridWidth 3");
            _run.Do("type CCEnvRoot m_comGreenHeightColorTime " + Text(136));
            _run.Do("type CCEnvRoot m_comConcedeLength 15");
            _run.Do("call CanvasSub CCEnvConcedeValueEndEdit");
            Assert.Equal("30", Widget<InputField>("m_comConcedeLength").text);
            Widget<Toggle>("m_comUseConcedeCheck").isOn = false;
            _run.Do("call CanvasSub Click_CCEnv_UseConcedeCheck");
            Assert.False(Widget<InputField>("m_comConcedeLength").interactable);

            // Back keeps them; the units are also kept for later runs.
            _run.Do("call CanvasSub Click_CCEnv_PreviousButton");
            Assert.True(GameRun.Active("CCSelect_Root") && !GameRun.Active("CCEnvRoot"));
            CCEnv env = CCEnv.Instance;
            Assert.Equal(GolfParameter.HOLECOUNT_TYPE.HCT_9, env.GetCCHoleCount());
            Assert.Equal((GolfParameter.PUTTING_LEVEL.PL_4, GolfParameter.GREEN_SPEED.GS_5, GolfParameter.GREEN_STRENGTH.GSTRENGTH_3, GolfParameter.HOLEOUT_TYPE.HOT_NONE),
                (env.GetPuttingLevel(), env.GetGreenSpeed(), env.GetGreenStrength(), env.GetHoleout()));
            Assert.Equal((3, false, (ushort)30, 3, GolfParameter.GREEN_HEIGHT_COLOR_TIME.GHCT_CONTINUOUSLY),
                ((int)env.GetWindPower(), env.IsUseConcede(), env.GetConcedeLength(), (int)env.GetGreenGridWidth(), env.GetGreenHeightColorShowTime()));
            Assert.Equal((0, 0, 0), (SecurityPlayerPrefs.GetInt("QuaveVex_DistUnit", -1), SecurityPlayerPrefs.GetInt("QuaveVex_HeightUnit", -1), SecurityPlayerPrefs.GetInt("QuaveVex_SpeedUnit", -1)));

            // Reopened, the page shows them again, the holes back at 18.
            _run.Do("call CanvasSub Click_CCSelect_NextButton");
            Assert.Equal(Text(101), Caption("m_comHoleCount"));
            Assert.Equal(Text(105), Caption("m_comDistUnit"));
            Assert.Equal("3 m/s", Caption("m_comWindPower"));
            Assert.False(Widget<Toggle>("m_comUseConcedeCheck").isOn);

            // Back, back and back: the course list, the players, the main menu.
            _run.Do("call CanvasSub Click_CCEnv_PreviousButton");
            _run.Do("call CanvasSub Click_CCSelect_PreviousButton");
            Assert.True(GameRun.Active("PlayerInput_Root") && !GameRun.Active("CCSelect_Root"));
            _run.Do("call CanvasSub Click_PlayerLogin_PreviousButton");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "MainMenu", 1f));
            Assert.Equal(GolfParameter.PLAYMODE_ENUM.PLAYMODE_NULL, GameModeMana.Instance.GetGameMode());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void PracticeCourseCountsStrokesPenaltiesAndHolesOut()
        {
            _run = new GameRun();
            GameServer.Member member = _run.ReachMainMenu();
            int balls = ItemManager.Instance.GetBallItemCount();
            _run.Do("call MainMenu Click_ExerciseCC");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "StrokeGame", 6f));
            Assert.True(_run.RunUntil(() => Game.IsCompleteLoadAssetsBundle() && Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 10f));
            UnityEngine.Random.InitState(3);

            // The practice course (terrain_exercise), hole 1, par 4: the ball waits on the white tee.
            Assert.Equal(GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE_EXERSICE, GameModeMana.Instance.GetGameMode());
            Assert.Equal(("Practice Course", "Hole1", "Par4"), (GameRun.TextOf("CCInfo_CCName"), GameRun.TextOf("CCInfo_Hole"), GameRun.TextOf("CCInfo_BasePar")));
            Vector3 tee = Parts.GetTee_Pointer().GetTeePosition(GolfParameter._TEE_BOX_TYPE.TBT_WHITE);
            Assert.True(Vector3.Distance(tee, Ball.GetBallPosi()) < 0.001f);
            Assert.Equal("1st", GameRun.TextOf("PlayerBig_ShotCount"));

            // Sliced far left out of bounds: one stroke and one penalty, the ball back on the tee.
            Ball.ShotProcess(60f, -40f, 14f, 3000f, 0f, 0f);
            Assert.True(UntilResult());
            Assert.True(GameRun.Active("BallStopUI_OB"));
            Assert.Equal(2, Player.GetCurrentPlayerShotCount());
            Assert.True(UntilReady());
            Assert.True(Vector3.Distance(tee, Ball.GetBallPosi()) < 0.001f);
            Assert.Equal(GolfParameter._TerrainPosi.TP_TEEBOX, Player.GetCurrentPlayerGround());
            Assert.Equal("3rd", GameRun.TextOf("PlayerBig_ShotCount"));

            // Test shots until the ball is holed: each counts one stroke (a concede in the end one
            // more), and the lie it stops on is the lie the next shot is shown from.
            int strokes = 2;
            while (true)
            {
                Assert.True(strokes < 9);
                _run.Do("call Canvas Click_ShotButton");
                Assert.True(UntilResult());
                int count = Player.GetCurrentPlayerShotCount();
                if (Player.IsCurrentPlayerHoleOut())
                {
                    Assert.InRange(count - strokes, 1, 2);
                    strokes = count;
                    break;
                }
                Assert.Equal(strokes + 1, count);
                strokes = count;
                Assert.True(UntilReady());
                Assert.True(GameRun.Active(Lie(Player.GetCurrentPlayerGround())));
            }
            ScoreCard.SCORE_RESULT result = Parts.GetScoreCard_Pointer().GetResultTextIndex(1, strokes - 4);
            Assert.True(GameRun.Active("ResultUI_" + ResultWidget[(int)result]));

            // The score card shows the hole, then hole 2 waits on its tee.
            Assert.True(_run.RunUntil(() => GameRun.Active("ScoreCardUI"), 10f));
            Assert.Equal(string.Format("{0:+0;-0;E}", strokes - 4), GameRun.TextOf("ScoreCardUI_Player_1_H01"));
            Assert.Equal(string.Format("{0} ({1:+0;-0;E})", strokes, strokes - 4), GameRun.TextOf("ScoreCardUI_Player_1_Score"));
            Assert.True(UntilReady());
            Assert.Equal(("Hole2", 0), (GameRun.TextOf("CCInfo_Hole"), (int)Player.GetCurrentPlayerShotCount()));
            Assert.True(GameRun.Active("Tee_White"));

            // Skipped to hole 4 (par 5, a pond left of the fairway): a drive into the pond costs a
            // penalty stroke and is dropped short of the water, on the rough.
            _run.Do("call Canvas Click_NextHoleButton");
            Assert.True(UntilReady());
            UnityEngine.Random.InitState(5);
            _run.Do("call Canvas Click_NextHoleButton");
            Assert.True(UntilReady());
            Assert.Equal(("Hole4", "Par5"), (GameRun.TextOf("CCInfo_Hole"), GameRun.TextOf("CCInfo_BasePar")));
            Ball.ShotProcess(72f, -9f, 12f, 2700f, 0f, 0f);
            Assert.True(UntilResult());
            Assert.True(GameRun.Active("BallStopUI_Water"));
            Assert.Equal(2, Player.GetCurrentPlayerShotCount());
            Assert.True(UntilReady());
            Vector3 drop = Ball.GetBallPosi();
            Assert.True(drop.x > -50f && drop.x < -30f && drop.z < 235f && drop.z > 200f);
            Assert.Equal(GolfParameter._TerrainPosi.TP_ROUGH, Player.GetCurrentPlayerGround());
            Assert.True(GameRun.Active("Ground_UI_Rough"));

            // The practice course takes no balls.
            Assert.Equal(balls, ItemManager.Instance.GetBallItemCount());
            Assert.Equal(balls, member.Balls);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void StrokePlayUsesBallsMulligansAndEndsAtTheMainMenu()
        {
            EnterSetup();
            GameServer.Member member = _run.Server.State.FindMember("kim@example.com");
            int balls = ItemManager.Instance.GetBallItemCount();
            StartOnOwnedCourse(() => _run.Do("type CCEnvRoot m_comHoleCount " + Text(102)));
            UnityEngine.Random.InitState(5);

            // Course 1 of the server, nine holes; the server was told the game started there.
            Assert.Equal(GolfParameter.PLAYMODE_ENUM.PLAYMODE_STROKE, GameModeMana.Instance.GetGameMode());
            Assert.Equal(("Lake Hills", "Hole1", "Par4"), (GameRun.TextOf("CCInfo_CCName"), GameRun.TextOf("CCInfo_Hole"), GameRun.TextOf("CCInfo_BasePar")));
            Assert.Equal(("Kim", "Even", "1st"), (GameRun.TextOf("PlayerBig_PlayerName"), GameRun.TextOf("PlayerBig_Score"), GameRun.TextOf("PlayerBig_ShotCount")));
            Assert.True(_run.RunUntil(() => member.StartedGames.Contains(1), 2f));

            // Each shot uses a ball; the server's count comes back and is shown.
            Vector3 tee = Ball.GetBallPosi();
            _run.Do("call Canvas Click_ShotButton");
            Assert.Equal(balls - 1, ItemManager.Instance.GetBallItemCount());
            Assert.True(UntilResult());
            Assert.Equal(balls - 1, member.Balls);
            Assert.Equal((balls - 1).ToString(), GameRun.TextOf("m_textBallItemCount"));
            Assert.True(UntilReady());
            Assert.Equal("3 / 3", GameRun.TextOf("MulliganCount"));

            // Three mulligans, each taking the shot back with its popup; the fourth is refused.
            for (int left = 2; left >= 0; left--)
            {
                _run.Do("call Canvas Click_Mulligan");
                Assert.Equal(string.Format(Text(587), left, 3), GameRun.TextOf("m_textMsg2"));
                Assert.Equal(Text(492), GameRun.TextOf("m_textTitle"));
                Assert.True(UntilReady());
                Assert.Equal(0, Player.GetCurrentPlayerShotCount());
                Assert.True(Vector3.Distance(tee, Ball.GetBallPosi()) < 0.001f);
                _run.Do("call Canvas Click_ShotButton");
                Assert.True(UntilResult());
                Assert.True(UntilReady());
            }
            Assert.True(_run.RunUntil(() => !GameRun.Active("PopupWindow_UseMulligan(Clone)"), 3f));
            _run.Do("call Canvas Click_Mulligan");
            Assert.False(GameRun.Active("PopupWindow_UseMulligan(Clone)"));
            Assert.Equal(1, Player.GetCurrentPlayerShotCount());
            Assert.Equal(balls - 4, ItemManager.Instance.GetBallItemCount());

            // Played out: the hole's score card, then hole 2.
            while (!Player.IsCurrentPlayerHoleOut())
            {
                Assert.True(Player.GetCurrentPlayerShotCount() < 9);
                Assert.True(UntilReady());
                _run.Do("call Canvas Click_ShotButton");
                Assert.True(UntilResult());
            }
            int strokes = Player.GetCurrentPlayerShotCount();
            Assert.True(_run.RunUntil(() => GameRun.Active("ScoreCardUI"), 10f));
            Assert.Equal(string.Format("{0:+0;-0;E}", strokes - 4), GameRun.TextOf("ScoreCardUI_Player_1_H01"));
            Assert.True(UntilReady());
            Assert.Equal(2, Hole);

            // The previous and the next hole.
            _run.Do("call Canvas Click_BeforeHoleButton");
            Assert.True(UntilReady());
            Assert.Equal((1, "Hole1"), (Hole, GameRun.TextOf("CCInfo_Hole")));
            _run.Do("call Canvas Click_NextHoleButton");
            Assert.True(UntilReady());
            Assert.Equal(2, Hole);

            // Skipping to the end: after hole 9 the score card stays, then the game ends at the main menu.
            while (Hole < 9)
            {
                _run.Do("call Canvas Click_NextHoleButton");
                Assert.True(UntilReady());
            }
            _run.Do("call Canvas Click_NextHoleButton");
            Assert.True(_run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_FINISH_STROKEGAME, 10f));
            Assert.True(GameRun.Active("ScoreCardUI"));
            Assert.StartsWith(strokes + " (", GameRun.TextOf("ScoreCardUI_Player_1_Score"));
            Assert.True(_run.RunUntil(() => GameRun.Active("m_comPlayGameFinish"), 26f));
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "MainMenu", 2f));
            Assert.Equal(GolfParameter.PLAYGAME_STATE.PGS_STANBY, GameModeMana.Instance.GetPlayGameState());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void StrokePlayOutOfBallsShowsItsBoxAndLeaves()
        {
            // A member left with two balls.
            EnterSetup(m => { m.JoinGiftPending = false; m.Balls = 2; m.LastAttendance = _run.Server.State.Today; });
            Assert.Equal(2, ItemManager.Instance.GetBallItemCount());
            StartOnOwnedCourse();
            UnityEngine.Random.InitState(9);

            _run.Do("call Canvas Click_ShotButton");
            Assert.True(UntilResult());
            Assert.True(UntilReady());
            _run.Do("call Canvas Click_ShotButton");
            Assert.True(_run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_EMPTY_BALLITEM, 30f));
            Assert.Equal(0, ItemManager.Instance.GetBallItemCount());
            Assert.Equal(Text(223), GameRun.TextOf("m_comCaption"));
            Assert.Equal(string.Format("{0}\r\n{1}\r\n{2}", Text(281), Text(282), Text(167)), GameRun.Find("m_comMessage").GetComponent<Text>().text);
            _run.Do("call MessagePopupWindowRoot(Clone) OnClick_OK_Ok");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "MainMenu", 2f));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void HoleInOneWinsATrophyWithItsPopup()
        {
            EnterSetup();
            GameServer.Member member = _run.Server.State.FindMember("kim@example.com");
            StartOnOwnedCourse(() => _run.Do("type CCEnvRoot m_comWindPower 0 m/s"));
            _run.Do("call Canvas Click_NextHoleButton");
            Assert.True(UntilReady());
            UnityEngine.Random.InitState(11);
            _run.Do("call Canvas Click_NextHoleButton");
            Assert.True(UntilReady());
            Assert.Equal(("Hole3", "Par3"), (GameRun.TextOf("CCInfo_Hole"), GameRun.TextOf("CCInfo_BasePar")));
            int balls = ItemManager.Instance.GetBallItemCount();

            // A tee shot that rolls into the cup: a hole-in-one.
            Ball.ShotProcess(52.1f, -0.02f, 20f, 6000f, 0f, 0f);
            Assert.True(UntilResult());
            Assert.True(Player.IsCurrentPlayerHoleOut());
            Assert.Equal(1, Player.GetCurrentPlayerShotCount());
            Assert.True(GameRun.Active("ResultUI_Holeinone"));

            // At the hole-out the trophies are checked, awarded by the server and shown, one page
            // each: the hole-in-one, and three birdies in a row, because holes 1 and 2, skipped,
            // have no score and their score fields read as hole-in-ones.
            Assert.True(_run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_SHOW_TROPHY_AWARD, 10f));
            Assert.True(GameRun.Active("CanvasTropy") && GameRun.Active("Trophy_PopupWindow(Clone)"));
            Assert.Equal("Trophy Award", GameRun.TextOf("textTrophyTitle"));
            Assert.Equal(("Hole in One", "x1 [1]", "1 / 2"), (GameRun.TextOf("textTrophyName"), GameRun.TextOf("textTrophyTotalCount"), GameRun.TextOf("textTrophyCount")));
            Assert.True(GameRun.Active("Trophy_Normal_2"));
            _run.Do("call Trophy_PopupWindow(Clone) TrophyRightButton");
            Assert.Equal(("3 Birdies in a Row", "2 / 2"), (GameRun.TextOf("textTrophyName"), GameRun.TextOf("textTrophyCount")));
            Assert.True(GameRun.Active("Trophy_Normal_6") && !GameRun.Active("Trophy_Normal_2"));
            _run.Do("call Trophy_PopupWindow(Clone) TrophyLeftButton");
            Assert.Equal("Hole in One", GameRun.TextOf("textTrophyName"));

            // The server's answers: each trophy counted once and ten balls each (the shot took one).
            Assert.True(_run.RunUntil(() => ItemManager.Instance.GetHaveTrophyCount(GameModeMana.TROPHY_TYPE.TT_NORMAL_6) == 1, 2f));
            Assert.Equal(1, ItemManager.Instance.GetHaveTrophyCount(GameModeMana.TROPHY_TYPE.TT_NORMAL_2));
            Assert.Equal(new[] { (short)GameModeMana.TROPHY_TYPE.TT_NORMAL_2, (short)GameModeMana.TROPHY_TYPE.TT_NORMAL_6 }, member.Trophies.Keys.OrderBy(k => k));
            Assert.Equal(balls - 1 + 20, ItemManager.Instance.GetBallItemCount());
            Assert.Equal(balls - 1 + 20, member.Balls);

            // OK closes it and play goes on to hole 4.
            _run.Do("call Trophy_PopupWindow(Clone) OnClick_OK");
            Assert.True(_run.RunUntil(() => !GameRun.Active("Trophy_PopupWindow(Clone)") && GameRun.Active("Canvas"), 1f));
            Assert.True(UntilReady());
            Assert.Equal(4, Hole);
            Assert.Empty(Engine.Exceptions);
        }

        // ---------------------------------------------------------------- rules

        static ScoreCard Card(params byte[] pars)
        {
            ScoreCard card = new GameObject("ScoreCard").AddComponent<ScoreCard>();
            card.m_BasePar = pars;
            card.Init();
            return card;
        }

        [Fact]
        public void ResultTextFollowsStrokesOverParForEachPar()
        {
            ScoreCard card = Card(3, 4, 5, 6);
            var expected = new (byte hole, int strokes, ScoreCard.SCORE_RESULT result)[]
            {
                (1, 1, ScoreCard.SCORE_RESULT.SR_HOLEINONE), (1, 2, ScoreCard.SCORE_RESULT.SR_BIRDIE), (1, 3, ScoreCard.SCORE_RESULT.SR_PAR),
                (1, 5, ScoreCard.SCORE_RESULT.SR_DOUBLE_BOGEY), (1, 6, ScoreCard.SCORE_RESULT.SR_DOUBLE_PAR),
                (2, 1, ScoreCard.SCORE_RESULT.SR_HOLEINONE), (2, 2, ScoreCard.SCORE_RESULT.SR_EAGLE), (2, 5, ScoreCard.SCORE_RESULT.SR_BOGEY),
                (2, 7, ScoreCard.SCORE_RESULT.SR_TRIPLE_BOGEY), (2, 8, ScoreCard.SCORE_RESULT.SR_DOUBLE_PAR),
                (3, 1, ScoreCard.SCORE_RESULT.SR_HOLEINONE), (3, 2, ScoreCard.SCORE_RESULT.SR_ALBATROSS), (3, 4, ScoreCard.SCORE_RESULT.SR_BIRDIE),
                (3, 9, ScoreCard.SCORE_RESULT.SR_QUADRUPLEBOGEY), (3, 10, ScoreCard.SCORE_RESULT.SR_DOUBLE_PAR),
                (4, 1, ScoreCard.SCORE_RESULT.SR_HOLEINONE), (4, 2, ScoreCard.SCORE_RESULT.SR_ALBATROSS), (4, 3, ScoreCard.SCORE_RESULT.SR_ALBATROSS),
                (4, 11, ScoreCard.SCORE_RESULT.SR_QUINTRUPLEBOGEY), (4, 12, ScoreCard.SCORE_RESULT.SR_DOUBLE_PAR),
            };
            foreach (var e in expected)
                Assert.Equal(e.result, card.GetResultTextIndex(e.hole, e.strokes - card.GetBasePar(e.hole)));

            // A score past double par, and a hole the course does not have, read as double par.
            Assert.Equal(ScoreCard.SCORE_RESULT.SR_DOUBLE_PAR, card.GetResultTextIndex(2, 6));
            Assert.Equal(ScoreCard.SCORE_RESULT.SR_DOUBLE_PAR, card.GetResultTextIndex(5, 0));
            Assert.Equal(("Hole in one", "Double Bogey"), (card.GetScoreString(ScoreCard.SCORE_RESULT.SR_HOLEINONE), card.GetScoreString(ScoreCard.SCORE_RESULT.SR_DOUBLE_BOGEY)));
        }

        [Fact]
        public void ScoreCardTotalsAddEachHoledOutHole()
        {
            // The placeholder courses' pars.
            ScoreCard card = Card(4, 4, 3, 5, 4, 4, 3, 5, 4, 4, 3, 4, 5, 4, 4, 3, 5, 4);

            // A bogey, a birdie after a mulligan and a hole-in-one: 9 strokes, 2 under.
            User.PLAYER_PLAY_INFO play = new User.PLAYER_PLAY_INFO();
            var holes = new (byte hole, ushort strokes, bool mulligan)[] { (1, 5, false), (2, 3, true), (3, 1, false) };
            foreach (var h in holes)
            {
                play.nShotCount = h.strokes;
                play.bMulligan = h.mulligan;
                play.EndHole(h.hole, card.GetBasePar(h.hole), card);
            }
            ScoreCard.GAME_SCORE_FIELD[] score = play.oGameScoreCard.vScore.ToArray();
            Assert.Equal(new short[] { 1, -1, -2 }, score.Take(3).Select(f => f.nResult));
            Assert.Equal(new[] { ScoreCard.SCORE_RESULT.SR_BOGEY, ScoreCard.SCORE_RESULT.SR_BIRDIE, ScoreCard.SCORE_RESULT.SR_HOLEINONE }, score.Take(3).Select(f => f.nResultText));
            Assert.Equal(new[] { false, true, false }, score.Take(3).Select(f => f.bMulligan));
            Assert.Equal((9, -2), (score[20].nShotCount, score[20].nResult));
            Assert.Equal(-2, play.nHoleOutResult);
        }

        /// <summary>The widget that shows a lie (GolfParameter._TerrainPosi) on the ready screen.</summary>
        static string Lie(GolfParameter._TerrainPosi ground)
        {
            switch (ground)
            {
                case GolfParameter._TerrainPosi.TP_TEEBOX: return "Tee_White";
                case GolfParameter._TerrainPosi.TP_BUNKER: return GameRun.Active("Ground_UI_GreenBunker") ? "Ground_UI_GreenBunker" : "Ground_UI_FairwayBunker";
                default: return "Ground_UI_" + ground.ToString().Substring(3, 1) + ground.ToString().Substring(4).ToLowerInvariant();
            }
        }

        /// <summary>ResultUI's children in ScoreCard.SCORE_RESULT order.</summary>
        static readonly string[] ResultWidget = { "Holeinone", "Albatross", "Eagle", "Birdie", "Par", "Bogey", "DoubleBogey", "TripleBogey", "QuadrupleBogey", "QuintupleBogey", "DoublePar" };

        /// <summary>The names of the course list's shown rows.</summary>
        static string[] Rows(Transform list)
        {
            return list.Cast<Transform>().Where(t => t.gameObject.activeSelf)
                .Select(t => t.Find("m_comCCNameText").GetComponent<Text>().text).ToArray();
        }
    }
}
