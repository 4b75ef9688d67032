namespace LS.Enums
{
    /// <summary>How the number widget sums up a column.</summary>
    public enum ColumnAggregationType
    {
        SUM = 1,
        MIN = 2,
        MAX = 3
    }
}
