// Stand-in replacement for Lidgren.Network (gen3 API shape): a small working library over
// loopback TCP, written from what the game's code needs. Not the real Lidgren.
using System.Net;

namespace Lidgren.Network
{
    public class NetPeerConfiguration
    {
        private NetIncomingMessageType m_disabledTypes =
            NetIncomingMessageType.ConnectionApproval | NetIncomingMessageType.UnconnectedData |
            NetIncomingMessageType.VerboseDebugMessage | NetIncomingMessageType.ConnectionLatencyUpdated |
            NetIncomingMessageType.NatIntroductionSuccess;

        public NetPeerConfiguration(string appIdentifier)
        {
            AppIdentifier = appIdentifier ?? string.Empty;
            LocalAddress = IPAddress.Loopback;
            MaximumConnections = 32;
            ConnectionTimeout = 25.0f;
        }

        /// <summary>Both sides must use the same identifier or the connect is refused.</summary>
        public string AppIdentifier { get; private set; }

        /// <summary>Port to listen on (servers); 0 picks a free port, see NetPeer.Port.</summary>
        public int Port { get; set; }

        /// <summary>Address to listen on. Default loopback (Lidgren's default is Any).</summary>
        public IPAddress LocalAddress { get; set; }

        /// <summary>Set by NetServer; a peer without it does not listen.</summary>
        public bool AcceptIncomingConnections { get; set; }

        public int MaximumConnections { get; set; }

        /// <summary>Seconds allowed for a connect and its handshake.</summary>
        public float ConnectionTimeout { get; set; }

        public bool IsMessageTypeEnabled(NetIncomingMessageType type) { return (m_disabledTypes & type) != type; }

        public NetPeerConfiguration Clone()
        {
            return (NetPeerConfiguration)MemberwiseClone();
        }
    }
}
