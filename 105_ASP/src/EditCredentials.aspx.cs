/*
 * Code-behind for a credential editing form: Page_Load checks the current user against
 * Permission.CONFIGURATION_VIEW, then passes the seven input, label, hidden and image controls by
 * ref to LS.CF.EditCredentials.Load, which can read or reassign each.
 */
using LS;
using LS.Enums;
using System;
using System.Web.UI.HtmlControls;

public partial class Configuration_EditCredentials : NoViewStatePage
{
    protected HtmlImage CredImage;
    protected HtmlInputHidden txtCredID;
    protected HtmlGenericControl lblType;
    protected HtmlInputText name;
    protected HtmlInputText login;
    protected HtmlInputText password2;
    protected HtmlInputText password1;
    protected HtmlForm frmEditCredentials;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.CONFIGURATION_VIEW);
        // The permission call comes first, so Load runs only once it has returned.
        LS.CF.EditCredentials.Load(ref name, ref login, ref lblType, ref txtCredID, ref password1, ref password2, ref CredImage);
    }
}
