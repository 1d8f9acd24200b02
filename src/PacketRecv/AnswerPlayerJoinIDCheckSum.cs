/*
 * Reads the ack of the sign-up ID check, logs it, and queues a ClientPacketHelper coroutine that
 * receives only a bool.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;
using ObnoTro;
using com.kleberswf.lib.core;

namespace PacketRecv
{
	internal class AnswerPlayerJoinIDCheckSum : RecvPacket
	{
		public AnswerPlayerJoinIDCheckSum()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_PLAYER_JOIN_ID_CHECK_SUM);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			int ack = recv.ReadInt32();

			switch (ack)
			{
				case (int)ECK.ACK_FAILURE:
					strBuffer.Append("AnswerPlayerJoinIDCheckSum ACK : ").Append(ack).Append(" : ACK_FAILURE");
					break;
				case (int)ECK.ACK_SUCCESS:
					strBuffer.Append("AnswerPlayerJoinIDCheckSum ACK : ").Append(ack).Append(" : ACK_SUCCESS");
					break;
			}

			DisplayPacketLog(strBuffer.ToString());

			ClientPacketHelper clientPacketHelper = SingletonMonoBehaviour<ClientPacketHelper>.Instance;
			// The bool is true only for ACK_SUCCESS, so ACK_FAILURE and any unknown code both
			// arrive as false. An unknown code also logs an empty line.
			var coroutine = clientPacketHelper.AnswerPlayerJoinIDCheckSum(false, ack == (int)ECK.ACK_SUCCESS);
			clientPacketHelper.EnqueueResponseCoroutine(coroutine);

			return 0;
		}
	}
}
