/*
 * Decodes the answer about today's exam success for a user ID and only writes it to the packet
 * log. Nothing is forwarded to other code.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;

namespace PacketRecv
{
	internal class AnswerTodayExamSuccessToID : RecvPacket
	{
		public AnswerTodayExamSuccessToID()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_TODAY_EXAM_SUCCESS_INFO_TO_ID);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			int ack = recv.ReadInt32();

			switch (ack)
			{
				case (int)ECK.ACK_FAILURE:
					strBuffer.Append("AnswerTodayExamSuccessToID ACK : " + ack + " : ACK_FAILURE");
					break;

				case (int)ECK.ACK_SUCCESS:
					{
						// The success layout is ID string, event integer, count integer, then a
						// boolean, read in this order. Failure carries nothing after the ack, and
						// unknown codes log an empty line.
						string userID = recv.ReadString();
						int event_ = recv.ReadInt32();
						int count = recv.ReadInt32();
						bool success = recv.ReadBoolean();

						strBuffer.Append("AnswerTodayExamSuccessToID ACK : " + ack + " : ACK_SUCCESS").Append("\n");
						strBuffer.Append("\t USER ID : " + userID).Append("\n");
						strBuffer.Append("\t EVENT : " + event_).Append("\n");
						strBuffer.Append("\t COUNT : " + count).Append("\n");
						strBuffer.Append("\t SUCCESS : " + success);
						break;
					}
			}

			DisplayPacketLog(strBuffer.ToString());

			return 1;
		}
	}
}
