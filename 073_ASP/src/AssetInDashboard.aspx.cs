/*
 * Renders a compliance panel that lists which dashboard report pages include the requested asset.
 * Render checks the ReportsView permission, turns off client caching and loads the report page
 * list from web50GetReportpages. For each entry it queries the object named in HomepageQuery for
 * the asset. Each report in which the asset appears is written as a red link to that report; when
 * none match, a single "Asset is compliant" row is written instead. A query that throws counts as
 * a non-match for that report only.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;

public class Asset_Summary_AssetInDashboard : System.Web.UI.Page
{
    /// <summary>
    /// Sets the content type and encoding and turns off view state and event validation before the
    /// rest of the page lifecycle runs.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ContentType = "text/html";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ReportsView);
        // These three settings keep browsers and proxies from caching the panel, so each request
        // re-evaluates compliance.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ReportsView);

        // Each row supplies HomepageQuery, the database object to check, and Homepagetitle, the
        // link text.
        DataTable dsObj = DB.ExecuteObject("web50GetReportpages", true);
        // Counts the reports that matched the asset; a count of zero selects the compliant
        // message.
        int assetincompliant = 0;
        DataTable ds = new DataTable();

        writer.Write("\n\n<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n    <tr>\n        <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;\"><strong><img src=\"");
        writer.Write(LS.General.PathPrefix());
        writer.Write("images/dashboard.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\"  align=\"absbottom\" /> Dashboard compliance</strong></td>\n    </tr>\n    <tr>\n        <td valign=\"top\" class=\"stipleft\">\n            <div class=\"mcontentpc\" id=\"compliance\">\n                <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                    ");

        foreach (DataRow drObj in dsObj.DefaultView.Table.Rows)
        {
            bool queryOnError = false;
            // Reset clears the rows and columns left by the previous report before the next query
            // runs.
            ds.Reset();

            try
            {

                // On SQL Server, the object is queried directly, with the asset value passed as a
                // parameter.
                if ((Boolean)HttpContext.Current.Application["IsSqlServer"])
                {
                    try
                    {
                        // If this query throws, for example because the object has no AssetID
                        // column, the fallback matches Computername against the same value.
                        ds = DB.ExecuteDataset("SELECT AssetID FROM " + drObj["HomepageQuery"] + "  WHERE AssetID=@p1", true, DB.NewDBParameter("@p1", Request["AssetID"]));
                    }
                    catch
                    {
                        ds = DB.ExecuteDataset("SELECT Computername FROM " + drObj["HomepageQuery"] + "  WHERE Computername=@p1", true, DB.NewDBParameter("@p1", Request["AssetID"]));
                    }
                }
                else
                {
                    // On other databases, the stored query text is looked up by object name in
                    // tsysDBObjects, run in full, and then filtered in memory.
                    int assetid = Int32.Parse(Request["AssetID"]);
                    var query = (string)DB.ExecuteScalar("SELECT query FROM tsysDBObjects WHERE DBObjname like @objname", DB.NewDBParameter("@objname", drObj["HomepageQuery"]));
                    ds = DB.ExecuteDataset(query);
                    // CopyToDataTable throws when Select finds no rows, and the outer catch then
                    // records the report as a non-match.
                    if (ds.Columns.Contains("AssetID"))
                        ds = ds.Select("AssetID=" + assetid).CopyToDataTable();
                    else
                        ds = ds.Select("Computername=" + assetid).CopyToDataTable();
                }
            }
            catch { queryOnError = true; }
            // A report counts only when its query succeeded and returned at least one row.
            if (!queryOnError && ds.DefaultView.Table.Rows.Count != 0)
            {
                assetincompliant++;
                writer.Write("\n                                <tr>\n                                  <td width=\"12\"><img src=\"");
                writer.Write(LS.General.PathPrefix());
                writer.Write("images/nok.png\" width=\"10\" height=\"10\" /></td>\n                                    <td class=\"stippel\">\n                                        <a href=\"");
                writer.Write(LS.General.PathPrefix());
                writer.Write("Report/report.aspx?det=");
                // The object name goes into the link URL-encoded as det; the title below is
                // HTML-encoded.
                writer.Write(HttpUtility.UrlEncode(drObj["HomepageQuery"].ToString()));
                writer.Write("\"\n                                           class=\"redlink\">\n                                            ");
                writer.Write(HttpUtility.HtmlEncode(drObj["Homepagetitle"]));
                writer.Write("</a>\n                                    </td>\n                                </tr>\n                            ");
            }
        }

        if (assetincompliant == 0)
        {
            writer.Write("\n                        <tr>\n                          <td colspan=\"2\">Asset is compliant</td>\n                        </tr>\n                    ");
        }
        writer.Write("\n                </table>\n            </div>\n        </td>\n    </tr>\n</table>\n");
    }
}
