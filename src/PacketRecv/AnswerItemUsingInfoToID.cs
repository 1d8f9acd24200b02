/*
 * Decodes the item-use answer keyed by a user ID string and only logs it. Failure carries the ID,
 * while success carries the ID, item type and count.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;
using ObnoTro;

namespace PacketRecv
{
	internal class AnswerItemUsingInfoToID : RecvPacket
	{
		public AnswerItemUsingInfoToID()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_USING_ITEM_INFO_TO_ID);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			int ack = recv.ReadInt32();

			string userID = null;
			PacketUserItem item = null;

			switch (ack)
			{
				// Unknown acks read nothing beyond the code and log an empty string.
				case (int)ECK.ACK_FAILURE:
					userID = recv.ReadString();
					strBuffer.Append("AnswerItemUsingInfoToID ACK : " + ack + " : ACK_FAILURE");
					break;

				case (int)ECK.ACK_SUCCESS:
					{
						strBuffer.Append("AnswerItemUsingInfoToID ACK : " + ack + " : ACK_SUCCESS").Append("\n");

						// Fields are read in the sender's order: ID, then type, then count. Each
						// value is logged on its own indented line after the success header.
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
