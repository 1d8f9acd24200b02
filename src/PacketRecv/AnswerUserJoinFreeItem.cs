/*
 * Reads a reward notice that has no ack state: a UInt64 serial, then Int32 event type, item type
 * and item count, in that order. The item goes into a one-element PacketUserItem list and the
 * values are logged. Nothing is passed to ClientPacketHelper.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

namespace PacketRecv
{
    class AnswerUserJoinFreeItem : RecvPacket
    {
        public AnswerUserJoinFreeItem()
        {
            SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_USER_JOIN_FREE_ITEM);
        }

        // 패킷처리 : 출석 및 이벤트 참여 보상 지급
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            // All four fields are read with no condition, so every message of this type must carry
            // all of them in this order.
            ulong nSerial = (ulong)recv.ReadUInt64();
            int _nEventType = (int)recv.ReadInt32();
            int _Item_Type = (int)recv.ReadInt32();
            int _Item_Count = (int)recv.ReadInt32();

            List<ObnoTro.PacketUserItem> itemList = new List<ObnoTro.PacketUserItem>();
            ObnoTro.PacketUserItem item = new ObnoTro.PacketUserItem();
            item.itemType = _Item_Type;
            item.itemCount = _Item_Count;
            itemList.Add(item);
            sb.Append("AnswerUserJoinFreeItem USER : " + nSerial);
            sb.Append("\n\t EVENT TYPE : " + _nEventType);
            sb.Append("\n\t ITEM TYPE : " + _Item_Type);
            sb.Append("\n\t ITEM COUNT : " + _Item_Count);

            DisplayPacketLog(sb.ToString());

            return 1;
        }
    }
}
