using System.Web;

namespace LS
{
    public partial class User
    {
        /// <summary>Sends a user who is no helpdesk agent to the no-access page.</summary>
        public void CheckAgentRedirect()
        {
            if (!IsAgent())
                HttpContext.Current.Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permissions=Agent%20Permissions");
        }
    }
}
