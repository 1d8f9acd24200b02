// Stand-in replacement for Lidgren.Network (gen3 API shape): a small working library over
// loopback TCP, written from what the game's code needs. Not the real Lidgren.
using System;

namespace Lidgren.Network
{
    /// <summary>Kind of a message returned by ReadMessage (values as in Lidgren gen3).</summary>
    [Flags]
    public enum NetIncomingMessageType
    {
        Error = 0,
        StatusChanged = 1 << 0,        // body: ReadByte() = (byte)NetConnectionStatus, ReadString() = reason
        UnconnectedData = 1 << 1,
        ConnectionApproval = 1 << 2,
        Data = 1 << 3,
        Receipt = 1 << 4,
        DiscoveryRequest = 1 << 5,
        DiscoveryResponse = 1 << 6,
        VerboseDebugMessage = 1 << 7,  // body: ReadString()
        DebugMessage = 1 << 8,         // body: ReadString()
        WarningMessage = 1 << 9,       // body: ReadString()
        ErrorMessage = 1 << 10,        // body: ReadString()
        NatIntroductionSuccess = 1 << 11,
        ConnectionLatencyUpdated = 1 << 12,
    }

    /// <summary>Status of a connection (order as in Lidgren gen3).</summary>
    public enum NetConnectionStatus
    {
        None,
        InitiatedConnect,
        ReceivedInitiation,
        RespondedAwaitingApproval,
        RespondedConnect,
        Connected,
        Disconnecting,
        Disconnected,
    }

    /// <summary>Accepted for API shape; every message here is delivered reliable and ordered.</summary>
    public enum NetDeliveryMethod : byte
    {
        Unknown = 0,
        Unreliable = 1,
        UnreliableSequenced = 2,
        ReliableUnordered = 34,
        ReliableSequenced = 35,
        ReliableOrdered = 67,
    }

    public enum NetPeerStatus
    {
        NotRunning = 0,
        Starting = 1,
        Running = 2,
        ShuttingDown = 3,
    }

    public enum NetSendResult
    {
        FailedNotConnected = 0,
        Sent = 1,
        Queued = 2,
        Dropped = 3,
    }

    /// <summary>Thrown on misuse, e.g. reading past the end of a message.</summary>
    public class NetException : Exception
    {
        public NetException() { }
        public NetException(string message) : base(message) { }
        public NetException(string message, Exception inner) : base(message, inner) { }
    }
}
