namespace ObnoTro
{
    /// <summary>
    /// One of today's missions: whether the member joined it and whether it is completed.
    /// </summary>
    public class PacketTodayEvent
    {
        public int eventType;
        public bool todayJoin;
        public bool todayCompleted;

        public PacketTodayEvent(int eventType, bool join, bool result)
        {
            this.eventType = eventType;
            this.todayJoin = join;
            this.todayCompleted = result;
        }
    }
}
