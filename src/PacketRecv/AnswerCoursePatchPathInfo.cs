/*
 * Reads the patch-path answer, which has no ack state: five strings in a fixed order. They are the
 * URL path, the patch path, their two China counterparts and an Inipay confirm URL. All five are
 * logged and passed as a list to ClientPacketHelper.AnswerCoursePatchPathInfo as a queued
 * coroutine.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace PacketRecv
{
    class AnswerCoursePatchPathInfo : RecvPacket
    {
        public AnswerCoursePatchPathInfo()
        {
            SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_COURSE_PATCH_PATH_INFO);
        }

        // 패킷처리 : 패치 경로 정보
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            StringBuilder sb = new StringBuilder();

            List<string> pathList = new List<string>();

            //최종 URL 경로
            string strURLPath = recv.ReadString();
            //최종 PATCH 경로
            string strPatchPath = recv.ReadString();

            // The China URL and then the China patch path follow the two main paths on the wire.
            string strURLPathCHINA = recv.ReadString();

            string strPatchPathCHINA = recv.ReadString();

            // Inipay Confirm Net 경로
            string strInipayURLPath = recv.ReadString();

            // List order is what the receiver relies on: index 0 URL, 1 patch path, 2 China URL, 3
            // China patch path, 4 Inipay URL.
            pathList.Add(strURLPath);
            pathList.Add(strPatchPath);
            pathList.Add(strURLPathCHINA);
            pathList.Add(strPatchPathCHINA);
            pathList.Add(strInipayURLPath);

            sb.Append("AnswerCoursePatchPathInfo URL : ").Append(strURLPath);
            sb.Append("\nAnswerCoursePatchPathInfo PATH : ").Append(strPatchPath);
            sb.Append("\nAnswerCoursePatchPathInfo CHINA URL : ").Append(strURLPathCHINA);
            sb.Append("\nAnswerCoursePatchPathInfo CHINA PATH : ").Append(strPatchPathCHINA);
            sb.Append("\nAnswerCoursePatchPathInfo INIPAY URL : ").Append(strInipayURLPath);

            DisplayPacketLog(sb.ToString());

            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerCoursePatchPathInfo(false, pathList);
            helper.EnqueueResponseCoroutine(enumerator);

            return 1;
        }
    }
}
