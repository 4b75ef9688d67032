/*
 * Checks the SCANNING permission on load, then fills public fields with the requested server name
 * and the performance targets from the controller.
 */
using System;
using System.Web;
using LS.DAL;
using LS.Controllers;
using System.Collections.Generic;
using LS.Enums;
using LS.Models.Assets;
using LS.Models.PerformanceCounters;

public partial class Scanning_PerformanceScanning : LS.NoViewStatePage
{
    public List<PerformanceTarget> PerformanceTargets;
    public string ScanServer;
    public LS.License License = (LS.License)CacheController.GetFromCache(CacheItem.License);

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any data is read.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.SCANNING);
        var controller = new LS.Controllers.PerformanceTargetController(new LS.DAL.PerformanceTargetRepository());
        // Null if no Server value is sent; this indexer reads the query string, form, cookies or
        // server variables.
        ScanServer = Request["Server"];
        PerformanceTargets = controller.GetPerformanceTargets();
    }
}
