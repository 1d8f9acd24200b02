// Stand-in replacement for Lidgren.Network (gen3 API shape): a small working library over
// loopback TCP, written from what the game's code needs. Not the real Lidgren.
using System.Net;

namespace Lidgren.Network
{
    /// <summary>A peer with at most one connection, to a server.</summary>
    public class NetClient : NetPeer
    {
        public NetClient(NetPeerConfiguration config) : base(config)
        {
        }

        /// <summary>
        /// The connection to the server from Connect() on, also while connecting (real Lidgren
        /// shows it only once connected); null when there is none or it was disconnected.
        /// </summary>
        public NetConnection ServerConnection
        {
            get { return FirstLiveConnection(); }
        }

        /// <summary>Status of ServerConnection, Disconnected when there is none.</summary>
        public NetConnectionStatus ConnectionStatus
        {
            get
            {
                NetConnection c = ServerConnection;
                return c == null ? NetConnectionStatus.Disconnected : c.Status;
            }
        }

        /// <summary>Returns null (and queues a WarningMessage) when already connected or connecting.</summary>
        public override NetConnection Connect(IPEndPoint remoteEndPoint)
        {
            if (ServerConnection != null)
            {
                LogWarning("Connect attempt failed; Already connected");
                return null;
            }
            return base.Connect(remoteEndPoint);
        }

        public void Disconnect(string byeMessage)
        {
            NetConnection c = ServerConnection;
            if (c == null)
            {
                LogWarning("Disconnect requested when not connected!");
                return;
            }
            c.Disconnect(byeMessage);
        }

        public NetSendResult SendMessage(NetOutgoingMessage msg, NetDeliveryMethod method)
        {
            return SendMessage(msg, method, 0);
        }

        public NetSendResult SendMessage(NetOutgoingMessage msg, NetDeliveryMethod method, int sequenceChannel)
        {
            NetConnection c = ServerConnection;
            if (c == null)
            {
                LogWarning("Cannot send message, no server connection!");
                return NetSendResult.FailedNotConnected;
            }
            return SendMessage(msg, c, method, sequenceChannel);
        }

        public override string ToString()
        {
            return "[NetClient " + ConnectionStatus + "]";
        }
    }
}
