/*
 * Decodes the answer to an item-use request keyed by GUID. It reads the ack and then a GUID for
 * both failure and success, logs the outcome, and queues a ClientPacketHelper coroutine carrying a
 * success flag and the GUID.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;
using ObnoTro;
using com.kleberswf.lib.core;

namespace PacketRecv
{
	internal class AnswerItemUsingInfoToGUID : RecvPacket
	{
		public AnswerItemUsingInfoToGUID()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_USING_ITEM_INFO_TO_GUID);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			int ack = recv.ReadInt32();

			// success becomes true only for ACK_SUCCESS. An unknown ack leaves it false with GUID
			// 0, and that still reaches the helper.
			bool success = false;
			ulong guid = 0;

			switch (ack)
			{
				case (int)ECK.ACK_FAILURE:
					guid = recv.ReadUInt64();
					strBuffer.Append("AnswerItemUsingInfoToGUID ACK : " + ack + " : ACK_FAILURE");
					break;

				case (int)ECK.ACK_SUCCESS:
					{
						strBuffer.Append("AnswerItemUsingInfoToGUID ACK : " + ack + " : ACK_SUCCESS");

						success = true;
						guid = recv.ReadUInt64();

						break;
					}
			}

			DisplayPacketLog(strBuffer.ToString());

			ClientPacketHelper clientPacketHelper = SingletonMonoBehaviour<ClientPacketHelper>.Instance;
			var coroutine = clientPacketHelper.AnswerItemUsingInfoToGUID(false, success, guid);
			clientPacketHelper.EnqueueResponseCoroutine(coroutine);

			return 1;
		}
	}
}
