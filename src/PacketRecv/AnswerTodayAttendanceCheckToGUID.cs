/*
 * Decodes the answer to today's attendance check keyed by GUID. It logs the result and queues a
 * ClientPacketHelper coroutine with a success flag, the GUID and the attendance flag.
 */
using DBPacket;
using Lidgren.Network;
using System.Text;
using ObnoTro;
using com.kleberswf.lib.core;

namespace PacketRecv
{
	internal class AnswerTodayAttendanceCheckToGUID : RecvPacket
	{
		public AnswerTodayAttendanceCheckToGUID()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_TODAY_ATTENDANCE_CHECK_TO_GUID);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			int ack = recv.ReadInt32();

			bool success = false;
			ulong guid = 0;
			bool attendance = false;

			switch (ack)
			{
				// Failure carries no GUID here, so the helper receives GUID 0 and attendance false
				// with success false. An unknown code does the same.
				case (int)ECK.ACK_FAILURE:
					strBuffer.Append("AnswerTodayAttendanceCheckToGUID ACK : " + ack + " : ACK_FAILURE");
					break;

				case (int)ECK.ACK_SUCCESS:
					{
						success = true;

						// The success payload is the GUID followed by one boolean, read in this
						// order.
						guid = recv.ReadUInt64();
						attendance = recv.ReadBoolean();

						strBuffer.Append("AnswerTodayAttendanceCheckToGUID ACK : " + ack + " : ACK_SUCCESS").Append("\n");
						strBuffer.Append("\t USER GUID : " + guid).Append("\n");
						strBuffer.Append("\t ATTENDANCE : " + attendance);
						break;
					}
			}

			DisplayPacketLog(strBuffer.ToString());

			ClientPacketHelper clientPacketHelper = SingletonMonoBehaviour<ClientPacketHelper>.Instance;
			var coroutine = clientPacketHelper.AnswerTodayAttendanceCheckToGUID(false, success, guid, attendance);
			clientPacketHelper.EnqueueResponseCoroutine(coroutine);

			return 1;
		}
	}
}
