using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>The sub-tabs of a user's helpdesk data on the user page (User/Tabs/Helpdesk/). The tab names
    /// Identification as its parent: the user page's Helpdesk main tab (UserDataType.Helpdesk).</summary>
    public enum HelpdeskUserDataType
    {
        Identification = (int)UserDataType.Helpdesk,
        [Description("Helpdesk information")] HelpdeskInformation = 2,
        /// <summary>The user page's one helpdesk sub-tab (user.aspx), whose content is the tab's HelpdeskInformation.</summary>
        UserData = HelpdeskInformation
    }

    public static class HelpdeskUserDataTypeMethods
    {
        /// <summary>The sub-tab's icon, under images/.</summary>
        public static string GetIcon(this HelpdeskUserDataType type)
        {
            return type == HelpdeskUserDataType.Identification ? "user.png" : "evinformation.png";
        }
    }
}
