/*
 * Page code-behind whose load lets Credentials.Load set ShowAddCredentialsBanner by reference.
 */
using LS.CF;
using System;

public partial class scanning_Credentials_Default : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public bool ShowAddCredentialsBanner;

    protected void Page_Load(object sender, EventArgs e)
    {
        Credentials.Load(ref ShowAddCredentialsBanner);
    }
}
