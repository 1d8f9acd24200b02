/*
 * Decodes a user's item inventory keyed by GUID and forwards it to ClientPacketHelper through a
 * queued coroutine. Success carries the GUID, a pair count, then that many type and count pairs,
 * which become a PacketUserItem list. Failure carries only the GUID.
 */
using DBPacket;
using Lidgren.Network;
using System.Collections.Generic;
using System.Text;
using ObnoTro;
using com.kleberswf.lib.core;

namespace PacketRecv
{
	internal class AnswerUserItemInfoToGUID : RecvPacket
	{
		public AnswerUserItemInfoToGUID()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_USER_ITEM_INFO_TO_GUID);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			int ack = recv.ReadInt32();

			bool success = false;
			ulong guid = 0;
			List<PacketUserItem> itemList = null;

			switch (ack)
			{
				case (int)ECK.ACK_FAILURE:
                    guid = recv.ReadUInt64();
                    strBuffer.Append("AnswerUserItemInfoToGUID ACK : " + ack + " : ACK_FAILURE");
					break;

				case (int)ECK.ACK_SUCCESS:
					{
						strBuffer.Append("AnswerUserItemInfoToGUID ACK : " + ack + " : ACK_SUCCESS");

						success = true;

						guid = recv.ReadUInt64();

						// The count drives the loop. A count of 0 or less yields an empty list
						// rather than null, while failure or an unknown code forwards null. For
						// example, count 2 followed by (1,10) and (4,3) gives two items.
						int itemCount = recv.ReadInt32();

						itemList = new List<PacketUserItem>();
						int type = 0;
						int count = 0;
						for( int i = 0; i < itemCount; ++i)
						{
							// Type is read before count in each pair, and reading them out of
							// order would shift every later value.
							type = recv.ReadInt32();
							count = recv.ReadInt32();

							strBuffer.Append("\n");
							strBuffer.Append("\t ITEM TYPE : " + type).Append("\n");
							strBuffer.Append("\t ITEM COUNT : " + count);

							PacketUserItem item = new PacketUserItem();
							item.itemType = type;
							item.itemCount = count;
							itemList.Add(item);
						}

						break;
					}
			}

			DisplayPacketLog(strBuffer.ToString());

			ClientPacketHelper clientPacketHelper = SingletonMonoBehaviour<ClientPacketHelper>.Instance;
			var coroutine = clientPacketHelper.AnswerUserItemInfoToGUID(false, success, guid, itemList);
			clientPacketHelper.EnqueueResponseCoroutine(coroutine);

			return 1;
		}
	}
}
