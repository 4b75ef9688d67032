/*
 * Reads the numeric type from the request, finds the matching CloudInfo and records an ad landing
 * page click for its title.
 */
using System;
using System.Linq;
using System.Web.UI.HtmlControls;
using LS;
using LS.DAL;
using LS.Models.Cloud;
using LS.Controllers;
using LS.Enums;

public partial class MainMaster_CloudInfo : NoViewStatePage
{
    public CloudInfo Info;

    protected HtmlForm cloudInfoFrm;

    protected void Page_Load(object sender, EventArgs e)
    {

        // int.Parse throws when type is missing or not numeric.
        var type = int.Parse(Request["type"]);

        Info = CloudInfoType.AllCloudInfoTypes.FirstOrDefault(x => x.Id == type);

        // An unknown type leaves Info null and records no click.
        if (Info != null)
        {
            new WebsiteClickController(new WebsiteClickRepository()).AddWebsiteClick(Info.Title, WebsiteClickType.AdLandingPage);
        }
    }
}
