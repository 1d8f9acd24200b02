namespace ObnoTro
{
    /// <summary>
    /// The answer to a trophy award: the member's new total and the rewards given.
    /// </summary>
    public class PacketTrophyAwardResult
    {
        public short nTrophyIdx;
        public short nTrophyTotalCount;
        public short nItemType;
        public short nItemCount;
        public short nTrophyRewardAccumulateCount;
        public short nAccumulateItemType;
        public short nAccumulateItemCount;
        public bool bAccumulateCheck;
    }
}
