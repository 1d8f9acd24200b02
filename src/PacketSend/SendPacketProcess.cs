/*
 * Builds each client request as a Lidgren message and sends it through the shared NetSystem. A
 * single lazily created instance is reached through Get. Every request method follows the same
 * three steps: take a new outgoing message from NetSystem.Get.CreateSendMessage, write an int
 * request code and then the request's fields in a fixed order, and pass the message to
 * NetSystem.Get.SendMassage. Each of the 56 request methods writes a different code, and together
 * the codes run from 0 through 55 with no gaps. The class keeps no state between requests beyond
 * its cached instance.
 */
namespace PacketSend
{
    using Lidgren.Network;
    using ObnoTro;

    internal class SendPacketProcess
    {
        /// <summary>
        /// The only field. It is null until Get is first read, and null again after Release.
        /// </summary>
        private static PacketSend.SendPacketProcess instance = null;

        public static PacketSend.SendPacketProcess Get
        {
            get
            {
                // The instance is created on first access. After Release, the next Get builds a
                // new one, which behaves the same because the class has no other fields.
                if (instance == null)
                {
                    instance = new PacketSend.SendPacketProcess();
                }
                return instance;
            }
        }

        /// <summary>
        /// Drops the cached instance. Callers that kept a reference can still use it, because every
        /// method works only through NetSystem.Get.
        /// </summary>
        public static void Release()
        {
            if (instance != null)
            {
                instance = null;
            }
        }

        public void RequestAlreadyLoginUserLogout(ulong nUserGuid)
        {
            // msg starts null and is passed by ref so that CreateSendMessage can store the message
            // to fill. Every Write below goes to whatever it stores there, and the same pattern
            // repeats in every method.
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            // The code is an int literal, so Lidgren's Write(int) puts 32 bits ahead of the
            // fields. Lidgren messages carry no field tags, so the receiver must read the code
            // first and then each field in exactly the order and width written here.
            msg.Write(0x21);
            // A ulong is written as 64 bits.
            msg.Write(nUserGuid);
            // Sent at once. Nothing in this class queues or retries a message.
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// The ToGUID and ToID pairs make the same request keyed either by the 64-bit GUID or by
        /// the string user ID, and use different codes: 0x17 here and 0x12 for the ID form.
        /// </summary>
        public void RequestAttendRegularlyInfoToGUID(ulong nUserGuid)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x17);
            msg.Write(nUserGuid);
            NetSystem.Get.SendMassage(msg);
        }

        public void RequestAttendRegularlyInfoToID(string strUserID)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x12);
            // Lidgren writes a string as a variable-length byte count followed by its UTF-8 bytes.
            msg.Write(strUserID);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Sends code 0x2d, the GUID, then the log text as a single string.
        /// </summary>
        public void RequestBalckUserInfoLog(ulong nUserGuid, string szLog)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x2d);
            msg.Write(nUserGuid);
            msg.Write(szLog);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Purchase fields go out in the order payload, purchase token, package name, transaction
        /// ID, signature. Unlike the item, membership and package purchase requests, no order ID
        /// follows.
        /// </summary>
        public void RequestBuyCourseInfoToGUID(ulong nUserGuid, int nCoursePackageIdx, string strPayload, string strPurchaseToken, string strPackageName, string strTransactionID, string strSignature)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x1a);
            msg.Write(nUserGuid);
            // The course package index is a 32-bit int written straight after the GUID.
            msg.Write(nCoursePackageIdx);
            msg.Write(strPayload);
            msg.Write(strPurchaseToken);
            msg.Write(strPackageName);
            msg.Write(strTransactionID);
            msg.Write(strSignature);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Only the user ID and the course index travel with code 0x18, and no receipt data is
        /// attached.
        /// </summary>
        public void RequestBuyCourseInfoToID(string strUserID, int nCourseIdx)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x18);
            msg.Write(strUserID);
            msg.Write(nCourseIdx);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// One int follows code 0x1d.
        /// </summary>
        public void RequestCourseDataVersion(int nCourseIdx)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x1d);
            msg.Write(nCourseIdx);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Sends code 0x1c alone, with no body.
        /// </summary>
        public void RequestCourseInfoList()
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x1c);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Reports a purchase whose receipt check failed. Eleven fields follow code 0x30, ending
        /// with the ack code, the product ID, the purchase time and the purchase state.
        /// </summary>
        public void RequestFailedReceiptVerify(ulong nUserGuid, string strPayload, string strPurchaseToken, string strPackageName, string strTransactionID, string strSignature, string strOrderID, int nAckCode, string strProductID, long nPurchaseTime, int nPurchaseState)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x30);
            msg.Write(nUserGuid);
            msg.Write(strPayload);
            msg.Write(strPurchaseToken);
            msg.Write(strPackageName);
            msg.Write(strTransactionID);
            msg.Write(strSignature);
            msg.Write(strOrderID);
            msg.Write(nAckCode);
            msg.Write(strProductID);
            // nPurchaseTime is a long, so it takes 64 bits, while the int ack code and purchase
            // state take 32 bits each.
            msg.Write(nPurchaseTime);
            msg.Write(nPurchaseState);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Uses the same field layout as the membership and package purchases further down. Codes
        /// in this class mix decimal and hex literals, so compare them by value when checking for a
        /// clash: 12 here, and 0x30 above is 48.
        /// </summary>
        public void RequestItemBuyInfoToGUID(ulong nUserGuid, int nItemID, string strPayload, string strPurchaseToken, string strPackageName, string strTransactionID, string strSignature, string strOrderId)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(12);
            msg.Write(nUserGuid);
            msg.Write(nItemID);
            msg.Write(strPayload);
            msg.Write(strPurchaseToken);
            msg.Write(strPackageName);
            msg.Write(strTransactionID);
            msg.Write(strSignature);
            msg.Write(strOrderId);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// The ID form uses code 9 and carries no receipt fields.
        /// </summary>
        public void RequestItemBuyInfoToID(string strUserID, int nItemID)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(9);
            msg.Write(strUserID);
            msg.Write(nItemID);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Item type and using count are both 32-bit ints. The GUID form uses code 13 and the ID
        /// form uses code 10, with the same two trailing fields.
        /// </summary>
        public void RequestItemUsingInfoToGUID(ulong nUserGuid, int nItemType, int nItemUsingCount)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(13);
            msg.Write(nUserGuid);
            msg.Write(nItemType);
            msg.Write(nItemUsingCount);
            NetSystem.Get.SendMassage(msg);
        }

        public void RequestItemUsingInfoToID(string strUserID, int nItemType, int nItemUsingCount)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(10);
            msg.Write(strUserID);
            msg.Write(nItemType);
            msg.Write(nItemUsingCount);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Sends code 0x24 alone, with no body.
        /// </summary>
        public void RequestMembershipInfoList()
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x24);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Sends the GUID after code 0x2c.
        /// </summary>
        public void RequestMemberLeaveInfo(ulong nUserGuid)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x2c);
            msg.Write(nUserGuid);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Sends the item ID as a string here, not as an int like the purchase requests do.
        /// </summary>
        public void RequestPayloadInfo(ulong nUserGuid, string szItemID)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x20);
            msg.Write(nUserGuid);
            msg.Write(szItemID);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Registration request with code 0. Four strings are followed by the int gender and then
        /// the language code, so a reader must switch from strings to an int after the nickname.
        /// </summary>
        public void RequestPlayerJoin(string strID, string strPass, string strName, string strNickName, int nGender, string strLangCode)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0);
            msg.Write(strID);
            msg.Write(strPass);
            msg.Write(strName);
            msg.Write(strNickName);
            msg.Write(nGender);
            msg.Write(strLangCode);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// The three availability checks share one shape, a single string after the code: 2 for
        /// email, 1 for ID and 3 for nickname.
        /// </summary>
        public void RequestPlayerJoinEmailCheckSum(string strEmail)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(2);
            msg.Write(strEmail);
            NetSystem.Get.SendMassage(msg);
        }

        public void RequestPlayerJoinIDCheckSum(string strID)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(1);
            msg.Write(strID);
            NetSystem.Get.SendMassage(msg);
        }

        public void RequestPlayerJoinNickNameCheckSum(string strNickName)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(3);
            msg.Write(strNickName);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Keyed by string ID, unlike the GUID-based request sent with code 0x21.
        /// </summary>
        public void RequestPlayerLogOut(string strID)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(5);
            msg.Write(strID);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Sends the GUID after code 6.
        /// </summary>
        public void RequestPlayerPointInfo(ulong nUserGuid)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(6);
            msg.Write(nUserGuid);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// 40 equals 0x28, which sits between the codes 0x27 and 0x29 used elsewhere in this class.
        /// </summary>
        public void RequestReconnectLogin(ulong nUserGuid)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(40);
            msg.Write(nUserGuid);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// bPartGiveCheck goes through Write(bool), which Lidgren packs as a single bit. It is the
        /// last field here.
        /// </summary>
        public void RequestRegisterCoupon(ulong nUserGuid, string strCoupon, bool bPartGiveCheck)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x2a);
            msg.Write(nUserGuid);
            msg.Write(strCoupon);
            msg.Write(bPartGiveCheck);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Two strings follow code 0x23: the ID, then the language code.
        /// </summary>
        public void RequestRetweetConfirmEmail(string strID, string strLangCode)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x23);
            msg.Write(strID);
            msg.Write(strLangCode);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Game type and course index are both 32-bit ints written after the GUID.
        /// </summary>
        public void RequestStartGame(ulong nUserGuid, int nGameType, int nCourseIdx)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x2b);
            msg.Write(nUserGuid);
            msg.Write(nGameType);
            msg.Write(nCourseIdx);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// The attendance requests use four codes: check by GUID 0x13 (19), check by ID 14, attend
        /// by GUID 20, and attend by ID 15.
        /// </summary>
        public void RequestTodayAttendanceCheckToGUID(ulong nUserGuid)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x13);
            msg.Write(nUserGuid);
            NetSystem.Get.SendMassage(msg);
        }

        public void RequestTodayAttendanceCheckToID(string strUserID)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(14);
            msg.Write(strUserID);
            NetSystem.Get.SendMassage(msg);
        }

        public void RequestTodayAttendanceToGUID(ulong nUserGuid)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(20);
            msg.Write(nUserGuid);
            NetSystem.Get.SendMassage(msg);
        }

        public void RequestTodayAttendanceToID(string strUserID)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(15);
            msg.Write(strUserID);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// 30 is a decimal literal, equal to 0x1e.
        /// </summary>
        public void RequestTodayExamJoinInfo(ulong nUserGuid)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(30);
            msg.Write(nUserGuid);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// The GUID form carries a success flag and a count, while the ID form at 0x10 sends only
        /// the event type.
        /// </summary>
        public void RequestTodayExamSuccessInfoToGUID(ulong nUserGuid, int nItemEventType, bool bSuccess, int nSuccessCount)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x15);
            msg.Write(nUserGuid);
            msg.Write(nItemEventType);
            // The bool is a single bit and the int count follows it directly, so the reader must
            // take the bool before the count.
            msg.Write(bSuccess);
            msg.Write(nSuccessCount);
            NetSystem.Get.SendMassage(msg);
        }

        public void RequestTodayExamSuccessInfoToID(string strUserID, int nItemEventType)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x10);
            msg.Write(strUserID);
            msg.Write(nItemEventType);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Code 0x1f with only the GUID.
        /// </summary>
        public void RequestTodayMissionJoinInfo(ulong nUserGuid)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x1f);
            msg.Write(nUserGuid);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Same shape as the exam form without the count, so the bool is the last field.
        /// </summary>
        public void RequestTodayMissionSuccessInfoToGUID(ulong nUserGuid, int nItemEventType, bool bSuccess)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x16);
            msg.Write(nUserGuid);
            msg.Write(nItemEventType);
            msg.Write(bSuccess);
            NetSystem.Get.SendMassage(msg);
        }

        public void RequestTodayMissionSuccessInfoToID(string strUserID, int nItemEventType)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x11);
            msg.Write(strUserID);
            msg.Write(nItemEventType);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// nTrophyIdx is a short, so Lidgren writes 16 bits rather than 32, and the reader must
        /// take a 16-bit value. 50 equals 0x32.
        /// </summary>
        public void RequestTrophyAwardSuccess(ulong nUserGuid, short nTrophyIdx)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(50);
            msg.Write(nUserGuid);
            msg.Write(nTrophyIdx);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Sends code 0x31 alone, with no body.
        /// </summary>
        public void RequestTrophyBasicInfo()
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x31);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// GUID form with code 0x1b. The ID form below uses 0x19.
        /// </summary>
        public void RequestUserBuyingCourseInfoToGUID(ulong nUserGuid)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x1b);
            msg.Write(nUserGuid);
            NetSystem.Get.SendMassage(msg);
        }

        public void RequestUserBuyingCourseInfoToID(string strUserID)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x19);
            msg.Write(strUserID);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Code 0x27 (39) with the GUID.
        /// </summary>
        public void RequestUserHaveItemList(ulong nUserGuid)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x27);
            msg.Write(nUserGuid);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Code 11 by GUID. The ID form below uses code 8.
        /// </summary>
        public void RequestUserItemInfoToGUID(ulong nUserGuid)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(11);
            msg.Write(nUserGuid);
            NetSystem.Get.SendMassage(msg);
        }

        public void RequestUserItemInfoToID(string strUserID)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(8);
            msg.Write(strUserID);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// nLoginType is written right after the code so that the reader knows which string follows
        /// the ID.
        /// </summary>
        public void RequestUserLogin(string strUserID, string strUserPass, string strUserName, int nLoginType)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(4);
            msg.Write(nLoginType);
            // Type 0 sends the ID and the password. Any other value sends the ID and the user
            // name, and the unused argument is not sent. For example, nLoginType 0 writes 4, 0,
            // ID, password, and nLoginType 1 writes 4, 1, ID, name.
            if (nLoginType == 0)
            {
                msg.Write(strUserID);
                msg.Write(strUserPass);
            }
            else
            {
                msg.Write(strUserID);
                msg.Write(strUserName);
            }
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Three strings follow code 0x29: ID, nickname, language code.
        /// </summary>
        public void RequestUserPasswordFindInfo(string strUserID, string strUserNick, string strLangCode)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x29);
            msg.Write(strUserID);
            msg.Write(strUserNick);
            msg.Write(strLangCode);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Sends code 0x34 alone, with no body.
        /// </summary>
        public void RequestWeChatCode()
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x34);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Membership and package purchases share one layout: GUID, int index, then payload,
        /// purchase token, package name, transaction ID, signature and order ID. Only the code,
        /// 0x25 or 0x2e, tells them apart.
        /// </summary>
        public void ReqeustBuyMembershipInfo(ulong nUserGuid, int nMembershipIdx, string strPayload, string strPurchaseToken, string strPackageName, string strTransactionID, string strSignature, string strOrderId)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x25);
            msg.Write(nUserGuid);
            msg.Write(nMembershipIdx);
            msg.Write(strPayload);
            msg.Write(strPurchaseToken);
            msg.Write(strPackageName);
            msg.Write(strTransactionID);
            msg.Write(strSignature);
            msg.Write(strOrderId);
            NetSystem.Get.SendMassage(msg);
        }

        public void ReqeustBuyPackageInfo(ulong nUserGuid, int nPackageIdx, string strPayload, string strPurchaseToken, string strPackageName, string strTransactionID, string strSignature, string strOrderId)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x2e);
            msg.Write(nUserGuid);
            msg.Write(nPackageIdx);
            msg.Write(strPayload);
            msg.Write(strPurchaseToken);
            msg.Write(strPackageName);
            msg.Write(strTransactionID);
            msg.Write(strSignature);
            msg.Write(strOrderId);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Codes 0x26 and 0x2f below each send only the GUID.
        /// </summary>
        public void ReqeustUserBuyingMembershipInfo(ulong nUserGuid)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x26);
            msg.Write(nUserGuid);
            NetSystem.Get.SendMassage(msg);
        }

        public void ReqeustUserBuyingPackageInfo(ulong nUserGuid)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x2f);
            msg.Write(nUserGuid);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Sends the current password and then the new one after the GUID. Swapping them changes
        /// their meaning for the reader.
        /// </summary>
        public void RequestChangeLoginPassword(ulong nUserGuid, string strPassword, string strNewPassword)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x22);
            msg.Write(nUserGuid);
            msg.Write(strPassword);
            msg.Write(strNewPassword);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// The three requests at 0x35, 0x36 and 0x37 share one layout: GUID, int item ID, tid
        /// string and payload string. Only the code tells them apart.
        /// </summary>
        public void RequestChinaBuyItemInfo(ulong nUserGuid, int nItemID, string tid, string payload)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x35);
            msg.Write(nUserGuid);
            msg.Write(nItemID);
            msg.Write(tid);
            msg.Write(payload);
            NetSystem.Get.SendMassage(msg);
        }

        public void RequestChinaBuyMembershipInfo(ulong nUserGuid, int nItemID, string tid, string payload)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x36);
            msg.Write(nUserGuid);
            msg.Write(nItemID);
            msg.Write(tid);
            msg.Write(payload);
            NetSystem.Get.SendMassage(msg);
        }

        public void RequestChinaBuyPackageInfo(ulong nUserGuid, int nItemID, string tid, string payload)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x37);
            msg.Write(nUserGuid);
            msg.Write(nItemID);
            msg.Write(tid);
            msg.Write(payload);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Code 7 with one string and no GUID.
        /// </summary>
        public void RequestClientUniqueIdentifier(string ClientUniqueIdentifier)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(7);
            msg.Write(ClientUniqueIdentifier);
            NetSystem.Get.SendMassage(msg);
        }

        /// <summary>
        /// Code 0x33 (51) with the GUID.
        /// </summary>
        public void RequestUserTotalTrophyList(ulong nUserGuid)
        {
            NetOutgoingMessage msg = null;
            NetSystem.Get.CreateSendMessage(ref msg);
            msg.Write(0x33);
            msg.Write(nUserGuid);
            NetSystem.Get.SendMassage(msg);
        }
    }
}
