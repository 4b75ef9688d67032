namespace LS.Enums
{
    /// <summary>The days of a schedule (WeekDay), Sunday first as in .NET's DayOfWeek.</summary>
    public enum DaysOfWeek
    {
        Sunday = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6
    }
}
