/*
 * These tests drive the game from login to the main menu through GameRun.ReachMainMenu. Some first
 * edit the server member through its before callback. They then send "call <object> <method>"
 * commands with _run.Do and read the screen through TextOf, Active, Find and Widget. Each test
 * builds its own GameRun in _run, which Dispose tears down, so no state carries between tests.
 * Each test ends by asserting that Engine.Exceptions is empty, so a script error fails the test
 * even when the screen looks right.
 */
using System;
using GameServer;
using ObnoTro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    /// <summary>
    /// The main menu (JOBS 2.C), and the trophy cabinet and the tutorials it opens (2.K), each from
    /// the start: a server member logs in and downloads the packs to the main menu.
    /// </summary>
    public class MenuTests : IDisposable
    {
        /// <summary>
        /// Name of the message popup's clone; tests find it by this name to check that it is open,
        /// to check its parent, and to click its buttons.
        /// </summary>
        const string Box = "MessagePopupWindowRoot(Clone)";

        GameRun _run;

        public void Dispose()
        {
            // Shuts down the MobileClient singleton before disposing the run; _run is null-checked
            // because a GameRun constructor that throws leaves it unset.
            MobileClient.Instance.Shutdown(string.Empty);
            _run?.Dispose();
        }

        [Fact]
        public void MainMenuShowsTheMemberAndTodaysStateAndOpensItsPanels()
        {
            _run = new GameRun();
            // The callback edits the member before the menu is reached, so the menu reads these
            // values when it builds its panels.
            Member member = _run.ReachMainMenu(before: m =>
            {
                // Today the member practised 12 driver shots, finished the iron practice and the dart mission.
                m.Day = _run.Server.State.Today;
                // Slot 0 is joined with 12 shots, which the panel shows as "(12/50)" in its first
                // row with the Driver button still enabled.
                m.ExamJoined[0] = true;
                m.ExamCount[0] = 12;
                // Slot 1 is done, so its row shows Text(298) in place of a count and the Iron
                // button is disabled, though its count is the full 50.
                m.ExamJoined[1] = true;
                m.ExamDone[1] = true;
                m.ExamCount[1] = 50;
                // Mission slot 2 is done, which disables the Dart button and dims its mark to
                // alpha 0.2.
                m.MissionJoined[2] = true;
                m.MissionDone[2] = true;
            });

            // The "#,###" format groups thousands (12345 gives "12,345"); the same format on both
            // sides keeps the check valid for any ball count.
            Assert.Equal(member.Balls.ToString("#,###"), GameRun.TextOf("ItemInfo_Ball_Text"));
            Assert.Equal("1", GameRun.TextOf("m_textAttendanceDayCount"));

            _run.Do("call MainMenu Click_TodayPractice");
            Assert.True(GameRun.Active("m_comTodayPracticeRoot"));
            Assert.Equal(Text(27) + " <color=#ff5555ff>(12/50)</color>", GameRun.TextOf("TodayPractice_1"));
            Assert.Equal(Text(29) + " <color=#ff5555ff>(" + Text(298) + ")</color>", GameRun.TextOf("TodayPractice_2"));
            // Slot 2 was never touched, so its row falls back to "(0/50)".
            Assert.Equal(Text(31) + " <color=#ff5555ff>(0/50)</color>", GameRun.TextOf("TodayPractice_3"));
            Assert.True(Widget<Button>("TodayPractice_Driver_100_BTN").interactable);
            Assert.False(Widget<Button>("TodayPractice_Iron_200_BTN").interactable);
            _run.Do("call MainMenu Click_TodayPractice_Back");
            Assert.False(GameRun.Active("m_comTodayPracticeRoot"));

            _run.Do("call MainMenu Click_TodayMission");
            Assert.True(GameRun.Active("m_comTodayMissionRoot"));
            Assert.Equal(Text(36), GameRun.TextOf("TodayMission_1"));
            Assert.True(Widget<Button>("TodayMission_Target_100_BTN").interactable);
            Assert.True(Widget<Button>("TodayMission_BullsEye_50_BTN").interactable);
            Assert.False(Widget<Button>("TodayMission_Dart_50_BTN").interactable);
            // The alpha is compared to 3 decimal places, because float colour values may not be
            // exact.
            Assert.Equal(0.2f, Widget<Image>("TodayMission_Dart_50_Mark").color.a, 3);
            _run.Do("call MainMenu Click_TodayMission_Back");

            _run.Do("call MainMenu Click_ChallengeMode");
            Assert.True(GameRun.Active("m_comTodayChallengeRoot"));

            _run.Do("call Attendance ShowAttendance");
            // The attendance popup is placed under Canvas, while the buy refusal box below is
            // placed under MainMenu.
            Assert.Equal("Canvas", GameRun.Find("Attendance_Popup_Root(Clone)").transform.parent.name);
            // Frames run briefly so that a late scene change or exception would show up in the
            // next two asserts.
            _run.Run(0.1f);
            Assert.Equal("MainMenu", Engine.CurrentScene);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void BuyItemRefusesWithItsMessageWhileBuyingIsNotPossible()
        {
            // The store fails to start for the login's purchase set-up.
            _run = new GameRun();
            // The store's next start-up fails during login's purchase set-up, which leaves buying
            // impossible for the whole test.
            _run.ReachMainMenu(before: m => Billing.FailNextInitialization(InitializationFailureReason.PurchasingUnavailable));
            Assert.False(ItemManager.Instance.IsPossibleBuyItem());

            _run.Do("call MainMenu Click_BuyItem 0");
            Assert.True(GameRun.Active(Box));
            Assert.Equal("MainMenu", GameRun.Find(Box).transform.parent.name);
            Assert.Equal(Text(279), GameRun.TextOf("m_comCaption"));
            // The message is three texts joined by CRLF breaks, a blank line, a fourth text and
            // the start-up result code after a space.
            Assert.Equal(Text(276) + "\r\n" + Text(277) + "\r\n\r\n" + Text(278) + " " + ItemManager.Instance.GetInitPurchaseResultCode(),
                GameRun.TextOf("m_comMessage"));
            // A nonzero code shows that the message carries the failure recorded at start-up.
            Assert.NotEqual(0, ItemManager.Instance.GetInitPurchaseResultCode());

            _run.Do("call " + Box + " OnClick_OK_Ok");
            _run.Run(0.1f);
            Assert.False(GameRun.Active(Box));
            Assert.Equal("MainMenu", Engine.CurrentScene);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void SwingAnalysisReportsThatTheOtherAppIsNotThere()
        {
            _run = new GameRun();
            _run.ReachMainMenu();

            _run.Do("call MainMenu Click_QuaveVexSwingAnalysis");

            // Phone.Log records both the missing app and the missing store app before the
            // stop-icon box opens.
            Assert.Contains("app: biz.quavevex.swinganalysis is not installed; no store app to open", Phone.Log);
            Assert.True(GameRun.Active(Box));
            Assert.True(GameRun.Active("m_comIcon_Stop"));
            Assert.Equal("Cannot Run Swing Analysis", GameRun.TextOf("m_comCaption"));
            Assert.Equal("The swing analysis app could not be started, and the store could not be opened to install it.", GameRun.TextOf("m_comMessage"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TrophyCabinetListsEachTrophyWithTheMembersCountAndReturnsToTheMenu()
        {
            _run = new GameRun();
            // The trophy count is indexed by the enum value cast to short; 2 for the first normal
            // trophy gives "x2" on row one, and every other row stays "x0".
            _run.ReachMainMenu(before: m => m.Trophies[(short)GameModeMana.TROPHY_TYPE.TT_NORMAL_1] = 2);

            _run.Do("call MainMenu Click_HaveTrophy");
            // The list fills only after the screen loads, so the test polls for children for up to
            // 10 s rather than reading it right after the click.
            Assert.True(_run.RunUntil(() => GameRun.Active("comListRoot") && GameRun.Find("comListRoot").transform.childCount > 0, 10f));

            // One element per trophy the server knows (the ten normal ones), each holding its image
            // from the trophy bundle; the first one's description is shown.
            Transform list = GameRun.Find("comListRoot").transform;
            Assert.Equal(10, list.childCount);
            TrophySelectButton first = list.GetChild(0).GetComponent<TrophySelectButton>();
            Assert.Equal("x2", first.m_textTrophyCount.text);
            Assert.Equal("x0", list.GetChild(1).GetComponent<TrophySelectButton>().m_textTrophyCount.text);
            Assert.Equal("Trophy_Normal_1", first.m_comTrophyImageRoot.transform.GetChild(0).name);
            Assert.Equal("x2", GameRun.TextOf("m_textDesc_Count"));
            Assert.Equal("Owned", GameRun.TextOf("m_textDesc_CountStatic"));
            Assert.False(GameRun.Active("m_comInitTrophyRoot"));

            // Another trophy's button shows its name, reward and description.
            list.GetChild(1).GetComponent<TrophySelectButton>().OnClickButton();
            // A tuple compares the name, count and reward of the clicked trophy in one assert.
            Assert.Equal(("Hole in One", "x0", "10 balls"), (GameRun.TextOf("m_textDesc_Name"), GameRun.TextOf("m_textDesc_Count"), GameRun.TextOf("m_textDesc_Award")));
            Assert.Equal("Trophy won for a hole in one.\r\nEvery 5th time you win this trophy, you also get 50 bonus balls.", GameRun.TextOf("m_textDesc_Desc"));

            _run.Do("call HaveTrophy OnClick_Exit");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "MainMenu", 2f));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TutorialsShowTheChosenPageAndItsStepsThenReturnToTheMenu()
        {
            _run = new GameRun();
            _run.ReachMainMenu();

            _run.Do("call MainMenu Click_Tutorial");
            // The tutorial list comes up after a load, so the test polls for it for up to 10 s.
            Assert.True(_run.RunUntil(() => GameRun.Active("Tutorial_MainMenu"), 10f));
            Assert.False(GameRun.Active("comHelper"));
            Assert.Equal("Tutorial", GameRun.TextOf("textTitle"));

            // The QuaveVex tutorial: the list closes, the viewer shows that page only, with its steps
            // and the "don't show again" helper.
            _run.Do("call Tutorial_MainMenu ShowTutorial_08_QuaveVex");
            Assert.False(GameRun.Active("Tutorial_MainMenu"));
            Assert.True(GameRun.Active("com_08_QuaveVex"));
            Assert.False(GameRun.Active("com_07_DrivingRange"));
            Assert.True(GameRun.Active("comHelperMain"));
            Assert.Equal("Don't show again", GameRun.TextOf("textNoShowCheck"));
            Assert.Equal("Add players: enter a nickname and tap Add. Up to 4 players can play.", GameRun.Find("com_08_QuaveVex").GetComponent<Tutorial_08>().textStep_02_Text00.text);
            _run.Run(0.1f);
            // The page counter is read only after a short run, and it then starts at 1 of 19.
            Assert.Equal("1 / 19", GameRun.TextOf("textPageCount"));

            // "Don't show again", then a swipe to the next step.
            _run.Do("call comHelper CheckShowHelper");
            Assert.False(GameRun.Active("comHelperMain"));
            // A default of 1 means that a missing key would fail here; 0 proves the choice was
            // stored.
            Assert.Equal(0, SecurityPlayerPrefs.GetInt("ShowTutorialHelper", 1));
            // Nudging the scroll to 0.03 and then ending a touch counts as a swipe, and the viewer
            // moves on to step 2.
            GameRun.Find("com_08_QuaveVex").GetComponent<ScrollRect>().horizontalNormalizedPosition = 0.03f;
            Platform.Touches.Add(new Touch { phase = TouchPhase.Ended });
            Assert.True(_run.RunUntil(() => GameRun.TextOf("textPageCount") == "2 / 19", 5f));

            // The go-to-list button hides 2 s after the last touch; it closes the viewer.
            Assert.True(_run.RunUntil(() => !GameRun.Active("comGotoMainBtn"), 3f));
            _run.Do("call comHelper GotoMainButton");
            Assert.True(GameRun.Active("Tutorial_MainMenu"));
            // Going back to the list hides the whole helper along with the viewer.
            Assert.False(GameRun.Active("comHelper"));

            _run.Do("call Tutorial_MainMenu Click_MainMenu");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "MainMenu", 2f));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
