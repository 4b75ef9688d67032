using System;
using System.Web.UI.HtmlControls;

// The members of HelpdeskEmailActions.aspx's code-behind that its precompiled class (ASP.configuration_helpdeskemail_
// helpdeskemailactions_aspx) names and no file holds: its forms, the Graph tooltip of the account forms, and the Page_Load that
// hands the posts to LS.CF.HelpdeskEmailActions.
public partial class configuration_HelpdeskEmail_HelpdeskEmailActions : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm addemailaccountfrm, Form2, addtemplatefrm, frmchangetemplatetext, frmchangetemptt, frmAddRule, editrulefrm, autoclosefrm, autoclosetypesfrm;

    protected const string GraphTooltipContent = "Microsoft Graph reads and sends the account's mail through an app registration in Microsoft Entra ID: fill in its tenant ID, client ID and client secret.";

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Configure);
        LS.CF.HelpdeskEmailActions.Load(sender, e);
    }
}
