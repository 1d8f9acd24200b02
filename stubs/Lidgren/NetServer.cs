// Stand-in replacement for Lidgren.Network (gen3 API shape): a small working library over
// loopback TCP, written from what the game's code needs. Not the real Lidgren.
namespace Lidgren.Network
{
    /// <summary>A peer that listens (on its configuration's LocalAddress : Port).</summary>
    public class NetServer : NetPeer
    {
        public NetServer(NetPeerConfiguration config) : base(config)
        {
            config.AcceptIncomingConnections = true;
        }

        public override string ToString()
        {
            return "[NetServer " + ConnectionsCount + " connections]";
        }
    }
}
