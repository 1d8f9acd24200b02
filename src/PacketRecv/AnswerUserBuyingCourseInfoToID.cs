/*
 * Reads the purchased-course answer keyed by a string user id. On success it carries the id, an
 * Int32 count and that many Int32 course numbers. Everything is only written to the packet log; no
 * list is built and nothing is passed to ClientPacketHelper.
 */
using UnityEngine;
using System.Text;

namespace PacketRecv
{
    class AnswerUserBuyingCourseInfoToID : RecvPacket
    {
        public AnswerUserBuyingCourseInfoToID()
        {
            SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_USER_BUYING_COURSE_INFO_TO_ID);
        }

        // 사용자 구매 확인 응답	
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            int ackState = (int)recv.ReadInt32();

            switch (ackState)
            {
                case 0:	//처리실패
                    {
                        sb.Append("AnswerUserBuyingCourseInfoToID ACK : " + ackState + " : ACK_FAILURE");

                        break;
                    }

                case 1:	//처리성공
                    {
                        sb.Append("AnswerUserBuyingCourseInfoToID ACK : " + ackState + " : ACK_SUCCESS").Append("\n");

                        // The user is given as a string id here, not as the UInt64 guid the GUID
                        // variant reads.
                        string userId = recv.ReadString();                      
                        int cnt = recv.ReadInt32();
                        int cc = 0;

                        sb.Append("\t USER : " + userId).Append("\n");
                        sb.Append("\t BUYING CC COUNT: " + cnt);

                        // A count of zero or less reads no course numbers. Otherwise each one is
                        // read in turn and appended to the log.
                        if (cnt > 0)
                        {
                            for (int i = 0; i < cnt; i++)
                            {
                                cc = (int)recv.ReadInt32();
                                sb.Append("\n\t CC : " + cc);
                            }
                        }

                        break;
                    }
            }

            DisplayPacketLog(sb.ToString());

            return 1;
        }
    }
}
