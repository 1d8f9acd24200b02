/*
 * Decodes the today's-exam status answer. On success it carries a UInt64 user guid, an Int32 count
 * and that many records. Each record holds an Int32 event type, two booleans and an Int32 exam
 * count. Each record becomes a PacketTodayEventExam in a list, which is queued with the flag and
 * guid through ClientPacketHelper.AnswerTodayExamJoinInfo.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace PacketRecv
{
    class AnswerTodayExamJoinInfo : RecvPacket
    {
        public AnswerTodayExamJoinInfo()
        {
            SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_TODAY_EXAM_JOIN_INFO);
        }

        // 패킷처리 : 오늘의 시험 체크
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            int ackState = (int)recv.ReadInt32();

            bool isSuccess = false;
            ulong userGuid = 0;
            // Null on failure or an unknown state. Empty when success reports zero or fewer
            // records, because the loop then never runs.
            List<ObnoTro.PacketTodayEventExam> todayEventList = null;

            switch (ackState)
            {
                case 0:	//처리실패
                    {
                        sb.Append("AnswerTodayExamJoinInfo ACK : " + ackState + " : ACK_FAILURE");

                        break;
                    }

                case 1:	//처리성공
                    {
                        sb.Append("AnswerTodayExamJoinInfo ACK : " + ackState + " : ACK_SUCCESS");
                        userGuid = recv.ReadUInt64();
                        int iCnt = (int)recv.ReadInt32();
                        int nEventType = 0;
                        bool bJoin = false;
                        bool bResult = false;
                        int nExamCount = 0;
                        isSuccess = true;
                        todayEventList = new List<ObnoTro.PacketTodayEventExam>();
                        for (int i = 0; i < iCnt; i++)
                        {
                            nEventType = (int)recv.ReadInt32();
                            // Both booleans must be read even though only the second is passed to
                            // PacketTodayEventExam. Skipping the join flag would misalign the exam
                            // count and every later record.
                            bJoin = recv.ReadBoolean();
                            bResult = recv.ReadBoolean();
                            nExamCount = (int)recv.ReadInt32();
                            // The log shows the join flag; the result flag that is stored is not
                            // logged.
                            sb.Append("\n\t EVENT TYPE : " + nEventType);
                            sb.Append("\n\t EVENT JOIN : " + bJoin);
                            sb.Append("\n\t EVENT COUNT : " + nExamCount);
                            ObnoTro.PacketTodayEventExam exam = new ObnoTro.PacketTodayEventExam(nEventType, bResult, nExamCount);
                            // examCount is assigned directly as well as being passed to the
                            // constructor.
                            exam.examCount = nExamCount;
                            todayEventList.Add(exam);
                        }

                        break;
                    }
            }

            DisplayPacketLog(sb.ToString());
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerTodayExamJoinInfo(false, isSuccess, userGuid, todayEventList);

            helper.EnqueueResponseCoroutine(enumerator);
                                          
            return 1;
        }
    }
}
