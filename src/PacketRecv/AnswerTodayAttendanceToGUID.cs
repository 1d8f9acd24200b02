/*
 * Decodes the answer to recording today's attendance by GUID and forwards it to ClientPacketHelper
 * through a queued coroutine. On success the payload holds the GUID, an attendance flag with its
 * reward type and count, and a regular-attendance flag with its own type and count. The two flags
 * decide which PacketEventItem entries are built.
 */
using DBPacket;
using Lidgren.Network;
using System.Collections.Generic;
using System.Text;
using ObnoTro;
using com.kleberswf.lib.core;

namespace PacketRecv
{
	internal class AnswerTodayAttendanceToGUID : RecvPacket
	{
		public AnswerTodayAttendanceToGUID()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_TODAY_ATTENDANCE_TO_GUID);
		}

		public override int PacketProcess(NetIncomingMessage recv)
		{
			StringBuilder strBuffer = new StringBuilder();

			int ack = recv.ReadInt32();

			bool success = false;
			ulong guid = 0;
			bool attendance = false;
			List<PacketEventItem> eventItems = null;

			switch (ack)
			{
				case (int)ECK.ACK_FAILURE:
					strBuffer.Append("AnswerTodayAttendanceToGUID ACK : " + ack + " : ACK_FAILURE");
					break;

				case (int)ECK.ACK_SUCCESS:
					{
						// All seven fields are read before any of them is used, because a false
						// flag does not remove its type and count from the message.
						guid = recv.ReadUInt64();
						attendance = recv.ReadBoolean();

						int attendance_eventItemType = recv.ReadInt32();
						int attendances_eventItemCount = recv.ReadInt32();

						bool regularly = recv.ReadBoolean();
						int regularly_eventItemType = recv.ReadInt32();
						int regularly_eventItemCount = recv.ReadInt32();

						success = true;

						// The list exists only when attendance is true, and the regular entry is
						// added only inside that branch. For example, attendance true and
						// regularly true give two entries, TODAY_ATTENDANCE then TODAY_REGULARLY.
						// Attendance false gives null even when regularly is true.
						if (attendance)
						{
							eventItems = new List<PacketEventItem>();
							PacketEventItem attendanceEventItem = new PacketEventItem((int)E_TODAY_ACTION.TODAY_ATTENDANCE, true, attendance_eventItemType, attendances_eventItemCount);
							eventItems.Add(attendanceEventItem);

							if (regularly)
							{
								PacketEventItem regularlyEventItem = new PacketEventItem((int)E_TODAY_ACTION.TODAY_REGULARLY, true, regularly_eventItemType, regularly_eventItemCount);
								eventItems.Add(regularlyEventItem);
							}
						}

						strBuffer.Append("AnswerTodayAttendanceToGUID ACK : " + ack + " : ACK_SUCCESS");
						strBuffer.Append("\t USER GUID : " + guid).Append("\n");
						strBuffer.Append("\t ATTENDANCE : " + attendance).Append("\n");
						strBuffer.Append("\t EVENT_ITEM_TYPE : " + attendance_eventItemType).Append("\n");
						strBuffer.Append("\t EVENT_ITEM_COUNT : " + attendances_eventItemCount).Append("\n");
						strBuffer.Append("\t REGULARLY_ATTENDANCE : " + regularly).Append("\n");
						strBuffer.Append("\t REGULARLY_ITEM_TYPE: " + regularly_eventItemType).Append("\n");
						strBuffer.Append("\t REGULARLY_ITEM_COUNT : " + regularly_eventItemCount);
						break;
					}
			}

			DisplayPacketLog(strBuffer.ToString());

			ClientPacketHelper clientPacketHelper = SingletonMonoBehaviour<ClientPacketHelper>.Instance;
			// Failure or an unknown code forwards success false, GUID 0, attendance false and a
			// null list.
			var coroutine = clientPacketHelper.AnswerTodayAttendanceToGUID(false, success, guid, attendance, eventItems);
			clientPacketHelper.EnqueueResponseCoroutine(coroutine);

			return 1;
		}
	}
}
