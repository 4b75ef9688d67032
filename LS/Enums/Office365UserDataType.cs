namespace LS.Enums
{
    /// <summary>The sub-tabs of a user's Microsoft 365 data on the user page (User/Tabs/Office365/).</summary>
    public enum Office365UserDataType
    {
        General = 1
    }

    public static class Office365UserDataTypeMethods
    {
        /// <summary>The sub-tab's icon, under images/.</summary>
        public static string GetIcon(this Office365UserDataType type)
        {
            return "office365.png";
        }
    }
}
