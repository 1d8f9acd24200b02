/*
 * Handles the sign-up answer. It reads one ack code, logs its name for the five known codes
 * (success, failure, and the ID, nickname and email overlap codes), and forwards the raw code to
 * ClientPacketHelper.AnswerPlayerJoin through a queued coroutine.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;
using ObnoTro;
using com.kleberswf.lib.core;

namespace PacketRecv
{
	internal class AnswerPlayerJoin : RecvPacket
	{
		public AnswerPlayerJoin()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_PLAYER_JOIN);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();
			
			// No payload follows the ack for any code, so the whole answer is this one integer.
			int ack = recv.ReadInt32();
			
			switch (ack)
			{
				case (int)ECK.ACK_FAILURE:
					strBuffer.Append("AnswerPlayerJoin ACK : ").Append(ack).Append(" : ACK_FAILURE");
					break;
				case (int)ECK.ACK_SUCCESS:
					strBuffer.Append("AnswerPlayerJoin ACK : ").Append(ack).Append(" : ACK_SUCCESS");
					break;
				case (int)ECK.ACK_PLAYER_JOIN_ID_OVERLAP:
					strBuffer.Append("AnswerPlayerJoin ACK : ").Append(ack).Append(" : ACK_PLAYER_JOIN_ID_OVERLAP");
					break;
				case (int)ECK.ACK_PLAYER_JOIN_NICKNAME_OVERLAP:
					strBuffer.Append("AnswerPlayerJoin ACK : ").Append(ack).Append(" : ACK_PLAYER_JOIN_NICKNAME_OVERLAP");
					break;
				case (int)ECK.ACK_PLAYER_JOIN_EMAIL_OVERLAP:
					strBuffer.Append("AnswerPlayerJoin ACK : ").Append(ack).Append(" : ACK_PLAYER_JOIN_EMAIL_OVERLAP");
					break;
			}

			DisplayPacketLog(strBuffer.ToString());

			ClientPacketHelper clientPacketHelper = SingletonMonoBehaviour<ClientPacketHelper>.Instance;
			// The raw ack is passed on rather than a bool, so the helper can tell the overlap
			// codes apart. An unknown code is forwarded as well.
			var coroutine = clientPacketHelper.AnswerPlayerJoin(false, ack);
			clientPacketHelper.EnqueueResponseCoroutine(coroutine);

			return 0;
		}
	}
}
