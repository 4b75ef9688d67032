namespace LS.Enums
{
    /// <summary>The sub-tabs of a user's helpdesk data on the user page (User/Tabs/Helpdesk/).</summary>
    public enum HelpdeskUserDataType
    {
        Identification = 1,
        HelpdeskInformation = 2
    }

    public static class HelpdeskUserDataTypeMethods
    {
        /// <summary>The sub-tab's icon, under images/.</summary>
        public static string GetIcon(HelpdeskUserDataType type)
        {
            return type == HelpdeskUserDataType.Identification ? "user.png" : "evinformation.png";
        }
    }
}
