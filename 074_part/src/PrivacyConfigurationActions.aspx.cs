/*
 * Page code-behind that calls CheckRoleRedirect with the Settings_PrivacyOptions permission, then
 * has LoadActions fill the scan server list through a ref argument.
 */
using LS;
using LS.Enums;
using System;
using System.Collections.Generic;

public partial class configuration_PrivacyOptions_PrivacyConfigurationActions : LS.NoViewStatePage
{
    public List<LS.Models.ScanServer> ScanServers;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Settings_PrivacyOptions);
        LS.CF.PrivacyOptions.LoadActions(ref ScanServers);
    }
}
