/*
 * Decodes the server's answer to an item purchase keyed by a numeric user GUID and forwards it to
 * the client layer. PacketProcess reads an ack code and then, for every known code, a GUID.
 * Success and ACK_ANDROID_RECEIPT_ALREADY also carry an item type and count, which become a
 * PacketUserItem. The log text is written first. Then the ack, GUID and item (null for the other
 * codes) go into a coroutine from the ClientPacketHelper singleton, which is queued with
 * EnqueueResponseCoroutine instead of being run inside PacketProcess.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;
using ObnoTro;
using com.kleberswf.lib.core;

namespace PacketRecv
{
	internal class AnswerItemBuyInfoToGUID : RecvPacket
	{
		public AnswerItemBuyInfoToGUID()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_BUY_ITEM_INFO_TO_GUID);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			int ack = recv.ReadInt32();

			// These defaults stay 0 and null when the ack matches no case, and they are still
			// forwarded to the helper in that state.
			ulong guid = 0;
			PacketUserItem item = null;

			switch (ack)
			{
				case (int)ECK.ACK_FAILURE:
                    // Failure-type answers carry only the GUID after the ack, so nothing more is
                    // read for them.
                    guid = recv.ReadUInt64();
                    strBuffer.Append("AnswerItemBuyInfoToGUID ACK : " + ack + " : ACK_FAILURE");
					break;

				case (int)ECK.ACK_SUCCESS:
					{
						strBuffer.Append("AnswerItemBuyInfoToGUID ACK : " + ack + " : ACK_SUCCESS").Append("\n");

						// The success layout is a 64-bit GUID, then item type, then item count,
						// read in this order. For example, success with GUID 42, type 3 and count
						// 5 yields an item {type 3, count 5} for GUID 42.
						guid = recv.ReadUInt64();
						int itemType = recv.ReadInt32();
						int count = recv.ReadInt32();

						item = new PacketUserItem();
						item.itemType = itemType;
						item.itemCount = count;

						strBuffer.Append("\t USER ID : " + guid).Append("\n");
						strBuffer.Append("\t ITEM TYPE : " + itemType).Append("\n");
						strBuffer.Append("\t ITEM COUNT : " + count);

						break;
					}
				case (int)ECK.ACK_ANDROID_RECEIPT_FAILURE:
					guid = recv.ReadUInt64();
					strBuffer.Append("AnswerItemBuyInfoToGUID ACK : " + ack + " : ACK_ANDROID_RECEIPT_FAILURE");
					break;

				case (int)ECK.ACK_ANDROID_RECEIPT_PAYLOAD_FAILURE:
					guid = recv.ReadUInt64();
					strBuffer.Append("AnswerItemBuyInfoToGUID ACK : " + ack + " : ACK_ANDROID_RECEIPT_PAYLOAD_FAILURE");
					break;

				case (int)ECK.ACK_ANDROID_RECEIPT_REFUND:
					guid = recv.ReadUInt64();
					strBuffer.Append("AnswerItemBuyInfoToGUID ACK : " + ack + " : ACK_ANDROID_RECEIPT_REFUND");
					break;

				case (int)ECK.ACK_ANDROID_RECEIPT_CANCEL:
					guid = recv.ReadUInt64();
					strBuffer.Append("AnswerItemBuyInfoToGUID ACK : " + ack + " : ACK_ANDROID_RECEIPT_CANCEL");
					break;

				// The ALREADY receipt answer has the same payload as success, so an item is built
				// here too. The helper receives it together with this ack and can tell the two
				// cases apart.
				case (int)ECK.ACK_ANDROID_RECEIPT_ALREADY:
					{
						strBuffer.Append("AnswerItemBuyInfoToGUID ACK : " + ack + " : ACK_ANDROID_RECEIPT_ALREADY").Append("\n");

						guid = recv.ReadUInt64();
						int itemType = recv.ReadInt32();
						int count = recv.ReadInt32();

						item = new PacketUserItem();
						item.itemType = itemType;
						item.itemCount = count;

						strBuffer.Append("\t USER ID : " + guid).Append("\n");
						strBuffer.Append("\t ITEM TYPE : " + itemType).Append("\n");
						strBuffer.Append("\t ITEM COUNT : " + count);
						break;
					}

				case (int)ECK.ACK_ANDROID_RECEIPT_FAILURE_USER:
					guid = recv.ReadUInt64();
					strBuffer.Append("AnswerItemBuyInfoToGUID ACK : " + ack + " : ACK_ANDROID_RECEIPT_FAILURE_USER");
					break;

				case (int)ECK.ACK_ANDROID_RECEIPT_FAILURE_INAPP_ID:
					guid = recv.ReadUInt64();
					strBuffer.Append("AnswerItemBuyInfoToGUID ACK : " + ack + " : ACK_ANDROID_RECEIPT_FAILURE_INAPP_ID");
					break;
			}

			DisplayPacketLog(strBuffer.ToString());

			// The coroutine is handed to EnqueueResponseCoroutine rather than being started here,
			// so the helper decides when the response runs.
			ClientPacketHelper clientPacketHelper = SingletonMonoBehaviour<ClientPacketHelper>.Instance;
			var coroutine = clientPacketHelper.AnswerItemBuyInfoToGUID(false, ack, guid, item);
			clientPacketHelper.EnqueueResponseCoroutine(coroutine);

			return 1;
		}
	}
}
