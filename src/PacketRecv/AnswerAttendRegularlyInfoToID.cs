/*
 * Decodes the server's answer about a user's regular attendance. It reads an ack code and, only on
 * success, a user ID string and an integer attendance value, then writes a readable summary to the
 * packet log.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;

namespace PacketRecv
{
	internal class AnswerAttendRegularlyInfoToID : RecvPacket
	{
		public AnswerAttendRegularlyInfoToID()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_ATTEND_REGULARLY_INFO_TO_ID);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			// Fields are read in the sender's order. An ack outside both cases reads nothing more
			// and logs an empty string.
			int ack = recv.ReadInt32();

			switch (ack)
			{
				case (int)ECK.ACK_FAILURE:
					strBuffer.Append("AnswerAttendRegularlyInfoToID ACK : " + ack + " : ACK_FAILURE");
					break;

				case (int)ECK.ACK_SUCCESS:
					{
						string userID = recv.ReadString();
						int regularly = recv.ReadInt32();

						strBuffer.Append("AnswerAttendRegularlyInfoToID ACK : " + ack + " : ACK_SUCCESS").Append("\n");
						strBuffer.Append("\t USER ID : " + userID).Append("\n");
						strBuffer.Append("\t ATTEND REGULARLY : " + regularly);
						break;
					}
			}

			DisplayPacketLog(strBuffer.ToString());

			return 1;
		}
	}
}
