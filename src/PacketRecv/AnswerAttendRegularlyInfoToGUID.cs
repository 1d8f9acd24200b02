/*
 * Decodes the attendance-info answer: an Int32 ack state and, on state 1, the user's UInt64 serial
 * and an Int32 day value. It logs them and queues
 * ClientPacketHelper.AnswerAttendRegularlyInfoToGUID with the flag, serial and day.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

namespace PacketRecv
{
    class AnswerAttendRegularlyInfoToGUID : RecvPacket
    {
        public AnswerAttendRegularlyInfoToGUID()
        {
            SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_ATTEND_REGULARLY_INFO_TO_GUID);
        }

        // 패킷처리 : 사용자 출석 정보 확인
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            int ackState = (int)recv.ReadInt32();
            bool isSuccess = false;
            ulong nSerial = 0;
            int nDay = 0;

            // State 0 carries no body. Any state other than 0 or 1 logs an empty line and is
            // forwarded as a failure with serial 0 and day 0.
            switch (ackState)
            {
                case 0:	//처리실패
                    {
                        sb.Append("AnswerAttendRegularlyInfoToGUID ACK : " + ackState + " : ACK_FAILURE");

                        break;
                    }

                case 1:	//처리성공
                    {
                        isSuccess = true;
                        // The serial must be read before the day to match the order the server
                        // writes them.
                        nSerial = recv.ReadUInt64();
                        nDay = recv.ReadInt32();

                        sb.Append("AnswerAttendRegularlyInfoToGUID ACK : " + ackState + " : ACK_SUCCESS").Append("\n");
                        sb.Append("\t USER GUID : " + nSerial).Append("\n");
                        sb.Append("\t ATTEND REGULARLY : " + nDay);
                        
                        break;
                    }
            }

            DisplayPacketLog(sb.ToString());

            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerAttendRegularlyInfoToGUID(false, isSuccess, nSerial, nDay);
            helper.EnqueueResponseCoroutine(enumerator);

            return 1;
        }
    }
}
