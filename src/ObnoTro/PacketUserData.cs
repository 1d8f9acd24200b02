namespace ObnoTro
{
    /// <summary>
    /// The member in a login answer. On success the id, nick, login type, account code and web
    /// token are set; for a blocked member only the block fields are.
    /// </summary>
    public class PacketUserData
    {
        public ulong dwUID;
        public string szID;
        public string szNick;
        public int nLoginType;
        public string szAccountCode;
        public string szWebLoginToken;
        public bool isBlocked;
        public int nBlockType;
        public System.DateTime blockEndDateTime;
    }
}
