/*
 * Builds the header data for a Chrome OS configuration section page, all inside Page_Load and
 * exposed through public fields that the markup reads. After a ViewReports permission check it
 * resolves the Chrome OS id, taking it from the query string or looking it up by asset id. It then
 * builds the URL of the inner section view and picks an icon and a display title for the requested
 * section. Finally it prepares an id parameter string for links.
 */
using System;
using LS;
using LS.Controllers.ChromeOs;
using LS.DAL;
using LS.Models.ChromeOs;

public partial class Asset_ChromeOs_ChromeOsConfig : NoViewStatePage
{
    // Assets
    public License Licence;

    // Parameters
    public int AssetId;
    public int ChromeOsId;

    // Shown content
    public string SectionPath;
    public string SectionName;
    public string ImagePath;
    public string Parameters;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewReports);
        Licence = (License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
        AssetId = int.Parse(Request["AssetId"] ?? "0");
        ChromeOsId = int.Parse(Request["ChromeOsId"] ?? "0");

        // When only the asset id is given, the Chrome OS id is looked up from the asset; if no
        // record exists it stays 0, and that 0 is carried into the URLs below.
        if (ChromeOsId == 0 && AssetId != 0)
        {
            ChromeOsEntity chromeOsEntity = 
                new ChromeOsController(new ChromeOsRepository()).GetChromeOsByAssetId(AssetId);
            if (chromeOsEntity != null)
            {
                ChromeOsId = chromeOsEntity.ChromeOsId;
            }
        }

        SectionName = Request["subdet"];

        // The single-entity section goes to an object view; every other subdet value, including a
        // missing one, goes to a list view.
        if (Strings.LCase(SectionName) == "chromeosentity")
        {
            // The raw request value of subdet goes into the URL, because the renaming in the
            // switch below happens only after both paths are built.
            SectionPath = General.PathPrefix() + "Asset/ChromeOs/ConfigObjectView.aspx?subdet=" + SectionName + "&AssetID=" + AssetId + "&ChromeOsId=" + ChromeOsId;
        }
        else
        {
            SectionPath = General.PathPrefix() + "Asset/ChromeOs/ConfigListView.aspx?subdet=" + SectionName + "&AssetID=" + AssetId + "&ChromeOsId=" + ChromeOsId;
        }


        // Sections not listed here leave ImagePath null; "tpm" and "chromeosentity" also replace
        // the display name before it is reformatted on the next line.
        switch (Strings.LCase(SectionName))
        {
            case "volumes":
                ImagePath = General.GetImagePath("diskpartition.png");
                break;
            case "tpm":
                ImagePath = General.GetImagePath("tpm.png");
                SectionName = "TrustedPlatformModules";
                break;
            case "recentusers":
                ImagePath = General.GetImagePath("users.png");
                break;
            case "chromeosentity":
                ImagePath = General.GetImagePath("ChromeOs16.png");
                SectionName = "ChromeOS";
                break;
            case "uptime":
                ImagePath = General.GetImagePath("book.png");
                break;
        }
        SectionName = Strings.CamelCaseSplit(Strings.CamelCase(SectionName));
        
        // The separators are written as &amp; because this string is emitted straight into href
        // attributes in the markup.
        Parameters = "ChromeOsId=" + ChromeOsId + "&amp;AssetID=" + AssetId + "&amp;maindet=chromeos&amp;cfgname=chromeos";
    }
}
