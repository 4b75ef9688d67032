namespace LS.Enums
{
    /// <summary>The kinds of scheduled import that the schedule page (ShowSchedule.aspx) tells apart.</summary>
    public enum ScanningType
    {
        ldap = 1
    }
}
