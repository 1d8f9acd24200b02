namespace ObnoTro
{
    /// <summary>
    /// One item kind and how many the member has (or got) of it.
    /// </summary>
    public class PacketUserItem
    {
        public int itemType;
        public int itemCount;
    }
}
