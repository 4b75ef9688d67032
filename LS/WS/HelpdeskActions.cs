using System.Web;

namespace LS.WS
{
    /// <summary>Actions of the helpdesk pages.</summary>
    public static partial class HelpdeskActions
    {
        /// <summary>Remembers the page to return to after logging in.</summary>
        public static void SetLoginReturn(string url)
        {
            HttpContext.Current.Session["loginreturn"] = url;
        }
    }
}
