/*
 * Decodes the answer to a request to resend the confirmation email. It reads one Int32 ack state
 * with no body, logs its meaning and queues ClientPacketHelper.AnswerRetweetConfirmEmail with the
 * raw state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PublicClass;

namespace PacketRecv
{
    class AnswerRetweetConfirmEmail : RecvPacket
    {
        public AnswerRetweetConfirmEmail()
        {
            SetPacketIndex(enumServerPacket.GST_ANSWER_RETWEET_CONFIRM_EMAIL);
        }

        // 응답 패킷처리 : 확인 이메일 재전송 응답
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            int ackState = (int)recv.ReadInt32();

            // Besides failure (0) and success (1), states 23 to 25 are named in their log text as
            // invalid id, send failure and already confirmed. Any other state logs an empty line
            // but is still forwarded.
            switch (ackState)
            {
                case 0:	//처리실패
                    {
                        sb.Append("AnswerRetweetConfirmEmail ACK : " + ackState + " : ACK_FAILURE");
                        break;
                    }

                case 1:	//처리성공
                    {
                        sb.Append("AnswerRetweetConfirmEmail ACK : " + ackState + " : ACK_SUCCESS");
                        break;
                    }

                case 23:
                    {
                        sb.Append("AnswerRetweetConfirmEmail ACK : " + ackState + " : ACK_RETWEET_CONFIRM_EMAIL_INVALID_ID");
                        break;
                    }

                case 24:
                    {
                        sb.Append("AnswerRetweetConfirmEmail ACK : " + ackState + " : ACK_RETWEET_CONFIRM_EMAIL_SEND_FAILURE");
                        break;
                    }

                case 25:
                    {
                        sb.Append("AnswerRetweetConfirmEmail ACK : " + ackState + " : ACK_RETWEET_CONFIRM_EMAIL_ALREADY_CONFIRM");
                        break;
                    }
            }

            DisplayPacketLog(sb.ToString());
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            // Passing ackState instead of a bool lets the receiver react to each of these codes
            // separately.
            System.Collections.IEnumerator enumerator = helper.AnswerRetweetConfirmEmail(false, ackState);
            helper.EnqueueResponseCoroutine(enumerator);

            return 1;
        }
    }
}
