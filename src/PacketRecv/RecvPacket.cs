namespace PacketRecv
{
    using Lidgren.Network;
    using ObnoTro;

    /// <summary>
    /// Base of every answer handler: the server packet index it decodes, and the decoding.
    /// </summary>
    internal abstract class RecvPacket
    {
        private PublicClass.enumServerPacket _packetIndex;

        protected void SetPacketIndex(PublicClass.enumServerPacket idx)
        {
            _packetIndex = idx;
        }

        public PublicClass.enumServerPacket GetPacketIndex()
        {
            return _packetIndex;
        }

        /// <summary>
        /// Reads the message body, after the opcode.
        /// </summary>
        public abstract int PacketProcess(NetIncomingMessage recv);

        /// <summary>
        /// Logged at debug level, and only when MobileClient shows the detailed network log.
        /// </summary>
        public static void DisplayPacketLog(string log)
        {
            if (MobileClient.Instance.ShowDetailNetLog)
            {
                FLog.D(log);
            }
        }
    }
}
