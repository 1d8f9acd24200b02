/*
 * Gives the answer handlers short constant names for server ack codes, each bound to the eAckCode
 * member of the same name. Because every member is const, each is a compile-time value, so a
 * switch can use it as a case label, and its number changes only when eAckCode changes.
 */
namespace DBPacket
{
    using PublicClass;

    /// <summary>
    /// The ack codes under the name the handlers use, always as (int)ECK.X case labels. Each is
    /// the PublicClass.eAckCode member of the same name, so the two names cannot drift apart.
    /// </summary>
    internal static class ECK
    {
        /// <summary>
        /// The generic outcomes, 0 and 1 in eAckCode; the join and login codes after them keep
        /// eAckCode's order, 2 to 10.
        /// </summary>
        public const eAckCode ACK_FAILURE = eAckCode.ACK_FAILURE;
        public const eAckCode ACK_SUCCESS = eAckCode.ACK_SUCCESS;
        public const eAckCode ACK_PLAYER_JOIN_ID_OVERLAP = eAckCode.ACK_PLAYER_JOIN_ID_OVERLAP;
        public const eAckCode ACK_PLAYER_JOIN_NICKNAME_OVERLAP = eAckCode.ACK_PLAYER_JOIN_NICKNAME_OVERLAP;
        public const eAckCode ACK_PLAYER_JOIN_EMAIL_OVERLAP = eAckCode.ACK_PLAYER_JOIN_EMAIL_OVERLAP;
        public const eAckCode ACK_PLAYER_LOGIN_SUCCESS = eAckCode.ACK_PLAYER_LOGIN_SUCCESS;
        public const eAckCode ACK_PLAYER_LOGIN_FAILURE = eAckCode.ACK_PLAYER_LOGIN_FAILURE;
        public const eAckCode ACK_PLAYER_LOGIN_INVALID_ID = eAckCode.ACK_PLAYER_LOGIN_INVALID_ID;
        public const eAckCode ACK_PLAYER_LOGIN_INVALID_PASS = eAckCode.ACK_PLAYER_LOGIN_INVALID_PASS;
        public const eAckCode ACK_PLAYER_LOGIN_ALREADY = eAckCode.ACK_PLAYER_LOGIN_ALREADY;
        public const eAckCode ACK_PLAYER_LOGIN_EMAIL_CONFIRM_FAILURE = eAckCode.ACK_PLAYER_LOGIN_EMAIL_CONFIRM_FAILURE;
        /// <summary>
        /// Codes 11 to 13 in eAckCode.
        /// </summary>
        public const eAckCode ACK_CLIENT_UNIQUE_IDENTIFIER_SUCCESS = eAckCode.ACK_CLIENT_UNIQUE_IDENTIFIER_SUCCESS;
        public const eAckCode ACK_CLIENT_UNIQUE_IDENTIFIER_FAILURE = eAckCode.ACK_CLIENT_UNIQUE_IDENTIFIER_FAILURE;
        public const eAckCode ACK_CLIENT_UNIQUE_IDENTIFIER_ALREADY = eAckCode.ACK_CLIENT_UNIQUE_IDENTIFIER_ALREADY;
        /// <summary>
        /// The receipt-check outcomes, 14 to 20 in eAckCode.
        /// </summary>
        public const eAckCode ACK_ANDROID_RECEIPT_FAILURE = eAckCode.ACK_ANDROID_RECEIPT_FAILURE;
        public const eAckCode ACK_ANDROID_RECEIPT_PAYLOAD_FAILURE = eAckCode.ACK_ANDROID_RECEIPT_PAYLOAD_FAILURE;
        public const eAckCode ACK_ANDROID_RECEIPT_REFUND = eAckCode.ACK_ANDROID_RECEIPT_REFUND;
        public const eAckCode ACK_ANDROID_RECEIPT_CANCEL = eAckCode.ACK_ANDROID_RECEIPT_CANCEL;
        public const eAckCode ACK_ANDROID_RECEIPT_ALREADY = eAckCode.ACK_ANDROID_RECEIPT_ALREADY;
        public const eAckCode ACK_ANDROID_RECEIPT_FAILURE_USER = eAckCode.ACK_ANDROID_RECEIPT_FAILURE_USER;
        public const eAckCode ACK_ANDROID_RECEIPT_FAILURE_INAPP_ID = eAckCode.ACK_ANDROID_RECEIPT_FAILURE_INAPP_ID;
        /// <summary>
        /// This is 34 in eAckCode. The password-change and China codes of eAckCode have no name
        /// here, so a handler that needs one must add a line here or use eAckCode directly.
        /// </summary>
        public const eAckCode ACK_PLAYER_LOGIN_BLOCK_USER = eAckCode.ACK_PLAYER_LOGIN_BLOCK_USER;
    }
}
