/*
 * Fills a public view model on each page load from LdapConfigurations.Load, exposing it as a
 * field.
 */
using LS;
using LS.CF.Ldap;
using LS.Models.ViewModels;
using System;

public partial class Scanning_ScanningMethods_LdapConfigurations : LS.NoViewStatePage
{
    public LdapConfigurationsViewModel ViewModel;

    protected void Page_Load(object sender, EventArgs e)
    {
        ViewModel = LdapConfigurations.Load();
    }
}
