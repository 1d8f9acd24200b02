/*
 * Reads the one Int32 ack state of the ID course-purchase answer and logs it as failure (0) or
 * success (1). Nothing is passed to ClientPacketHelper.
 */
using UnityEngine;
using System.Text;

namespace PacketRecv
{
    class AnswerBuyCourseInfoToID : RecvPacket
    {
        public AnswerBuyCourseInfoToID()
        {
            SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_BUY_COURSE_INFO_TO_ID);
        }

        // 패킷처리 : 비회원 코스 구매
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            int ackState = (int)recv.ReadInt32();

            // Any state other than 0 or 1 produces an empty log line.
            switch (ackState)
            {
                case 0:	//처리실패
                    {
                        sb.Append("AnswerBuyCourseInfoToID ACK : " + ackState + " : ACK_FAILURE");

                        break;
                    }

                case 1:	//처리성공
                    {
                        sb.Append("AnswerBuyCourseInfoToID ACK : " + ackState + " : ACK_SUCCESS");

                        break;
                    }
            }

            DisplayPacketLog(sb.ToString());

            return 1;
        }
    }
}
