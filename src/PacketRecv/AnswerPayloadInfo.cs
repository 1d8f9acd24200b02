/*
 * Decodes the payload-info answer: an Int32 ack state and, on success, a UInt64 id, a store id
 * string and a payload string. The raw state and all three values are queued to
 * ClientPacketHelper.AnswerPayloadInfo. This lets the receiver treat state 27, already membership,
 * apart from a plain failure.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace PacketRecv
{
    class AnswerPayloadInfo : RecvPacket
    {
        public AnswerPayloadInfo()
        {
            SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_PAYLOAD_INFO);
        }

        // 패킷처리 : 아이템 페이로드 확인
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            int ackState = (int)recv.ReadInt32();
            // On any state but 1, these keep 0 and null, because only the success case carries a
            // body.
            ulong nLongId = 0;
            string strStoreId = null;
            string strPayload = null;
            switch (ackState)
            {
                case 0:	//처리실패
                    {
                        // The log text uses the name AnswerTodayPayloadInfo, so search the logs
                        // for that name rather than the class name.
                        sb.Append("AnswerTodayPayloadInfo ACK : " + ackState + " : ACK_FAILURE");

                        break;
                    }

                case 1:	//처리성공
                    {
                        sb.Append("AnswerTodayPayloadInfo ACK : " + ackState + " : ACK_SUCCESS");

                        // The read order is id, then store id, then payload.
                        nLongId = recv.ReadUInt64();             // longid
                        strStoreId = recv.ReadString();        // storeId
                        strPayload = recv.ReadString();        // payload

                        sb.Append("\n\t USER : " + nLongId);
                        sb.Append("\n\t ITME ID : " + strStoreId);
                        sb.Append("\n\t PAYLOAD : " + strPayload);

                        break;
                    }

                case 27:
                    {
                        sb.Append("AnswerTodayPayloadInfo ACK : " + ackState + " : ACK_PAYLOAD_ALREADY_MEMBERSHIP");
                        break;
                    }
            }

            DisplayPacketLog(sb.ToString());
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerPayloadInfo(false, ackState, nLongId, strStoreId, strPayload);
            helper.EnqueueResponseCoroutine(enumerator);
                       
            return 1;
        }
    }
}
