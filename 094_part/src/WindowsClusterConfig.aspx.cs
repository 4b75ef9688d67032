/*
 * Prepares a Windows cluster configuration page: it requires the ViewAssets permission, reads the
 * cached licence, and builds URLs for the last-scan row helper and a summary section from the
 * query string. The "subdet" value picks the section page and its icon, then becomes a display
 * title.
 */
using LS;
using LS.Enums;
using LS.IDAL.Windows;

public partial class Asset_WindowsCluster_WindowsClusterConfig : LS.NoViewStatePage
{
    private LS.Controllers.WindowsCluster.WindowsClusterNodeController _windowsClusterNodeController = new LS.Controllers.WindowsCluster.WindowsClusterNodeController(new LS.DAL.Windows.WindowsClusterNodeRepository());

    public License Licence;
    public string lastScanRowPath;
    public string sectionPath;
    public string sectionName;
    public string imagePath;
    public bool showAll;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.ViewAssets);
        Licence = (LS.License)(LS.Controllers.CacheController.GetFromCache(CacheItem.LicenseData));
        lastScanRowPath = General.PathPrefix() + "Asset/Helpers/LastScanRow.aspx?assetid=" + Request["assetid"] + "&cfgname=" + Request["cfgname"];
        sectionName = Request["subdet"];
        // The guest log section uses a shared table view that takes subdet as a parameter, not a
        // page named after the section.
        if (sectionName.Equals("WindowsClusterLogForGuest"))
        {
            sectionPath = General.PathPrefix() + "Asset/WindowsCluster/SummarySections/ConfigDataTableView.aspx?assetid=" + Request["assetid"] + "&subdet=" + Request["subdet"];
        }
        else
        {
            // Rejecting slashes keeps the name a single page under SummarySections; anything else
            // gives a 404.
            if (sectionName.IndexOfAny(new char[] { '/', '\\' }) >= 0)
            {
                throw new System.Web.HttpException(404, "Section not found.");
            }
            sectionPath = General.PathPrefix() + "Asset/WindowsCluster/SummarySections/" + sectionName + ".aspx?assetid=" + Request["assetid"];
        }
        // Sections not listed leave imagePath unset.
        switch (Strings.LCase((object)(sectionName)))
        {
            case "windowscluster":
            case "windowsclusterinformation":
                imagePath = General.GetImagePath("clusters16.png");
                break;
            case "windowsclusterlog":
                imagePath = General.GetImagePath("event.png");
                break;
        }
        // The camel-case-split name is lowercased, then its first letter upper-cased, for display.
        sectionName = Strings.UCaseFirst((object)(Strings.LCase((object)(Strings.CamelCaseSplit((object)sectionName)))));
    }
}
