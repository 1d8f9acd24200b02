using System;
using System.Collections.Generic;
using System.IO;
using GameHost;
using ObnoTro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 13: after login (which downloads the string table), PatchProcessing asks to use mobile data; yes downloads every pack from the
    /// server's patch folder and loads MainMenu, no quits, and a missing pack quits with the error.
    /// </summary>
    public class PatchTests : IDisposable
    {
        GameRun _run;
        string _tempDir;

        public void Dispose()
        {
            MobileClient.Instance.Shutdown(string.Empty);
            _run?.Dispose();
            if (_tempDir != null && Directory.Exists(_tempDir)) Directory.Delete(_tempDir, true);
        }

        /// <summary>The "use mobile data?" box PatchProcessing opens under CanvasSub.</summary>
        MessageBox WaitForQuestion()
        {
            MessageBox box = null;
            Assert.True(_run.RunUntil(() => (box = UnityEngine.Object.FindObjectOfType<MessageBox>()) != null, 5f));
            Assert.Equal("CanvasSub", box.transform.parent.name);
            Assert.True(GameRun.Active("MessagePopupWindow_MB_YES_BTN_Text"));
            return box;
        }

        [Fact]
        public void YesDownloadsEveryPackThenMainMenuShowsItsScreen()
        {
            _run = new GameRun();
            GameServer.Member member = _run.LogIn();

            // The UI bundle is on screen, the loading UI is gone, nothing is downloaded before the answer.
            MessageBox box = WaitForQuestion();
            Assert.False(GameRun.Active("DataLoadingUI"));
            Assert.Equal("PatchProcessing", GameObject.Find("CanvasSub").transform.parent.name);
            Assert.Equal("1 / 14", GameRun.TextOf("TextPatchCount"));

            box.OnClick_YESNO_Yes();

            // The screen on each frame, and at the moment PatchProcessing asks for MainMenu (the last
            // pack completes and the scene is requested in the same Update).
            HashSet<string> counts = new HashSet<string>();
            HashSet<string> states = new HashSet<string>();
            List<float> totals = new List<float>();
            Func<string, bool> has = Engine.HasScene;
            Engine.HasScene = n =>
            {
                if (n == "MainMenu") counts.Add(GameRun.TextOf("TextPatchCount"));
                return has(n);
            };
            Assert.True(_run.RunUntil(() =>
            {
                if (Engine.CurrentScene != "PatchProcessing") return true;
                counts.Add(GameRun.TextOf("TextPatchCount"));
                states.Add(GameRun.TextOf("PatchState_Text"));
                totals.Add(GameObject.Find("TotalLoadingBar").GetComponent<Image>().fillAmount);
                return false;
            }, 20f));

            for (int i = 1; i <= 14; i++) Assert.Contains(i + " / 14", counts);
            Assert.Contains("Downloading data", states);                // StringTable 157, while a pack downloads
            Assert.Contains("Course creation completed", states);       // 161, BRC_OK
            Assert.Equal(0f, totals[0]);
            Assert.True(totals[totals.Count - 1] >= 13f / 14f - 1e-4f);
            for (int i = 1; i < totals.Count; i++) Assert.True(totals[i] >= totals[i - 1] - 1e-5f);

            // MainMenu: the screen that selectui_main holds, with the texts its classes set.
            _run.Run(0.1f);
            Assert.Equal("MainMenu", Engine.CurrentScene);
            Assert.NotNull(GameObject.Find("CanvasSub"));
            Assert.Null(GameObject.Find("PatchProcessing"));
            Assert.Equal("Kim", GameRun.TextOf("UserInfo_Text"));
            Assert.Equal(member.Balls.ToString("#,###"), GameRun.TextOf("ItemInfo_Ball_Text"));
            Assert.Equal("Store", GameRun.TextOf("textItemStoreTitle"));
            Assert.Equal("Driving Range", GameRun.TextOf("textParaticeTitle"));
            Assert.Equal("Check attendance ", GameRun.TextOf("m_textAttendanceTitle"));
            Assert.Equal(member.AttendanceStreak.ToString(), GameRun.TextOf("m_textAttendanceDayCount"));
            Assert.Equal("Today's Exercises", GameRun.TextOf("TodayPractice"));
            Assert.Equal("Challenge Mode", GameRun.TextOf("ChallengeMode"));
            // The panels MainMenu opens on a click, the sensor settings and the precautions shown
            // before a game start hidden.
            Assert.False(GameRun.Active("m_comTodayPracticeRoot"));
            Assert.False(GameRun.Active("m_comTodayMissionRoot"));
            Assert.False(GameRun.Active("SetTittleSensorParameter"));
            Assert.False(GameRun.Active("m_comLoading"));
            Assert.False(Platform.QuitWasRequested);
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>
        /// Each later screen's loader takes its bundle from the patch folder and puts the screen under
        /// itself. The scene is started directly, with the patch path the server pushes at login.
        /// </summary>
        [Theory]
        [InlineData("MemberInfo", "LoadMemberInfoSelectUI", SystemLanguage.English)]
        [InlineData("BuyItem", "LoadBuyItemSelectUI", SystemLanguage.English)]
        [InlineData("HaveTrophy", "LoadTrophyUI", SystemLanguage.English)]
        [InlineData("SettingPlayerCCInfo", "LoadPlayerCCSelectUI", SystemLanguage.English)]
        [InlineData("TutorialMain", "LoadTutorialUI", SystemLanguage.English)]
        [InlineData("TutorialMain", "LoadTutorialUI", SystemLanguage.Korean)]
        [InlineData("TutorialMain", "LoadTutorialUI", SystemLanguage.ChineseSimplified)]
        [InlineData("TutorialMain", "LoadTutorialUI", SystemLanguage.Japanese)]
        [InlineData("TutorialMain", "LoadTutorialUI", SystemLanguage.French)]
        public void EachScreenLoaderPutsItsBundleUnderItself(string scene, string loader, SystemLanguage language)
        {
            _run = new GameRun();
            Platform.SystemLanguage = language;
            GameModeMana.Instance.Init();
            CCData.Instance.Init();
            GameModeMana.Instance.AnswerCoursePatchPathInfo(_run.Server.PatchUrl, string.Empty, _run.Server.PatchUrl, string.Empty);
            _run.Start(scene);

            Assert.True(GameRun.Active("DataLoadingUI"));
            Assert.True(_run.RunUntil(() => !GameRun.Active("DataLoadingUI"), 5f));
            Assert.Equal(loader, GameObject.Find("CanvasSub").transform.parent.name);
            if (scene == "HaveTrophy")
            {
                // The screen's LoadTrophyBundleToGameObject loads the normal trophies into TrophyBundleRoot.
                LoadTrophyBundleToGameObject trophies = UnityEngine.Object.FindObjectOfType<LoadTrophyBundleToGameObject>();
                Assert.True(_run.RunUntil(() => trophies.IsCompleteLoad(), 5f));
                GameObject normal = GameModeMana.Instance.GetTrophyNormalGameObject();
                Assert.Equal("TrophyBundleRoot", normal.transform.parent.name);
                Assert.Equal(10, normal.GetComponent<Trophy_Normal_Game>().comTrophyList.Length);
            }
            Assert.False(Platform.QuitWasRequested);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheQuestionShowsTheDownloadedTableAndNoQuits()
        {
            _run = new GameRun();
            _run.LogIn();

            // The question's texts (852-855) are beyond the built-in table: the login downloaded
            // the English table from the patch folder.
            MessageBox box = WaitForQuestion();
            Assert.Equal("Use Data Network", GameRun.TextOf("m_comCaption"));
            Assert.Equal("Additional data must be downloaded.\r\nDo you want to use the network?\r\n- Check the loading status, and use a Wi-Fi network if possible.",
                GameRun.TextOf("m_comMessage"));

            box.OnClick_YESNO_No();
            _run.Run(0.1f);

            Assert.True(Platform.QuitWasRequested);
            Assert.Equal("PatchProcessing", Engine.CurrentScene);
            Assert.Equal("1 / 14", GameRun.TextOf("TextPatchCount"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AMissingPackShowsTheDownloadErrorAndQuits()
        {
            // A patch folder without pack 10 (Trophy_Normal_Game), as the server hands it out.
            string assets = Path.Combine(Runner.FindRoot(), "assets");
            _tempDir = Path.Combine(Path.GetTempPath(), "patch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_tempDir);
            File.Copy(Path.Combine(assets, "selectui_PatchProcessing.unity3d"), Path.Combine(_tempDir, "selectui_PatchProcessing.unity3d"));
            foreach (string file in Directory.GetFiles(Path.Combine(assets, "Windows"), "*", SearchOption.AllDirectories))
            {
                if (Path.GetFileName(file) == "Trophy_Normal_Game.unity3d") continue;
                string target = Path.Combine(_tempDir, Path.GetRelativePath(assets, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }

            _run = new GameRun(assetsDir: _tempDir);
            _run.LogIn();

            WaitForQuestion().OnClick_YESNO_Yes();
            Assert.True(_run.RunUntil(() => Platform.QuitWasRequested, 20f));

            // Packs 1 to 10 were reached; the 11th (index 10) failed and the app quit on it.
            Assert.Equal("PatchProcessing", Engine.CurrentScene);
            Assert.Equal("11 / 14", GameRun.TextOf("TextPatchCount"));
            Assert.Equal("Downloading data failed", GameRun.TextOf("PatchState_Text"));   // StringTable 163
            Assert.Empty(Engine.Exceptions);
        }
    }
}
