/*
 * Page_Load checks Permission.CONFIGURATION_CHANGE, then LS.CF.UpdateConfig.Load receives the scan
 * server table and both flags by ref.
 */
using LS;
using LS.Enums;
using System;
using System.Data;

public partial class Configuration_updateConfig : NoViewStatePage
{
    /// <summary>
    /// Begins as an empty table, so it is never null if Load leaves it unchanged.
    /// </summary>
    public DataTable scanservers = new DataTable();
    public Boolean multipleServers;
    public Boolean customReports;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.CONFIGURATION_CHANGE);
        LS.CF.UpdateConfig.Load(ref scanservers, ref multipleServers, ref customReports);
    }
}
