// Stand-in replacement for Lidgren.Network (gen3 API shape): a small working library over
// loopback TCP, written from what the game's code needs. Not the real Lidgren.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Lidgren.Network
{
    /// <summary>One connection of a peer (one TCP socket).</summary>
    public class NetConnection
    {
        private volatile NetConnectionStatus m_status;

        // I/O state, used by the owning peer.
        internal readonly Socket m_socket;
        internal readonly object m_sendLock = new object();
        internal Task m_connectTask;          // client side, until the TCP connect completes
        internal DateTime m_deadline;         // end of the connect/handshake or of the closing wait
        internal bool m_closing;              // bye sent, waiting for the other side to close
        internal byte[] m_pending = new byte[1024];
        internal int m_pendingCount;

        internal NetConnection(NetPeer peer, Socket socket, IPEndPoint remoteEndPoint)
        {
            Peer = peer;
            m_socket = socket;
            RemoteEndPoint = remoteEndPoint;
            m_status = NetConnectionStatus.None;
        }

        public NetPeer Peer { get; private set; }

        public NetConnectionStatus Status
        {
            get { return m_status; }
            internal set { m_status = value; }
        }

        public IPEndPoint RemoteEndPoint { get; private set; }

        /// <summary>Closes the connection; the other side gets Disconnected with this reason.</summary>
        public void Disconnect(string byeMessage)
        {
            Peer.DisconnectLocal(this, byeMessage);
        }

        public NetSendResult SendMessage(NetOutgoingMessage msg, NetDeliveryMethod method, int sequenceChannel)
        {
            return Peer.SendMessage(msg, this, method, sequenceChannel);
        }

        public override string ToString()
        {
            return "[NetConnection to " + RemoteEndPoint + "]";
        }
    }
}
