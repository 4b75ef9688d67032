using LS.Enums;

namespace LS
{
    public partial class User
    {
        public int AgentId;
        public Language Lang = Language.English;
        public string AssetState = "";
        public Models.LoginPopup LoginPopup;
        public bool Inactive;

        /// <summary>The user's dashboard page: its tabs are kept under his user id.</summary>
        public int PageId
        {
            get { return UserId; }
        }

        public System.Collections.Generic.Dictionary<string, object> SessionObjects = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>True where the user is a helpdesk agent.</summary>
        public bool IsAgent()
        {
            return AgentId > 0;
        }
    }
}
