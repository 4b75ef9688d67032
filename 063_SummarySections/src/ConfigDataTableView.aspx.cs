/*
 * Finds the Hyper-V guests of the asset in the query string and, for the windowsclusterlogforguest
 * subdetail, builds the ReportInsert.aspx address of that guest's Windows cluster log. The guest
 * lookup runs before subdet is checked, so it happens on every request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using LS;
using LS.Models.WindowsCluster;
using LS.Models.HyperV;
using LS.DAL.Windows;
using LS.Controllers.WindowsCluster;
using LS.Controllers.HyperV;
using LS.DAL.HyperV;

public partial class Asset_WindowsCluster_ConfigDataTableView : NoViewStatePage
{
    /// <summary>
    /// Stays null unless subdet matches the one handled case.
    /// </summary>
    public string reportUrl;
    /// <summary>
    /// License
    /// </summary>
    public License Licence;

    /// <summary>
    /// Page load
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.View);
        Licence = (License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);

        int assetId = int.Parse(Request["assetId"]);

        HyperVGuestController hyperVGuestController =  new HyperVGuestController(new HyperVGuestRepository(), new WindowsClusterLogRepository(), new HyperVLogRepository());
        System.Collections.Generic.List<HyperVGuest> hyperVGuests = hyperVGuestController.GetHyperVGuestsByGuestAssetId(assetId);
        switch (Strings.LCase(Request["subdet"]))
        {
            case "windowsclusterlogforguest":
                if (hyperVGuests == null || hyperVGuests.Count == 0)
                {
                    // Without a guest there is no id for the report address, so the user is sent
                    // back to the asset page.
                    Response.Redirect(LS.General.PathPrefix() + "asset.aspx?AssetID=" + assetId);
                    return;
                }
                // Only the first guest is used; a guest id of 7 gives
                // "...&@HyperVGuestId=7&title=Windows%20cluster%20log".
                reportUrl = "ReportInsert.aspx?det=web50HyperVGetWindowsClusterLogByHyperVGuestId&@HyperVGuestId=" + hyperVGuests[0].HyperVGuestId + "&title=Windows%20cluster%20log";
                break;
        }
    }
}
