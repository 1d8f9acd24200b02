/*
 * Decodes the answer about today's mission success for a user ID and only logs it. Success carries
 * the ID and one event integer, and failure carries nothing after the ack.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;

namespace PacketRecv
{
	internal class AnswerTodayMissionSuccessToID : RecvPacket
	{
		public AnswerTodayMissionSuccessToID()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_TODAY_MISSION_SUCCESS_INFO_TO_ID);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			int ack = recv.ReadInt32();

			// Unknown codes read nothing else and log an empty line.
			switch (ack)
			{
				case (int)ECK.ACK_FAILURE:
					strBuffer.Append("AnswerTodayMissionSuccessToID ACK : " + ack + " : ACK_FAILURE");
					break;

				case (int)ECK.ACK_SUCCESS:
					{
						string userID = recv.ReadString();
						int event_ = recv.ReadInt32();

						strBuffer.Append("AnswerTodayMissionSuccessToID ACK : " + ack + " : ACK_SUCCESS").Append("\n");
						strBuffer.Append("\t USER ID : " + userID);
						strBuffer.Append("\t EVENT : " + event_);
						break;
					}
			}

			DisplayPacketLog(strBuffer.ToString());

			return 1;
		}
	}
}
