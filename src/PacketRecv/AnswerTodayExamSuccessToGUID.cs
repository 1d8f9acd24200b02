/*
 * Decodes the answer sent when a today's exam is completed. On success it carries a UInt64 serial,
 * an item flag, an Int32 event type and an Int32 exam count. An item type and count follow only
 * when the flag is true. The values are wrapped in a PacketTodayEventExam and queued with the
 * success flag and serial through ClientPacketHelper.AnswerTodayExamSuccessToGUID.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System;

namespace PacketRecv
{
    class AnswerTodayExamSuccessToGUID : RecvPacket
    {
        public AnswerTodayExamSuccessToGUID()
        {
            SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_TODAY_EXAM_SUCCESS_INFO_TO_GUID);
        }

        // 패킷처리 : 오늘의 시험 성공시 해당 이벤트 완료처리 
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            int ackState = (int)recv.ReadInt32();

            bool isSuccess = false;
            ulong nSerial = 0;
            // -1 marks "no event". It stays so on failure, when packetTodayEventExam also stays
            // null.
            int nEventType = -1;
            int nExamCount = 0;
            ObnoTro.PacketTodayEventExam packetTodayEventExam = null;

            switch (ackState)
            {
                case 0:	//처리실패
                    {
                        sb.Append("AnswerTodayExamSuccessToGUID ACK : " + ackState + " : ACK_FAILURE");

                        break;
                    }

                case 1:	//처리성공
                    {
                        isSuccess = true;
                        nSerial = recv.ReadUInt64();
                        // The flag decides whether item fields follow, so it is read first. It
                        // comes before the event type and exam count on the wire.
                        bool examItem = recv.ReadBoolean();
                        nEventType = (int)recv.ReadInt32();
                        nExamCount = (int)recv.ReadInt32();
                        packetTodayEventExam = new ObnoTro.PacketTodayEventExam(nEventType, examItem, nExamCount);
                        if (examItem)
                        {
                            // Any exception from the two item reads is written as a warning and
                            // not rethrown. The exam object is still forwarded with whatever item
                            // fields it had before the failing read.
                            try
                            {
                                packetTodayEventExam.itemType = (int)recv.ReadInt32();
                                packetTodayEventExam.itemCount = (int)recv.ReadInt32();
                            }
                            catch (Exception exItem)
                            {
                                ObnoTro.FLog.W("today exam success item exception(" +exItem.Message + ", "+exItem.StackTrace +")");
                            }
                        }

                        sb.Append("AnswerTodayExamSuccessToGUID ACK : " + ackState + " : ACK_SUCCESS").Append("\n");
                        sb.Append("\t USER GUID : " + nSerial).Append("\n");
                        sb.Append("\t EVENT : " + nEventType);

                        break;
                    }
            }

            DisplayPacketLog(sb.ToString());
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerTodayExamSuccessToGUID(false, isSuccess, nSerial, nEventType, packetTodayEventExam);
            helper.EnqueueResponseCoroutine(enumerator);

            return 1;
        }
    }

}
