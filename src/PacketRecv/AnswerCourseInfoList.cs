/*
 * Decodes the course catalogue answer: an Int32 ack state and, on success, an Int32 count followed
 * by that many fixed-layout course records. Each record is read field by field into locals, then
 * copied into a new PacketCourseInfo and added to a list. The list and the success flag go to
 * ClientPacketHelper.AnswerCourseInfoList as a queued coroutine. On failure the list stays null,
 * while a success with zero courses gives an empty list, so the receiver can tell the two apart.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace PacketRecv
{
    class AnswerCourseInfoList : RecvPacket
    {
        public AnswerCourseInfoList()
        {
            SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_COURSE_INFO_LIST);
        }

        // 패킷처리 : 코스 정보
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            int ackState = (int)recv.ReadInt32();
            bool isSuccess = false;
            List<ObnoTro.PacketCourseInfo> courseList = null;

            switch (ackState)
            {
                case 0:	//처리실패
                    {
                        sb.Append("AnswerCourseInfoList ACK : " + ackState + " : ACK_FAILURE");

                        break;
                    }

                case 1:	//처리성공
                    {
                        sb.Append("AnswerCourseInfoList ACK : " + ackState + " : ACK_SUCCESS");

                        // A count of zero or below skips the loop and leaves courseList empty but
                        // not null.
                        int iCnt = (int)recv.ReadInt32();
                        isSuccess = true;
                        courseList = new List<ObnoTro.PacketCourseInfo>();

                        if (iCnt > 0)
                        {
                            // These locals are reassigned on every pass. All fields of a record
                            // are overwritten before it is built, so no value carries over from
                            // the previous course.
                            int nIdex = 0;
                            string CCName_KOR = null;
                            string CCName_ENG = null;
                            string CCName_JAP = null;
                            string CCName_CHN = null;
                            int _nVersion = 0;
                            byte _bCCLevle = 0;
                            byte _bGreenLevle = 0;
                            float _fTotalDist = 0;
                            string _strNationalName = null;
                            string _strAreaName_KOR = null;
                            string _strAreaName_ENG = null;
                            string _strAreaName_JAP = null;
                            string _strAreaName_CHN = null;
                            for (int i = 0; i < iCnt; i++)
                            {
                                // The reads below are the record layout: Int32 index, four name
                                // strings, Int32 version, two bytes, a float distance, a nation
                                // string and four area-name strings. A single misplaced or missing
                                // read shifts every later field and every later record.
                                nIdex = (int)recv.ReadInt32();        // NO
                                CCName_KOR = recv.ReadString();       // KOR
                                CCName_ENG = recv.ReadString();       // ENG
                                CCName_JAP = recv.ReadString();       // JPN
                                CCName_CHN = recv.ReadString();       // CHN
                                _nVersion = (int)recv.ReadInt32();    // Version
                                _bCCLevle = recv.ReadByte();          // reserved1 CCLevle 컨트리 클럽 레벨
                                _bGreenLevle = recv.ReadByte();       // reserved2 GreenLevle 최대 그린레벨
                                _fTotalDist = (float)recv.ReadFloat(); // fTotalDist
                                _strNationalName = recv.ReadString();
                                _strAreaName_KOR = recv.ReadString();
                                _strAreaName_ENG = recv.ReadString();
                                _strAreaName_JAP = recv.ReadString();
                                _strAreaName_CHN = recv.ReadString();

                                ObnoTro.PacketCourseInfo course = new ObnoTro.PacketCourseInfo();
                                course.nCCDataVersion = (int)_nVersion;
                                // The index is read as Int32 but stored as ushort, so only its low
                                // 16 bits are kept. For example, 65537 becomes 1 and -1 becomes
                                // 65535.
                                course.nCourseIdx = (ushort)nIdex;
                                course.strCCName_KOR = CCName_KOR;
                                course.strCCName_ENG = CCName_ENG;
                                course.strCCName_JAP = CCName_JAP;
                                course.strCCName_CHN = CCName_CHN;
                                course.nCCLevel = _bCCLevle;
                                course.nGreenLevel = _bGreenLevle;
                                course.fTotalDist = _fTotalDist;
                                course.strNationalName = _strNationalName;
                                course.strAreaName_KOR = _strAreaName_KOR;
                                course.strAreaName_ENG = _strAreaName_ENG;
                                course.strAreaName_JAP = _strAreaName_JAP;
                                course.strAreaName_CHN = _strAreaName_CHN;
                                courseList.Add(course);
                            }
                        }

                        break;
                    }
            }

            // Only the ack line is logged; the course records themselves are not written to the
            // log.
            DisplayPacketLog(sb.ToString());

            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerCourseInfoList(false, isSuccess, courseList);
            helper.EnqueueResponseCoroutine(enumerator);

            return 1;
        }
    }
}
