/*
 * Decodes the course data version answer: an Int32 ack state and, on success, two Int32 values, a
 * course number and its version. They are logged and passed to
 * ClientPacketHelper.AnswerCourseDataVersion as a queued coroutine.
 */
using UnityEngine;
using System.Text;

namespace PacketRecv
{
	class AnswerCourseDataVersion : RecvPacket
	{
        public AnswerCourseDataVersion()
		{
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_COURSE_DATA_VERSION);
		}

		public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
		{
			StringBuilder	sb		= new StringBuilder();

			int				_eAckState = (int)recv.ReadInt32();
			bool isSuccess = false;
			// -1 marks "not received". Course and version keep this value on failure or an unknown
			// state.
			int course = -1;
			int version = -1;

			switch( _eAckState )
			{
				case 0:	//처리실패
				{
					sb.Append("AnswerCourseDataVersion ACK : " + _eAckState + " : ACK_FAILURE");

					break;
				}

				case 1:	//처리성공
				{
					isSuccess = true;
					// The course number comes before the version on the wire. Swapping these two
					// reads would swap the values.
					course = (int)recv.ReadInt32();
					version = (int)recv.ReadInt32();
					sb.Append("AnswerCourseDataVersion ACK : " + _eAckState + " : ACK_SUCCESS");
					sb.Append("\n\t CC : " + course);
					sb.Append("\n\t Ver : " + version);
                    break;
				}


			}

			DisplayPacketLog(sb.ToString());

            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerCourseDataVersion(false, isSuccess, course, version);
            helper.EnqueueResponseCoroutine(enumerator);

			return 1;
		}
	}	
}
