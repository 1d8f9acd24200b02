/*
 * Reads a user's item inventory keyed by user ID and only logs it. Success carries a pair count
 * followed by that many type and count pairs, and failure carries nothing after the ack.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;
using ObnoTro;

namespace PacketRecv
{
	internal class AnswerUserItemInfoToID : RecvPacket
	{
		public AnswerUserItemInfoToID()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_USER_ITEM_INFO_TO_ID);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			int ack = recv.ReadInt32();

            // Unknown codes read nothing further and log an empty line.
            switch (ack)
            {
                case (int)ECK.ACK_FAILURE:
                    strBuffer.Append("RequestUserItemInfoToID ACK : " + ack + " : ACK_FAILURE");
                    break;

                case (int)ECK.ACK_SUCCESS:
                    {
                        strBuffer.Append("RequestUserItemInfoToID ACK : " + ack + " : ACK_SUCCESS");

                        // Every pair is consumed from the message in order, type before count,
                        // even though nothing is kept. For example, count 3 reads six integers
                        // after it, and a count of 0 or less reads none.
                        int itemCount = recv.ReadInt32();
                        int itemType = 0;
                        int count = 0;
                        for (int i = 0; i < itemCount; ++i)
                        {
                            itemType = recv.ReadInt32();
                            count = recv.ReadInt32();

                            strBuffer.Append("\n");
                            strBuffer.Append("\t ITEM TYPE : " + itemType).Append("\n");
                            strBuffer.Append("\t ITEM COUNT : " + count);
                        }
                        
                        break;
                    }
            }

            DisplayPacketLog(strBuffer.ToString());

			return 1;
        }
    }
}
