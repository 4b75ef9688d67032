/*
 * Renders a widget listing operating systems with service pack and asset counts. Render marks the
 * response uncacheable, checks read permission and runs a fixed SQL query. It writes one floated
 * block per result row, each linking to a report filtered by OS and service pack. An empty result
 * writes nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using LS;

public partial class widgets_windowsos : System.Web.UI.Page
{
    /// <summary>
    /// Counts assets of type -1 whose custom State is 1, grouped by service pack and OS name, and
    /// keeps the largest OS code in each group. The outer join then supplies name, image and sort
    /// order, falling back to 'Win ' plus the code and to seven10.png. A sort order of 9999 puts
    /// systems that have none last.
    /// </summary>
    private const string OperatingSystemQuery =
        "SELECT OSCount.OS, OSCount.Servicepack, OSCount.Total, COALESCE (tsysOS.OSname, 'Win ' + OSCount.OS) AS Osname, COALESCE (tsysOS.Image, 'seven10.png') AS image  \n" +
        "                                        FROM (SELECT COALESCE (tblAssets.SP, 0) AS Servicepack, MAX(COALESCE (tblAssets.OScode, '0')) AS OS, COUNT(tblAssets.AssetID) AS Total FROM tblAssets  \n" +
        "                                        INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID INNER JOIN tsysOS ON tsysOS.OScode = tblassets.OScode WHERE (tblAssets.Assettype = - 1)  \n" +
        "                                        AND (tblAssetCustom.State = 1) GROUP BY COALESCE (tblAssets.SP, 0), COALESCE (tsysOS.OSname, '0')) OSCount  \n" +
        "                                        LEFT OUTER JOIN tsysOS ON OSCount.OS = tsysOS.OScode ORDER BY COALESCE (tsysOS.Sortorder, 9999)";

    /// <summary>
    /// Output is a hand-written fragment without a postback form, so view state and event
    /// validation are off.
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
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Read);

        DataTable systems = DB.ExecuteDataset(OperatingSystemQuery, new IDbDataParameter[0]);
        // Returning here leaves the response body empty, with no table shell.
        if (systems.Rows.Count == 0)
            return;

        writer.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\n        <tr>\n            <td>\n");
        writer.Write("                <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n                    <tr>\n                        <td>\n");

        foreach (DataRow row in systems.Rows)
        {
            string prefix = General.PathPrefix();
            // The query aliases the columns as Osname and image. DataTable column lookup falls
            // back to a case-insensitive match, so OSName resolves.
            string osName = row["OSName"].ToString();
            string servicePack = row["Servicepack"].ToString();

            writer.Write("                                <div style=\"width: 160px; float:left; white-space: nowrap; margin-right: 10px;\">\n");
            writer.Write("                                    <img src=\"" + prefix + "images/" + HttpUtility.HtmlEncode(row["image"]) +
                         "\" width=\"10\" height=\"10\" hspace=\"2\" vspace=\"2\" style=\"float: left;\" />\n");

            writer.Write("                                        <a style=\"float: left;\" href=\"" + prefix);
            // A row whose name is Not scanned, in any letter case, gets a fixed link with
            // @OS=Not%20scanned and @SP=0 instead of its own values.
            if (osName.ToLowerInvariant() != "not scanned")
            {
                writer.Write("Report/report.aspx?det=Web50GetOSSP&amp;title=Computers with operating system " + HttpUtility.UrlEncode(osName) +
                             "&amp;@OS=" + HttpUtility.UrlEncode(osName) +
                             "&amp;@SP=" + HttpUtility.UrlEncode(servicePack) + "\">");
            }
            else
            {
                writer.Write("Report/report.aspx?det=Web50GetOSSP&amp;title=Computers with operating system not scanned&amp;@OS=Not%20scanned&amp;@SP=0\">\n");
            }

            writer.Write(HttpUtility.HtmlEncode(row["OSName"]));
            writer.Write("\n                                        ");
            // The suffix appears only for a real pack: Servicepack 2 shows as the name followed by
            // SP2, while 0 or an empty value shows the name alone.
            if (servicePack != "0" && servicePack != "")
            {
                writer.Write(" SP" + HttpUtility.HtmlEncode(row["Servicepack"]));
            }
            writer.Write("\n                                    </a>\n                                    <span style=\"float: left;\">&nbsp;:&nbsp;</span>\n");
            writer.Write("                                    <b style=\"float: right;\">" + HttpUtility.HtmlEncode(row["Total"]) + "</b>&nbsp;\n");
            writer.Write("                                </div>\n");
        }

        // Closes the two tables and cells opened before the loop.
        writer.Write("                        </td>\n                    </tr>\n                </table>\n            </td>\n        </tr>\n    </table>\n");
    }
}
