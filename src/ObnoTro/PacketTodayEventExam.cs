namespace ObnoTro
{
    /// <summary>
    /// One of today's practice exams: completed or not, how many tries, and its reward item.
    /// </summary>
    public class PacketTodayEventExam
    {
        public int eventType;
        public bool todayCompleted;
        public int examCount;
        public int itemType;
        public int itemCount;

        public PacketTodayEventExam(int eventType, bool result, int examCount)
        {
            this.eventType = eventType;
            this.todayCompleted = result;
            this.examCount = examCount;
        }
    }
}
