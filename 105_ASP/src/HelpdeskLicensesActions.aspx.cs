/*
 * Page_Load checks the current user against Permission.CONFIGURATION_CHANGE, then forwards its
 * sender and event args to HelpdeskLicensesActions.Load along with agentKey.
 */
using LS;
using LS.CF;
using LS.Enums;
using System;
using System.Web.UI.HtmlControls;

public partial class hdconfig_HelpdeskLicenses_HelpdeskLicensesActions : NoViewStatePage
{
    protected HtmlForm Form1;
    protected HtmlForm Form2;
    protected HtmlForm Form3;
    protected HtmlForm Form4;

    /// <summary>
    /// Starts empty; Load gets it by ref and may reassign it, and the public field stays readable
    /// from the page.
    /// </summary>
    public String agentKey = String.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.CONFIGURATION_CHANGE);
        HelpdeskLicensesActions.Load(sender, e, ref agentKey);
    }
}
