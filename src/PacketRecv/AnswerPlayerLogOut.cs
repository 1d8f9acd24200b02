/*
 * Reads the logout ack, logs it, and queues a ClientPacketHelper coroutine that receives only a
 * bool.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;
using ObnoTro;
using com.kleberswf.lib.core;

namespace PacketRecv
{
	internal class AnswerPlayerLogOut : RecvPacket
	{
		public AnswerPlayerLogOut()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_PLAYER_LOGOUT);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();
			
			int ack = recv.ReadInt32();
			
			switch (ack)
			{
				case (int)ECK.ACK_FAILURE:
					strBuffer.Append("AnswerPlayerLogOut ACK : ").Append(ack).Append(" : ACK_FAILURE");
					break;
				case (int)ECK.ACK_SUCCESS:
					strBuffer.Append("AnswerPlayerLogOut ACK : ").Append(ack).Append(" : ACK_SUCCESS");
					break;
			}

			DisplayPacketLog(strBuffer.ToString());

			ClientPacketHelper clientPacketHelper = SingletonMonoBehaviour<ClientPacketHelper>.Instance;
			// The bool is true only for ACK_SUCCESS, so ACK_FAILURE and any unknown code both
			// arrive as false. No payload follows the ack.
			var coroutine = clientPacketHelper.AnswerPlayerLogOut(false, ack == (int)ECK.ACK_SUCCESS);
			clientPacketHelper.EnqueueResponseCoroutine(coroutine);

			return 0;
		}
	}
}
