namespace LS.Enums
{
    /// <summary>What a history row of an asset's scanned item records (the Action of the tbl...Hist tables).</summary>
    public enum HistoryAction
    {
        Added = 1,
        Removed = 2
    }
}
