namespace LS.Enums
{
    /// <summary>What an event reminder of the calendar tells: the event is due, or another user changed or deleted it.</summary>
    public enum EventInfoType
    {
        Reminder = 1,
        Updated = 2,
        Deleted = 3
    }
}
