/*
 * Drives the InitApp scene's start-up and account flows the way the host does, through "call" and
 * "type" input lines, against a game server running in-process, and checks InitApp's states,
 * widget texts, the server's member records and saved PlayerPrefs. Each test builds one GameRun
 * through Start, which wraps Engine.BuildScene so that every scene name is recorded and
 * PatchProcessing is replaced by a bare Canvas. LoginPage, LoggedIn and JoinPageChecked walk the
 * shared first steps. Reach and RunUntil poll while frames run, so waits allow for the network
 * thread's timing. Dispose releases whatever the test created.
 */
using System;
using System.Collections.Generic;
using GameServer;
using Lidgren.Network;
using ObnoTro;
using UnityEngine;
using UnityStandIn;
using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    /// <summary>
    /// The start-up and account jobs of the InitApp scene (JOBS 2.A), driven the way the host drives
    /// them, against the server stand-in in-process. The PatchProcessing scene that follows the login
    /// is stood in for by a bare "Canvas" (the scenes after it are not what is tested here).
    /// </summary>
    public class InitAppTests : IDisposable
    {
        /// <summary>
        /// Name of the cloned message popup. GameObject.Find locates it by this name, and "call"
        /// lines use it to press the popup's OK, yes or no buttons.
        /// </summary>
        const string Box = "MessagePopupWindowRoot(Clone)";

        /// <summary>
        /// Set by Start, or directly by a test that needs no wrapped scene builder. It is held here
        /// so that Dispose releases the run even when an assertion fails.
        /// </summary>
        GameRun _run;
        /// <summary>
        /// A second server that a test starts on the first server's port, to stand where
        /// GAME_SERVER points after the first server is gone or was never started. Dispose stops
        /// it.
        /// </summary>
        Server _extraServer;
        /// <summary>
        /// A raw Lidgren client that plays a second device logging in with the same ID while the
        /// game is already logged in.
        /// </summary>
        NetClient _otherDevice;
        /// <summary>
        /// Scene names in the order they were passed to Engine.BuildScene. A test uses this list to
        /// check that only InitApp and then PatchProcessing were built.
        /// </summary>
        readonly List<string> _built = new List<string>();

        /// <summary>
        /// Closes the game's client connection through its singleton, then the extra device, then
        /// the run (which resets the engine and stops its own server), and last the second server.
        /// The null-conditional calls skip the parts a test never made.
        /// </summary>
        public void Dispose()
        {
            MobileClient.Instance.Shutdown(string.Empty);
            _otherDevice?.Shutdown(string.Empty);
            _run?.Dispose();
            _extraServer?.Stop();
        }

        /// <summary>Boots like the host; prefs run before the first scene (saved PlayerPrefs).</summary>
        GameRun Start(Action prefs = null, bool withServer = true, ushort appVersion = 1, string scene = "InitApp")
        {
            // Replaces any earlier _run without disposing it. A test that calls Start more than
            // once must dispose the previous run first.
            _run = new GameRun(withServer, appVersion);
            // The builder in place after GameRun has booted the runner is captured, so that every
            // scene other than PatchProcessing still builds through it.
            Action<string> build = Engine.BuildScene;
            Engine.BuildScene = n =>
            {
                _built.Add(n);
                // A one-line scene description: a single object named Canvas with RectTransform
                // and Canvas components. This gives the login sequence a scene to load without
                // building the scenes that follow it.
                if (n == "PatchProcessing") SceneFile.Build("Canvas | RectTransform, Canvas", null, false);
                else build(n);
            };
            // The prefs run after the builder is wrapped and before the first scene starts, so
            // InitApp reads them as values saved on an earlier run.
            prefs?.Invoke();
            _run.Start(scene);
            return _run;
        }

        /// <summary>
        /// Throws if the InitApp object is absent. Reach checks for the object first; tests call
        /// this directly only while the InitApp scene is known to be up.
        /// </summary>
        static InitApp.INIT_APP_STATE State()
        {
            return GameRun.Find("InitApp").GetComponent<InitApp>().GetInitAppState();
        }

        /// <summary>Runs until InitApp has entered the state (its page then shows).</summary>
        bool Reach(InitApp.INIT_APP_STATE state, float maxSeconds = 30f)
        {
            // The null check covers frames before the InitApp scene exists and after it has been
            // left, so the wait keeps going instead of throwing.
            return _run.RunUntil(() => GameRun.Find("InitApp") != null && State() == state, maxSeconds);
        }

        /// <summary>
        /// Sets, for example, "MemberRegistrationFacebook" to 1, so that login type skips the terms
        /// page. The Google test, which does not call this, is shown that page and finds the same
        /// key set to 1 after agreeing.
        /// </summary>
        static void AgreedTo(string loginType) { PlayerPrefs.SetInt("MemberRegistration" + loginType, 1); }

        /// <summary>Up to the ID/password page, the QuaveVex terms already agreed to.</summary>
        GameRun LoginPage()
        {
            // Agreeing ahead of time is what lets the ID/password button go straight to the input
            // page.
            GameRun run = Start(() => AgreedTo("QuaveVex"));
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE));
            run.Do("call InitApp Click_QuaveVexLogin");
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE));
            return run;
        }

        /// <summary>
        /// Fills InitApp's ID and password input fields. Nothing is sent until Click_Login is
        /// called.
        /// </summary>
        void TypeLogin(string id, string pw)
        {
            _run.Do("type InitApp m_4_InputLogin_ID " + id);
            _run.Do("type InitApp m_4_InputLogin_PW " + pw);
        }

        /// <summary>A member logged in and the post-login load done, on the scene after it.</summary>
        Member LoggedIn()
        {
            // The member is added only after the login page is reached, and before the login is
            // sent, so the server can match the typed ID and password. The returned member gives
            // tests its Guid.
            GameRun run = LoginPage();
            Member member = run.Server.State.AddMember("kim@example.com", "secret12", "KimChulsoo");
            TypeLogin("kim@example.com", "secret12");
            run.Do("call InitApp Click_Login");
            // The scene builder was wrapped by Start, so PatchProcessing here is the bare Canvas
            // scene.
            Assert.True(run.RunUntil(() => Engine.CurrentScene == "PatchProcessing", 60f));
            return member;
        }

        [Fact]
        public void ConnectReceivesThePushedDataThenShowsTheLoginTypes()
        {
            // Uses the default options: a server in-process, app version 1, and InitApp as the
            // first scene, with no intro.
            GameRun run = Start();
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE));

            // The connect page must be gone once the login types show.
            Assert.True(GameRun.Active("com_1_1_SelectLoginType"));
            Assert.False(GameRun.Active("com_1_ConnectServer"));
            Assert.Equal(Text(480), GameRun.TextOf("com_1_1_SelectLoginType_Text"));
            Assert.Equal(Text(477), GameRun.TextOf("GoogleLoginText"));
            Assert.Equal(Text(479), GameRun.TextOf("QuaveVexLoginText"));
            Assert.True(GameRun.Active("com_1_1_SelectLoginType_Google"));
            Assert.False(GameRun.Active("com_1_1_SelectLoginType_WeChat"));
            Assert.True(GameRun.Active("comExitButton"));
            // The five pushed answers: patch path, versions, courses, shop items, trophies.
            Assert.Equal(run.Server.PatchUrl, GameModeMana.Instance.GetPatchServerURL());
            Assert.Equal(1u, GameModeMana.Instance.GetEtcPatchVersion_QuaveVexAppBundleVersionCode());
            // The 3 courses and 10 trophy entries are counts taken from the server's default data,
            // received as pushed data on connect.
            Assert.Equal(3, CCData.Instance.GetCCCount());
            Assert.Equal(10, GameModeMana.Instance.GetTrophyBaseInfoCount());
            // Engine.Exceptions collects exceptions thrown during frames, so empty means the whole
            // connect sequence ran without one.
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void WithoutServerItRetriesThenShowsDisconnectedAndReconnectTriesAgain()
        {
            // GAME_SERVER points at a free loopback port where nothing listens, so every connect
            // attempt fails.
            GameRun run = Start(withServer: false);
            // The connect text changes from frame to frame while retries count up, so each value
            // seen is kept for checking after the wait.
            HashSet<string> seen = new HashSet<string>();
            Assert.True(run.RunUntil(() =>
            {
                string t = GameRun.TextOf("com_1_ConnectServer_Text");
                if (t != null) seen.Add(t);
                return State() == InitApp.INIT_APP_STATE.IAS_DISCONNECT_NETWORK;
            }, 30f));

            // Text(233) is the first connect text. Text(234) with "...(5)" is the last retry
            // shown; "...(6)" must never appear, so the count stops at five before the
            // disconnected page.
            Assert.Contains(Text(233), seen);
            Assert.Contains(Text(234) + "...(5)", seen);
            Assert.DoesNotContain(Text(234) + "...(6)", seen);
            Assert.True(GameRun.Active("com_6_DisconnectNetworkState"));
            Assert.Equal(Text(231), GameRun.TextOf("com_6_DisconnectNetworkState_Text"));
            Assert.Equal(Text(24), GameRun.TextOf("ReconnectText"));

            // The server comes up where GAME_SERVER points; Reconnect tries again and gets through.
            int port = int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER").Split(':')[1]);
            // Only the port is set, so the other options take their defaults. Holding the server
            // in _extraServer lets Dispose stop it.
            _extraServer = new Server(new ServerOptions { Port = port });
            _extraServer.Start();
            run.Do("call InitApp Click_ReconnectServer");
            // Reconnect returns to the connect state with its first text, then goes on to the
            // login types once the connection succeeds.
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_CONNECT_SERVER));
            Assert.Equal(Text(233), GameRun.TextOf("com_1_ConnectServer_Text"));
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void NewerServerAppVersionAsksToUpdateAndItsOkOpensTheStoreAndEitherAnswerQuits()
        {
            // Both answers to the update box are checked in one test, each on a freshly booted
            // run.
            foreach (bool update in new[] { true, false })
            {
                // Disposes the run from the previous pass; on the first pass _run is still null.
                _run?.Dispose();
                // A server app version of 2 makes the server newer than the client, which is what
                // leads InitApp to the update state.
                GameRun run = Start(appVersion: 2);
                Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_QUAVEVEX_UPDATE));

                Assert.True(GameRun.Active(Box));
                Assert.Equal(Text(513), GameRun.TextOf("m_comCaption"));
                Assert.Equal(Text(514), GameRun.TextOf("m_comMessage"));
                Assert.Equal(Text(515), GameRun.TextOf("MessagePopupWindow_MB_NO_BTN_Text"));
                Assert.Equal(Text(25), GameRun.TextOf("MessagePopupWindow_MB_YES_BTN_Text"));
                Assert.False(GameRun.Active("com_1_1_SelectLoginType"));

                // The update button (the box's "no" one) opens the store; the cancel button does not.
                run.Do("call " + Box + (update ? " OnClick_YESNO_No" : " OnClick_YESNO_Yes"));
                // Updating opens one URL, Text(641); cancelling opens none. Either way the app
                // asks to quit on the next line.
                Assert.Equal(update ? new[] { Text(641) } : new string[0], Platform.OpenedUrls);
                Assert.True(Platform.QuitWasRequested);
                run.Run(0.1f);
                Assert.False(GameRun.Active(Box));
            }
        }

        [Fact]
        public void KnownMemberLogsInAndGoesOnToThePostLoginLoad()
        {
            GameRun run = LoginPage();
            Assert.Equal(Text(22), GameRun.TextOf("com_4_InputLoginPage_Text"));
            Member member = run.Server.State.AddMember("kim@example.com", "secret12", "KimChulsoo");
            TypeLogin("kim@example.com", "secret12");

            run.Do("call InitApp Click_Login");
            // The state passes through LOGIN_PROCESSING with its page and member tooltip before
            // reaching INIT_PURCHASE.
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_LOGIN_PROCESSING));
            Assert.True(GameRun.Active("com_5_LoginProcessing"));
            Assert.True(GameRun.Active("m_comTooltip_Member"));
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_INIT_PURCHASE));

            Assert.True(run.Server.IsOnline(member.Guid));
            Assert.Equal(member.Guid, ItemManager.Instance.GetMemberGUID());
            Assert.Equal("KimChulsoo", ItemManager.Instance.GetMemberNickname());
            // The ID is saved as LoginID. The login type is saved as 0 for ID/password. The
            // default of 99 tells a missing key apart from a stored 0.
            Assert.Equal("kim@example.com", PlayerPrefs.GetString("LoginID", ""));
            Assert.Equal(0, PlayerPrefs.GetInt("QuaveVexLoginType", 99));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void WrongPasswordShowsItsMessageOnTheLoginPage()
        {
            GameRun run = LoginPage();
            Member member = run.Server.State.AddMember("kim@example.com", "secret12", "KimChulsoo");
            TypeLogin("kim@example.com", "wrong123");

            run.Do("call InitApp Click_Login");
            // A refused password still passes through the processing state before returning to the
            // input page with its message.
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_LOGIN_PROCESSING));
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE));
            Assert.Equal(Text(237), GameRun.TextOf("com_4_InputLoginPage_Text"));
            Assert.False(run.Server.IsOnline(member.Guid));
        }

        [Fact]
        public void IdThatIsNotAnEmailOrShortPasswordIsRefusedBeforeSending()
        {
            GameRun run = LoginPage();
            // A member whose ID is not an email is added, so a login that did reach the server
            // would find a match. That is what makes the later offline check meaningful.
            Member member = run.Server.State.AddMember("kim", "secret12", "KimChulsoo");

            TypeLogin("kim", "secret12");
            run.Do("call InitApp Click_Login");
            // The check runs on the client: the message is already set when the call returns,
            // without any frame being run.
            Assert.Equal(Text(262), GameRun.TextOf("com_4_InputLoginPage_Text"));

            // A 5-character password gets its own message, Text(265).
            TypeLogin("kim@example.com", "12345");
            run.Do("call InitApp Click_Login");
            Assert.Equal(Text(265), GameRun.TextOf("com_4_InputLoginPage_Text"));

            // Two seconds of frames show that nothing was sent late: the state stays on the input
            // page and the member never comes online.
            run.Run(2f);
            Assert.Equal(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE, State());
            Assert.False(run.Server.IsOnline(member.Guid));
        }

        [Fact]
        public void SavedIdAndPasswordLogInByThemselves()
        {
            Member member = null;
            // Login type 0 and a saved ID and password, plus the "AutoLogin" string, make InitApp
            // send the login by itself.
            GameRun run = Start(() =>
            {
                PlayerPrefs.SetInt("QuaveVexLoginType", 0);
                PlayerPrefs.SetString("LoginID", "kim@example.com");
                PlayerPrefs.SetString("LoginPW", "secret12");
                PlayerPrefs.SetString("AutoLogin", "AutoLogin");
            });
            member = run.Server.State.AddMember("kim@example.com", "secret12", "KimChulsoo");

            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE));
            // During the automatic login the login button is hidden, while the ID field shows the
            // saved ID.
            Assert.False(GameRun.Active("m_4_LoginBTN"));
            Assert.Equal("kim@example.com", GameRun.Find("m_4_InputLogin_ID").GetComponent<UnityEngine.UI.InputField>().text);
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_INIT_PURCHASE));
            Assert.True(run.Server.IsOnline(member.Guid));
        }

        [Fact]
        public void GoogleLoginAsksForTheTermsFirstThenLogsInThroughTheSignInStandIn()
        {
            GameRun run = Start();
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE));
            run.Do("call InitApp Click_GoogleLogin");
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_AGREE_PAGE));
            Assert.Equal(Text(2), GameRun.TextOf("AccessTermsText"));
            Assert.Equal(Text(4), GameRun.TextOf("PersonalInfoCollectionAgreementText"));

            run.Do("call InitApp Click_ShowAccessTerms");
            // The first URL opened is the terms link, Text(630).
            Assert.Equal(Text(630), Platform.OpenedUrls[0]);

            // Both boxes must be ticked.
            run.Do("call m_2_1_AccessTerms_Check set_isOn true");
            // Only one box is ticked at this point, so the wait box must not appear.
            run.Do("call InitApp Click_AgreenmentCheck");
            Assert.False(GameRun.Active("m_2_1_WaitMessageBox"));
            run.Do("call m_2_1_PersonalInfoCollectionAgreement_Check set_isOn true");
            run.Do("call InitApp Click_AgreenmentCheck");
            Assert.True(GameRun.Active("m_2_1_WaitMessageBox"));
            Assert.Equal(1, PlayerPrefs.GetInt("MemberRegistrationGoogle", 0));

            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_INIT_PURCHASE));
            // The second argument of FindMember is the login type, as used in these tests: 0 for
            // ID/password, 1 for Google, 2 for Facebook, 3 for WeChat.
            Member member = run.Server.State.FindMember(SignIn.GoogleUserId, 1);
            Assert.NotNull(member);
            Assert.Equal(member.Guid, ItemManager.Instance.GetMemberGUID());
            // The saved login type follows the same numbering, here 1 for Google.
            Assert.Equal(1, PlayerPrefs.GetInt("QuaveVexLoginType", 99));
        }

        [Fact]
        public void FacebookLoginThroughTheSignInStandIn()
        {
            GameRun run = Start(() => AgreedTo("Facebook"));
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE));
            run.Do("call InitApp Click_FacebookLogin");
            // The wait overlay with Text(532) shows while the sign-in runs.
            Assert.True(GameRun.Active("com_1_1_SelectLoginTypeWaitUIRoot"));
            Assert.Equal(Text(532), GameRun.TextOf("SelectLoginTypeWaitMsg"));

            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_INIT_PURCHASE));
            Member member = run.Server.State.FindMember(SignIn.FacebookUserId, 2);
            Assert.NotNull(member);
            Assert.Equal(SignIn.FacebookUserName, member.Name);
            Assert.Equal(member.Guid, ItemManager.Instance.GetMemberGUID());
        }

        [Fact]
        public void FacebookLoginCancelledShowsItsMessage()
        {
            GameRun run = Start(() => AgreedTo("Facebook"));
            // Set after the run is built and before Reach runs the frames in which the button is
            // clicked, so the sign-in is refused.
            SignIn.FacebookSignsIn = false;
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE));
            run.Do("call InitApp Click_FacebookLogin");
            // The refusal message, Text(482), shows both on the login-type page and in the popup,
            // and the wait overlay is removed.
            Assert.True(run.RunUntil(() => GameRun.TextOf("com_1_1_SelectLoginType_Text") == Text(482), 10f));
            Assert.False(GameRun.Active("com_1_1_SelectLoginTypeWaitUIRoot"));
            Assert.Equal(Text(482), GameRun.TextOf("m_comMessage"));
        }

        [Fact]
        public void WeChatLoginThroughThePhoneStandIn()
        {
            GameRun run = Start(() => AgreedTo("WeChat"));
            // Without this flag WeChat counts as not installed, which is what the next test relies
            // on.
            Phone.WeChatInstalled = true;
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE));
            run.Do("call InitApp Click_WeChatLogin");
            Assert.True(GameRun.Active("com_1_1_SelectLoginTypeWaitUIRoot"));

            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_INIT_PURCHASE));
            Member member = run.Server.State.FindMember(Phone.WeChatOpenId, 3);
            Assert.NotNull(member);
            Assert.Equal(member.Guid, ItemManager.Instance.GetMemberGUID());
        }

        [Fact]
        public void WeChatNotInstalledGoesBackToTheLoginTypes()
        {
            GameRun run = Start(() => AgreedTo("WeChat"));
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE));
            run.Do("call InitApp Click_WeChatLogin");
            // The wait overlay disappearing marks the end of the attempt. After it, the login type
            // is reset to LT_NONE, the state is back at the login types, and no member was
            // created.
            Assert.True(run.RunUntil(() => !GameRun.Active("com_1_1_SelectLoginTypeWaitUIRoot"), 10f));
            Assert.Equal(GameModeMana.LOGIN_TYPE.LT_NONE, GameModeMana.Instance.GetLoginType());
            Assert.Equal(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE, State());
            Assert.Null(run.Server.State.FindMember(Phone.WeChatOpenId, 3));
        }

        /// <summary>From the login page to the join page, the ID and nickname checked.</summary>
        GameRun JoinPageChecked(string id, string nickname)
        {
            GameRun run = LoginPage();
            run.Do("call InitApp Click_RegistrationMember");
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_INPUT_MEMBER_INFO_PAGE));
            Assert.Equal(Text(257), GameRun.TextOf("com_2_2_InputMemberInfoPage_Text"));
            Assert.Equal(Text(5), GameRun.TextOf("TitleText"));

            run.Do("type InitApp m_2_2_InputMemberInfoPage_ID " + id);
            run.Do("call InitApp CheckID");
            Assert.True(run.RunUntil(() => !GameRun.Active("m_2_2_InputMemberInfoPage_ID_CheckBTN"), 10f));
            // Text(258) is the page text after the ID is accepted; Text(260) is the text after the
            // nickname is accepted.
            Assert.Equal(Text(258), GameRun.TextOf("com_2_2_InputMemberInfoPage_Text"));

            run.Do("type InitApp m_2_2_InputMemberInfoPage_Nickname " + nickname);
            run.Do("call InitApp CheckNickname");
            Assert.True(run.RunUntil(() => !GameRun.Active("m_2_2_InputMemberInfoPage_Nickname_CheckBTN"), 10f));
            Assert.Equal(Text(260), GameRun.TextOf("com_2_2_InputMemberInfoPage_Text"));
            return run;
        }

        [Fact]
        public void RegisterJoinsAndShowsTheResultPage()
        {
            GameRun run = JoinPageChecked("lee@example.com", "LeeYoungHee");
            run.Do("type InitApp m_2_2_InputMemberInfoPage_PW secret12");
            run.Do("type InitApp m_2_2_InputMemberInfoPage_Check_PW secret12");
            run.Do("call InitApp Click_Resistration");

            // The processing state shows Text(229) before the result page, which then echoes the
            // registered ID and nickname.
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_REGISTRATION_PROCESSING));
            Assert.Equal(Text(229), GameRun.TextOf("com_3_RegistrationProcessing_Text"));
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_REGISTRATION_SUCCESS));
            Assert.True(GameRun.Active("com_8_ResultRegistrationMember"));
            Assert.Equal(Text(410), GameRun.TextOf("com_8_ResultRegistrationMember_Text"));
            Assert.Equal(Text(462), GameRun.TextOf("ResultTitleText"));
            Assert.Equal("lee@example.com", GameRun.TextOf("RegistrationIDText"));
            Assert.Equal("LeeYoungHee", GameRun.TextOf("RegistrationNicknameText"));

            // Login type 0, because the member registered through the ID/password page.
            Member member = run.Server.State.FindMember("lee@example.com", 0);
            Assert.NotNull(member);
            Assert.Equal("LeeYoungHee", member.Nickname);
            Assert.Equal("secret12", member.Password);
            Assert.Equal("lee@example.com", PlayerPrefs.GetString("LoginID", ""));
        }

        [Fact]
        public void RegisterRefusesATakenIdAndAPasswordNotMatchingItsConfirmation()
        {
            GameRun run = LoginPage();
            // This member makes the typed ID already taken.
            run.Server.State.AddMember("kim@example.com", "secret12", "KimChulsoo");
            run.Do("call InitApp Click_RegistrationMember");
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_INPUT_MEMBER_INFO_PAGE));

            run.Do("type InitApp m_2_2_InputMemberInfoPage_ID not-an-email");
            run.Do("call InitApp CheckID");
            // An ID that is not an email is refused by the client at once, with Text(262), with no
            // wait.
            Assert.Equal(Text(262), GameRun.TextOf("com_2_2_InputMemberInfoPage_Text"));

            run.Do("type InitApp m_2_2_InputMemberInfoPage_ID kim@example.com");
            run.Do("call InitApp CheckID");
            // A taken ID is only found out from the server's answer, Text(259). Registering after
            // that is refused on the client with Text(263).
            Assert.True(run.RunUntil(() => GameRun.TextOf("com_2_2_InputMemberInfoPage_Text") == Text(259), 10f));
            run.Do("call InitApp Click_Resistration");
            Assert.Equal(Text(263), GameRun.TextOf("com_2_2_InputMemberInfoPage_Text"));

            run.Do("type InitApp m_2_2_InputMemberInfoPage_ID lee@example.com");
            run.Do("call InitApp CheckID");
            // A free ID passes with Text(258). The confirmation that differs by one character is
            // then refused with Text(267).
            Assert.True(run.RunUntil(() => GameRun.TextOf("com_2_2_InputMemberInfoPage_Text") == Text(258), 10f));
            run.Do("type InitApp m_2_2_InputMemberInfoPage_PW secret12");
            run.Do("type InitApp m_2_2_InputMemberInfoPage_Check_PW secret13");
            run.Do("call InitApp Click_Resistration");
            Assert.Equal(Text(267), GameRun.TextOf("com_2_2_InputMemberInfoPage_Text"));

            // After a second of frames the page has not moved and no member exists for the free
            // ID, so neither refusal was sent.
            run.Run(1f);
            Assert.Equal(InitApp.INIT_APP_STATE.IAS_INPUT_MEMBER_INFO_PAGE, State());
            Assert.Null(run.Server.State.FindMember("lee@example.com"));
        }

        [Fact]
        public void UnconfirmedEmailAsksForTheMailAndResendsIt()
        {
            GameRun run = LoginPage();
            // The final false gives a member whose email is unconfirmed, which sends the login to
            // the confirm-email page.
            Member member = run.Server.State.AddMember("kim@example.com", "secret12", "KimChulsoo", 0, false);
            TypeLogin("kim@example.com", "secret12");
            run.Do("call InitApp Click_Login");

            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_CONFIRM_EMAIL));
            Assert.Equal(Text(409), GameRun.TextOf("com_7_InputConfirmEMail_Text"));
            Assert.Equal(Text(412), GameRun.TextOf("TitleText"));
            Assert.Equal("kim@example.com", GameRun.Find("m_7_ConfirmEMail_ID").GetComponent<UnityEngine.UI.InputField>().text);

            run.Do("call InitApp SendConfirmEMail");
            // Text(414) shows at once while the request is out. After the answer the text becomes
            // Text(408) and Text(410) joined by a space, and the page returns to login.
            Assert.Equal(Text(414), GameRun.TextOf("com_7_InputConfirmEMail_Text"));
            string sent = Text(408) + " " + Text(410);
            Assert.True(run.RunUntil(() => GameRun.TextOf("com_7_InputConfirmEMail_Text") == sent, 10f));
            Assert.Equal(1, member.ConfirmMailsSent);
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE));
        }

        [Fact]
        public void FindPasswordSendsTheMailAndItsBoxLeadsBackToLogin()
        {
            GameRun run = LoginPage();
            Member member = run.Server.State.AddMember("kim@example.com", "secret12", "KimChulsoo");
            run.Do("call InitApp Click_ShowFindPassword");
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_FIND_PASSWORD));
            Assert.Equal(Text(505), GameRun.TextOf("TitleText"));
            Assert.Equal(Text(508), GameRun.TextOf("com_9_FindPassword_Text"));

            run.Do("type InitApp m_9_InputLogin_ID kim@example.com");
            run.Do("type InitApp m_9_InputLogin_NickName Someone");
            run.Do("call InitApp Click_FindPassword");
            // A nickname that does not match the ID gets Text(511) and Text(512) on the page, with
            // no popup.
            Assert.True(run.RunUntil(() => GameRun.TextOf("com_9_FindPassword_Text") == Text(511) + " " + Text(512), 10f));

            run.Do("type InitApp m_9_InputLogin_NickName KimChulsoo");
            run.Do("call InitApp Click_FindPassword");
            Assert.True(run.RunUntil(() => GameRun.Active(Box), 10f));
            Assert.Equal(Text(505), GameRun.TextOf("m_comCaption"));
            Assert.Equal(Text(509) + " " + Text(510), GameRun.TextOf("m_comMessage"));
            // The matching nickname makes the server count one password mail and answer with the
            // popup. Its OK leads back to the login page.
            Assert.Equal(1, member.PasswordMailsSent);

            run.Do("call " + Box + " OnClick_OK_Ok");
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE));
            Assert.False(GameRun.Active(Box));
        }

        [Fact]
        public void WithNoStoreProductsTheLoginStillGoesOnWithBuyingOff()
        {
            // Built directly rather than through Start, so scenes go through the engine's own
            // builder and _built stays empty.
            _run = new GameRun();
            // Clearing all three product lists leaves the store with no product IDs.
            _run.Server.State.Balls.Clear();
            _run.Server.State.Memberships.Clear();
            _run.Server.State.Packages.Clear();
            // GameRun.LogIn itself asserts that PatchProcessing is reached, so the login goes on
            // even though buying stays off.
            _run.LogIn();

            Assert.False(ItemManager.Instance.IsPossibleBuyItem());
            Assert.Equal((ushort)PurchaseManagerInitResult.FailInitProductIdEmpty, ItemManager.Instance.GetInitPurchaseResultCode());
        }

        [Fact]
        public void PostLoginLoadFillsTheMemberThenLoadsPatchProcessing()
        {
            GameRun run = LoginPage();
            Member member = run.Server.State.AddMember("kim@example.com", "secret12", "KimChulsoo");
            // A trophy count is set before the login, so the post-login load has a stored value to
            // bring back.
            member.Trophies[(short)GameModeMana.TROPHY_TYPE.TT_NORMAL_1] = 2;
            TypeLogin("kim@example.com", "secret12");
            run.Do("call InitApp Click_Login");

            HashSet<string> titles = new HashSet<string>();
            HashSet<InitApp.INIT_APP_STATE> states = new HashSet<InitApp.INIT_APP_STATE>();
            // The gift titles and passing states appear only briefly, so each frame records them
            // until the scene leaves InitApp.
            Assert.True(run.RunUntil(() =>
            {
                if (Engine.CurrentScene != "InitApp") return true;
                states.Add(State());
                foreach (GameObject go in Engine.Objects)
                {
                    AcquireItemUI ui = go.GetComponent<AcquireItemUI>();
                    if (ui != null) titles.Add(ui.m_strTitle.text);
                }
                return false;
            }, 60f));

            Assert.Contains(InitApp.INIT_APP_STATE.IAS_INIT_PURCHASE, states);
            Assert.Contains(InitApp.INIT_APP_STATE.IAS_TODAY_ATTENDANCE, states);
            Assert.Contains(InitApp.INIT_APP_STATE.IAS_GET_MEMBER_HAVE_TROPHY_LIST, states);
            Assert.Contains(Text(373), titles);   // the join gift
            Assert.Contains(Text(375), titles);   // today's attendance reward
            // Starting straight on InitApp means intro is never built; only InitApp and the
            // login's target are.
            Assert.Equal(new[] { "InitApp", "PatchProcessing" }, _built);

            Assert.True(PurchaseManager.Instance.IsInitialized());
            Assert.True(ItemManager.Instance.IsPossibleBuyItem());
            // Today's attendance is stored on the member as the server's Today. The first
            // attendance makes the count 1, both in ItemManager and in the "AttendaceCount" pref.
            Assert.Equal(run.Server.State.Today, member.LastAttendance);
            Assert.Equal(1, ItemManager.Instance.GetUserAttendanceCount());
            Assert.Equal(1, PlayerPrefs.GetInt("AttendaceCount", 0));
            GameModeMana._TODAY_GAME_INFO today = GameModeMana.Instance.GetTodayGame();
            Assert.Equal(1, today.oTodayExercises.bPossibleDriverShot);
            Assert.Equal(1, today.oTodayMission.bPossibleGolfDart);
            // The client's ball count must equal the member's server-side count; the trophy count
            // comes back as the 2 set earlier.
            Assert.Equal(member.Balls, ItemManager.Instance.GetBallItemCount());
            Assert.Equal(2, ItemManager.Instance.GetHaveTrophyCount(GameModeMana.TROPHY_TYPE.TT_NORMAL_1));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ExitAppYesQuitsNoStays()
        {
            GameRun run = Start();
            Assert.True(Reach(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE));
            run.Do("call InitApp Click_ExitApp");
            Assert.Equal(Text(208), GameRun.TextOf("m_comMessage"));
            Assert.Equal(Text(210), GameRun.TextOf("MessagePopupWindow_MB_NO_BTN_Text"));
            // Here the no button, labelled Text(210), keeps the app running and the login-type
            // page stays.
            run.Do("call " + Box + " OnClick_YESNO_No");
            run.Run(0.1f);
            Assert.False(GameRun.Active(Box));
            Assert.False(Platform.QuitWasRequested);
            Assert.True(GameRun.Active("com_1_1_SelectLoginType"));

            run.Do("call InitApp Click_ExitApp");
            run.Do("call " + Box + " OnClick_YESNO_Yes");
            Assert.True(Platform.QuitWasRequested);
        }

        [Fact]
        public void LostConnectionShowsTheWaitCircleAndReconnects()
        {
            Member member = LoggedIn();
            // Without the stand-by play state the lost connection might not be handled this way.
            GameModeMana.Instance.SetPlayGameState(GolfParameter.PLAYGAME_STATE.PGS_STANBY); // as MainMenu does
            // Saved before stopping, so a second server can come up at the same address.
            int port = _run.Server.Port;

            _run.Server.Stop();
            Assert.True(_run.RunUntil(() => GameRun.Active("WaitCircle(Clone)"), 10f));
            Assert.Equal(Text(470), GameRun.TextOf("textWaitMessage"));

            _extraServer = new Server(new ServerOptions { Port = port });
            // The same member object is added, so the login the client sends again finds its ID,
            // password and Guid.
            _extraServer.State.Members.Add(member);
            _extraServer.Start();
            Assert.True(_run.RunUntil(() => !GameRun.Active("WaitCircle(Clone)"), 10f));
            Assert.True(_run.RunUntil(() => _extraServer.IsOnline(member.Guid), 10f)); // the login sent again
            // A reconnect that succeeds shows no error popup.
            Assert.False(GameRun.Active(Box));
        }

        [Fact]
        public void ConnectionStillLostAfterTheRetriesShowsTheErrorBoxWhoseOkRestarts()
        {
            LoggedIn();
            GameModeMana.Instance.SetPlayGameState(GolfParameter.PLAYGAME_STATE.PGS_STANBY); // as MainMenu does

            _run.Server.Stop();
            Assert.True(_run.RunUntil(() => GameRun.Active("WaitCircle(Clone)"), 10f));
            // When the retries run out within 30 seconds, the wait circle gives way to the popup.
            // Its message is Text(469) and Text(23) joined by "\r\n".
            Assert.True(_run.RunUntil(() => GameRun.Active(Box), 30f));
            Assert.False(GameRun.Active("WaitCircle(Clone)"));
            Assert.Equal(Text(25), GameRun.TextOf("m_comCaption"));
            Assert.Equal(Text(469) + "\r\n" + Text(23), GameRun.TextOf("m_comMessage"));

            _run.Do("call " + Box + " OnClick_OK_Ok");
            _run.Run(0.1f);
            // OK restarts the program from the intro scene.
            Assert.Equal("intro", Engine.CurrentScene);
        }

        [Fact]
        public void LoginFromAnotherDeviceShowsItsBoxWhoseOkRestarts()
        {
            Member member = LoggedIn();

            // The other device logs in with the same ID, is told it is already logged in, and asks
            // the server to log the first one out (InitApp's answer to code 9).
            _otherDevice = new NetClient(new NetPeerConfiguration(ServerOptions.DefaultAppIdentifier));
            // Lidgren connects only peers with the same app identifier, so the server's default
            // identifier is used.
            _otherDevice.Start();
            _otherDevice.Connect("127.0.0.1", _run.Server.Port);
            Assert.True(_run.RunUntil(() => _otherDevice.ConnectionStatus == NetConnectionStatus.Connected, 10f));
            NetOutgoingMessage login = _otherDevice.CreateMessage();
            // The login message is written as the opcode, 0 for the ID/password login type, then
            // the ID and the password.
            login.Write(ClientOp.PlayerLogin);
            login.Write(0);
            login.Write("kim@example.com");
            login.Write("secret12");
            _otherDevice.SendMessage(login, NetDeliveryMethod.ReliableOrdered);
            NetOutgoingMessage logout = _otherDevice.CreateMessage();
            logout.Write(ClientOp.AlreadyLoginUserLogout);
            // Both messages are sent reliable and ordered, so the logout request reaches the
            // server after the login.
            logout.Write(member.Guid);
            _otherDevice.SendMessage(logout, NetDeliveryMethod.ReliableOrdered);

            Assert.True(_run.RunUntil(() => GameRun.Active(Box), 10f));
            Assert.Equal(Text(21), GameRun.TextOf("m_comCaption"));
            Assert.Equal(Text(476), GameRun.TextOf("m_comMessage"));

            _run.Do("call " + Box + " OnClick_OK_Ok");
            _run.Run(0.1f);
            Assert.Equal("intro", Engine.CurrentScene);
            // After the restart the client is idle rather than still connected.
            Assert.Equal(ClientStatus.Idle, MobileClient.Instance.ClientStatus);
        }

        [Fact]
        public void ServerLogoutShowsItsBoxWhoseOkReturnsToIntro()
        {
            Member member = LoggedIn();

            // The server logs out the member's session itself. The popup shows Text(622) and three
            // lines joined by "\r\n".
            _run.Server.ServerLogout(member.Guid, 2);
            Assert.True(_run.RunUntil(() => GameRun.Active(Box), 10f));
            Assert.Equal(Text(622), GameRun.TextOf("m_comCaption"));
            Assert.Equal(Text(623) + "\r\n" + Text(624) + "\r\n" + Text(625), GameRun.TextOf("m_comMessage"));

            _run.Do("call " + Box + " OnClick_OK_Ok");
            _run.Run(0.1f);
            Assert.Equal("intro", Engine.CurrentScene);
            // Back on intro, its root object is active.
            Assert.True(GameRun.Active("m_comQuaveVexIntro"));
        }

        [Fact]
        public void ABlockedMemberSeesTheBlockedBoxWithItsEndWhoseOkReturnsToIntro()
        {
            GameRun run = LoginPage();
            Member member = run.Server.State.AddMember("kim@example.com", "secret12", "KimChulsoo");
            // The block ends three days after the server's Today.
            DateTime until = run.Server.State.Today.AddDays(3);
            run.Server.State.Block(member.Guid, 1, until);
            TypeLogin("kim@example.com", "secret12");
            run.Do("call InitApp Click_Login");

            Assert.True(run.RunUntil(() => GameRun.Active(Box), 10f));
            Assert.Equal(Text(626), GameRun.TextOf("m_comCaption"));
            // The end is appended after " : " by string concatenation, which uses the DateTime's
            // default formatting.
            Assert.Equal(Text(627) + "\r\n" + Text(642) + " : " + until, GameRun.TextOf("m_comMessage"));
            // The blocked member never comes online, and after OK the client returns to intro and
            // is idle.
            Assert.False(run.Server.IsOnline(member.Guid));

            run.Do("call " + Box + " OnClick_OK_Ok");
            run.Run(0.1f);
            Assert.Equal("intro", Engine.CurrentScene);
            Assert.Equal(ClientStatus.Idle, MobileClient.Instance.ClientStatus);
        }
    }
}
