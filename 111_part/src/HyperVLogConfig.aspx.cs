/*
 * Fills the page's public fields for one request from its query string. It loads the cached
 * licence and builds two relative URLs from the assetid, cfgname and subdet values. It picks the
 * event icon for the two log section names and reformats subdet into the section name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using LS.Controllers;
using LS.Controllers.WindowsCluster;
using LS.DAL.Windows;
using LS.Enums;
using LS.IDAL.Windows;

public partial class Asset_HyperVLog_HyperVLogConfig : NoViewStatePage
{
    public License Licence;
    public string lastScanRowPath;
    public string sectionPath;
    public string sectionName;
    public string imagePath;
    public bool showAll;

    private readonly WindowsClusterNodeController _windowsClusterNodeController = new WindowsClusterNodeController(new WindowsClusterNodeRepository());

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.AssetsReadonly);

        Licence = (License)CacheController.GetFromCache(CacheItem.License);
        sectionName = Request["subdet"];

        // Each query value is URL-encoded, so an ampersand or equals sign inside it cannot add or
        // split parameters in the built link.
        lastScanRowPath = General.PathPrefix()
                      + "Asset/Helpers/LastScanRow.aspx?assetid="
                      + HttpUtility.UrlEncode(Request["assetid"])
                      + "&cfgname="
                      + HttpUtility.UrlEncode(Request["cfgname"]);

        sectionPath = General.PathPrefix()
                      + "Asset/HyperVLog/SummarySections/ConfigDataTableView.aspx?assetid="
                      + HttpUtility.UrlEncode(Request["assetid"])
                      + "&subdet="
                      + HttpUtility.UrlEncode(Request["subdet"]);

        // The value is lowercased before matching, so any capitalisation of subdet selects the
        // icon. Any other name leaves imagePath null.
        switch (Strings.LCase(sectionName))
        {
            case "hypervlogforguest":
            case "hypervlog":
                imagePath = General.GetImagePath("event.png"); // Image for logs
                break;
        }

        // This runs after the switch, which needs the raw subdet value to match.
        sectionName = Strings.CamelCaseSplit(Strings.CamelCase(sectionName));
    }
}
