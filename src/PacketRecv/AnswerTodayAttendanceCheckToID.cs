/*
 * Decodes the attendance-check answer keyed by a user ID string and only logs it. Success carries
 * the ID and an attendance boolean, and failure carries nothing after the ack.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;

namespace PacketRecv
{
	internal class AnswerTodayAttendanceCheckToID : RecvPacket
	{
		public AnswerTodayAttendanceCheckToID()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_TODAY_ATTENDANCE_CHECK_TO_ID);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			int ack = recv.ReadInt32();

			string userID = null;
			bool attendance = false;

			// Unknown codes read nothing more and log an empty line.
			switch (ack)
			{
				case (int)ECK.ACK_FAILURE:
					strBuffer.Append("AnswerTodayAttendanceCheckToID ACK : " + ack + " : ACK_FAILURE");
					break;

				case (int)ECK.ACK_SUCCESS:
					userID = recv.ReadString();
					attendance = recv.ReadBoolean();

					strBuffer.Append("AnswerTodayAttendanceCheckToID ACK : " + ack + " : ACK_SUCCESS").Append("\n");
					strBuffer.Append("\t USER ID : " + userID);
					strBuffer.Append("\t bAttendance : " + attendance);
					break;
			}

			DisplayPacketLog(strBuffer.ToString());

			return 1;
		}
	}
}
