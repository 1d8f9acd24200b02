// Stand-in replacement for Lidgren.Network (gen3 API shape): a small working library over
// loopback TCP, written from what the game's code needs. Not the real Lidgren.
//
// Transport: one TCP socket per connection. Each frame is [int32 LE length][byte kind][body],
// length counting kind + body. Kinds: Hello (client -> server, body = app identifier string),
// Welcome (server -> client), Data (body = the message bytes), Bye (body = reason string).
// One background thread per peer does all receiving (Socket.Select) and queues incoming
// messages; ReadMessage is polled from the caller's thread. Sends are written directly from the
// caller's thread. TCP makes every message reliable and ordered, whatever delivery method is
// asked for.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Lidgren.Network
{
    public class NetPeer
    {
        private const byte FrameHello = 1;
        private const byte FrameWelcome = 2;
        private const byte FrameData = 3;
        private const byte FrameBye = 4;
        private const int MaxFrameLength = 16 * 1024 * 1024;
        private static readonly TimeSpan CloseWait = TimeSpan.FromSeconds(1);

        internal const string FailedConnectReason = "Failed to establish connection - no response from remote host";
        internal const string LostConnectionReason = "Connection lost";

        private readonly NetPeerConfiguration m_configuration;
        private readonly object m_lock = new object();
        private readonly List<NetConnection> m_connections = new List<NetConnection>(); // not yet Disconnected
        private readonly List<NetConnection> m_closing = new List<NetConnection>();     // waiting to be closed
        private readonly Queue<NetIncomingMessage> m_incoming = new Queue<NetIncomingMessage>();
        private readonly Stopwatch m_clock = Stopwatch.StartNew();
        private readonly byte[] m_receiveBuffer = new byte[64 * 1024];

        private volatile NetPeerStatus m_status = NetPeerStatus.NotRunning;
        private volatile bool m_shutdownRequested;
        private DateTime m_shutdownDeadline;
        private Socket m_listener;
        private Thread m_thread;

        public NetPeer(NetPeerConfiguration config)
        {
            m_configuration = config ?? throw new ArgumentNullException(nameof(config));
            MessageReceivedEvent = new AutoResetEvent(false);
        }

        public NetPeerStatus Status { get { return m_status; } }

        /// <summary>The port actually listened on (after Start; 0 for a peer that does not listen).</summary>
        public int Port { get; private set; }

        /// <summary>Signalled whenever a message is queued for ReadMessage.</summary>
        public AutoResetEvent MessageReceivedEvent { get; private set; }

        /// <summary>A copy of the list of connected connections.</summary>
        public List<NetConnection> Connections
        {
            get
            {
                lock (m_lock)
                {
                    return m_connections.FindAll(c => c.Status == NetConnectionStatus.Connected);
                }
            }
        }

        public int ConnectionsCount { get { return Connections.Count; } }

        internal NetConnection FirstLiveConnection()
        {
            lock (m_lock)
            {
                return m_connections.Count > 0 ? m_connections[0] : null;
            }
        }

        // ---------------- lifetime ----------------

        public void Start()
        {
            if (m_status != NetPeerStatus.NotRunning)
            {
                LogWarning("Start() called when peer is already running");
                return;
            }
            m_status = NetPeerStatus.Starting;
            m_shutdownRequested = false;
            if (m_configuration.AcceptIncomingConnections)
            {
                IPAddress address = m_configuration.LocalAddress ?? IPAddress.Loopback;
                Socket listener = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    listener.Bind(new IPEndPoint(address, m_configuration.Port));
                    listener.Listen(64);
                }
                catch (SocketException e)
                {
                    listener.Dispose();
                    m_status = NetPeerStatus.NotRunning;
                    throw new NetException("Failed to bind to port " + m_configuration.Port + ": " + e.Message, e);
                }
                m_listener = listener;
                Port = ((IPEndPoint)listener.LocalEndPoint).Port;
            }
            m_thread = new Thread(Run) { IsBackground = true, Name = "Lidgren stand-in (" + m_configuration.AppIdentifier + ")" };
            m_status = NetPeerStatus.Running;
            m_thread.Start();
        }

        /// <summary>Disconnects every connection with this reason and stops the peer.</summary>
        public void Shutdown(string bye)
        {
            if (m_status != NetPeerStatus.Running)
            {
                return;
            }
            m_status = NetPeerStatus.ShuttingDown;
            NetConnection[] all;
            lock (m_lock)
            {
                all = m_connections.ToArray();
            }
            foreach (NetConnection c in all)
            {
                DisconnectLocal(c, bye);
            }
            m_shutdownDeadline = DateTime.UtcNow + CloseWait;
            m_shutdownRequested = true;
            // This blocks the calling thread for up to 3 seconds while the I/O thread closes the
            // connections. Lidgren's Shutdown only flags the peer as shutting down and returns,
            // leaving the rest to its network thread.
            if (m_thread != null && Thread.CurrentThread != m_thread)
            {
                m_thread.Join(3000);
            }
        }

        // ---------------- connect / messages ----------------

        public NetConnection Connect(string host, int port)
        {
            return Connect(new IPEndPoint(Resolve(host), port));
        }

        public virtual NetConnection Connect(IPEndPoint remoteEndPoint)
        {
            if (remoteEndPoint == null) throw new ArgumentNullException(nameof(remoteEndPoint));
            if (m_status != NetPeerStatus.Running) throw new NetException("Must call Start() first");

            // Lidgren throws when a connection or handshake to the same endpoint already exists.
            // This stub makes no such check, so each call opens another socket and another
            // connection.
            Socket socket = new Socket(remoteEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            socket.NoDelay = true;
            NetConnection c = new NetConnection(this, socket, remoteEndPoint);
            c.Status = NetConnectionStatus.InitiatedConnect;
            c.m_deadline = DateTime.UtcNow + Timeout;
            c.m_connectTask = socket.ConnectAsync(remoteEndPoint);
            lock (m_lock)
            {
                m_connections.Add(c);
            }
            QueueStatus(c, NetConnectionStatus.InitiatedConnect, "Locally requested connect");
            return c;
        }

        public NetOutgoingMessage CreateMessage()
        {
            return new NetOutgoingMessage(64);
        }

        public NetOutgoingMessage CreateMessage(int initialCapacity)
        {
            return new NetOutgoingMessage(initialCapacity);
        }

        public NetOutgoingMessage CreateMessage(string content)
        {
            NetOutgoingMessage msg = new NetOutgoingMessage(64);
            msg.Write(content);
            return msg;
        }

        public NetSendResult SendMessage(NetOutgoingMessage msg, NetConnection recipient, NetDeliveryMethod method)
        {
            return SendMessage(msg, recipient, method, 0);
        }

        public NetSendResult SendMessage(NetOutgoingMessage msg, NetConnection recipient, NetDeliveryMethod method, int sequenceChannel)
        {
            if (msg == null) throw new ArgumentNullException(nameof(msg));
            if (recipient == null) throw new ArgumentNullException(nameof(recipient));
            if (recipient.Peer != this) throw new NetException("Connection belongs to another peer");
            if (recipient.Status != NetConnectionStatus.Connected)
            {
                return NetSendResult.FailedNotConnected;
            }
            // Lidgren throws when a message that was already sent is sent again. This stub copies
            // the bytes into a new frame on each call, so one message can go out any number of
            // times.
            return SendFrame(recipient, FrameData, msg.m_data, msg.m_lengthBytes) ? NetSendResult.Sent : NetSendResult.Dropped;
        }

        /// <summary>The next queued message, or null when none.</summary>
        public NetIncomingMessage ReadMessage()
        {
            lock (m_incoming)
            {
                return m_incoming.Count > 0 ? m_incoming.Dequeue() : null;
            }
        }

        /// <summary>Waits up to maxMillis for a message; null if none came.</summary>
        public NetIncomingMessage WaitMessage(int maxMillis)
        {
            NetIncomingMessage msg = ReadMessage();
            if (msg != null) return msg;
            MessageReceivedEvent.WaitOne(maxMillis);
            return ReadMessage();
        }

        /// <summary>Messages are not pooled here; kept for API shape.</summary>
        public void Recycle(NetIncomingMessage msg)
        {
        }

        // ---------------- internals ----------------

        private TimeSpan Timeout
        {
            get { return TimeSpan.FromSeconds(m_configuration.ConnectionTimeout > 0 ? m_configuration.ConnectionTimeout : 25.0); }
        }

        private static IPAddress Resolve(string host)
        {
            if (string.IsNullOrEmpty(host)) throw new NetException("Could not resolve host");
            IPAddress address;
            if (IPAddress.TryParse(host, out address)) return address;
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)) return IPAddress.Loopback;
            try
            {
                IPAddress[] all = Dns.GetHostAddresses(host);
                foreach (IPAddress a in all)
                {
                    if (a.AddressFamily == AddressFamily.InterNetwork) return a;
                }
                if (all.Length > 0) return all[0];
            }
            catch (SocketException)
            {
            }
            throw new NetException("Could not resolve host " + host);
        }

        internal void LogWarning(string text) { QueueText(NetIncomingMessageType.WarningMessage, text); }

        internal void LogError(string text) { QueueText(NetIncomingMessageType.ErrorMessage, text); }

        private void QueueText(NetIncomingMessageType type, string text)
        {
            NetBuffer body = new NetBuffer(16);
            body.Write(text);
            Queue(new NetIncomingMessage(type, body.m_data, body.m_lengthBytes));
        }

        private void QueueStatus(NetConnection c, NetConnectionStatus status, string reason)
        {
            NetBuffer body = new NetBuffer(16);
            body.Write((byte)status);
            body.Write(reason);
            NetIncomingMessage msg = new NetIncomingMessage(NetIncomingMessageType.StatusChanged, body.m_data, body.m_lengthBytes);
            msg.SenderConnection = c;
            msg.SenderEndPoint = c.RemoteEndPoint;
            Queue(msg);
        }

        private void Queue(NetIncomingMessage msg)
        {
            if (!m_configuration.IsMessageTypeEnabled(msg.MessageType)) return;
            msg.ReceiveTime = m_clock.Elapsed.TotalSeconds;
            lock (m_incoming)
            {
                m_incoming.Enqueue(msg);
            }
            MessageReceivedEvent.Set();
        }

        private static bool IsVisible(NetConnectionStatus status)
        {
            // A server-side connection is announced to the application only once connected.
            return status == NetConnectionStatus.InitiatedConnect || status == NetConnectionStatus.Connected;
        }

        private bool SendFrame(NetConnection c, byte kind, byte[] body, int length)
        {
            byte[] frame = new byte[5 + length];
            System.Buffers.Binary.BinaryPrimitives.WriteInt32LittleEndian(frame, length + 1);
            frame[4] = kind;
            if (length > 0) Buffer.BlockCopy(body, 0, frame, 5, length);
            try
            {
                lock (c.m_sendLock)
                {
                    c.m_socket.Send(frame);
                }
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
        }

        private bool SendFrame(NetConnection c, byte kind, string text)
        {
            NetBuffer body = new NetBuffer(16);
            body.Write(text);
            return SendFrame(c, kind, body.m_data, body.m_lengthBytes);
        }

        /// <summary>Local disconnect (NetConnection.Disconnect, NetClient.Disconnect, Shutdown).</summary>
        internal void DisconnectLocal(NetConnection c, string bye)
        {
            NetConnectionStatus was;
            bool tcpConnected;
            lock (m_lock)
            {
                was = c.Status;
                if (was == NetConnectionStatus.Disconnected) return;
                c.Status = NetConnectionStatus.Disconnected;
                m_connections.Remove(c);
                tcpConnected = c.m_connectTask == null;
                c.m_closing = true;
                c.m_deadline = tcpConnected ? DateTime.UtcNow + CloseWait : DateTime.MinValue;
                m_closing.Add(c);
            }
            if (tcpConnected)
            {
                SendFrame(c, FrameBye, bye);
                try { c.m_socket.Shutdown(SocketShutdown.Send); } catch (SocketException) { } catch (ObjectDisposedException) { }
            }
            if (IsVisible(was)) QueueStatus(c, NetConnectionStatus.Disconnected, bye ?? string.Empty);
        }

        /// <summary>Connection ended by the other side or by an error (I/O thread).</summary>
        private void Drop(NetConnection c, string reason)
        {
            NetConnectionStatus was;
            lock (m_lock)
            {
                was = c.Status;
                if (was == NetConnectionStatus.Disconnected) return;
                c.Status = NetConnectionStatus.Disconnected;
                m_connections.Remove(c);
            }
            CloseSocket(c);
            if (IsVisible(was)) QueueStatus(c, NetConnectionStatus.Disconnected, reason);
        }

        /// <summary>Server side: refuse a handshake, tell the client why (no status message here).</summary>
        private void Refuse(NetConnection c, string reason)
        {
            lock (m_lock)
            {
                c.Status = NetConnectionStatus.Disconnected;
                m_connections.Remove(c);
                c.m_closing = true;
                c.m_deadline = DateTime.UtcNow + CloseWait;
                m_closing.Add(c);
            }
            SendFrame(c, FrameBye, reason);
            try { c.m_socket.Shutdown(SocketShutdown.Send); } catch (SocketException) { } catch (ObjectDisposedException) { }
        }

        private static void CloseSocket(NetConnection c)
        {
            try { c.m_socket.Dispose(); } catch (Exception) { }
        }

        private void Run()
        {
            List<Socket> sockets = new List<Socket>();
            Dictionary<Socket, NetConnection> owners = new Dictionary<Socket, NetConnection>();
            while (true)
            {
                DateTime now = DateTime.UtcNow;
                NetConnection[] live;
                NetConnection[] closing;
                lock (m_lock)
                {
                    live = m_connections.ToArray();
                    closing = m_closing.ToArray();
                }
                if (m_shutdownRequested && live.Length == 0 && (closing.Length == 0 || now > m_shutdownDeadline))
                {
                    break;
                }

                sockets.Clear();
                owners.Clear();
                if (m_listener != null && !m_shutdownRequested)
                {
                    sockets.Add(m_listener);
                }
                foreach (NetConnection c in live)
                {
                    if (c.m_connectTask != null)
                    {
                        if (!c.m_connectTask.IsCompleted)
                        {
                            if (now > c.m_deadline) Drop(c, FailedConnectReason);
                            continue;
                        }
                        bool connected = c.m_connectTask.Status == System.Threading.Tasks.TaskStatus.RanToCompletion;
                        if (!connected)
                        {
                            _ = c.m_connectTask.Exception; // observed
                        }
                        lock (m_lock)
                        {
                            c.m_connectTask = null;
                        }
                        if (!connected || !SendFrame(c, FrameHello, m_configuration.AppIdentifier))
                        {
                            Drop(c, FailedConnectReason);
                            continue;
                        }
                        c.m_deadline = now + Timeout;
                    }
                    if (c.Status != NetConnectionStatus.Connected && now > c.m_deadline)
                    {
                        Drop(c, FailedConnectReason);
                        continue;
                    }
                    sockets.Add(c.m_socket);
                    owners[c.m_socket] = c;
                }
                foreach (NetConnection c in closing)
                {
                    if (now > c.m_deadline)
                    {
                        lock (m_lock) { m_closing.Remove(c); }
                        CloseSocket(c);
                        continue;
                    }
                    sockets.Add(c.m_socket);
                    owners[c.m_socket] = c;
                }

                if (sockets.Count == 0)
                {
                    Thread.Sleep(10);
                    continue;
                }
                try
                {
                    Socket.Select(sockets, null, null, 20000);
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                    Thread.Sleep(1);
                    continue;
                }
                foreach (Socket s in sockets)
                {
                    if (s == m_listener)
                    {
                        Accept();
                    }
                    else
                    {
                        Receive(owners[s]);
                    }
                }
            }

            // Stopped: close whatever is left.
            lock (m_lock)
            {
                foreach (NetConnection c in m_connections) { c.Status = NetConnectionStatus.Disconnected; CloseSocket(c); }
                foreach (NetConnection c in m_closing) CloseSocket(c);
                m_connections.Clear();
                m_closing.Clear();
            }
            if (m_listener != null)
            {
                try { m_listener.Dispose(); } catch (Exception) { }
                m_listener = null;
            }
            m_status = NetPeerStatus.NotRunning;
        }

        private void Accept()
        {
            Socket s;
            try
            {
                s = m_listener.Accept();
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                return;
            }
            s.NoDelay = true;
            NetConnection c = new NetConnection(this, s, (IPEndPoint)s.RemoteEndPoint);
            c.Status = NetConnectionStatus.RespondedConnect;
            c.m_deadline = DateTime.UtcNow + Timeout;
            lock (m_lock)
            {
                m_connections.Add(c);
            }
        }

        private void Receive(NetConnection c)
        {
            int n;
            try
            {
                n = c.m_socket.Receive(m_receiveBuffer);
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                n = -1;
            }
            if (c.m_closing)
            {
                if (n <= 0)
                {
                    lock (m_lock) { m_closing.Remove(c); }
                    CloseSocket(c);
                }
                return; // anything arriving after our bye is dropped
            }
            if (n <= 0)
            {
                Drop(c, c.Status == NetConnectionStatus.Connected ? LostConnectionReason : FailedConnectReason);
                return;
            }

            if (c.m_pendingCount + n > c.m_pending.Length)
            {
                Array.Resize(ref c.m_pending, Math.Max(c.m_pendingCount + n, c.m_pending.Length * 2));
            }
            Buffer.BlockCopy(m_receiveBuffer, 0, c.m_pending, c.m_pendingCount, n);
            c.m_pendingCount += n;

            int offset = 0;
            while (c.m_pendingCount - offset >= 4 && !c.m_closing && c.Status != NetConnectionStatus.Disconnected)
            {
                int length = System.Buffers.Binary.BinaryPrimitives.ReadInt32LittleEndian(new ReadOnlySpan<byte>(c.m_pending, offset, 4));
                if (length < 1 || length > MaxFrameLength)
                {
                    Drop(c, "Bad frame from remote host");
                    return;
                }
                if (c.m_pendingCount - offset - 4 < length) break;
                byte kind = c.m_pending[offset + 4];
                byte[] body = new byte[length - 1];
                Buffer.BlockCopy(c.m_pending, offset + 5, body, 0, body.Length);
                offset += 4 + length;
                HandleFrame(c, kind, body);
            }
            if (offset > 0)
            {
                Buffer.BlockCopy(c.m_pending, offset, c.m_pending, 0, c.m_pendingCount - offset);
                c.m_pendingCount -= offset;
            }
        }

        private void HandleFrame(NetConnection c, byte kind, byte[] body)
        {
            switch (kind)
            {
                case FrameHello:
                {
                    if (c.Status != NetConnectionStatus.RespondedConnect) return;
                    string appId = ReadText(body);
                    if (appId != m_configuration.AppIdentifier)
                    {
                        Refuse(c, "Wrong application identifier!");
                        return;
                    }
                    if (ConnectionsCount >= m_configuration.MaximumConnections)
                    {
                        Refuse(c, "Server full");
                        return;
                    }
                    // A hello with the right identifier connects at once, with no approval step.
                    // Lidgren would queue a ConnectionApproval message and wait for Approve or
                    // Deny when that type is enabled; this stub never queues one.
                    c.Status = NetConnectionStatus.Connected;
                    SendFrame(c, FrameWelcome, body, 0);
                    QueueStatus(c, NetConnectionStatus.Connected, "Connected");
                    return;
                }
                case FrameWelcome:
                {
                    if (c.Status != NetConnectionStatus.InitiatedConnect) return;
                    c.Status = NetConnectionStatus.Connected;
                    QueueStatus(c, NetConnectionStatus.Connected, "Connected");
                    return;
                }
                case FrameData:
                {
                    if (c.Status != NetConnectionStatus.Connected) return;
                    NetIncomingMessage msg = new NetIncomingMessage(NetIncomingMessageType.Data, body, body.Length);
                    msg.SenderConnection = c;
                    msg.SenderEndPoint = c.RemoteEndPoint;
                    msg.DeliveryMethod = NetDeliveryMethod.ReliableOrdered;
                    Queue(msg);
                    return;
                }
                case FrameBye:
                {
                    Drop(c, ReadText(body));
                    return;
                }
                default:
                {
                    Drop(c, "Bad frame from remote host");
                    return;
                }
            }
        }

        private static string ReadText(byte[] body)
        {
            try
            {
                return new NetBuffer(body, body.Length).ReadString();
            }
            catch (NetException)
            {
                return string.Empty;
            }
        }
    }
}
