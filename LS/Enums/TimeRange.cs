namespace LS.Enums
{
    /// <summary>The time chart's preset ranges, numbered as its range list offers them; Default is a range of own dates.</summary>
    public enum TimeRange
    {
        Default = 0,
        Last24Hours = 1,
        Today = 2,
        Yesterday = 3,
        ThisWeek = 4,
        Last7Days = 5,
        ThisMonth = 6,
        Last30Days = 7,
        ThisYear = 8,
        Last12Months = 9,
        PreviousYear = 10,
        Last5Years = 11
    }
}
