/*
 * Decodes the server's answer to a failed receipt verification. It reads an ack code, reads the
 * user guid for the failure and success codes, and logs the outcome. It then hands the ack and
 * guid to ClientPacketHelper and queues the returned enumerator as a response coroutine.
 */
namespace PacketRecv
{
    using System.Text;

    internal class AnswerFailedReceiptVerify : RecvPacket
    {
        public AnswerFailedReceiptVerify() { SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_FAILED_RECEIPT_VERIFY); }

        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder packetLogMessage = new StringBuilder();
            int ackValue = recv.ReadInt32();
            ulong userGuid = 0;

            // Any ack other than ACK_FAILURE or ACK_SUCCESS reads nothing further, so userGuid
            // reaches the helper as 0.
            switch (ackValue)
            {
                case (int)PublicClass.eAckCode.ACK_FAILURE:
                {
                        packetLogMessage.Append("AnswerFailedReceiptVerify ACK : " + ackValue + " : ACK_FAILURE");
                        userGuid = recv.ReadUInt64();
                        break;
                }
                case (int)PublicClass.eAckCode.ACK_SUCCESS:
                {
                        packetLogMessage.Append("AnswerFailedReceiptVerify ACK : " + ackValue + " : ACK_SUCCESS");
                        userGuid = recv.ReadUInt64();
                        break;
                }
            }

            DisplayPacketLog(packetLogMessage.ToString());
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;			
            System.Collections.IEnumerator enumerator = helper.AnswerFailedReceiptVerify(false, ackValue, userGuid);
            helper.EnqueueResponseCoroutine(enumerator);
			// Returns 1 on every path; RecvPacketProcessing ignores this value.
			return 1;
        }
    }
    
}
