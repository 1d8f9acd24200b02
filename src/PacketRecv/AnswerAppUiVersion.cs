/*
 * Reads the app and UI version answer, which has no ack state: a fixed block of 21 UInt16 version
 * numbers. The whole list goes to ClientPacketHelper.AnswerAppUiVersion as a queued coroutine.
 * When ShowDetailNetLog is on, each value is also logged under a label chosen only by its
 * position. The labels play no part in what is forwarded, so the receiver must use the same index
 * order.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

namespace PacketRecv
{
    class AnswerAppUiVersion : RecvPacket
    {
        public AnswerAppUiVersion()
        {
            SetPacketIndex(PublicClass.enumServerPacket.GST_ANSWER_APP_UI_VERSION);
        }

        // 패킷처리 : 앱 버전 정보 확인
        public override int PacketProcess(Lidgren.Network.NetIncomingMessage recv)
        {
            // The count is fixed, not read from the packet, so the server must send exactly 21
            // values. Changing this number on one side only would misread the answer.
            int _iCount = 21;
            // List order is wire order. For example, answerList[0] is the first value read and is
            // logged as MainUiVersion, and answerList[20] is the last, logged as TrophyUIVer.
            List<ushort> answerList = new List<ushort>();
            for (int recvIdx = 0; recvIdx < _iCount; recvIdx++)
            {
                ushort version = (ushort)recv.ReadUInt16();
                answerList.Add(version);
            }

            if (ObnoTro.MobileClient.Instance.ShowDetailNetLog)
            {
                // numAnswer walks the list once. Each guard stops the log from indexing past the
                // end, so a shorter list just drops the trailing labels.
                int numAnswer = 0;
                StringBuilder sb = new StringBuilder().Append("AnswerAppUiVersio ");
                if(numAnswer < answerList.Count)
                    sb.Append("\n\t MainUiVersion : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t MemberInfoUiVersion : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t ItemBuyUiVersion : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t PlayerCourseSelectUiVersion : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t DrivingRangeUiVersion : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t QuavevexUiVersion : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t ExerciseUiVersion : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                     sb.Append("\n\t PuttingProcessingVersion : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t KorStringVersion : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t EngStringVersion : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t ChnStringVersion : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t JpnStringVersion : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                     sb.Append("\n\t AppVer : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t AppVerChina : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t Trophy1ver : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t Trophy2ver : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t Trophy3ver : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t Trophy4ver : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t Trophy5ver : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t TutorialVer : ").Append(answerList[numAnswer++]);
                if (numAnswer < answerList.Count)
                    sb.Append("\n\t TrophyUIVer : ").Append(answerList[numAnswer++]);

				DisplayPacketLog(sb.ToString());
            }

            // The list is handed over whether or not detailed logging ran.
            ObnoTro.ClientPacketHelper helper = ObnoTro.ClientPacketHelper.Instance;
            System.Collections.IEnumerator enumerator = helper.AnswerAppUiVersion(answerList);
            helper.EnqueueResponseCoroutine(enumerator);

            return 1;
        }

    }
}
