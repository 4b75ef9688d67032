/*
 * Renders the Citrix pool configuration section of an asset page inside the asset master page. It
 * finds the pool id for the asset, matches subdet case-insensitively against four tab names and,
 * on a match, runs the data object named "Web50configcitrixPool" plus that tab name; any other
 * subdet gives an empty table. It then writes a fixed tab bar, followed by the feature error page
 * when the master's license denies access, or else a grid of the returned columns and rows with
 * scan-time columns left out and size and flag columns formatted.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS;
using LS.Enums;

public class configcitrixpool : Page
{
    /// <summary>
    /// Only these four names can be appended to the data object name, so subdet cannot select any
    /// other object.
    /// </summary>
    private static readonly string[] CitrixTabs = { "Patch", "Restriction", "OtherConfiguration", "Template" };

    /// <summary>
    /// Sets the master page, turns off view state and event validation, leaves the assethead
    /// placeholder empty and defers the detail markup to RenderAssetDetail.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        MasterPageFile = "~/asset.master";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        AddContentTemplate("assethead", new CompiledTemplateBuilder(container => { }));
        AddContentTemplate("assetdetail", new CompiledTemplateBuilder(container => container.SetRenderMethodDelegate(RenderAssetDetail)));
    }

    private void RenderAssetDetail(HtmlTextWriter writer, Control container)
    {
        LS.User.Current().CheckRoleRedirect(Permission.HardwareTab);
        int rowcounter;
        var colname = "";
        // The first column of the first matching pool row becomes the @poolId parameter for the
        // tab query.
        var poolId = Convert.ToInt32(DB.ExecuteScalar("SELECT PoolId FROM tblCitrixPool WHERE AssetId = @assetId", DB.NewDBParameter("@assetId", Request["assetid"])));
        // OrdinalIgnoreCase lets "patch" match "Patch", and the casing from CitrixTabs is what
        // gets appended to the object name.
        var tab = CitrixTabs.FirstOrDefault(x => string.Equals(x, Request["subdet"], StringComparison.OrdinalIgnoreCase));
        var tblData = tab != null
            ? DB.ExecuteObject("Web50configcitrixPool" + tab, true, DB.NewDBParameter("@poolId", poolId))
            : new DataTable();

        // The asset id is URL-encoded once and reused in all four tab links.
        var assetId = HttpUtility.UrlEncode(Request["assetid"]);
        writer.Write("\n    <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n        <tr>\n            <td>\n");
        writer.Write("                <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"compmenu\" style=\"border-bottom: 1px solid #CCCCCC;\">\n");
        writer.Write("                    <tr>\n                        <td>\n                            <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                                <tr>\n");
        writer.Write("                                    <td valign=\"middle\"><span class=\"small\">\n                                        <img src=\"" + General.PathPrefix() + "images/patch.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></span>");
        writer.Write("<a href=\"" + General.PathPrefix() + "configcitrixpool.aspx?AssetID=" + assetId + "&amp;subdet=Patch\" class=\"" + General.getSubclass("Patch") + "\">Patch</a></td>\n");
        writer.Write("                                    <td valign=\"middle\">\n                                        <img src=\"" + General.PathPrefix() + "images/restriction.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />");
        writer.Write("<a href=\"" + General.PathPrefix() + "configcitrixpool.aspx?AssetID=" + assetId + "&amp;subdet=Restriction\" class=\"" + General.getSubclass("Restriction") + "\">Restriction</a></td>\n");
        writer.Write("                                    <td valign=\"middle\">\n                                        <img src=\"" + General.PathPrefix() + "images/otherconfiguration.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />");
        writer.Write("<a href=\"" + General.PathPrefix() + "configcitrixpool.aspx?AssetID=" + assetId + "&amp;subdet=OtherConfiguration\" class=\"" + General.getSubclass("OtherConfiguration") + "\">Other configuration</a></td>\n");
        writer.Write("                                    \n                                    <td valign=\"middle\">\n                                        <img src=\"" + General.PathPrefix() + "images/template.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />");
        writer.Write("<a href=\"" + General.PathPrefix() + "configcitrixpool.aspx?AssetID=" + assetId + "&amp;subdet=Template\" class=\"" + General.getSubclass("Template") + "\">Templates</a></td>\n");
        writer.Write("                                     </tr>\n                            </table>\n                        </td>\n                    </tr>\n                </table>\n");

        string subdet = Request["subdet"];
        writer.Write("            </td>\n        </tr>\n");

        // The license check takes precedence over any fetched data; with access but an empty
        // table, as for an unknown tab, only the tab bar is written.
        if (!((assetmaster)Master).license.HasAccessToFeatures())
        {
            writer.Write("            <tr>\n                <td>\n                    ");
            Server.Execute(General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + (int)Feature.CitrixPool);
            writer.Write("\n                </td>\n            </tr>\n");
        }
        else if (tblData.Rows.Count > 0)
        {
            writer.Write("                <tr>\n                    <td>");
            rowcounter = 1;
            writer.Write("\n                        <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" style=\"border-top:1px solid #CCCCCC;\">\n");
            writer.Write("                            <tr>\n                                <td width=\"10\" class=\"tblcell\">&nbsp;</td>\n");
            // Besides writing the header, this loop leaves colname holding the caption of the last
            // column.
            foreach (DataColumn col in tblData.Columns)
            {
                colname = col.Caption;
                writer.Write("                                <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">" + HttpUtility.HtmlEncode(col.Caption) + "</td>\n");
            }
            writer.Write("                                <td class=\"tblcell\" width=\"100%\">&nbsp;</td>\n                            </tr>\n");

            foreach (DataRow row in tblData.Rows)
            {
                // colname is the same for every row, so a last column captioned "notscanned" (in
                // any case) suppresses every data row, and otherwise all rows are drawn.
                if (Strings.LCase(colname) != "notscanned")
                {
                    writer.Write("                            <tr ");
                    if (rowcounter % 2 == 0)
                    {
                        writer.Write("class=\"ne\"");
                    }
                    writer.Write(">\n                                <td width=\"16\" valign=\"top\" class=\"stippel\">\n");
                    writer.Write("                                    <img src=\"" + General.PathPrefix() + "images/" + HttpUtility.HtmlEncode(Request["subdet"]) + ".png\" width=\"16\" height=\"16\"/> ");
                    // colIndex counts only the columns actually drawn, so the first visible column
                    // gets "stippel" and later ones "lef".
                    var colIndex = 0;
                    writer.Write("\n                                </td>\n");
                    foreach (DataColumn col in tblData.Columns)
                    {
                        // The lower-cased caption catches both spaced and joined spellings of the
                        // scan-time columns, which are skipped with no cell written.
                        switch (Strings.LCase(col.Caption))
                        {
                            case "lastseen":
                            case "last scanned":
                            case "last changed":
                            case "lastchanged":
                            case "last seen":
                            case "lastscanned":
                                continue;
                            default:
                                break;
                        }
                        colIndex++;
                        writer.Write("                                <td valign=\"top\" ");
                        if (colIndex != 1)
                        {
                            writer.Write("class=\"lef\"");
                        }
                        else
                        {
                            writer.Write("class=\"stippel\"");
                        }
                        writer.Write(" style=\"white-space: nowrap\">\n                                    ");

                        String data = row[col.Caption].ToString();
                        float number = 0;
                        // Size, used and available values that parse as a float are multiplied by
                        // 1024 and formatted with the invariant culture before conversion, so 2048
                        // is passed as "2097152"; text that does not parse falls through to the
                        // later branches.
                        if ((col.Caption.ToLower() == "size" || col.Caption.ToLower() == "used" || col.Caption.ToLower() == "available")
                            && float.TryParse(data, out number))
                        {
                            writer.Write(General.ConvertSizeToHumanReadableFormat((number * 1024).ToString(CultureInfo.InvariantCulture), true));
                            writer.Write("\n                                    ");
                        }
                        else if (
                                (subdet.ToLower() == "patch" && col.Caption.ToLower() == "applied")
                                || (subdet.ToLower() == "restriction" && col.Caption.ToLower() == "value")
                                || (subdet.ToLower() == "otherconfiguration" && col.Caption.ToLower() == "iscustomfield")
                                )
                        {
                            // bool.Parse accepts "True" or "False" in any case, with surrounding
                            // spaces allowed; any other text throws.
                            var boolValue = !Utils.FixDbNull<bool>(data) && bool.Parse(data);
                            if (boolValue)
                            {
                                writer.Write("yes");
                            }
                            else
                            {
                                writer.Write("no");
                            }
                        }
                        else
                        {
                            writer.Write(HttpUtility.HtmlEncode(data));
                            writer.Write("\n                                    ");
                        }
                        writer.Write(" \n                                </td>\n");
                    }
                    writer.Write("<td class=\"lef\" width=\"100%\">&nbsp;</td>\n                            </tr>\n");
                    // rowcounter advances only for rows that were drawn, so the "ne" class
                    // alternates over the visible rows starting with the second.
                    rowcounter++;
                }
            }
            writer.Write("                        </table></td>\n                </tr>\n");
        }
        writer.Write("    </table>\n");
    }
}
