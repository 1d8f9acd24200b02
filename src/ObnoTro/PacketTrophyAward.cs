namespace ObnoTro
{
    /// <summary>
    /// A trophy's reward, and the extra reward after a number of awards.
    /// </summary>
    public class PacketTrophyAward
    {
        public short nTrophyIdx;
        public short nItemType;
        public short nItemCount;
        public short nTrophyRewardAccumulateCount;
        public short nAccumulateItemType;
        public short nAccumulateItemCount;
    }
}
