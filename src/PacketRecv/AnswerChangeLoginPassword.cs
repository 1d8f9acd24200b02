/*
 * Decodes the password-change answer: an Int32 ack state and, for states 0, 1, 21 and 22, a UInt64
 * guid. It logs them and queues ClientPacketHelper.AnswerChangeLoginPassword with the raw state
 * rather than a bool. Passing the state lets the receiver tell an invalid user (21) from an
 * invalid password (22).
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PublicClass;

namespace PacketRecv
{
    class AnswerChangeLoginPassword : RecvPacket
    {
        public AnswerChangeLoginPassword()
        {
            SetPacketIndex(enumServerPacket.GST_ANSWER_CHANGE_LOGIN_PASSWORD);
        }

        // 응답 패킷처리 : 비밀번호 변경 응답
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            int ackState = (int)recv.ReadInt32();

            // Stays 0 for any state without a case, because no guid is read then.
            ulong guid = 0;

            switch (ackState)
            {
                case 0:	//처리실패
                    {
                        // Every listed case, failures included, reads the guid right after the
                        // state. A new state with the same layout needs its own case that reads
                        // it, or guid stays 0.
                        guid = recv.ReadUInt64();
                        sb.Append("AnswerChangeLoginPassword ACK : " + ackState + " : ACK_FAILURE" + guid);
                        break;
                    }

                case 1:	//처리성공
                    {
                        guid = recv.ReadUInt64();
                        sb.Append("AnswerChangeLoginPassword ACK : " + ackState + " : ACK_SUCCESS" + guid);
                        break;
                    }

                case 21:
                    {
                        guid = recv.ReadUInt64();
                        sb.Append("AnswerChangeLoginPassword ACK : " + ackState + " : ACK_CHANGE_PASSWORD_INVALID_USER" + guid);
                        break;
                    }

                case 22:
                    {
                        guid = recv.ReadUInt64();
                        sb.Append("AnswerChangeLoginPassword ACK : " + ackState + " : ACK_CHANGE_PASSWORD_INVALID_PASSWORD" + guid);
                        break;
                    }
            }

            DisplayPacketLog(sb.ToString());

            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerChangeLoginPassword(false, ackState, guid);
            helper.EnqueueResponseCoroutine(enumerator);

            return 1;
        }
    }
}
