/*
 * Decodes the purchase answer keyed by a user ID string. It reads the ack, then the ID on failure
 * or success, plus the item type and count on success, and writes them to the packet log.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;
using ObnoTro;

namespace PacketRecv
{
	internal class AnswerItemBuyInfoToID : RecvPacket
	{
		public AnswerItemBuyInfoToID()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_BUY_ITEM_INFO_TO_ID);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			int ack = recv.ReadInt32();

			string userID = null;
			PacketUserItem item = null;

            switch (ack)
            {
                // On failure only the ID string follows the ack.
                case (int)ECK.ACK_FAILURE:
					userID = recv.ReadString();
					strBuffer.Append("RequestItemBuyInfoToID ACK : " + ack + " : ACK_FAILURE");
                    break;

                case (int)ECK.ACK_SUCCESS:
					{
						strBuffer.Append("RequestItemBuyInfoToID ACK : " + ack + " : ACK_SUCCESS").Append("\n");

					// The success layout is ID string, item type, item count, read in that order
					// to match the sender. An unknown ack reads nothing further and logs an empty
					// string.
					userID = recv.ReadString();
					int itemType = recv.ReadInt32();
						int count = recv.ReadInt32();

						item = new PacketUserItem();
						item.itemType = itemType;
						item.itemCount = count;

						strBuffer.Append("\t USER ID : " + userID).Append("\n");
						strBuffer.Append("\t ITEM TYPE : " + itemType).Append("\n");
						strBuffer.Append("\t ITEM COUNT : " + count);
                    
                    break;
                }
			}

			DisplayPacketLog(strBuffer.ToString());

			return 1;
		}
	}
}
