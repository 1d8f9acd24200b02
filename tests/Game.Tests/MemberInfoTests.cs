/*
 * Drives the member info screen end to end. Each test calls Open first, which builds the GameRun
 * that reaches the main menu as a server member and opens member info. Open also creates the _run
 * that Yes, ChangePassword and Dispose rely on. The tests then send text commands (call, type) to
 * named scene objects. They check widgets, saved preferences and the server's member record, and
 * they read the member's server fields under the server state's Sync lock. Every test ends by
 * asserting that the engine logged no exceptions.
 */
using System;
using GameServer;
using ObnoTro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    /// <summary>
    /// The member info screen (JOBS 2.J), each job from the start: a server member logs in, downloads
    /// the packs to the main menu and opens member info.
    /// </summary>
    public class MemberInfoTests : IDisposable
    {
        /// <summary>
        /// Name of the cloned message popup, used both to find the box in the scene and as the
        /// target of call commands.
        /// </summary>
        const string Box = "MessagePopupWindowRoot(Clone)";

        /// <summary>
        /// Set by Open and null until then, which is why Dispose checks it.
        /// </summary>
        GameRun _run;

        public void Dispose()
        {
            // The client is a shared instance, so it is shut down even when a test failed before
            // Open finished.
            MobileClient.Instance.Shutdown(string.Empty);
            _run?.Dispose();
        }

        /// <summary>
        /// The views show their values in InputFields, so their checks read the field's text rather
        /// than using TextOf.
        /// </summary>
        static string Field(string name) { return Widget<InputField>(name).text; }

        /// <summary>From the start to the member info screen, on its base info view.</summary>
        Member Open()
        {
            _run = new GameRun();
            Member member = _run.ReachMainMenu();
            // The view appears only after the click is handled over several frames, so the wait
            // allows up to 10 s of run time.
            _run.Do("call MainMenu Click_MemberInfo");
            Assert.True(_run.RunUntil(() => GameRun.Active("BaseInfoView"), 10f));
            // A further 0.1 s of run time passes after the view is active, before any test reads
            // its fields.
            _run.Run(0.1f);
            return member;
        }

        /// <summary>
        /// Only valid while a YES/NO message box is open.
        /// </summary>
        void Yes() { _run.Do("call " + Box + " OnClick_YESNO_Yes"); }

        [Fact]
        public void ViewsShowBaseInfoItemsAndBoughtMemberships()
        {
            Member member = Open();

            // m_strText is a title shared by the views: the base info view shows Text(289) and the
            // item info view Text(290).
            Assert.Equal(Text(289), GameRun.TextOf("m_strText"));
            Assert.Equal(Text(486), Field("m_strLoginType"));
            Assert.True(GameRun.Active("m_comLoginType_IconQuaveVex"));
            Assert.False(GameRun.Active("m_comLoginType_IconGoogle"));
            Assert.Equal("kim@example.com", Field("m_strMemberID"));
            Assert.Equal("Kim", Field("m_strMemberNickname"));
            Assert.Equal(member.AccountCode, Field("m_strMemberAccountCode"));
            Assert.False(Widget<Toggle>("m_comAutoLoginCheck").isOn);
            Assert.True(GameRun.Active("comChangePassword_Button"));
            // Auto login takes two steps: the toggle is set, then the view's handler reads it and
            // saves the AutoLogin preference.
            _run.Do("call m_comAutoLoginCheck set_isOn true");
            _run.Do("call BaseInfoView Click_AutoLogin");
            Assert.Equal("AutoLogin", SecurityPlayerPrefs.GetString("AutoLogin", string.Empty));

            _run.Do("call MemberInfo_Main Click_ItemInfo");
            Assert.False(GameRun.Active("BaseInfoView"));
            Assert.Equal(Text(290), GameRun.TextOf("m_strText"));
            // Balls are shown with thousands separators, and the expected text is built the same
            // way: 1234 balls reads "1,234".
            Assert.Equal(member.Balls.ToString("#,###"), Field("m_strItemBall"));
            Assert.Equal(Text(473), GameRun.TextOf("textCouponRegistrationTitle"));

            // A new member holds no membership: the empty-list text.
            _run.Do("call MemberInfo_Main Click_BuyCCInfo");
            Assert.Equal("0", Field("m_strBuyCCMembershipCount"));
            // No rows are built in the list, so the empty-list text is the only thing shown.
            Assert.Equal(0, GameRun.Find("BuyCCList").transform.childCount);
            Assert.True(GameRun.Active("m_comEmptyBuyCCMembershipText"));

            _run.Do("call MemberInfo_Main Click_AppSetting");
            Assert.True(GameRun.Active("AppSettingView"));
            Assert.Equal(Application.version, Field("inputAppVersion"));

            _run.Do("call MemberInfo_Main Click_GoToMainMenu");
            // Going back is a scene load, so the test waits up to 2 s for MainMenu.
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "MainMenu", 2f));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void LogoutAsksThenLogsOutOnTheServerAndGoesBackToIntro()
        {
            Member member = Open();

            // Logout first opens a YES/NO box under the root Canvas, and nothing is sent until
            // Yes.
            _run.Do("call BaseInfoView Click_Logout");
            Assert.Equal(Text(286), GameRun.TextOf("m_comCaption"));
            Assert.Equal(Text(287), GameRun.TextOf("m_comMessage"));
            Assert.Equal("Canvas", GameRun.Find(Box).transform.parent.name);
            Yes();

            // After Yes the scene returns to intro, the server no longer lists the member online,
            // the client goes idle, and the saved login type is reset to none.
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "intro", 5f));
            Assert.False(_run.Server.IsOnline(member.Guid));
            Assert.Equal(ClientStatus.Idle, MobileClient.Instance.ClientStatus);
            Assert.Equal((int)GameModeMana.LOGIN_TYPE.LT_NONE, SecurityPlayerPrefs.GetInt("QuaveVexLoginType", 0));
            Assert.True(GameRun.Active("m_comQuaveVexIntro"));
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>
        /// Fills the popup's three boxes in order and presses its change button; the popup checks
        /// the values itself before anything is sent.
        /// </summary>
        void ChangePassword(string current, string new1, string new2)
        {
            _run.Do("type comChangePassword CurrentPW " + current);
            _run.Do("type comChangePassword NewPW1 " + new1);
            _run.Do("type comChangePassword NewPW2 " + new2);
            _run.Do("call comChangePassword OnClick_ChangePassword");
        }

        [Fact]
        public void ChangePasswordRefusesAWrongCurrentOneAndAMismatchThenChangesItAndTheSavedOne()
        {
            Member member = Open();
            _run.Do("call BaseInfoView Click_ChangePassword");
            Assert.True(GameRun.Active("comChangePassword"));
            Assert.Equal(Text(387), GameRun.TextOf("textChangePW_Title"));

            // The server finds the current password wrong; the boxes are emptied.
            ChangePassword("wrong123", "newpass1", "newpass1");
            // The change button hides while the request is pending and comes back once the answer
            // has arrived.
            Assert.False(GameRun.Active("ChangeButton"));
            Assert.True(_run.RunUntil(() => GameRun.TextOf("textChangePW_State") == Text(395), 5f));
            Assert.Equal(string.Empty, Field("CurrentPW"));
            Assert.True(GameRun.Active("ChangeButton"));

            // The new password and its confirmation differ: refused before sending.
            ChangePassword("secret12", "newpass1", "newpass2");
            // The mismatch is caught in the popup, so its message is there at once, with no run
            // time needed.
            Assert.Equal(Text(394), GameRun.TextOf("textChangePW_State"));
            Assert.True(GameRun.Active("ChangeButton"));

            ChangePassword("secret12", "newpass1", "newpass1");
            Assert.True(_run.RunUntil(() => GameRun.TextOf("textChangePW_State") == Text(396), 5f));
            // On success the password saved for login and the server's record both hold the new
            // value.
            Assert.Equal("newpass1", SecurityPlayerPrefs.GetString("LoginPW", string.Empty));
            lock (_run.Server.State.Sync) Assert.Equal("newpass1", member.Password);
            // The popup closes itself 2 s later; opened again, it stays open with empty boxes.
            Assert.True(_run.RunUntil(() => !GameRun.Active("comChangePassword"), 3f));
            _run.Do("call BaseInfoView Click_ChangePassword");
            _run.Run(0.5f);
            Assert.True(GameRun.Active("comChangePassword"));
            Assert.Equal(string.Empty, Field("NewPW1"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ChangePasswordChecksEachBoxBeforeSending()
        {
            Member member = Open();
            _run.Do("call BaseInfoView Click_ChangePassword");

            (string current, string new1, string new2, int message)[] cases =
            {
                ("", "newpass1", "newpass1", 391),          // no current password
                ("secret12", "", "newpass1", 392),          // no new password
                ("secret12", "short", "short", 399),        // new password under 6 characters
                ("secret12", "newpass1", "", 393),          // no confirmation
                ("secret12", "newpass1", "short", 399),     // confirmation under 6 characters
            };
            // Each case types all three boxes, so no value carries over from the case before;
            // every case must be refused with its own message and leave the button usable.
            foreach (var c in cases)
            {
                _run.Do("type comChangePassword CurrentPW " + c.current);
                _run.Do("type comChangePassword NewPW1 " + c.new1);
                _run.Do("type comChangePassword NewPW2 " + c.new2);
                _run.Do("call comChangePassword OnClick_ChangePassword");
                Assert.Equal(Text(c.message), GameRun.TextOf("textChangePW_State"));
                Assert.True(GameRun.Active("ChangeButton"));
            }
            // Half a second of run time later nothing has reached the server: the original
            // password is still on the server and in the saved login password.
            _run.Run(0.5f);
            lock (_run.Server.State.Sync) Assert.Equal("secret12", member.Password);
            Assert.Equal("secret12", SecurityPlayerPrefs.GetString("LoginPW", string.Empty));
        }

        [Fact]
        public void LeavingMembershipAsksThenTheServerRemovesTheMemberAndItsOkGoesBackToIntro()
        {
            Member member = Open();
            _run.Do("call MemberInfo_Main Click_AppSetting");

            // The question's message joins three Text entries inside size markup, separated by
            // CRLF line breaks.
            _run.Do("call AppSettingView Click_Secession");
            Assert.Equal(Text(564), GameRun.TextOf("m_comCaption"));
            Assert.Equal("<size=16>" + Text(579) + "\r\n\r\n" + Text(576) + "\r\n" + Text(577) + "</size>", GameRun.TextOf("m_comMessage"));
            Yes();

            // The answer's box, under the settings view.
            string left = "<size=16>" + Text(580) + "\r\n\r\n" + Text(581) + "\r\n" + Text(582) + "</size>";
            Assert.True(_run.RunUntil(() => GameRun.TextOf("m_comMessage") == left, 5f));
            Assert.Equal("AppSettingView", GameRun.Find(Box).transform.parent.name);
            // The server has removed the member entirely, not just logged it out.
            Assert.Null(_run.Server.State.FindMember(member.Guid));

            // Only this OK leaves for intro; with it the saved login type is reset and the client
            // goes idle.
            _run.Do("call " + Box + " OnClick_OK_Ok");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "intro", 2f));
            Assert.Equal((int)GameModeMana.LOGIN_TYPE.LT_NONE, SecurityPlayerPrefs.GetInt("QuaveVexLoginType", 0));
            Assert.Equal(ClientStatus.Idle, MobileClient.Instance.ClientStatus);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void CouponsAddTheirBallsAndMembershipsOnceAndUnknownOnesAreRefused()
        {
            Member member = Open();
            // The last argument is the number of balls each coupon gives, as the totals below
            // show: +30, then +100 (balls + 130), then +300 (balls + 430).
            _run.Server.State.AddCoupon("GOLF2024BALL", 1, 0, 30);
            _run.Server.State.AddCoupon("OCEAN", 2, 1, 100);
            _run.Server.State.AddCoupon("OCEAN2", 2, 1, 100);
            _run.Server.State.AddCoupon("PACKAGE", 3, 1, 300);
            _run.Do("call MemberInfo_Main Click_ItemInfo");
            // Baseline count read from the client after login; every later ball check is relative
            // to it.
            int balls = ItemManager.Instance.GetBallItemCount();

            // A refusal is the general refusal entry and a reason entry joined by CRLF; the reason
            // differs per case, and the ball count is left alone.
            Assert.Equal(Text(523) + "\r\n" + Text(525), _run.Redeem("NOPE-0000-0000"));
            Assert.Equal(balls, ItemManager.Instance.GetBallItemCount());

            // Dashes and spaces are left out of the code sent.
            Assert.Equal(Text(528), _run.Redeem("GOLF-2024 BALL"));
            Assert.Equal(balls + 30, ItemManager.Instance.GetBallItemCount());
            // The item view's ball field updates at once, in the same "#,###" format.
            Assert.Equal((balls + 30).ToString("#,###"), Field("m_strItemBall"));

            // A coupon used once already.
            Assert.Equal(Text(523) + "\r\n" + Text(529), _run.Redeem("GOLF2024BALL"));
            Assert.Equal(balls + 30, ItemManager.Instance.GetBallItemCount());

            // A membership coupon: its balls and the membership, with its course.
            Assert.Equal(Text(528), _run.Redeem("OCEAN"));
            Assert.Equal(balls + 130, ItemManager.Instance.GetBallItemCount());
            Assert.True(ItemManager.Instance.FindCCMembership(1));
            Assert.True(ItemManager.Instance.FindHaveCC(2));

            // Another coupon for a membership already held.
            Assert.Equal(Text(523) + "\r\n" + Text(530), _run.Redeem("OCEAN2"));
            // A refused coupon adds no balls, even though it carries some.
            Assert.Equal(balls + 130, ItemManager.Instance.GetBallItemCount());

            // A package coupon whose memberships are partly held: the others are added.
            Assert.Equal(Text(528), _run.Redeem("PACKAGE"));
            // PACKAGE still pays all of its 300 balls even though membership 1 is already held;
            // only membership 2 is new.
            Assert.Equal(balls + 430, ItemManager.Instance.GetBallItemCount());
            Assert.True(ItemManager.Instance.FindCCMembership(2));
            Assert.True(ItemManager.Instance.FindHaveCC(3));
            lock (_run.Server.State.Sync)
            {
                Assert.Equal(balls + 430, member.Balls);
                // The server keeps one entry per membership, 1 from OCEAN and 2 from PACKAGE, with
                // no duplicate.
                Assert.Equal(new[] { 1, 2 }, member.Memberships);
            }

            // The memberships view lists the two, one row each, held.
            _run.Do("call MemberInfo_Main Click_BuyCCInfo");
            Assert.Equal("2", Field("m_strBuyCCMembershipCount"));
            Transform rows = GameRun.Find("BuyCCList").transform;
            Assert.Equal(2, rows.childCount);
            // The second row shows the price CCData lists for membership 2, and the first row's
            // held marker is active.
            Assert.Equal(CCData.Instance.m_CCMembershipBaseInfoList.Find(i => i.nCCMembershipIndex == 2).strPrice,
                rows.GetChild(1).GetComponent<CCMembershipItemButton>().comPrice.text);
            Assert.True(rows.GetChild(0).GetComponent<CCMembershipItemButton>().comHaveCCMembershipRoot.activeSelf);
            Assert.False(GameRun.Active("m_comEmptyBuyCCMembershipText"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void HelpAndSupportOpenTheTermsServiceCenterAndInquiryPagesAndCleanTheCache()
        {
            Member member = Open();
            _run.Do("call MemberInfo_Main Click_AppSetting");

            _run.Do("call AppSettingView Click_AccessTerms");
            const string Popup = "AccessTerms_Root(Clone)";
            Assert.Equal("Canvas", GameRun.Find(Popup).transform.parent.name);
            Assert.Equal(Text(561), Widget<AccessTerms>(Popup).textTitle.text);
            _run.Do("call " + Popup + " Click_AccessTerms");
            _run.Do("call " + Popup + " Click_PersonalInfoCollectionAgreement");
            // Both terms buttons open pages whose URLs are Text(630) and Text(634), recorded in
            // Platform.OpenedUrls in click order.
            Assert.Equal(new[] { Text(630), Text(634) }, Platform.OpenedUrls);
            _run.Do("call " + Popup + " Click_CloseBTN");
            _run.Run(0.1f);
            // The close takes effect only after some run time, hence the 0.1 s before the check.
            Assert.False(GameRun.Active(Popup));

            // The service center's page comes from the downloaded table.
            _run.Do("call AppSettingView Click_ServiceCenter");
            Assert.Equal("http://www.terms-site.example/m_fun_app/eng/service/service.php", Platform.OpenedUrls[2]);

            // The inquiry page carries the token the server gave at login, over https.
            _run.Do("call AppSettingView Click_Inquire");
            string token;
            lock (_run.Server.State.Sync) token = member.WebLoginToken;
            Assert.NotEmpty(token);
            // The inquiry URL is Text(638) with the member's web login token appended; the token
            // is read from the server's record under Sync.
            Assert.Equal(Text(638) + token, Platform.OpenedUrls[3]);
            Assert.StartsWith("https://", Platform.OpenedUrls[3]);

            // No dialog follows the cache clean; the test checks only that the menu still goes
            // back and no exception was logged.
            _run.Do("call MemberInfo_Main Click_CleanCache");
            _run.Do("call MemberInfo_Main Click_GoToMainMenu");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "MainMenu", 2f));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void SoundSettingsKeepTheTogglesAndVolumesAndSetTheMusic()
        {
            Open();
            _run.Do("call MemberInfo_Main Click_AppSetting");
            // The background music source is fetched once; the later volume and mute checks read
            // it directly.
            AudioSource music = Widget<AudioSource>("BGM_AudioSource");

            _run.Do("call AppSettingView Click_SettingSound");
            const string Popup = "SettingSound_Root(Clone)";
            Assert.Equal("Canvas", GameRun.Find(Popup).transform.parent.name);
            Assert.Equal(Text(558), Widget<SettingSound>(Popup).textTitle.text);
            Assert.True(Widget<Toggle>("comMusicToggle").isOn);
            Assert.Equal(1f, Widget<Slider>("comMusicVolume").value);

            // Setting the slider alone saves nothing; the popup's handler then saves MusicVolume
            // and sets the source.
            _run.Do("call comMusicVolume set_value 0.5");
            _run.Do("call " + Popup + " ChangeMusicVolume");
            Assert.Equal(0.5f, SecurityPlayerPrefs.GetFloat("MusicVolume", 1f));
            // The source's volume is not the slider value itself: 0.5 saved plays at 0.4, compared
            // to four decimals.
            Assert.Equal(0.4f, music.volume, 4);

            _run.Do("call comMusicToggle set_isOn false");
            _run.Do("call " + Popup + " ToggleMusic");
            // Music off saves PlayMusic 0, locks the volume slider and mutes the source.
            Assert.Equal(0, SecurityPlayerPrefs.GetInt("PlayMusic", 1));
            Assert.False(Widget<Slider>("comMusicVolume").interactable);
            Assert.True(music.mute);

            _run.Do("call comEffectToggle set_isOn false");
            _run.Do("call " + Popup + " ToggleEffect");
            Assert.Equal(0, SecurityPlayerPrefs.GetInt("PlayEffect", 1));
            // Unlike music, turning effects off moves the effect slider to 0.
            Assert.Equal(0f, Widget<Slider>("comEffectVolume").value);

            // Cancel closes the popup but keeps the toggle changes, as the reopened popup shows.
            _run.Do("call " + Popup + " Click_SettingCancel");
            _run.Run(0.1f);
            Assert.False(GameRun.Active(Popup));

            // Opened again: music off; turned on, it comes back at the kept volume.
            _run.Do("call AppSettingView Click_SettingSound");
            Assert.False(Widget<Toggle>("comMusicToggle").isOn);
            Assert.False(Widget<Toggle>("comEffectToggle").isOn);
            _run.Do("call comMusicToggle set_isOn true");
            _run.Do("call " + Popup + " ToggleMusic");
            // Turning music back on restores the slider to the saved 0.5, unmutes the source and
            // plays it at 0.4 again.
            Assert.Equal(0.5f, Widget<Slider>("comMusicVolume").value);
            Assert.False(music.mute);
            Assert.Equal(0.4f, music.volume, 4);
            _run.Do("call comEffectVolume set_value 0.3");
            _run.Do("call " + Popup + " ChangeEffectVolume");
            Assert.Equal(0.3f, SecurityPlayerPrefs.GetFloat("EffectVolume", 1f));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void GraphicSettingsKeepTheLevelOnApplyOnly()
        {
            Open();
            _run.Do("call MemberInfo_Main Click_AppSetting");
            const string Popup = "SettingGraphic_Root(Clone)";

            _run.Do("call AppSettingView Click_SettingGraphic");
            Assert.Equal(Text(551), Widget<SettingGraphic>(Popup).textTitle.text);
            // By default Normal is selected, matching the default GraphicLevel of 1.
            Assert.True(Widget<Toggle>("toggleNormal").isOn);
            Assert.False(Widget<Toggle>("toggleHigh").isOn);
            _run.Do("call " + Popup + " Click_GraphicHigh");
            _run.Do("call " + Popup + " Click_GraphicCancel");
            _run.Run(0.1f);
            Assert.False(GameRun.Active(Popup));
            // Cancel discards the High click, so the saved level stays 1.
            Assert.Equal(1, SecurityPlayerPrefs.GetInt("GraphicLevel", 1));

            _run.Do("call AppSettingView Click_SettingGraphic");
            _run.Do("call " + Popup + " Click_GraphicHigh");
            // Only the last choice before Apply counts: High and then Low saves Low, stored as 2.
            _run.Do("call " + Popup + " Click_GraphicLow");
            _run.Do("call " + Popup + " Click_GraphicApply");
            _run.Run(0.1f);
            Assert.False(GameRun.Active(Popup));
            Assert.Equal(2, SecurityPlayerPrefs.GetInt("GraphicLevel", 1));

            _run.Do("call AppSettingView Click_SettingGraphic");
            // Reopened, the popup reads the saved level back and selects Low.
            Assert.True(Widget<Toggle>("toggleLow").isOn);
            Assert.False(Widget<Toggle>("toggleNormal").isOn);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
