/*
 * Decodes the today's-mission status answer. On success it carries a UInt64 user guid, an Int32
 * count and that many records of event type, join flag and result flag. Each record becomes a
 * PacketTodayEvent, and the list is queued with the flag and guid through
 * ClientPacketHelper.AnswerTodayMissionJoinInfo.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace PacketRecv
{
    class AnswerTodayMissionJoinInfo : RecvPacket
    {
        public AnswerTodayMissionJoinInfo()
        {
            SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_TODAY_MISSION_JOIN_INFO);
        }

        // 패킷처리 : 오늘의 미션 체크
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            int ackState = (int)recv.ReadInt32();
            bool isSuccess = false;
            ulong userGuid = 0;
            // Null on failure or an unknown state. Empty for a success whose count is zero or
            // less.
            List<ObnoTro.PacketTodayEvent> todayEventList = null;
            switch (ackState)
            {
                case 0:	//처리실패
                    {
                        sb.Append("AnswerTodayMissionJoinInfo ACK : " + ackState + " : ACK_FAILURE");
                        
                        break;
                    }

                case 1:	//처리성공
                    {
                        sb.Append("AnswerTodayMissionJoinInfo ACK : " + ackState + " : ACK_SUCCESS");
                        userGuid = recv.ReadUInt64();
                        int iCnt = (int)recv.ReadInt32();
                        int _nEventType = 0;
                        bool _bJoin = false;
                        bool _bResult = false;
                        isSuccess = true;
                        todayEventList = new List<ObnoTro.PacketTodayEvent>();
                        for (int i = 0; i < iCnt; i++)
                        {
                            // Fields are read in wire order: event type, then join, then result.
                            // The two flags go to the constructor in that same order.
                            _nEventType = (int)recv.ReadInt32();
                            _bJoin = recv.ReadBoolean();
                            _bResult = recv.ReadBoolean();
                            ObnoTro.PacketTodayEvent todayEvent = new ObnoTro.PacketTodayEvent(_nEventType, _bJoin, _bResult);
                            todayEventList.Add(todayEvent);
                            sb.Append("\n\t EVENT TYPE : " + _nEventType);
                            sb.Append("\n\t EVENT JOIN : " + _bJoin);
                            sb.Append("\n\t EVENT RESULT : " + _bResult);
                        }

                        break;
                    }
            }

            DisplayPacketLog(sb.ToString());
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerTodayMissionJoinInfo(false, isSuccess, userGuid, todayEventList);
            helper.EnqueueResponseCoroutine(enumerator);

            return 1;
        }
    }
}
