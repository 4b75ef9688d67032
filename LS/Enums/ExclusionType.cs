namespace LS.Enums
{
    /// <summary>The kinds of scanning exclusion of the exclusion form's list (#ExclusionType: 1 Windows computer, ... 4 IP address or range, 5 Windows event).</summary>
    public enum ExclusionType
    {
        Asset = 1,
        Domain = 2,
        Assettype = 3,
        IP = 4,
        WindowsEvent = 5
    }
}
