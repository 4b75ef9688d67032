/*
 * Prepares a single Chrome OS record for a row-style display. Page_Load checks permission and
 * reads the asset id. Only for the "chromeosentity" section does it fetch the record by asset id
 * and collect that record's public properties sorted by name. Any other section leaves Data null
 * and the three lists empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LS;
using LS.Controllers.ChromeOs;
using LS.Models.ChromeOs;

public partial class Asset_ChromeOs_ConfigDataTableRowView : NoViewStatePage
{

    public object Data;
    public List<string> ExcludedColumns = new List<string>();
    public List<PropertyInfo> Properties = new List<PropertyInfo>();
    public List<string> MemoryColumns = new List<string>();
    public int AssetId;
    public License Licence;

    private readonly ChromeOsController _chromeOsController =
        new ChromeOsController(new LS.DAL.ChromeOsRepository());

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewReports);
        Licence = (License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
        AssetId = int.Parse(Request["AssetId"] ?? "0");

        string title = Request["subdet"];
        switch (LS.Strings.LCase(title))
        {
            case "chromeosentity":
                FillObjectWithChromeOs();
                break;
        }
    }

    private void FillObjectWithChromeOs()
    {
        Data = _chromeOsController.GetChromeOsByAssetId(AssetId);
        // When no record exists for the asset, Properties stays empty, while the exclusion and
        // memory lists are still filled.
        if (Data != null)
        {
            Properties = Data.GetType().GetProperties().OrderBy(
                x => x.Name).ToList();
        }

        ExcludedColumns = new List<string>()
        {
            "assetid", "chromeosid", "username", "userdomain", "displayname"
        };

        MemoryColumns = new List<string>(){"systemramtotal" };
    }
}
