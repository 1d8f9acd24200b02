/*
 * Decodes the answer listing a user's purchased courses. On success it carries a UInt64 user guid,
 * an Int32 count and that many Int32 course numbers. The numbers are collected as ushort into a
 * list, logged, and queued with the flag and guid through
 * ClientPacketHelper.AnswerUserBuyingCourseInfoToGUID.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

namespace PacketRecv
{
    class AnswerUserBuyingCourseInfoToGUID : RecvPacket
    {
        public AnswerUserBuyingCourseInfoToGUID()
        {
			SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_USER_BUYING_COURSE_INFO_TO_GUID);
        }

        // 패킷처리 : 사용자 구매 확인 응답
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            int ackState = (int)recv.ReadInt32();


            bool isSuccess = false;
            ulong userGuid = 0;
            // Null on failure or an unknown state; an empty list for a success with no courses.
            List<ushort> ccList = null;

            switch (ackState)
            {
                case 0:	//처리실패
                    {
                        sb.Append("AnswerUserBuyingCourseInfoToGUID ACK : " + ackState + " : ACK_FAILURE");

                        break;
                    }

                case 1:	//처리성공
                    {
                        sb.Append("AnswerUserBuyingCourseInfoToGUID ACK : " + ackState + " : ACK_SUCCESS").Append("\n");
                        userGuid = recv.ReadUInt64();  
                        int cnt = recv.ReadInt32();
                        int cc = 0;
                        isSuccess = true;
                        ccList = new List<ushort>();

                        sb.Append("\t USER : " + userGuid).Append("\n");
                        sb.Append("\t BUYING CC COUNT: " + cnt);

                        // A count of zero or less reads no course numbers, but the list is still
                        // created.
                        if (cnt > 0)
                        {
                            for (int i = 0; i < cnt; i++)
                            {
                                cc = (int)recv.ReadInt32();
                                // Stored as ushort, so only the low 16 bits survive. For example,
                                // 70000 becomes 4464, while the log still shows 70000.
                                ccList.Add((ushort)cc);
                                sb.Append("\n\t CC : " + cc);
                            }
                        }

                        break;
                    }
            }

            DisplayPacketLog(sb.ToString());
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerUserBuyingCourseInfoToGUID(false, isSuccess, userGuid, ccList);
            helper.EnqueueResponseCoroutine(enumerator);

            return 1;
        }
    }
}
