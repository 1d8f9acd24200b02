/*
 * Handles the server's answer to a request to log out a user who is already logged in. It reads an
 * Int32 ack state and, for states 0 and 1, a UInt64 guid. It then logs the result and queues
 * ClientPacketHelper.AnswerAlreadyLoginUserLogout with the success flag and the guid.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PublicClass;

namespace PacketRecv
{
    class AnswerAlreadyLoginUserLogout : RecvPacket
    {
        public AnswerAlreadyLoginUserLogout()
        {
            SetPacketIndex(enumServerPacket.GST_ANSWER_ALREADY_LOGIN_USER_LOGOUT);
        }

        // 응답 패킷처리 : 로그인 한사용자 로그아웃 시키기
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            int ackState = (int)recv.ReadInt32();

			bool isSuccess = false;
			ulong guid = 0;

            // Only state 1 sets isSuccess. Any other state but 0 reads nothing more, so it is
            // forwarded as a failure with guid 0.
            switch (ackState)
            {
                case 0:	//처리실패
                    {
						// Failure carries the guid as well, so it must be read here too, or the
						// log and the helper get 0.
						guid = recv.ReadUInt64();
						sb.Append("AnswerAlreadyLoginUserLogout ACK : " + ackState + " : ACK_FAILURE" + guid);
						break;
                    }

                case 1:	//처리성공
                    {
						isSuccess = true;
						guid = recv.ReadUInt64();
						sb.Append("AnswerAlreadyLoginUserLogout ACK : " + ackState + " : ACK_SUCCESS" + guid);
						break;
                    }
            }

            DisplayPacketLog(sb.ToString());
			ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
			System.Collections.IEnumerator enumerator = helper.AnswerAlreadyLoginUserLogout(false, isSuccess, guid);
			helper.EnqueueResponseCoroutine(enumerator);

			return 1;
        }
    }
}
