/*
 * Page_Load calls CheckUserWebsiteAccess on the current user, then the parameterless
 * LS.CF.GetIcons.Load.
 */
using LS;
using System;

public partial class Configuration_GetIcons : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        LS.CF.GetIcons.Load();
    }
}
