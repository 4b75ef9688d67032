/*
 * Renders an asset's uptime view: after a role check, it reads the `minpix`, `height` and
 * `lastseen` request values and has `LS.CF.AssetUptime.Load` fill this page's public arrays and
 * counters. The markup then reads those fields.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class AssetUptime : LS.NoViewStatePage
{
    public int[] DsMinutesOn = new int[7];
    /// <summary>
    /// Both buffers are allocated here and passed by ref, so `Load` can fill them in place or
    /// replace them.
    /// </summary>
    public int[,] DsUptimeData = new int[7, 360];
    public List<KeyValuePair<string, DateTime>> DsDateList = new List<KeyValuePair<string, DateTime>>();

    public int[] averageDaysOn = new int[7];
    public int minutesPerPixel = 1;
    public int heightCalendarrows = 15;
    public int weekdays;
    public int weekdaysontotal;
    public bool daysbefore;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Console_main);

        // `Int32.Parse` throws if `minpix` or `height` is missing or not numeric, so the page
        // requires both.
        minutesPerPixel = Int32.Parse(Request["minpix"]);
        heightCalendarrows = Int32.Parse(Request["height"]);

        LS.CF.AssetUptime.Load(sender, e, ref DsUptimeData, ref DsMinutesOn, ref DsDateList, minutesPerPixel, Request["lastseen"].ToString(), ref averageDaysOn, ref weekdays, ref weekdaysontotal, ref daysbefore);
    }
}
