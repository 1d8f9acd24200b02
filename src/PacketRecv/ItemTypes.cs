namespace DBPacket
{
    using PublicClass;

    /// <summary>
    /// Only AnswerPlayerLogin uses it, as the event type of the join gift that rides on the login
    /// answer, so _MONEY is the new-member free item event.
    /// </summary>
    internal static class ItemTypes
    {
        public const eItemEventType _MONEY = eItemEventType.ITEM_EVENT_TYPE_USER_JOIN_FREE_ITEM;
    }
}
