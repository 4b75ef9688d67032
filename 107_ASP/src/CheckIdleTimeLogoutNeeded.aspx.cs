/*
 * Answers a poll with a JSON true or false saying whether the session should be logged out for
 * idleness. Only sessions signed in through the custom login and not by IIS qualify, and only when
 * their stored last page load is over logoutAfterMinutes old.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS;

public partial class CheckIdleTimeLogoutNeeded : NoViewStatePage, IReadOnlySessionState, IRequiresSessionState
{
    //72 hr == 3 days
    private const int logoutAfterMinutes = 4320;
    protected void Page_Load(object sender, EventArgs e)
    {
        bool DoLogout = false;
        // A session with no stored LastPageLoad always gets false.
        object lastpageload = Session["LastPageLoad"];
        if (lastpageload != null)
        {
            string m_lastpageload = lastpageload.ToString();

            bool UsingCustomAuth = (Session["Webuser"] != null && LS.User.Current().CustomAuth);
            bool AuthenticatedByIIS = HttpContext.Current.User.Identity.IsAuthenticated;

            // The stored time is parsed and compared with UtcNow, so it must be saved as UTC.
            // Example: 4321 minutes idle gives true, while exactly 4320 gives false because the
            // test is strictly greater.
            DoLogout = UsingCustomAuth && !AuthenticatedByIIS &&
                !string.IsNullOrWhiteSpace(m_lastpageload) &&
                //Check against UTC to add the feature of being able to use this on multiple languages.
                DateTime.UtcNow.Subtract(DateTime.Parse(m_lastpageload)).TotalMinutes > logoutAfterMinutes;
        }
        Response.ContentType = "application/json";
        Response.Write(JSONHelper.ToJSON(DoLogout));
    }
}
