/*
 * Page whose load handler passes its event arguments and the public CredentialMappings field by
 * reference to CredentialsMappings.Load, which may assign it.
 */
using System;
using System.Collections.Generic;
using LS;
using LS.CF;
using LS.Models;

public class Scanning_Credentials_CredentialsMappings : NoViewStatePage
{
    public Tuple<int, Dictionary<string, CredentialMapping>> CredentialMappings;

    protected void Page_Load(object sender, EventArgs e)
    {
        CredentialsMappings.Load(sender, e, ref CredentialMappings);
    }
}
