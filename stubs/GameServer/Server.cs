// Game server stand-in: network loop, sessions and the five answers pushed on connect.
// It can run in-process (tests) or from Program.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Lidgren.Network;

namespace GameServer
{
    public sealed class ServerOptions
    {
        /// <summary>Application identifier the client's NetPeerConfiguration must use.</summary>
        public const string DefaultAppIdentifier = "QuaveVex";

        public int Port = 9550;                          // 0 = pick a free port (see Server.Port)
        public string AssetsDir;                         // null = FindAssetsDir()
        public ushort AppVersion = 1;                    // pushed as the current app version (UI version #12)
        public string PatchPath = string.Empty;          // appended by the client to the file:// URL
        public string AppIdentifier = DefaultAppIdentifier;
        public Action<string> Log;                       // null = quiet

        /// <summary>
        /// The `assets` folder of the repository: walks up from the current directory, then from
        /// the program's folder, to a folder holding Game.sln or assets/.
        /// </summary>
        public static string FindAssetsDir()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    if (File.Exists(Path.Combine(dir.FullName, "Game.sln")) || Directory.Exists(Path.Combine(dir.FullName, "assets")))
                    {
                        return Path.Combine(dir.FullName, "assets");
                    }
                }
            }
            return Path.Combine(Directory.GetCurrentDirectory(), "assets");
        }
    }

    public sealed partial class Server
    {
        private readonly ServerOptions m_options;
        private readonly Dictionary<NetConnection, ulong> m_sessions = new Dictionary<NetConnection, ulong>();
        private NetServer m_net;
        private Thread m_thread;
        private volatile bool m_running;

        public Server(ServerOptions options)
        {
            m_options = options ?? new ServerOptions();
            AssetsDir = Path.GetFullPath(m_options.AssetsDir ?? ServerOptions.FindAssetsDir());
            State = new GameState();
        }

        public GameState State { get; private set; }

        public string AssetsDir { get; private set; }

        /// <summary>The port listened on, once started.</summary>
        public int Port { get { return m_net != null ? m_net.Port : 0; } }

        /// <summary>The course patch URL pushed on connect: file:// plus the assets folder.</summary>
        public string PatchUrl
        {
            get
            {
                string path = AssetsDir.Replace('\\', '/').TrimEnd('/');
                return "file://" + (path.StartsWith("/") ? path : "/" + path);
            }
        }

        public void Start()
        {
            if (m_running) return;
            NetPeerConfiguration config = new NetPeerConfiguration(m_options.AppIdentifier);
            config.Port = m_options.Port;
            config.LocalAddress = IPAddress.Loopback;
            config.MaximumConnections = 64;
            m_net = new NetServer(config);
            m_net.Start();
            m_running = true;
            m_thread = new Thread(Run) { IsBackground = true, Name = "GameServer" };
            m_thread.Start();
            Log("listening on 127.0.0.1:" + Port + ", assets " + AssetsDir);
        }

        public void Stop()
        {
            if (!m_running) return;
            m_running = false;
            if (Thread.CurrentThread != m_thread) m_thread.Join(3000);
            m_net.Shutdown("Server shutting down");
            lock (State.Sync)
            {
                m_sessions.Clear();
            }
        }

        /// <summary>True when the member is logged in on some connection.</summary>
        public bool IsOnline(ulong guid)
        {
            lock (State.Sync)
            {
                return m_sessions.ContainsValue(guid);
            }
        }

        /// <summary>
        /// Test API: logs a member out from the server side (the client's AnswerServerUserLogout:
        /// 1 cheat block, 2 dormant, 3 other device).
        /// </summary>
        public void ServerLogout(ulong guid, int logoutType)
        {
            lock (State.Sync)
            {
                foreach (NetConnection c in SessionsOf(guid))
                {
                    NetOutgoingMessage msg = Begin(ServerOp.ServerUserLogout);
                    msg.Write(logoutType);
                    msg.Write(guid);
                    Send(c, msg);
                    m_sessions.Remove(c);
                }
            }
        }

        // ---------------- loop ----------------

        private void Run()
        {
            while (m_running)
            {
                NetIncomingMessage msg = m_net.WaitMessage(100);
                if (msg == null) continue;
                try
                {
                    switch (msg.MessageType)
                    {
                        case NetIncomingMessageType.StatusChanged:
                        {
                            NetConnectionStatus status = (NetConnectionStatus)msg.ReadByte();
                            string reason = msg.ReadString();
                            OnStatus(msg.SenderConnection, status, reason);
                            break;
                        }
                        case NetIncomingMessageType.Data:
                        {
                            lock (State.Sync)
                            {
                                Dispatch(msg.SenderConnection, msg);
                            }
                            break;
                        }
                        default:
                            Log(msg.MessageType + ": " + msg.ReadString());
                            break;
                    }
                }
                catch (NetException e)
                {
                    Log("bad message from " + msg.SenderConnection + ": " + e.Message);
                }
                catch (Exception e)
                {
                    Log("error: " + e);
                }
                m_net.Recycle(msg);
            }
        }

        private void OnStatus(NetConnection c, NetConnectionStatus status, string reason)
        {
            Log(c + " " + status + " " + reason);
            if (status == NetConnectionStatus.Connected)
            {
                lock (State.Sync)
                {
                    PushOnConnect(c);
                }
            }
            else if (status == NetConnectionStatus.Disconnected)
            {
                lock (State.Sync)
                {
                    m_sessions.Remove(c);
                }
            }
        }

        private void Log(string text)
        {
            Action<string> log = m_options.Log;
            if (log != null) log("[GameServer] " + text);
        }

        private NetOutgoingMessage Begin(int op)
        {
            NetOutgoingMessage msg = m_net.CreateMessage();
            msg.Write(op);
            return msg;
        }

        private void Send(NetConnection c, NetOutgoingMessage msg)
        {
            m_net.SendMessage(msg, c, NetDeliveryMethod.ReliableOrdered);
        }

        private List<NetConnection> SessionsOf(ulong guid)
        {
            List<NetConnection> list = new List<NetConnection>();
            foreach (KeyValuePair<NetConnection, ulong> pair in m_sessions)
            {
                if (pair.Value == guid) list.Add(pair.Key);
            }
            return list;
        }

        private Member SessionMember(NetConnection c)
        {
            ulong guid;
            return m_sessions.TryGetValue(c, out guid) ? State.FindMember(guid) : null;
        }

        // ---------------- pushed on connect ----------------

        /// <summary>The five answers InitApp counts before it goes on (in the order it registers them).</summary>
        private void PushOnConnect(NetConnection c)
        {
            NetOutgoingMessage msg = Begin(ServerOp.CoursePatchPathInfo);
            msg.Write(PatchUrl);                 // course URL
            msg.Write(m_options.PatchPath);      // course path
            msg.Write(PatchUrl);                 // China course URL
            msg.Write(m_options.PatchPath);      // China course path
            msg.Write(string.Empty);             // China pay (INIpay) URL: none
            Send(c, msg);

            msg = Begin(ServerOp.AppUiVersion);
            for (int i = 0; i < 21; i++)
            {
                // #12 app version, #13 China app version; the rest are bundle versions.
                msg.Write(i == 12 || i == 13 ? m_options.AppVersion : (ushort)1);
            }
            Send(c, msg);

            Send(c, CourseList());
            Send(c, InappItemList());
            Send(c, TrophyList());
        }

        private NetOutgoingMessage CourseList()
        {
            NetOutgoingMessage msg = Begin(ServerOp.CourseInfoList);
            msg.Write(Ack.Success);
            msg.Write(State.Courses.Count);
            foreach (CourseInfo cc in State.Courses)
            {
                msg.Write(cc.Index);
                msg.Write(cc.NameKor);
                msg.Write(cc.NameEng);
                msg.Write(cc.NameJap);
                msg.Write(cc.NameChn);
                msg.Write(cc.DataVersion);
                msg.Write(cc.Level);
                msg.Write(cc.GreenLevel);
                msg.Write(cc.TotalDistance);
                msg.Write(cc.NationalName);
                msg.Write(cc.AreaKor);
                msg.Write(cc.AreaEng);
                msg.Write(cc.AreaJap);
                msg.Write(cc.AreaChn);
            }
            return msg;
        }

        private NetOutgoingMessage InappItemList()
        {
            NetOutgoingMessage msg = Begin(ServerOp.InappItemInfoList);
            msg.Write(State.Memberships.Count);
            foreach (MembershipProduct p in State.Memberships)
            {
                msg.Write(p.Index);
                msg.Write(p.ProductId);
                msg.Write(p.ProductType);
                msg.Write(p.Flag);
                msg.Write(p.FreeBalls);
                msg.Write(p.Available);
                msg.Write(p.Courses.Count);
                foreach (short course in p.Courses) msg.Write(course);
            }
            msg.Write(State.Balls.Count);
            foreach (BallProduct p in State.Balls)
            {
                msg.Write(p.Index);
                msg.Write(p.ProductId);
                msg.Write(p.ProductType);
                msg.Write(p.ItemType);
                msg.Write(p.Count);
                msg.Write(p.Available);
            }
            msg.Write(State.Packages.Count);
            foreach (PackageProduct p in State.Packages)
            {
                WritePackage(msg, p);
            }
            foreach (Product p in State.Memberships) WriteShopText(msg, p);
            foreach (Product p in State.Balls) WriteShopText(msg, p);
            foreach (Product p in State.Packages) WriteShopText(msg, p);
            return msg;
        }

        private static void WritePackage(NetOutgoingMessage msg, PackageProduct p)
        {
            msg.Write(p.Index);
            msg.Write(p.ProductId);
            msg.Write(p.ProductType);
            msg.Write(p.FreeBalls);
            msg.Write(p.Available);
            msg.Write(p.Memberships.Count);
            foreach (int index in p.Memberships) msg.Write(index);
        }

        private static void WriteShopText(NetOutgoingMessage msg, Product p)
        {
            msg.Write(p.Title);
            msg.Write(p.Description);
            msg.Write(p.PriceText);
            msg.Write(p.Price);
        }

        private NetOutgoingMessage TrophyList()
        {
            NetOutgoingMessage msg = Begin(ServerOp.TrophyBasicInfo);
            msg.Write(Ack.Success);
            msg.Write(State.Trophies.Count);
            foreach (TrophyInfo t in State.Trophies)
            {
                msg.Write(t.Index);
                msg.Write(t.ItemType);
                msg.Write(t.ItemCount);
                msg.Write(t.AccumulateCount);
                msg.Write(t.AccumulateItemType);
                msg.Write(t.AccumulateItemCount);
            }
            return msg;
        }
    }
}
