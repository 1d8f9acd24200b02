namespace PacketRecv
{
    using Lidgren.Network;

    /// <summary>
    /// The server's keep-alive: an opcode with no body.
    /// </summary>
    internal class AnswerKeepAlive : RecvPacket
    {
        public AnswerKeepAlive()
        {
            SetPacketIndex(PublicClass.enumServerPacket.GST_KEEP_ALIVE);
        }

        public override int PacketProcess(NetIncomingMessage recv)
        {
            DisplayPacketLog("AnswerKeepAlive");
            return 1;
        }
    }
}
