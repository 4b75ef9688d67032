/*
 * Page code-behind that passes its load to CredentialsMappings.Load, which assigns the public
 * CredentialMappings tuple through a ref parameter.
 */
using LS.CF;
using LS.Models;
using System;
using System.Collections.Generic;

public partial class Scanning_Credentials_CredentialsMappings : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public Tuple<int, Dictionary<string, CredentialMapping>> CredentialMappings;

    protected void Page_Load(object sender, EventArgs e)
    {
        CredentialsMappings.Load(sender, e, ref CredentialMappings);
    }
}
