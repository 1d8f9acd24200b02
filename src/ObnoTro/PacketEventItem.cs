namespace ObnoTro
{
    /// <summary>
    /// An event reward: the event type (PublicClass.eItemEventType values) and the item given.
    /// </summary>
    public class PacketEventItem
    {
        public int eventType;
        public bool isItem;
        public int itemType;
        public int itemCount;

        public PacketEventItem(int eventType, bool isItem, int itemType, int itemCount)
        {
            this.eventType = eventType;
            this.isItem = isItem;
            this.itemType = itemType;
            this.itemCount = itemCount;
        }
    }
}
