namespace LS.Enums
{
    /// <summary>The sub-tabs of a user's Exchange data on the user page (User/Tabs/Exchange/); the Azure AD tab takes its icon.</summary>
    public enum ExchangeUserDataType
    {
        General = 1,
        UserInformation = General
    }

    public static class ExchangeUserDataTypeMethods
    {
        /// <summary>The sub-tab's icon, under images/.</summary>
        public static string GetIcon(this ExchangeUserDataType type)
        {
            return "user.png";
        }
    }
}
