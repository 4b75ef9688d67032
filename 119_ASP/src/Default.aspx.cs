/*
 * Holds the cloud configuration, scan servers and license that CloudOptions.LoadMainPage fills on
 * each load, for the main cloud link page to read.
 */
using System.Collections.Generic;
using System;
using LS;
using LS.DAL;
using LS.Models;
using LS.Models.Cloud;
using LS.Controllers;
using LS.Utility;
using LS.CF;

public partial class configuration_LinkWithCloudSite_Default : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public CloudConfiguration CloudConfig;
    public List<ScanServer> ScanServers = new List<ScanServer>();
    public LS.License License;

    public bool HasNoConfigOrHasSingleScanServer
    {
        get
        {
            // True with no configuration or with zero or one scan server, since any count under
            // two qualifies.
            return CloudConfig == null || ScanServers.Count < 2;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        CloudOptions.LoadMainPage(out CloudConfig, out ScanServers, out License);
    }
}
