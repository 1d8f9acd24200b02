// Game server stand-in: the wire constants it uses, copied from the client's enums (positions of
// PublicClass.enumClientPacket / enumServerPacket) and the ack codes its handlers switch on.
// The server is a separate program and does not reference the game.
namespace GameServer
{
    /// <summary>Request opcodes: first Int32 of every client message.</summary>
    public static class ClientOp
    {
        public const int PlayerJoin = 0;
        public const int PlayerJoinIdCheckSum = 1;
        public const int PlayerJoinNickNameCheckSum = 3;
        public const int PlayerLogin = 4;
        public const int PlayerLogout = 5;
        public const int BuyItemInfoToGuid = 12;
        public const int UsingItemInfoToGuid = 13;
        public const int TodayAttendanceCheckToGuid = 19;
        public const int TodayAttendanceToGuid = 20;
        public const int TodayExamSuccessInfoToGuid = 21;
        public const int TodayMissionSuccessInfoToGuid = 22;
        public const int AttendRegularlyInfoToGuid = 23;
        public const int UserBuyingCourseInfoToGuid = 27;
        public const int TodayExamJoinInfo = 30;
        public const int TodayMissionJoinInfo = 31;
        public const int PayloadInfo = 32;
        public const int AlreadyLoginUserLogout = 33;
        public const int ChangeLoginPassword = 34;
        public const int RetweetConfirmEmail = 35;
        public const int BuyMembershipInfo = 37;
        public const int UserHaveItemList = 39;
        public const int ReconnectLogin = 40;
        public const int UserPasswordFindInfo = 41;
        public const int RegisterCoupon = 42;
        public const int StartGame = 43;
        public const int MemberLeaveInfo = 44;
        public const int BuyPackageInfo = 46;
        public const int FailedReceiptVerify = 48;
        public const int TrophyAwardSuccess = 50;
        public const int UserTotalTrophyList = 51;
        public const int WeChatCode = 52;
        public const int ChinaBuyItemInfo = 53;
        public const int ChinaBuyMembershipInfo = 54;
        public const int ChinaBuyPackageInfo = 55;
        public const int Max = 56;
    }

    /// <summary>Answer opcodes: first Int32 of every server message.</summary>
    public static class ServerOp
    {
        public const int KeepAlive = 0;                 // never sent (TCP needs none; the client's handler class is missing)
        public const int PlayerJoin = 1;
        public const int PlayerJoinIdCheckSum = 2;
        public const int PlayerJoinNickNameCheckSum = 4;
        public const int PlayerLogin = 5;
        public const int PlayerLogout = 6;
        public const int BuyItemInfoToGuid = 13;
        public const int UsingItemInfoToGuid = 14;
        public const int TodayAttendanceCheckToGuid = 20;
        public const int TodayAttendanceToGuid = 21;
        public const int TodayExamSuccessInfoToGuid = 22;
        public const int TodayMissionSuccessInfoToGuid = 23;
        public const int AttendRegularlyInfoToGuid = 24;
        public const int UserBuyingCourseInfoToGuid = 28;
        public const int CoursePatchPathInfo = 29;      // pushed on connect
        public const int CourseInfoList = 30;           // pushed on connect
        public const int TodayExamJoinInfo = 32;
        public const int TodayMissionJoinInfo = 33;
        public const int PayloadInfo = 34;
        public const int AppUiVersion = 35;             // pushed on connect
        public const int UserJoinFreeItem = 36;         // never sent (the gift rides on the login answer)
        public const int AlreadyLoginUserLogout = 37;
        public const int ChangeLoginPassword = 38;
        public const int RetweetConfirmEmail = 39;
        public const int BuyMembershipInfo = 41;
        public const int InappItemInfoList = 43;        // pushed on connect
        public const int UserHaveItemList = 44;
        public const int UsingBallItemInfo = 45;        // pushed after balls are used
        public const int AnotherMachineLogin = 46;      // pushed to a session ended by AlreadyLoginUserLogout
        public const int ReconnectLogin = 47;
        public const int UserPasswordFindInfo = 48;
        public const int RegisterCoupon = 49;
        public const int StartGame = 50;
        public const int MemberLeaveInfo = 51;
        public const int ServerUserLogout = 53;         // pushed by Server.ServerLogout (test API)
        public const int BuyPackageInfo = 54;
        public const int FailedReceiptVerify = 56;
        public const int TrophyBasicInfo = 57;          // pushed on connect
        public const int TrophyAwardSuccess = 58;
        public const int UserTotalTrophyList = 59;
        public const int WeChatCode = 60;
        public const int ChinaBuyItemInfo = 61;
        public const int ChinaBuyMembershipInfo = 62;
        public const int ChinaBuyPackageInfo = 63;
    }

    /// <summary>Ack codes (the client's DBPacket.ECK / PublicClass.eAckCode values).</summary>
    public static class Ack
    {
        public const int Failure = 0;
        public const int Success = 1;
        public const int JoinIdOverlap = 2;
        public const int JoinNicknameOverlap = 3;
        public const int JoinEmailOverlap = 4;
        public const int LoginSuccess = 5;
        public const int LoginFailure = 6;
        public const int LoginInvalidId = 7;
        public const int LoginInvalidPass = 8;
        public const int LoginAlready = 9;
        public const int LoginEmailConfirmFailure = 10;
        public const int ClientUniqueIdentifierSuccess = 11;   // 11..13: only the gap fits (unproven)
        public const int ClientUniqueIdentifierFailure = 12;
        public const int ClientUniqueIdentifierAlready = 13;
        public const int AndroidReceiptFailure = 14;
        public const int AndroidReceiptPayloadFailure = 15;
        public const int AndroidReceiptRefund = 16;
        public const int AndroidReceiptCancel = 17;
        public const int AndroidReceiptAlready = 18;
        public const int AndroidReceiptFailureUser = 19;
        public const int AndroidReceiptFailureInappId = 20;
        public const int ChangePasswordInvalidUser = 21;
        public const int ChangePasswordInvalidPassword = 22;
        public const int RetweetConfirmEmailInvalidId = 23;
        public const int RetweetConfirmEmailSendFailure = 24;
        public const int RetweetConfirmEmailAlreadyConfirm = 25;
        public const int Timeout = 26;                          // client-side only
        public const int PayloadAlreadyMembership = 27;
        public const int PasswordFindInvalidUser = 28;
        public const int PasswordFindEmailSendFailure = 29;
        public const int RegisterCouponInvalid = 30;
        public const int RegisterCouponAlreadyUsing = 31;
        public const int RegisterCouponAlreadyHaveMembership = 32;
        public const int RegisterCouponAlreadyHaveSomeMembership = 33;
        public const int LoginBlockUser = 34;
    }
}
