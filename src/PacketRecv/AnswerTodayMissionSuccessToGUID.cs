/*
 * Decodes the answer sent when a today's mission is completed. On success it carries a UInt64
 * serial, an item flag and three Int32 values: event type, item type and item count. They are
 * wrapped in a PacketEventItem and queued with the success flag and serial through
 * ClientPacketHelper.AnswerTodayMissionSuccessToGUID.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

namespace PacketRecv
{
    class AnswerTodayMissionSuccessToGUID : RecvPacket
    {
        public AnswerTodayMissionSuccessToGUID()
        {
            SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_TODAY_MISSION_SUCCESS_INFO_TO_GUID);
        }

        // 패킷처리 : 오늘의 미션 성공시 해당 이벤트 완료처리 
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            int ackState = (int)recv.ReadInt32();
            bool isSuccess = false;
            ulong nSerial = 0;
            int nEventType = 0;
            // Stays null on failure; the receiver then gets event type 0 and serial 0.
            ObnoTro.PacketEventItem packetItem = null;

            switch (ackState)
            {
                case 0:	//처리실패
                    {
                        sb.Append("AnswerTodayMissionSuccessToGUID ACK : " + ackState + " : ACK_FAILURE");

                        break;
                    }

                case 1:	//처리성공
                    {
                        isSuccess = true;
                        nSerial = recv.ReadUInt64();
                        // Unlike the exam success answer, item type and count are read whatever
                        // this flag says. The server must send them even when there is no item.
                        bool isitem = recv.ReadBoolean();
                        nEventType = (int)recv.ReadInt32();
                        int itemType = (int)recv.ReadInt32();
                        int itemCount = (int)recv.ReadInt32();
                        packetItem = new ObnoTro.PacketEventItem(nEventType, isitem, itemType, itemCount);

                        sb.Append("AnswerTodayMissionSuccessToGUID ACK : " + ackState + " : ACK_SUCCESS").Append("\n");
                        sb.Append("\t USER GUID : " + nSerial).Append("\n");
                        sb.Append("\t EVENT : " + nEventType);

                        break;
                    }
            }

            DisplayPacketLog(sb.ToString());
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerTodayMissionSuccessToGUID(false, isSuccess, nSerial, nEventType, packetItem);
            helper.EnqueueResponseCoroutine(enumerator);


            return 1;
        }
    }

}
