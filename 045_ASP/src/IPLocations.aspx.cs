/*
 * Renders a dashboard widget fragment that counts active assets per IP location and writes the
 * HTML straight to the response. Two grouped queries split assets with State = 1 and a non-empty
 * IP address into "undefined" locations (LocationID -1 or an empty name) and named locations. The
 * undefined rows come first, followed by a divider, then the named locations. Each row links to
 * the report page with the location value passed as the @iplocation parameter.
 */
using LS;

public partial class Widgets_IPLocations : System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Together, these three headers stop browsers and proxies from caching the fragment, so
        // the counts are recomputed on every request. Expires = -1 marks the response as already
        // expired.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        // The permission check runs before any query or output is produced.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewReportCenter);

        System.Data.DataTable dt = DB.ExecuteDataset(@"SELECT tsysIPLocations.IPLocation, COUNT(tblAssets.AssetID) AS Total FROM tblAssets JOIN
                                                tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID JOIN
                                                tsysIPLocations ON tblAssets.LocationID = tsysIPLocations.LocationID
                                                WHERE (tblAssetCustom.State = 1) AND (tblAssets.IPAddress <> '') AND (tblAssets.IPAddress IS NOT NULL) AND tsysIPLocations.LocationID <> -1 AND tsysIPLocations.IPLocation <> ''
                                                GROUP BY tsysIPLocations.IPLocation
                                                ORDER BY tsysIPLocations.IPLocation");

        // This WHERE is the exact complement of the first query's location filter. An asset that
        // passes the state and IP filters therefore lands in exactly one of the two tables.
        System.Data.DataTable dtundefined = DB.ExecuteDataset(@"SELECT tsysIPLocations.IPLocation, COUNT(tblAssets.AssetID) AS Total FROM tblAssets JOIN
                                                tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID JOIN
                                                tsysIPLocations ON tblAssets.LocationID = tsysIPLocations.LocationID
                                                WHERE (tblAssetCustom.State = 1) AND (tblAssets.IPAddress <> '') AND (tblAssets.IPAddress IS NOT NULL) AND (tsysIPLocations.LocationID = -1 OR tsysIPLocations.IPLocation = '')
                                                GROUP BY tsysIPLocations.IPLocation
                                                ORDER BY tsysIPLocations.IPLocation");
        Response.Write(@"
    <div class=""dragbox-content"">
        ");
        if (dtundefined.Rows.Count > 0)
        {
            Response.Write(@"
            <table class=""iploctable"" width=""100%"" border=""0"" cellpadding=""1"" cellspacing=""0"" >
                ");
            // The undefined query can return several rows. For example, a LocationID -1 row named
            // "X" and another location with an empty name give two rows, and both are shown as
            // "Undefined".
            foreach (System.Data.DataRow dr in dtundefined.Rows)
            {
                // The link text and report title are fixed, but the query string carries the row's
                // real IPLocation, URL-encoded. This lets the report still filter to that exact
                // group.
                Response.Write(@"
                    <tr>
                        <td width=""10"" align=""left"" ><img src=""images/iplocation10.png"" width=""10"" height=""10"" /></td>
                        <td align=""left"" >
                            <a href=""" + LS.General.PathPrefix() + "Report/report.aspx?det=web50get1IPlocation&amp;title=IP Location Undefined&amp;@iplocation=" + System.Web.HttpUtility.UrlEncode(dr["iplocation"].ToString()) + @""">Undefined</a>
                        </td>
                        <td align=""right"" width=""50"" >" + System.Web.HttpUtility.HtmlEncode(dr["Total"]) + @" </td>
                    </tr> 
                ");
            }
            Response.Write(@"
            </table>
            <div class=""lijntje"" style=""margin: 5px 0px;""></div>
        ");
        }
        if (dt.Rows.Count > 0)
        {
            Response.Write(@"

        <table class=""iploctable"" width=""100%"" border=""0"" cellpadding=""1"" cellspacing=""0"" >
            
            ");
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // The location name is URL-encoded inside the href and HTML-encoded as link text,
                // because the same value goes into two different contexts.
                Response.Write(@"
                <tr>
                    <td width=""10"" align=""left"" ><img src=""images/iplocation10.png"" width=""10"" height=""10"" /></td>
                    <td align=""left"" >
                        <a href=""" + LS.General.PathPrefix() + "Report/report.aspx?det=web50get1IPlocation&amp;title=IP Location " + System.Web.HttpUtility.UrlEncode(dr["iplocation"].ToString()) + "&amp;@iplocation=" + System.Web.HttpUtility.UrlEncode(dr["iplocation"].ToString()) + @""">" + System.Web.HttpUtility.HtmlEncode(dr["iplocation"]) + @"</a>
                    </td>
                    <td align=""right"" width=""50"" >" + System.Web.HttpUtility.HtmlEncode(dr["Total"]) + @" </td>
                </tr>
            ");
            }
            Response.Write(@"
        </table>
       ");
            // The config link appears only when at least one named location exists and the user
            // also holds ConfigureWebConsole.
            if (LS.User.Current().IsInRole(LS.Enums.Permission.ConfigureWebConsole))
            {
                Response.Write("<div style=\"float:right\"><a href=\"" + LS.General.PathPrefix() + "configuration/AssetGroups/\" class=\"sml\">config</a></div>");
            }
        }
        // The wrapper div is always closed, so with no rows in either table the widget renders an
        // empty content div.
        Response.Write(@"
    </div>
");
    }
}
