using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>The main tabs of the user page (user.aspx): where a user's data comes from. The tabs' pages under
    /// User/Tabs/ name the same numbers as their parent (1 on-premises AD, 2 Azure AD, 3 Office 365, 4 Exchange).</summary>
    public enum UserDataType
    {
        [Description("Active Directory")] OnPremisesAd = 1,
        [Description("Azure AD")] AzureAd = 2,
        [Description("Office 365")] Office365 = 3,
        [Description("Exchange")] Exchange = 4,
        [Description("Helpdesk")] Helpdesk = 5,
        [Description("Local user")] Local = 6
    }

    /// <summary>The sub-tabs of a user's Azure AD data.</summary>
    public enum AzureAdUserDataType
    {
        [Description("General")] General = 1,
        [Description("Address")] Address = 2,
        [Description("Phones")] Phones = 3,
        [Description("Organization")] Organization = 4,
        [Description("Audit")] Audit = 5
    }

    public static class UserDataTypeMethods
    {
        /// <summary>The main tab's icon, under images/.</summary>
        public static string GetIcon(this UserDataType type)
        {
            switch (type)
            {
                case UserDataType.OnPremisesAd: return "activedirectory.png";
                case UserDataType.AzureAd: return "azure.png";
                case UserDataType.Office365: return "office365.png";
                case UserDataType.Exchange: return "exchange.png";
                case UserDataType.Helpdesk: return "user.png";
                default: return "domain.gif";
            }
        }

        /// <summary>The sub-tab's icon, under images/.</summary>
        public static string GetIcon(this AzureAdUserDataType type)
        {
            return type == AzureAdUserDataType.General ? "user.png" : "evinformation.png";
        }
    }
}
