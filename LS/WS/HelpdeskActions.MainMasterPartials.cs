namespace LS.WS
{
    public static partial class HelpdeskActions
    {
        /// <summary>The query part that versions a user's picture link (Thumbnail.aspx), so that browsers load it anew
        /// after an upgrade.</summary>
        public static string GetUserImageVersion(string userId, string userDomain, string userName)
        {
            return "&v=" + General.GetWebversion(false) + "." + userId;
        }
    }
}
