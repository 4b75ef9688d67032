/*
 * On page load, checks the current user's role for the EditConfig permission, then passes the
 * page's sender and event arguments to CF.RelationalMappingActions.Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using CF = LS.CF;
using Enums = LS.Enums;

public partial class configuration_RelationalMapping_RelationalMappingActions : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Enums.Permission.EditConfig);
        // Runs after the role check, with the page's own arguments unchanged.
        CF.RelationalMappingActions.Load(sender, e);
    }
}
