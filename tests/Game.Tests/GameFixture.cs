using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameHost;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// One run of the program the way the host starts it: the engine stand-in booted on the host's
    /// scene lists and assets, and (unless asked otherwise) the game server stand-in in-process on a
    /// free loopback port, named by GAME_SERVER.
    /// </summary>
    public sealed class GameRun : IDisposable
    {
        public GameServer.Server Server { get; }
        public StringWriter Output { get; } = new StringWriter();

        public GameRun(bool withServer = true, ushort appVersion = 1, string assetsDir = null)
        {
            Runner.Boot();
            if (withServer)
            {
                Server = new GameServer.Server(new GameServer.ServerOptions { Port = 0, AppVersion = appVersion, AssetsDir = assetsDir });
                Server.Start();
                Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + Server.Port);
            }
            else
            {
                Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + FreePort());
            }
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Start(string scene = "intro") { Runner.Start(scene); }

        /// <summary>Runs frames (letting the network thread work between them) until the condition holds.</summary>
        public bool RunUntil(Func<bool> condition, float maxSeconds = 30f)
        {
            int frames = (int)(maxSeconds / Engine.Step);
            for (int i = 0; i < frames; i++)
            {
                if (condition()) return true;
                Engine.Frame();
                Thread.Sleep(1);
            }
            return condition();
        }

        public void Run(float seconds) { RunUntil(() => false, seconds); }

        /// <summary>A host input line (call, type, wait, show).</summary>
        public void Do(string line) { Runner.Execute(line, Output); }

        static bool InState(InitApp.INIT_APP_STATE state)
        {
            GameObject initApp = GameObject.Find("InitApp");
            return initApp != null && initApp.GetComponent<InitApp>().GetInitAppState() == state;
        }

        /// <summary>
        /// From the start (intro, then InitApp): a member of the server logs in with ID and password
        /// (the terms were agreed to on an earlier run), and the login sequence loads PatchProcessing.
        /// The optional before gets the server's member just before the login is sent (the data pushed
        /// on connect and the store are set up by then), under the server's lock, to set its state from
        /// earlier sessions or a stand-in's.
        /// </summary>
        public GameServer.Member LogIn(string id = "kim@example.com", string password = "secret12", string nickname = "Kim", Action<GameServer.Member> before = null)
        {
            GameServer.Member member = Server.State.AddMember(id, password, nickname);
            PlayerPrefs.SetInt("MemberRegistrationQuaveVex", 1);
            Start();
            Xunit.Assert.True(RunUntil(() => InState(InitApp.INIT_APP_STATE.IAS_SELECT_LOGIN_TYPE), 30f));
            if (before != null) lock (Server.State.Sync) before(member);
            Do("call InitApp Click_QuaveVexLogin");
            Xunit.Assert.True(RunUntil(() => InState(InitApp.INIT_APP_STATE.IAS_INPUT_LOGIN_PAGE), 30f));
            Do("type InitApp m_4_InputLogin_ID " + id);
            Do("type InitApp m_4_InputLogin_PW " + password);
            Do("call InitApp Click_Login");
            Xunit.Assert.True(RunUntil(() => Engine.CurrentScene == "PatchProcessing", 60f));
            return member;
        }

        /// <summary>Logs in from the start, agrees to use mobile data and downloads every pack: the main menu.</summary>
        public GameServer.Member ReachMainMenu(string id = "kim@example.com", string password = "secret12", string nickname = "Kim", Action<GameServer.Member> before = null)
        {
            GameServer.Member member = LogIn(id, password, nickname, before);
            MessageBox box = null;
            Xunit.Assert.True(RunUntil(() => (box = Object.FindObjectOfType<MessageBox>()) != null, 5f));
            box.OnClick_YESNO_Yes();
            Xunit.Assert.True(RunUntil(() => Engine.CurrentScene == "MainMenu", 30f));
            Run(0.1f);
            return member;
        }

        /// <summary>
        /// In member info's item view: types the coupon code, registers it and waits for the answer's
        /// box, which it closes; returns its message.
        /// </summary>
        public string Redeem(string code)
        {
            const string Box = "MessagePopupWindowRoot(Clone)";
            Do("type ItemInfoView inputCouponNumber " + code);
            Do("call ItemInfoView Click_RegistrationCoupon");
            Xunit.Assert.True(Active("comCouponRegistrationWaitMsg"));
            Xunit.Assert.True(RunUntil(() => Active(Box), 5f));
            Xunit.Assert.False(Active("comCouponRegistrationWaitMsg"));
            Xunit.Assert.Equal(string.Empty, GameObject.Find("inputCouponNumber").GetComponent<InputField>().text);
            Xunit.Assert.Equal(Text(473), TextOf("m_comCaption"));
            string message = TextOf("m_comMessage");
            Do("call " + Box + " OnClick_OK_Ok");
            Run(0.1f);
            return message;
        }

        /// <summary>
        /// From the main menu: the member redeems, in member info, a coupon this test adds for the
        /// course membership (a paid thing reaches a member only so, or through a paid purchase),
        /// and goes back to the main menu.
        /// </summary>
        public void RedeemMembershipCoupon(int membership)
        {
            string code = "MEMBERSHIP" + membership;
            Server.State.AddCoupon(code, 2, membership, 0);
            Do("call MainMenu Click_MemberInfo");
            Xunit.Assert.True(RunUntil(() => Active("BaseInfoView"), 10f));
            Run(0.1f);
            Do("call MemberInfo_Main Click_ItemInfo");
            Xunit.Assert.Equal(Text(528), Redeem(code));
            Do("call MemberInfo_Main Click_GoToMainMenu");
            Xunit.Assert.True(RunUntil(() => Engine.CurrentScene == "MainMenu", 2f));
            Run(0.1f);
        }

        public static GameObject Find(string name) { return GameObject.Find(name); }

        /// <summary>A string of the game's table.</summary>
        public static string Text(int idx) { return StringTable.Instance.GetString((ushort)idx); }

        public static T Widget<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

        /// <summary>The game scene's parts, as GameProcess holds them.</summary>
        public static ComponentPointer Parts { get { return GameObject.Find("GameProcess").GetComponent<GameProcess>().GetComPointer(); } }

        public static Ball_Mana Ball { get { return Parts.GetBall_Mana_Pointer(); } }

        public static Ball_Mana.PLAY_STATUS Status { get { return Ball.GetPlayStatus(); } }

        /// <summary>Where a ball at rest on the ground at (x, z) has its centre.</summary>
        public static Vector3 OnGround(float x, float z)
        {
            int mask = ~(1 << LayerMask.NameToLayer("Ball") | 1 << LayerMask.NameToLayer("Flag") | 1 << LayerMask.NameToLayer("Pole"));
            Xunit.Assert.True(Physics.Raycast(new Vector3(x, 50f, z), Vector3.down, out RaycastHit hit, 100f, mask));
            return hit.point + Vector3.up * Ball.GetGolfBallRadius();
        }

        /// <summary>The text of the active object's Text widget, or null.</summary>
        public static string TextOf(string name)
        {
            GameObject go = GameObject.Find(name);
            Text t = go == null ? null : go.GetComponent<Text>();
            return t == null ? null : t.text;
        }

        public static bool Active(string name) { return GameObject.Find(name) != null; }

        public void Dispose()
        {
            ObnoTro.MobileClient client = Object.FindObjectOfType<ObnoTro.MobileClient>();
            if (client != null) client.Shutdown(string.Empty);
            Engine.Reset();
            Server?.Stop();
        }
    }
}
