// Stand-in replacement for Lidgren.Network (gen3 API shape): a small working library over
// loopback TCP, written from what the game's code needs. Not the real Lidgren.
using System.Collections.Generic;

namespace Lidgren.Network
{
    /// <summary>A peer that listens (on Configuration.LocalAddress : Configuration.Port).</summary>
    public class NetServer : NetPeer
    {
        public NetServer(NetPeerConfiguration config) : base(config)
        {
            config.AcceptIncomingConnections = true;
        }

        public void SendToAll(NetOutgoingMessage msg, NetDeliveryMethod method)
        {
            SendToAll(msg, null, method, 0);
        }

        public void SendToAll(NetOutgoingMessage msg, NetConnection except, NetDeliveryMethod method, int sequenceChannel)
        {
            List<NetConnection> all = Connections;
            all.Remove(except);
            if (all.Count > 0) SendMessage(msg, all, method, sequenceChannel);
        }

        public override string ToString()
        {
            return "[NetServer " + ConnectionsCount + " connections]";
        }
    }
}
