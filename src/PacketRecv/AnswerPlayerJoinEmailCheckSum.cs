/*
 * Reads the ack of the sign-up email check and only logs whether it was success or failure.
 * Nothing is forwarded, and 0 is returned.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;

namespace PacketRecv
{
	internal class AnswerPlayerJoinEmailCheckSum : RecvPacket
	{
		public AnswerPlayerJoinEmailCheckSum()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_PLAYER_JOIN_EMAIL_CHECK_SUM);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();
			
			int ack = recv.ReadInt32();
			
			// Any other code matches no case and logs an empty line.
			switch (ack)
			{
				case (int)ECK.ACK_FAILURE:
					strBuffer.Append("AnswerPlayerJoinEmailCheckSum ACK : ").Append(ack).Append(" : ACK_FAILURE");
					break;
				case (int)ECK.ACK_SUCCESS:
					strBuffer.Append("AnswerPlayerJoinEmailCheckSum ACK : ").Append(ack).Append(" : ACK_SUCCESS");
					break;
			}

			DisplayPacketLog(strBuffer.ToString());

			return 0;
		}
	}
}
