/*
 * Decodes the answer that lists a user's trophy totals. In both the failure and the success case,
 * the ack code is followed by the user guid. A success then carries an Int32 count and that many
 * pairs of Int16 values, trophy index then total count. Each pair is logged and stored as a
 * PacketTrophyUsers. The guid and list go to ClientPacketHelper, and its enumerator is queued as a
 * response coroutine.
 */
namespace PacketRecv
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    internal class AnswerUserTotalTrophyList : RecvPacket
    {
        public AnswerUserTotalTrophyList() { SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_USER_TOTAL_TROPHY_LIST); }

        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder packetLogMessage = new StringBuilder();            
            int ackValue = recv.ReadInt32();
            ulong userGuid = 0;
            // Stays null unless the ack is ACK_SUCCESS, so the helper can tell a failure from an
            // empty trophy list.
            List<ObnoTro.PacketTrophyUsers> _listPacketTrophyUsers = null;

            // An unknown ack reads nothing past the ack code, so the helper receives guid 0 and a
            // null list.
            switch (ackValue)
            {
                case (int)PublicClass.eAckCode.ACK_FAILURE:
                {
                        packetLogMessage.Append("\nAnswerUserTotalTrophyList ACK : " + ackValue + " : ACK_FAILURE");
                        userGuid = recv.ReadUInt64();
                        break;
                }
                case (int)PublicClass.eAckCode.ACK_SUCCESS:
                {
                        packetLogMessage.Append("\n======================================================================================================");
                        packetLogMessage.Append("\nAnswerUserTotalTrophyList ACK : " + ackValue + " : ACK_SUCCESS");                        
                        userGuid = recv.ReadUInt64();
                        // The count must be read right after the guid and before any pair; a count
                        // of 2 means four Int16 reads follow.
                        Int32 count = recv.ReadInt32();
                        packetLogMessage.Append("\nAnswerUserTotalTrophyList nUserGuid : " + userGuid);
                        packetLogMessage.Append("\nAnswerUserTotalTrophyList nCount : " + count);

                        _listPacketTrophyUsers = new List<ObnoTro.PacketTrophyUsers>();
                        // A zero or negative count skips the loop and leaves an empty but non-null
                        // list.
                        if (count > 0)
                        {
                            for (int index = 0; index < count; index++)
                            {
                                short nTrophyIdx = recv.ReadInt16();
                                short nTrophyTotalCount = recv.ReadInt16();

                                // Each pair gets its own dashed block inside the log message, so a
                                // long list produces one block per trophy.
                                packetLogMessage.Append("\n------------------------------------------------------------------------------------------------------");
                                packetLogMessage.Append("\nAnswerUserTotalTrophyList nTrophyIdx : " + nTrophyIdx);
                                packetLogMessage.Append("\nAnswerUserTotalTrophyList nTrophyTotalCount : " + nTrophyTotalCount);
                                packetLogMessage.Append("\n------------------------------------------------------------------------------------------------------");

                                ObnoTro.PacketTrophyUsers packetTrophy = new ObnoTro.PacketTrophyUsers();
                                packetTrophy.nTrophyIdx = nTrophyIdx;
                                packetTrophy.nTrophyTotalCount = nTrophyTotalCount;
                                _listPacketTrophyUsers.Add(packetTrophy);
                            }
                        }
                        // The closing separator is written once after all pairs, so the whole list
                        // sits inside one framed log entry.
                        packetLogMessage.Append("\n======================================================================================================");
                        break;
                }
            }

            DisplayPacketLog(packetLogMessage.ToString());
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerUserTotalTrophyList(false, ackValue, userGuid, _listPacketTrophyUsers);
            helper.EnqueueResponseCoroutine(enumerator);
			return 1;
        }
    }
}
