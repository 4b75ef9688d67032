/*
 * Page code-behind that checks the current user's website access, then passes its sender, event
 * arguments and public fields by ref to LS.CF.PrivacyOptions.Load to be filled.
 */
using LS;
using LS.Enums;
using System;
using System.Collections.Generic;

public partial class configuration_PrivacyOptions_Default : LS.NoViewStatePage
{
    public List<LS.Models.ScanServer> ScanServers;
    public string ActiveScanServer;
    public bool AllowsAdvancedMetrics;
    public int AdvancedMetricsCount;
    public DateTime? LastSentDate;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        // The access check above runs first, and only then are these five fields filled.
        LS.CF.PrivacyOptions.Load(sender,e, ref ScanServers, ref ActiveScanServer, ref AllowsAdvancedMetrics, ref AdvancedMetricsCount, ref LastSentDate);
    }
}
