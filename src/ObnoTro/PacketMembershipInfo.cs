namespace ObnoTro
{
    /// <summary>
    /// One course membership of a membership list.
    /// </summary>
    public class PacketMembershipInfo
    {
        public int nMembershipIndex;
    }
}
