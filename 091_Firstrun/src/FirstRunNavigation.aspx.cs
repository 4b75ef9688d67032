/*
 * Builds the ordered list of first-run page numbers from request flags and publishes it as the
 * comma-separated Pages string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LS;
using LS.Models;

public partial class Firstrun_FirstRunNavigation : NoViewStatePage
{
    public string Pages = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        var newPages = new List<int>();
        if (Request["classic"] == "1" || Request["classicoption"] == "1")
        {
            // classic=1 starts at Welcome; classicoption=1 without classic starts at
            // ManagementType.
            newPages.Add(Request["classic"] == "1"? FirstRunPages.Welcome.ItemNumber : FirstRunPages.ManagementType.ItemNumber);
            if (Request["admincredentials"] != "1")
                newPages.Add(FirstRunPages.ConfigureLogin.ItemNumber);
            newPages.Add(FirstRunPages.ConfigureScanning.ItemNumber);
            newPages.Add(FirstRunPages.Scan.ItemNumber);
        }
        else
        {
            // Any value other than "0", including a missing parameter, keeps ManagementType, so a
            // request with no flags gives ManagementType, CloudPrerequisites, CloudLogin.
            if (Request["showcloudlogin"] != "0")
                newPages.Add(FirstRunPages.ManagementType.ItemNumber);
            newPages.Add(FirstRunPages.CloudPrerequisites.ItemNumber);
            newPages.Add(FirstRunPages.CloudLogin.ItemNumber);
            if (Request["advancedscanning"] == "1")
                newPages.Add(FirstRunPages.ConfigureScanning.ItemNumber);
        }
        Pages = string.Join(",", newPages);
    }
}
