/*
 * Page load lets Credentials.Load set the public ShowAddCredentialsBanner flag through a ref
 * argument.
 */
using System;
using LS;
using LS.CF;

public class scanning_Credentials_Default : NoViewStatePage
{
    public bool ShowAddCredentialsBanner;

    protected void Page_Load(object sender, EventArgs e)
    {
        Credentials.Load(ref ShowAddCredentialsBanner);
    }
}
