using System.Collections.Generic;

namespace LS.Models.ViewModels
{
    /// <summary>The user page (user.aspx): who the user is and which sources (tabs) hold data of him.</summary>
    public class UserViewModel
    {
        public string Username = "";
        public string Userdomain = "";
        public string Email = "";
        public string Upn = "";
        public string Ou = "";
        public string DisplayName = "";
        public bool Editing;
        public bool HasOnPremisesAdData;
        public bool IsEnabled = true;
        public bool IsLocalUser;
        public bool HasAzureAdData;
        public bool HasOffice365Data;
        public int HdUserId;
        /// <summary>The user's Exchange users by id, with their server's name (no table of this build holds them).</summary>
        public Dictionary<int, string> ExchangeUserIdsAndServernames = new Dictionary<int, string>();

        public int NumberOfSourcesWithData
        {
            get
            {
                return (HasOnPremisesAdData || IsLocalUser ? 1 : 0) + (HasAzureAdData ? 1 : 0) + (HasOffice365Data ? 1 : 0)
                    + (HdUserId > 0 ? 1 : 0) + ExchangeUserIdsAndServernames.Count;
            }
        }

        /// <summary>The query string that the user's tabs (User/Tabs/) and navigation are opened with.</summary>
        public string TabUrlParameters
        {
            get
            {
                return "?username=" + System.Web.HttpUtility.UrlEncode(Username) + "&userdomain=" + System.Web.HttpUtility.UrlEncode(Userdomain)
                    + "&email=" + System.Web.HttpUtility.UrlEncode(Email) + "&upn=" + System.Web.HttpUtility.UrlEncode(Upn) + (Editing ? "&edit=1" : "");
            }
        }

        public string GetUserDisplayName()
        {
            if (!string.IsNullOrEmpty(DisplayName)) return DisplayName;
            if (!string.IsNullOrEmpty(Username)) return string.IsNullOrEmpty(Userdomain) ? Username : Userdomain + "\\" + Username;
            return string.IsNullOrEmpty(Upn) ? Email : Upn;
        }
    }
}
