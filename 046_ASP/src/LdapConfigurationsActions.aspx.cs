/*
 * Each page load passes both public fields by reference to LdapConfigurationsActions.Load, which
 * can fill or replace them.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LS.Models;
using LS.CF.Ldap;

public partial class Scanning_ScanningMethods_LdapConfigurationsActions : LS.NoViewStatePage
{
    /// <summary>
    /// Initialized so both fields have a value before Load runs.
    /// </summary>
    public LdapConfiguration Configuration = new LdapConfiguration();
    public IEnumerable<string> AsServerNames = new List<string>();

    protected void Page_Load(object sender, EventArgs e)
    {
        LdapConfigurationsActions.Load(ref Configuration, ref AsServerNames);
    }
}
