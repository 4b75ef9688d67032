namespace LS.Enums
{
    /// <summary>How a scan item is scanned (tsysWaitTime.Mode): not at all, or every WaitDays days.</summary>
    public enum ScanItemMode
    {
        Disabled = 0,
        Normal = 1,
        NormalAndADImport = 3
    }
}
