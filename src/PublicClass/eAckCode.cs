namespace PublicClass
{
    /// <summary>
    /// Server ack codes, one code space for every answer (DBPacket.ECK names the same values).
    /// 0 to 10 and 34 follow from InitApp's login and join switches; 11 to 13 fill the only gap
    /// left, 14 to 22 from the handlers' logs. The China codes have no number anywhere in the
    /// client, so they take the values after 34; they only need to differ from the rest.
    /// </summary>
    internal enum eAckCode
    {
        ACK_FAILURE = 0,
        ACK_SUCCESS = 1,
        ACK_PLAYER_JOIN_ID_OVERLAP = 2,
        ACK_PLAYER_JOIN_NICKNAME_OVERLAP = 3,
        ACK_PLAYER_JOIN_EMAIL_OVERLAP = 4,
        ACK_PLAYER_LOGIN_SUCCESS = 5,
        ACK_PLAYER_LOGIN_FAILURE = 6,
        ACK_PLAYER_LOGIN_INVALID_ID = 7,
        ACK_PLAYER_LOGIN_INVALID_PASS = 8,
        ACK_PLAYER_LOGIN_ALREADY = 9,
        ACK_PLAYER_LOGIN_EMAIL_CONFIRM_FAILURE = 10,
        ACK_CLIENT_UNIQUE_IDENTIFIER_SUCCESS = 11,
        ACK_CLIENT_UNIQUE_IDENTIFIER_FAILURE = 12,
        ACK_CLIENT_UNIQUE_IDENTIFIER_ALREADY = 13,
        ACK_ANDROID_RECEIPT_FAILURE = 14,
        ACK_ANDROID_RECEIPT_PAYLOAD_FAILURE = 15,
        ACK_ANDROID_RECEIPT_REFUND = 16,
        ACK_ANDROID_RECEIPT_CANCEL = 17,
        ACK_ANDROID_RECEIPT_ALREADY = 18,
        ACK_ANDROID_RECEIPT_FAILURE_USER = 19,
        ACK_ANDROID_RECEIPT_FAILURE_INAPP_ID = 20,
        ACK_CHANGE_PASSWORD_INVALID_USER = 21,
        ACK_CHANGE_PASSWORD_INVALID_PASSWORD = 22,
        ACK_PLAYER_LOGIN_BLOCK_USER = 34,
        ACK_CHINA_NOT_DEFAULT_GUID = 35,
        ACK_CHINA_NOT_DEFAULT_ID = 36,
        ACK_CHINA_NOT_DEFAULT_ITEMTYPE = 37,
        ACK_CHINA_NOT_DEFAULT_COUNT = 38,
        ACK_CHINA_NOT_DEFAULT_MEMBERSHIPTYPE = 39,
        ACK_CHINA_NOT_DEFAULT_OPERATION_TYPE = 40,
        ACK_CHINA_SALE_BUY_ITEM_CODE = 41,
        ACK_CHINA_SALE_BUY_PACKAGE_CODE = 42,
        ACK_CHINA_SALE_BUY_THROUGH_PAYMENT_SERVER = 43,
        ACK_CHINA_SALE_BUY_THROUGN_CODA_SERVER = 44,
    }
}
