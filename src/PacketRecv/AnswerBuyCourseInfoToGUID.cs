/*
 * Decodes the result of a course purchase. It reads only an Int32 ack state and writes its meaning
 * to the packet log. Nothing is passed to ClientPacketHelper, so the state reaches no other code
 * from here.
 */
using UnityEngine;
using System.Text;

namespace PacketRecv
{
    class AnswerBuyCourseInfoToGUID : RecvPacket
    {
        public AnswerBuyCourseInfoToGUID()
        {
            SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_BUY_COURSE_INFO_TO_GUID);
        }

        // 패킷처리 : 회원 코스 구매
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            // No case reads anything after the state, so the whole message is this one value.
            int ackState = (int)recv.ReadInt32();

            switch (ackState)
            {
                case 0:	//처리실패
                    {
                        sb.Append("AnswerBuyCourseInfoToGUID ACK : " + ackState + " : ACK_FAILURE");

                        break;
                    }

                case 1:	//처리성공
                    {
                        sb.Append("AnswerBuyCourseInfoToGUID ACK : " + ackState + " : ACK_SUCCESS");

                        break;
                    }

                // States 14 to 18 are receipt outcomes, named in their log text as receipt
                // failure, payload failure, refund, cancel and already.
                case 14:
                    {
                        sb.Append("AnswerBuyCourseInfoToGUID ACK : " + ackState + " : ACK_ANDROID_RECEIPT_FAILURE");
                        break;
                    }

                case 15:
                    {
                        sb.Append("AnswerBuyCourseInfoToGUID ACK : " + ackState + " : ACK_ANDROID_RECEIPT_PAYLOAD_FAILURE");
                        break;
                    }

                case 16:
                    {
                        sb.Append("AnswerBuyCourseInfoToGUID ACK : " + ackState + " : ACK_ANDROID_RECEIPT_REFUND");
                        break;
                    }

                case 17:
                    {
                        sb.Append("AnswerBuyCourseInfoToGUID ACK : " + ackState + " : ACK_ANDROID_RECEIPT_CANCEL");
                        break;
                    }

                case 18:
                    {
                        sb.Append("AnswerBuyCourseInfoToGUID ACK : " + ackState + " : ACK_ANDROID_RECEIPT_ALREADY");
                        break;
                    }
            }

            // A state with no case leaves sb empty, so an empty line is logged.
            DisplayPacketLog(sb.ToString());

            return 1;
        }
    }
}
