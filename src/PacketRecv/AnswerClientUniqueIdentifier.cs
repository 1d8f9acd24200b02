/*
 * Handles the server's reply to a client unique-identifier request. It reads a single ack code,
 * names the success, failure and ALREADY codes in the packet log, and passes nothing else on.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;

namespace PacketRecv
{
	internal class AnswerClientUniqueIdentifier : RecvPacket
	{
		public AnswerClientUniqueIdentifier()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_CLIENT_UNIQUE_IDENTIFIER);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();
			
			int ack = recv.ReadInt32();

			// No payload follows the ack for any code. Any other code matches no case, so an empty
			// line is logged, and the method returns 0 either way.
			switch (ack)
			{
				case (int)ECK.ACK_CLIENT_UNIQUE_IDENTIFIER_SUCCESS:
					strBuffer.Append("AnswerClientUniqueIdentifier ACK : ").Append(ack).Append(" : ACK_CLIENT_UNIQUE_IDENTIFIER_SUCCESS");
					break;
				case (int)ECK.ACK_CLIENT_UNIQUE_IDENTIFIER_FAILURE:
					strBuffer.Append("AnswerClientUniqueIdentifier ACK : ").Append(ack).Append(" : ACK_CLIENT_UNIQUE_IDENTIFIER_FAILURE");
					break;
				case (int)ECK.ACK_CLIENT_UNIQUE_IDENTIFIER_ALREADY:
					strBuffer.Append("AnswerClientUniqueIdentifier ACK : ").Append(ack).Append(" : ACK_CLIENT_UNIQUE_IDENTIFIER_ALREADY");
					break;
			}

			DisplayPacketLog(strBuffer.ToString());

			return 0;
		}
	}
}
