/*
 * Loads a list of Chrome OS child records for a table view. Page_Load checks permission and
 * resolves the Chrome OS id, falling back to a lookup by asset id, then dispatches on the subdet
 * value to one fill method. Each fill method sets DataList, the icon and ShownColumns, which maps
 * lowercase property names to column headers. The volume method also marks which columns hold
 * memory sizes. An unmatched subdet leaves DataList and ShownColumns empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LS;
using LS.Controllers.ChromeOs;

public partial class Asset_ChromeOs_ConfigDataTableView : NoViewStatePage
{
    public List<object> DataList;
    public Dictionary<string, string> ShownColumns = new Dictionary<string, string>();
    public List<string> MemoryColumns = new List<string>();
    public string ImagePath;
    public int AssetId;
    public int ChromeOsId;

    public string Title;

    public License Licence;

    private readonly ChromeOsController _chromeOsController =
        new ChromeOsController(new LS.DAL.ChromeOsRepository());
    
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewReports);
        Licence = (License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
              Title = Request["subdet"];
        // DataList starts as an empty list, so the markup has something to iterate when no section
        // matches.
        DataList = new List<object>();
        AssetId = int.Parse(Request["AssetId"] ?? "0");
        ChromeOsId = int.Parse(Request["ChromeOsId"] ?? "0");

        

        // If no record is found for the asset, the id stays 0 and the queries below run with 0.
        if (ChromeOsId == 0 && AssetId != 0)
        {
            LS.Models.ChromeOs.ChromeOsEntity chromeOsEntity = 
                _chromeOsController.GetChromeOsByAssetId(AssetId);
            if (chromeOsEntity != null)
            {
                ChromeOsId = chromeOsEntity.ChromeOsId;
            }
        }
        
        switch (Strings.LCase(Title)) {
          case "volumes":
            FillObjectWithVolumes();
            break;
          case "tpm":
            FillObjectWithTpms();
            break;
          case "recentusers":
            FillObjectWithRecentUsers();
            break;
          case "uptime":
            FillObjectWithActiveTimeRanges();
            break;
        }
    }

    private void FillObjectWithVolumes()
    {
        // Cast<object> turns the typed result into the untyped list that the markup reads.
        DataList = _chromeOsController.GetChromeOsVolumes(ChromeOsId).Cast<object>().ToList();

        ImagePath = LS.General.GetImagePath("volume.png");
        ShownColumns = new Dictionary<string,string>()
        {
            {"volumeid", "Volume ID"},
            {"storagefree", "Storage free"},
            {"storagetotal", "Storage total"}
        };
        // Only these two columns are listed as memory values; the other fill methods leave
        // MemoryColumns empty.
        MemoryColumns = new List<string>()
        {
          "storagefree", "storagetotal"  
        };
    }

    private void FillObjectWithTpms()
    {
        DataList = _chromeOsController.GetChromeOsTpms(ChromeOsId).Cast<object>().ToList();

        ImagePath = LS.General.GetImagePath("tpm.png");
        ShownColumns = new Dictionary<string,string>()
        {
            {"family", "Family"},
            {"firmwareversion", "Firmware version"},
            {"manufacturercode", "Manufacturer code"},
            {"speclevel", "Spec level"},
            {"modelnumber", "Model number"},
            {"vendorspecific", "Vendor specific"}
        };

        // Title is replaced after the switch has already used it for dispatch, so the page shows
        // this name instead of "tpm".
        Title = "TrustedPlatformModules";
    }

    private void FillObjectWithRecentUsers()
    {
        DataList = _chromeOsController.GetChromeOsRecentUsers(ChromeOsId).Cast<object>().ToList();

        ImagePath = LS.General.GetImagePath("user.png");
        ShownColumns = new Dictionary<string,string>()
        {
            {"user", "User"}
        };
    }

    private void FillObjectWithActiveTimeRanges()
    {
        // The uptime section needs an extra permission on top of ViewReports, checked before any
        // data is fetched.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ChromeOsUptime);
        DataList = _chromeOsController.GetChromeOsActiveTimeRanges(ChromeOsId).Cast<object>().ToList();

        ImagePath = LS.General.GetImagePath("book_open.png");
        ShownColumns = new Dictionary<string, string>()
        {
            {"date", "Date"},
            {"activetime", "Active Time"}
        };
    }
}
