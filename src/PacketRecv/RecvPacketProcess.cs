/*
 * Routes incoming server packets to their handlers. RegisterMethod fills a dictionary once, keyed
 * by each handler's packet index. RecvPacketProcessing looks the index up and calls that handler's
 * PacketProcess. RegisterMethod must therefore run before any packet is dispatched, or every
 * in-range index is logged as invalid.
 */
namespace PacketRecv
{
    using System.Collections.Generic;
    using Lidgren.Network;
    using ObnoTro;

    internal class RecvPacketProcess
    {
        /// <summary>
        /// Keyed by the int value of each handler's packet index; one shared handler instance
        /// serves every packet with that index.
        /// </summary>
        private Dictionary<int, RecvPacket> RecvPacketProcessDic = new Dictionary<int, RecvPacket>();

        public RecvPacketProcess()
        {
        }

        public bool RegisterMethod()
        {
            // A non-empty dictionary means registration already happened, so a second call returns
            // false and adds nothing.
            if (this.RecvPacketProcessDic.Count > 0)
            {
                return false;
            }
            RecvPacket[] packetArray = new RecvPacket[] { 
				new AnswerKeepAlive(), 
				new AnswerAppUiVersion(),
				new AnswerBalckUserInfoLog(),
				new AnswerPlayerJoinIDCheckSum(), 
				new AnswerPlayerJoinNickNameCheckSum(), 
				new AnswerPlayerJoin(), 

				new AnswerChangeLoginPassword(),
				new AnswerRetweetConfirmEmail(),
				new AnsweUserPasswordFindInfo(),
				new AnswerMemberLeaveInfo(), 

				// Login
				new AnswerPlayerLogin(), 
				new AnswerPlayerLogOut(), 
				new AnswerAlreadyLoginUserLogout(), 
				new AnswerAnotherMachineLogin(), 
				new AnsweReconnectLogin(), 
				new AnswerServerUserLogout(),

				new AnswerWeChatCode(),
				new AnswerInappItemInfoList(),
				new AnswerPayloadInfo(),
				new AnswerItemBuyInfoToGUID(),
                new AnswerBuyMembershipInfo(),
				new AnswerBuyPackageInfo(),
                new AnswerFailedReceiptVerify(),

                new AnswerChinaBuyItemInfo(),
                new AnswerChinaBuyMembershipInfo(),
                new AnswerChinaBuyPackageInfo(),

				new AnswerUserItemInfoToGUID(),
				new AnswerItemUsingInfoToGUID(),
				new AnswerUserHaveItemList(),
				new AnswerUsingBallItemInfo(),
				new AnswerRegisterCoupon(),
				new AnswerUserBuyingPackageInfo(),
				
				//Daily Check
				new AnswerTodayAttendanceCheckToGUID(),
				new AnswerTodayAttendanceToGUID(),
				new AnswerAttendRegularlyInfoToGUID(),
				new AnswerTodayExamSuccessToGUID(),
				new AnswerTodayExamJoinInfo(),
				new AnswerTodayMissionSuccessToGUID(),
				new AnswerTodayMissionJoinInfo(),

				//Course
				new AnswerCoursePatchPathInfo(),
				new AnswerCourseInfoList(),
				new AnswerUserBuyingCourseInfoToGUID(),
				new AnswerCourseDataVersion(),

				new AnswerStartGame(),

                new AnswerTrophyBasicInfo(),
                new AnswerTrophyAwardSuccess(),
                new AnswerUserTotalTrophyList(),
            };
            foreach (RecvPacket packet in packetArray)
            {
                // Dictionary.Add throws if two handlers report the same packet index, so each
                // index may appear only once in the array.
                this.RecvPacketProcessDic.Add((int) packet.GetPacketIndex(), packet);
            }
            return true;
        }

        public int RecvPacketProcessing(PublicClass.enumServerPacket nIndex, NetIncomingMessage recv)
        {
            // Indexes outside 0 to 63 are dropped with no lookup and no log. For example, 64
            // returns 0 at once, while 63 goes on to the lookup.
            if ((64 <= ((int) nIndex)) || (((int) nIndex) < 0))
            {
                return 0;
            }
            int key = (int) nIndex;
            if (this.RecvPacketProcessDic.ContainsKey(key))
            {
                // The handler's return value is ignored; a registered handler always yields 1
                // here.
                this.RecvPacketProcessDic[key].PacketProcess(recv);
                return 1;
            }
            // An in-range index with no registered handler is logged as an error and returns 0.
            FLog.E("invalid packet index:" + key);
            return 0;
        }
    }
}
