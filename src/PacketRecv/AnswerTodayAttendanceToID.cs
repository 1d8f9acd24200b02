/*
 * Decodes the attendance answer keyed by a user ID string and only logs it. Success carries the ID
 * and an attendance boolean, and failure carries nothing more.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;

namespace PacketRecv
{
	internal class AnswerTodayAttendanceToID : RecvPacket
	{
		public AnswerTodayAttendanceToID()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_TODAY_ATTENDANCE_TO_ID);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			int ack = recv.ReadInt32();

			// Any other code reads nothing further and logs an empty line. The method returns 1 in
			// every case.
			switch (ack)
			{
				case (int)ECK.ACK_FAILURE:
					strBuffer.Append("AnswerTodayAttendanceToID ACK : " + ack + " : ACK_FAILURE");
					break;

				case (int)ECK.ACK_SUCCESS:
					{
						string userID = recv.ReadString();
						bool attendance = recv.ReadBoolean();

						strBuffer.Append("AnswerTodayAttendanceToID ACK : " + ack + " : ACK_SUCCESS").Append("\n");
						strBuffer.Append("\t USER ID : " + userID).Append("\n");
						strBuffer.Append("\t bAttendance : " + attendance);
						break;
					}
			}

			DisplayPacketLog(strBuffer.ToString());

			return 1;
		}
	}
}
