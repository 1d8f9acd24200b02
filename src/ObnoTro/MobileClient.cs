using System;
using com.kleberswf.lib.core;
using Lidgren.Network;
using PacketRecv;

namespace ObnoTro
{
    /// <summary>
    /// The connection to the game server. It owns the Lidgren NetClient and reads it from Update,
    /// on the main thread, so status changes, status delegates and answer handlers all run there;
    /// the NetClient's own thread only receives. The server's address is the GAME_SERVER setting
    /// (host:port), never the address the caller passes.
    /// </summary>
    public class MobileClient : SingletonMonoBehaviour<MobileClient>
    {
        public delegate void ClientStatusDelegate(ClientStatus newStatus);

        /// <summary>
        /// The server refuses a connect with another identifier.
        /// </summary>
        private const string APP_IDENTIFIER = "QuaveVex";
        private const string GAME_SERVER_SETTING = "GAME_SERVER";
        private const string DEFAULT_GAME_SERVER = "127.0.0.1:9550";

        private NetClient _client = null;
        private RecvPacketProcess _recvPacketProcess = null;
        private ClientStatus _clientStatus = ClientStatus.Idle;
        private DisconnectReason _disconnectedReason = DisconnectReason.None;
        private ClientStatusDelegate _statusDelegate = null;

        public ClientStatus ClientStatus
        {
            get { return _clientStatus; }
        }

        /// <summary>
        /// Why the last connection ended: FailConnect when it never came up, LostConnection when it
        /// dropped once up, Unknown when the address could not be dialled at all. A Shutdown keeps
        /// it, because InitApp shows it after shutting down.
        /// </summary>
        public DisconnectReason DisconnectedReason
        {
            get { return _disconnectedReason; }
        }

        public bool ShowDetailNetLog { get; set; }

        protected override void Awake()
        {
            base.Awake();
            if (_recvPacketProcess == null)
            {
                _recvPacketProcess = new RecvPacketProcess();
                _recvPacketProcess.RegisterMethod();
            }
        }

        protected override void OnDestroy()
        {
            CloseClient(string.Empty);
            base.OnDestroy();
        }

        /// <summary>
        /// Connects to the GAME_SERVER address; ip and port are ignored. A connection already open
        /// is closed first. The status is Connecting until the server answers.
        /// </summary>
        public void Startup(string ip, short port, string msg)
        {
            Connect(ClientStatus.Connecting, msg);
        }

        /// <summary>
        /// Connects again, reported as Reconnecting (InitApp counts its tries from it). Nothing
        /// happens while connected or while a connect is under way.
        /// </summary>
        public void Reconnect(string msg)
        {
            if (_clientStatus == ClientStatus.Connected || _clientStatus == ClientStatus.Connecting || _clientStatus == ClientStatus.Reconnecting)
            {
                return;
            }
            Connect(ClientStatus.Reconnecting, msg);
        }

        /// <summary>
        /// Closes the connection, msg being the reason the server gets, and goes back to Idle.
        /// </summary>
        public void Shutdown(string msg)
        {
            CloseClient(msg);
            SetStatus(ClientStatus.Idle, _disconnectedReason);
        }

        /// <summary>
        /// Adding a delegate that is already there leaves it there once.
        /// </summary>
        public void AddMobileClientStatusDelegate(ClientStatusDelegate statusDelegate)
        {
            _statusDelegate -= statusDelegate;
            _statusDelegate += statusDelegate;
        }

        public void RemoveMobileClientStatusDelegate(ClientStatusDelegate statusDelegate)
        {
            _statusDelegate -= statusDelegate;
        }

        internal NetOutgoingMessage CreateMessage()
        {
            if (_client == null)
            {
                throw new InvalidOperationException("client is not started");
            }
            return _client.CreateMessage();
        }

        internal void Send(NetOutgoingMessage msg)
        {
            if (_client == null)
            {
                throw new InvalidOperationException("client is not started");
            }
            NetSendResult result = _client.SendMessage(msg, NetDeliveryMethod.ReliableOrdered);
            if (result != NetSendResult.Sent)
            {
                FLog.W("send fail:" + result);
            }
        }

        private void Update()
        {
            NetClient client = _client;
            NetIncomingMessage msg;
            // A status delegate may shut the client down or start a new one; the old one is then
            // read no further.
            while (client != null && client == _client && (msg = client.ReadMessage()) != null)
            {
                try
                {
                    switch (msg.MessageType)
                    {
                        case NetIncomingMessageType.StatusChanged:
                            NetConnectionStatus status = (NetConnectionStatus)msg.ReadByte();
                            OnStatusChanged(status, msg.ReadString());
                            break;
                        case NetIncomingMessageType.Data:
                            OnData(msg);
                            break;
                        case NetIncomingMessageType.DebugMessage:
                        case NetIncomingMessageType.VerboseDebugMessage:
                            DisplayLog(msg.ReadString());
                            break;
                        case NetIncomingMessageType.WarningMessage:
                            FLog.W(msg.ReadString());
                            break;
                        case NetIncomingMessageType.ErrorMessage:
                            FLog.E(msg.ReadString());
                            break;
                    }
                }
                catch (NetException e)
                {
                    // A message shorter than its handler reads; the rest of the queue goes on.
                    FLog.W("bad message(" + msg.MessageType + "):" + e.Message);
                }
                client.Recycle(msg);
            }
        }

        private void OnStatusChanged(NetConnectionStatus status, string reason)
        {
            DisplayLog("net status:" + status + "(" + reason + ")");
            if (status == NetConnectionStatus.Connected)
            {
                SetStatus(ClientStatus.Connected, DisconnectReason.None);
            }
            else if (status == NetConnectionStatus.Disconnected)
            {
                DisconnectReason disconnectReason = _clientStatus == ClientStatus.Connected ? DisconnectReason.LostConnection : DisconnectReason.FailConnect;
                FLog.I("disconnected(" + disconnectReason + "):" + reason);
                SetStatus(ClientStatus.Disconnected, disconnectReason);
            }
            // The steps of a connect in between leave Connecting or Reconnecting as it is.
        }

        /// <summary>
        /// Every answer starts with its opcode as an Int32, the way SendPacketProcess writes
        /// requests; RecvPacketProcess drops the ones it has no handler for.
        /// </summary>
        private void OnData(NetIncomingMessage msg)
        {
            int opcode = msg.ReadInt32();
            _recvPacketProcess.RecvPacketProcessing((PublicClass.enumServerPacket)opcode, msg);
        }

        private void Connect(ClientStatus status, string msg)
        {
            CloseClient(string.Empty);

            string host;
            int port;
            GetServerAddress(out host, out port);
            FLog.I(string.Format("connect {0}:{1} {2}", host, port, msg));

            _client = new NetClient(new NetPeerConfiguration(APP_IDENTIFIER));
            _client.Start();
            try
            {
                _client.Connect(host, port);
            }
            catch (NetException e)
            {
                FLog.W("connect fail:" + e.Message);
                CloseClient(string.Empty);
                SetStatus(ClientStatus.Disconnected, DisconnectReason.Unknown);
                return;
            }
            SetStatus(status, DisconnectReason.None);
        }

        private void CloseClient(string msg)
        {
            if (_client != null)
            {
                _client.Shutdown(msg);
                _client = null;
            }
        }

        /// <summary>
        /// Only a change of status is reported: to ClientPacketHelper first, so that a delegate
        /// sending a request on Connected is not refused, then to the delegates.
        /// </summary>
        private void SetStatus(ClientStatus status, DisconnectReason reason)
        {
            _disconnectedReason = reason;
            if (_clientStatus == status)
            {
                return;
            }
            _clientStatus = status;
            DisplayLog("client status:" + status);

            ClientPacketHelper.Instance.OnChangedClientStatus(status == ClientStatus.Connected);
            if (_statusDelegate != null)
            {
                _statusDelegate(status);
            }
        }

        /// <summary>
        /// GAME_SERVER as host:port; when it is unset or not host:port, 127.0.0.1:9550.
        /// </summary>
        private static void GetServerAddress(out string host, out int port)
        {
            string setting = Environment.GetEnvironmentVariable(GAME_SERVER_SETTING);
            if (!ParseAddress(setting, out host, out port))
            {
                if (!string.IsNullOrEmpty(setting))
                {
                    FLog.W(GAME_SERVER_SETTING + " is not host:port:" + setting);
                }
                ParseAddress(DEFAULT_GAME_SERVER, out host, out port);
            }
        }

        private static bool ParseAddress(string address, out string host, out int port)
        {
            host = null;
            port = 0;
            int colon = string.IsNullOrEmpty(address) ? -1 : address.LastIndexOf(':');
            if (colon <= 0 || !int.TryParse(address.Substring(colon + 1), out port) || port <= 0 || port > 65535)
            {
                return false;
            }
            host = address.Substring(0, colon);
            return true;
        }

        private void DisplayLog(string log)
        {
            if (ShowDetailNetLog)
            {
                FLog.D(log);
            }
        }
    }
}
