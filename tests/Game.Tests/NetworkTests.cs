/*
 * Exercises MobileClient's connection handling and packet reading inside the test process. Each
 * test points the GAME_SERVER environment variable at a loopback port, then pumps engine frames
 * until the client reaches the expected state. One test starts and stops the game server to record
 * the status sequence. The others start a bare Lidgren NetServer and write raw messages, an int
 * opcode followed by its fields, to see how unknown opcodes and late answers are handled. Dispose
 * shuts down the shared client, stops any server and clears GAME_SERVER, so that nothing carries
 * over into the next test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameHost;
using GameServer;
using Lidgren.Network;
using ObnoTro;
using UnityStandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The client side of the network: MobileClient against the server stand-in, started in this
    /// process on a free loopback port that GAME_SERVER points at, with frames pumped.
    /// </summary>
    public class NetworkTests : IDisposable
    {
        /// <summary>
        /// Set only by StartServer; tests that use a raw NetServer leave it null.
        /// </summary>
        Server _server;

        public NetworkTests()
        {
            // xUnit creates a new instance for each test, so this boot runs before every test.
            Runner.Boot();
        }

        public void Dispose()
        {
            MobileClient.Instance.Shutdown(string.Empty);
            if (_server != null) _server.Stop();
            // Cleared because the client dials GAME_SERVER instead of the address passed to
            // Startup.
            Environment.SetEnvironmentVariable("GAME_SERVER", null);
        }

        void StartServer()
        {
            // Port 0 lets the server choose a free port, which is read back after Start to build
            // GAME_SERVER.
            _server = new Server(new ServerOptions { Port = 0 });
            _server.Start();
            Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + _server.Port);
        }

        /// <summary>Runs frames until done, for at most ten seconds of real time.</summary>
        static bool PumpUntil(Func<bool> done)
        {
            // Time is real time, not frame time; the 1 ms sleep leaves room for Lidgren's own
            // network thread to deliver messages.
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                // Returns false after 10 s, so a test fails on its assertion instead of hanging.
                if (clock.Elapsed > TimeSpan.FromSeconds(10)) return false;
                Engine.Frame();
                Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>The address passed in is not the one dialled: GAME_SERVER is.</summary>
        static void Connect()
        {
            // The address and port passed here are never used, so the call connects only if
            // GAME_SERVER is honoured.
            MobileClient.Instance.Startup("192.0.2.1", 1, string.Empty);
            Assert.True(PumpUntil(() => MobileClient.Instance.ClientStatus == ClientStatus.Connected));
        }

        [Fact]
        public void StatusesFollowTheConnection()
        {
            int freePort;
            // A listener on port 0 gets a free port, which is read and released at once, so
            // GAME_SERVER points where nothing listens and the first connect fails.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            freePort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + freePort);
            List<ClientStatus> seen = new List<ClientStatus>();
            MobileClient.Instance.AddMobileClientStatusDelegate(s => seen.Add(s));

            MobileClient.Instance.Startup("192.0.2.1", 1, string.Empty);
            Assert.True(PumpUntil(() => MobileClient.Instance.ClientStatus == ClientStatus.Disconnected));
            // A failed first attempt is reported as FailConnect.
            Assert.Equal(DisconnectReason.FailConnect, MobileClient.Instance.DisconnectedReason);

            StartServer();
            // Reconnect dials the same GAME_SERVER, which now has a server, and passes through
            // Reconnecting.
            MobileClient.Instance.Reconnect("retry");
            Assert.True(PumpUntil(() => MobileClient.Instance.ClientStatus == ClientStatus.Connected));

            _server.Stop();
            Assert.True(PumpUntil(() => MobileClient.Instance.ClientStatus == ClientStatus.Disconnected));
            // A server that goes away after connecting gives LostConnection instead.
            Assert.Equal(DisconnectReason.LostConnection, MobileClient.Instance.DisconnectedReason);
            // ClientPacketHelper was told: a request is refused (id 0) while disconnected.
            Assert.Equal(0UL, ClientPacketHelper.Instance.RequestCourseInfoList((ok, list) => { }));

            // Exactly five changes are seen: Connecting, the failure, Reconnecting, Connected and
            // the loss.
            Assert.Equal(new[] { ClientStatus.Connecting, ClientStatus.Disconnected, ClientStatus.Reconnecting, ClientStatus.Connected, ClientStatus.Disconnected }, seen);
        }

        [Fact]
        public void UnknownOpcodesAreDroppedAndTheNextAnswerIsRead()
        {
            // A bare Lidgren server with the game's app identifier accepts the client's handshake,
            // while the test writes each message by hand.
            NetServer raw = new NetServer(new NetPeerConfiguration(ServerOptions.DefaultAppIdentifier));
            raw.Start();
            TextWriter stdout = Console.Out;
            StringWriter log = new StringWriter();
            try
            {
                Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + raw.Port);
                List<ushort> versions = null;
                // versions stays null until the callback fires, which is what the later pump waits
                // for.
                ClientPacketHelper.Instance.SetCallbackAnswerAppUiVersion(v => versions = v);
                Connect();
                // The server sees the connection a little after the client does, hence the second
                // pump.
                Assert.True(PumpUntil(() => raw.ConnectionsCount == 1));
                NetConnection connection = raw.Connections[0];

                // 99 is past the table, 7 (player point info) has no registered handler.
                foreach (int opcode in new[] { 99, 7 })
                {
                    NetOutgoingMessage unknown = raw.CreateMessage();
                    unknown.Write(opcode);
                    // A trailing int follows each unknown opcode, and the client must ignore it
                    // along with the opcode.
                    unknown.Write(123456789);
                    raw.SendMessage(unknown, connection, NetDeliveryMethod.ReliableOrdered);
                }
                NetOutgoingMessage appUiVersion = raw.CreateMessage();
                // Opcode 35 followed by 21 ushorts, 100 to 120, which is the list the version
                // callback must receive.
                appUiVersion.Write(35);
                for (int i = 0; i < 21; i++) appUiVersion.Write((ushort)(100 + i));
                raw.SendMessage(appUiVersion, connection, NetDeliveryMethod.ReliableOrdered);

                // Console output is captured only while the answers are read, so the log can be
                // searched for each unknown opcode; finally restores it too.
                Console.SetOut(log);
                Assert.True(PumpUntil(() => versions != null));
                Console.SetOut(stdout);

                Assert.Equal(Enumerable.Range(100, 21).Select(v => (ushort)v), versions);
                Assert.Equal(ClientStatus.Connected, MobileClient.Instance.ClientStatus);
                // 7 is logged as an invalid index but 99 is not, so the two opcodes are rejected
                // along different paths.
                Assert.Contains("invalid packet index:7", log.ToString());
                Assert.DoesNotContain("invalid packet index:99", log.ToString());
                Assert.Empty(Engine.Exceptions);
            }
            finally
            {
                Console.SetOut(stdout);
                raw.Shutdown(string.Empty);
            }
        }

        [Fact]
        public void ALateAnswerToATimedOutRequestIsNotTakenForTheNextOne()
        {
            NetServer raw = new NetServer(new NetPeerConfiguration(ServerOptions.DefaultAppIdentifier));
            raw.Start();
            try
            {
                Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + raw.Port);
                Connect();
                Assert.True(PumpUntil(() => raw.ConnectionsCount == 1));

                // The first nickname check times out at once; the second is still waiting when
                // the first one's answer (taken) arrives, then its own (free).
                List<bool> first = new List<bool>(), second = new List<bool>();
                // The 0f overload gives a zero timeout, so the first check reports false without
                // any answer.
                ClientPacketHelper.Instance.RequestPlayerJoinNickNameCheckSum(0f, "Kim", ok => first.Add(ok));
                Assert.True(PumpUntil(() => first.Count == 1));
                ClientPacketHelper.Instance.RequestPlayerJoinNickNameCheckSum("Lee", ok => second.Add(ok));
                // Two answers with opcode 4: ack 0, meant for the timed-out request, then ack 1;
                // the second request must receive only the 1.
                foreach (int ack in new[] { 0, 1 })
                {
                    NetOutgoingMessage answer = raw.CreateMessage();
                    answer.Write(4);
                    answer.Write(ack);
                    raw.SendMessage(answer, raw.Connections[0], NetDeliveryMethod.ReliableOrdered);
                }

                Assert.True(PumpUntil(() => second.Count == 1));
                Assert.Equal(new[] { false }, first);
                Assert.Equal(new[] { true }, second);
            }
            finally
            {
                raw.Shutdown(string.Empty);
            }
        }
    }
}
