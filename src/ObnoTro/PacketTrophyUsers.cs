namespace ObnoTro
{
    /// <summary>
    /// How many times the member has won one trophy.
    /// </summary>
    public class PacketTrophyUsers
    {
        public short nTrophyIdx;
        public short nTrophyTotalCount;
    }
}
