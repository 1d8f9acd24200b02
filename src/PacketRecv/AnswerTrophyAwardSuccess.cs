/*
 * Decodes a trophy award answer. The ack code comes first, and both failure and success carry the
 * user guid. A success adds eight trophy and reward fields, which are logged and copied into a
 * PacketTrophyAwardResult. The ack, the guid and the result go to ClientPacketHelper, and the
 * returned enumerator is queued as a response coroutine.
 */
namespace PacketRecv
{
    using System.Text;

    internal class AnswerTrophyAwardSuccess : RecvPacket
    {
        public AnswerTrophyAwardSuccess() { SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_TROPHY_AWARD_SUCCESS); }

        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder packetLogMessage = new StringBuilder();
            int ackValue = recv.ReadInt32();
            ulong userGuid = 0;
            // Stays null for failure and for any unknown ack, so in those cases the helper gets no
            // trophy data.
            ObnoTro.PacketTrophyAwardResult trophyInfo = null;

            // An ack outside the two cases reads no fields after the ack code, leaving userGuid 0
            // and trophyInfo null.
            switch (ackValue)
            {
                case (int)PublicClass.eAckCode.ACK_FAILURE:
                {
                        packetLogMessage.Append("\nAnswerTrophyAwardSuccess ACK : " + ackValue + " : ACK_FAILURE");
                        userGuid = recv.ReadUInt64();
                        break;
                }
                case (int)PublicClass.eAckCode.ACK_SUCCESS:
                {
                        packetLogMessage.Append("\n======================================================================================================");
                        packetLogMessage.Append("\nAnswerTrophyAwardSuccess ACK : " + ackValue + " : ACK_SUCCESS");
                        userGuid = recv.ReadUInt64();
                        
                        // Fields must be read in wire order: four Int16 values, one Boolean, then
                        // three more Int16 values. Moving any read shifts every later field and
                        // corrupts the result.
                        short nTrophyIdx = recv.ReadInt16();
                        short nTrophyTotalCount = recv.ReadInt16();
                        short nItemType = recv.ReadInt16();
                        short nItemCount = recv.ReadInt16();

                        // The Boolean sits between the two groups of Int16 values, unlike
                        // AnswerTrophyBasicInfo records, which carry no flag and no total count.
                        bool bAccumulateCheck = recv.ReadBoolean();
                        short nAccumulateCount = recv.ReadInt16();
                        short nAccumulateItemType = recv.ReadInt16();	
                        short nAccumulateItemCount = recv.ReadInt16();

                        // The guid is logged only on success; the failure branch reads it without
                        // logging it.
                        packetLogMessage.Append("\nAnswerTrophyAwardSuccess nUserGuid : " + userGuid);
                        packetLogMessage.Append("\nAnswerTrophyAwardSuccess nTrophyIdx : " + nTrophyIdx);
                        packetLogMessage.Append("\nAnswerTrophyAwardSuccess nTrophyTotalCount : " + nTrophyTotalCount);
                        packetLogMessage.Append("\nAnswerTrophyAwardSuccess nItemType : " + nItemType);
                        packetLogMessage.Append("\nAnswerTrophyAwardSuccess nItemCount : " + nItemCount);
                        packetLogMessage.Append("\nAnswerTrophyAwardSuccess bAccumulateCheck : " + bAccumulateCheck);
                        packetLogMessage.Append("\nAnswerTrophyAwardSuccess nAccumulateCount : " + nAccumulateCount);
                        packetLogMessage.Append("\nAnswerTrophyAwardSuccess nAccumulateItemType : " + nAccumulateItemType);
                        packetLogMessage.Append("\nAnswerTrophyAwardSuccess nAccumulateItemCount : " + nAccumulateItemCount);
                        packetLogMessage.Append("\n======================================================================================================");

                        trophyInfo = new ObnoTro.PacketTrophyAwardResult();
                        trophyInfo.nTrophyIdx = nTrophyIdx;
                        trophyInfo.nTrophyTotalCount = nTrophyTotalCount;
                        trophyInfo.bAccumulateCheck = bAccumulateCheck;
                        trophyInfo.nItemType = nItemType;
                        trophyInfo.nItemCount = nItemCount;

                        // The wire field nAccumulateCount is stored under the result's
                        // nTrophyRewardAccumulateCount name.
                        trophyInfo.nTrophyRewardAccumulateCount = nAccumulateCount;
                        trophyInfo.nAccumulateItemType = nAccumulateItemType;
                        trophyInfo.nAccumulateItemCount = nAccumulateItemCount;
                        break;
                }
            }

            DisplayPacketLog(packetLogMessage.ToString());
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerTrophyAwardSuccess(false, ackValue, userGuid, trophyInfo);
            helper.EnqueueResponseCoroutine(enumerator);
			return 1;
        }
    }
}
