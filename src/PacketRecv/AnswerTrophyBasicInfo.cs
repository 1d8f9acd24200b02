/*
 * Decodes the trophy basic info answer. After the ack code, a success carries an Int32 count
 * followed by that many records of six Int16 values. Each record becomes a PacketTrophyAward and
 * is collected in a list. A failure carries no further fields. The ack and the list are passed to
 * ClientPacketHelper, and the resulting enumerator is queued as a response coroutine.
 */
namespace PacketRecv
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    internal class AnswerTrophyBasicInfo : RecvPacket
    {
        public AnswerTrophyBasicInfo() { SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_TROPHY_BASIC_INFO); }

        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder packetLogMessage = new StringBuilder();
            int ackValue = recv.ReadInt32();
            // Null means the ack was not ACK_SUCCESS; an empty list means success with a zero or
            // negative count, so the helper can tell the two apart.
            List<ObnoTro.PacketTrophyAward> _listPacketTrophyAward = null;

            switch (ackValue)
            {
                // Unlike the other trophy answers, a failure here has no user guid after the ack.
                case (int)PublicClass.eAckCode.ACK_FAILURE:
                {
                        packetLogMessage.Append("\nAnswerTrophyBasicInfo ACK : " + ackValue + " : ACK_FAILURE");
                        break;
                }
                case (int)PublicClass.eAckCode.ACK_SUCCESS:
                {
                        packetLogMessage.Append("======================================================================================================");
                        packetLogMessage.Append("\nAnswerTrophyBasicInfo ACK : " + ackValue + " : ACK_SUCCESS");
                        Int32 count = recv.ReadInt32();
                        packetLogMessage.Append("\nAnswerTrophyBasicInfo nCount : " + count);
                        
                        // The list is created before the count check, so a success always hands
                        // the helper a non-null list.
                        _listPacketTrophyAward = new List<ObnoTro.PacketTrophyAward>();
                        if(count > 0)
                        {  
                            for (int index = 0; index < count ; index++)
                            {
                                // Each record is six Int16 reads in this order: trophy index, item
                                // type, item count, then the three accumulate fields. A count of 3
                                // consumes 18 Int16 values.
                                short nTrophyIdx = recv.ReadInt16();
                                short nItemType = recv.ReadInt16();
                                short nItemCount = recv.ReadInt16();

                                short nTrophyRewardAccumulateCount = recv.ReadInt16();
                                short nAccumulateItemType = recv.ReadInt16();	
                                short nAccumulateItemCount = recv.ReadInt16();

                                ObnoTro.PacketTrophyAward trophyInfo = new ObnoTro.PacketTrophyAward();
                                trophyInfo.nTrophyIdx = nTrophyIdx;
                                trophyInfo.nItemType = nItemType;
                                trophyInfo.nItemCount = nItemCount;

                                trophyInfo.nTrophyRewardAccumulateCount = nTrophyRewardAccumulateCount;
                                trophyInfo.nAccumulateItemType = nAccumulateItemType;
                                trophyInfo.nAccumulateItemCount = nAccumulateItemCount;

                                _listPacketTrophyAward.Add(trophyInfo);
                            }
                        }
                        break;
                }
            }

            DisplayPacketLog(packetLogMessage.ToString());
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerTrophyBasicInfo(false, ackValue, _listPacketTrophyAward);
            helper.EnqueueResponseCoroutine(enumerator);
			return 1;
        }
    }
}
