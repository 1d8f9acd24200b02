namespace DBPacket
{
    using PublicClass;

    /// <summary>
    /// The two attendance event types, under the names AnswerTodayAttendanceToGUID uses. InitApp
    /// shows 0 as the daily attendance and 1 as the 7-day one.
    /// </summary>
    internal static class E_TODAY_ACTION
    {
        public const eItemEventType TODAY_ATTENDANCE = eItemEventType.ITEM_EVENT_TYPE_ATTENDANCE;
        public const eItemEventType TODAY_REGULARLY = eItemEventType.ITEM_EVENT_TYPE_ATTENDANCE_7;
    }
}
