/*
 * Renders the Extra data section of an asset page inside the asset master page, drawing on the
 * PowerShell definitions the master exposes. FrameworkInitialize wires the two content
 * placeholders, and RenderAssetDetail writes all markup straight to the writer during render,
 * reading AssetID, maindet and subdet from the request. The output is a row of category tabs, then
 * a row of subtabs for the category of the definition whose name equals subdet. When the license
 * grants feature access and a definition is selected, it adds last-scan timing and that
 * definition's results, shown as a vertical list or as a grid. Without feature access it executes
 * the feature error page instead.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS;
using LS.Enums;
using LS.Models.Powershell;

public partial class Extradata
{
    /// <summary>
    /// Registers the two content templates; the assetdetail template only attaches
    /// RenderAssetDetail as its render delegate, so no detail markup exists until the render phase.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        Title = "";
        MasterPageFile = "~/asset.master";
        EnableViewState = false;
        AddContentTemplate("assethead", new CompiledTemplateBuilder(container => container.Controls.Add(new LiteralControl("\n"))));
        AddContentTemplate("assetdetail", new CompiledTemplateBuilder(container => container.SetRenderMethodDelegate(RenderAssetDetail)));
    }

    private void RenderAssetDetail(HtmlTextWriter writer, Control container)
    {
        // The permission check comes before any write, so a user without the hardware tab role
        // gets no part of this section.
        LS.User.Current().CheckRoleRedirect(Permission.HardwareTab);
        // Counts grid rows for the alternating "ne" class; it starts at 1, so the first data row
        // is plain and every even-numbered row gets the class.
        var i = 1;
        var master = (assetmaster)Master;
        //don't select a subtab by default
        var definition = master.PowershellDefinitions.FirstOrDefault(x => x.Name == Request["subdet"]);

        // One tab per distinct CategoryId, taking icon and name from the first definition in that
        // category; GroupBy keeps first-seen order, so definitions A (category 1), B (2), C (1)
        // yield tabs 1 then 2.
        var categories = master.PowershellDefinitions.Select(x =>
            new PowershellCategory
            {
                CategoryId = x.CategoryId,
                Icon = x.CategoryIcon,
                Name = x.CategoryName
            }).GroupBy(x => x.CategoryId, (key, x) => x.FirstOrDefault()).ToList();

        writer.Write("\n\n    <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n        <tr>\n            <td>\n");
        writer.Write("                <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;\">\n");
        writer.Write("                    <tr>\n                        <td>\n                            <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                                <tr>\n");
        foreach (var category in categories)
        {
            writer.Write("                                        <td valign=\"middle\">\n");
            writer.Write("                                            <img src=\"" + General.PathPrefix() + "images/" + category.Icon + "\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n");
            writer.Write("                                            <a href=\"" + General.PathPrefix() + "Extradata.aspx?AssetID=" + HttpUtility.UrlEncode(Request["AssetID"]));
            writer.Write("&amp;maindet=" + HttpUtility.UrlEncode(category.CategoryId.ToString()));
            // Each category tab links to the first definition of its category as subdet, so
            // opening a category also selects its first subtab.
            writer.Write("&amp;cfgname=ExtraData&amp;subdet=" + HttpUtility.UrlEncode(master.PowershellDefinitions.First(x => x.CategoryId == category.CategoryId).Name));
            writer.Write("&amp;long=1&amp;Title=Extra%20data:%20" + HttpUtility.UrlEncode(master.PowershellDefinitions.First(x => x.CategoryId == category.CategoryId).Name));
            writer.Write("\" ");
            // Highlighting compares maindet with the category id text, so it is independent of
            // whether subdet matched a definition.
            if (Request["maindet"] == category.CategoryId.ToString())
            {
                writer.Write("class=\"seltext\"");
            }
            writer.Write(">" + HttpUtility.HtmlEncode(category.Name) + "</a>\n                                        </td>\n");
        }
        writer.Write("                                </tr>\n                            </table>\n                        </td>\n                    </tr>\n                </table>\n");

        if (definition != null)
        {
            writer.Write("                    <table width=\"100%\"  border=\"0\" cellpadding=\"0\" cellspacing=\"1\" class=\"lijntje\">\n                        <tr>\n                            <td align=\"left\" valign=\"top\" >\n");
            writer.Write("                                <table border=\"0\" cellpadding=\"1\" cellspacing=\"2\">\n                                    <tr>\n");
            // Subtabs are every definition sharing the selected definition's category, in list
            // order; the selected one is found by exact, case-sensitive name match with subdet.
            var subtabs = master.PowershellDefinitions.Where(x => x.CategoryId == definition.CategoryId).ToList();
            foreach (var subTab in subtabs)
            {
                writer.Write("                                            <td>\n");
                writer.Write("                                                <img src=\"" + General.PathPrefix() + "images/" + subTab.GetIcon + "\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n");
                writer.Write("                                                <a href=\"" + General.PathPrefix() + "Extradata.aspx?AssetID=" + HttpUtility.UrlEncode(Request["AssetID"]));
                writer.Write("&amp;maindet=" + HttpUtility.HtmlEncode(subTab.CategoryId));
                writer.Write("&amp;cfgname=ExtraData&amp;subdet=" + HttpUtility.UrlEncode(subTab.Name));
                writer.Write("&amp;long=1&amp;Title=Extra%20data:%20" + HttpUtility.UrlEncode(subTab.Name));
                writer.Write("\" ");
                if (Request["subdet"] == subTab.Name)
                {
                    writer.Write("class=\"seltext\"");
                }
                writer.Write(">" + HttpUtility.HtmlEncode(subTab.Name) + "</a>\n                                            </td>\n");
            }
            writer.Write("                                    </tr>\n                                </table>    \n                            </td>\n                        </tr>\n                    </table>\n");
        }
        writer.Write("            </td>\n        </tr>\n        \n");

        if (License.HasAccessToFeatures() && definition != null)
        {
            // Last-scan record for this definition and asset; only the first returned row is read,
            // and the timing line is skipped when there is none.
            var tblHistoryData = DB.ExecuteDataset("SELECT Lasttime, Scantime FROM tblPowershellResultLastscan WHERE PowershellDefinitionId = @powershellDefinitionId AND AssetId = @assetId",
                DB.NewDBParameter("@powershellDefinitionId", definition.PowershellDefinitionId),
                DB.NewDBParameter("@assetId", Request["AssetID"]));

            if (tblHistoryData.Rows.Count > 0)
            {
                var tblTimingInformation = DB.ExecuteDataset("SELECT Waitdays, Mode FROM TsysWaittime WHERE CFGCode = @powershell",
                    DB.NewDBParameter("@powershell", 82));
                var lastTime = ((DateTime)tblHistoryData.Rows[0]["Lasttime"]);
                // Scantime is divided by 1000 and shown as seconds with two decimals, so 2500
                // becomes "2.50"; "N2" uses the current culture's separators.
                var scanTime = Convert.ToDouble(tblHistoryData.Rows[0]["Scantime"]);

                writer.Write("                <tr>\n                    <td class=\"mhead\">\n                        <table width=\"100%\" cellspacing=\"0\" cellpadding=\"0\" border=\"0\">\n");
                writer.Write("                            <tbody>\n                                <tr>\n                                    <td>\n");
                writer.Write("                                        Last scan attempt " + lastTime.ToString(LS.User.Current().DateTimeFormat) + " took \n");
                writer.Write("                                        " + (scanTime / 1000).ToString("N2") + " seconds, \n                                        ");
                // A Disabled mode replaces the wait time with a red notice; any other mode shows
                // the Waitdays value as stored.
                if ((ScanItemMode)tblTimingInformation.Rows[0]["Mode"] == ScanItemMode.Disabled)
                {
                    writer.Write("<span class=\"rred\">item is disabled from scanning.</span>");
                }
                else
                {
                    writer.Write("wait time is ");
                    writer.Write(tblTimingInformation.Rows[0]["Waitdays"]);
                    writer.Write(" days.");
                }
                writer.Write("<br />\n                                    </td>\n                                </tr>\n                            </tbody>\n                        </table>\n                    </td>\n                </tr>\n");
            }

            // A single distinct RowIndex (for example 1,1,1) selects the vertical list, one div
            // per result; several distinct values (for example 1,2,3,1,2,3) select the grid.
            if (definition.PowershellResults.GroupBy(x => x.RowIndex).Count() == 1)
            {
                writer.Write("                <tr>\n                    <td>\n                        <div style=\"margin-left: 10px\">\n                            <div>\n");
                foreach (var item in definition.PowershellResults)
                {
                    writer.Write("                                    <div ");
                    // Blank values are written in white so the placeholder holds the line's place
                    // without being visible.
                    if (string.IsNullOrWhiteSpace(item.Value))
                    {
                        writer.Write("style=\"color: #ffffff;\"");
                    }
                    writer.Write(">\n                                        ");
                    writer.Write(HttpUtility.HtmlEncode(string.IsNullOrWhiteSpace(item.Value) ? "&nbsp;" : item.Value));
                    writer.Write("\n                                    </div>\n");
                }
                writer.Write("                            </div>\n                        </div>\n                        \n                    </td>\n                </tr>\n");
            }
            else
            {
                writer.Write("                <tr>\n                    <td>\n                        <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" >\n");
                writer.Write("                            <tr>\n                                <td class=\"tblcell\" width=\"10\">&nbsp;</td>\n");
                // Header names come only from the first grid row: the loop stops at the first
                // result after index 0 whose RowIndex is 1, so 1,2,3,1,2,3 gives three header
                // cells.
                for (int i2 = 0; i2 < definition.PowershellResults.Count; i2++)
                {
                    if (i2 > 0 && definition.PowershellResults[i2].RowIndex == 1) { break; }
                    writer.Write("                                    <td class=\"tblcell\" style=\"white-space: nowrap\" valign=\"middle\">" + HttpUtility.HtmlEncode(definition.PowershellResults[i2].Name) + "</td>\n");
                }
                writer.Write("                                <td class=\"tblcell\" width=\"100%\">&nbsp;</td>\n                            </tr>\n");
                writer.Write("                            <tr>\n                                <td align=\"right\" valign=\"top\" class=\"stippel\" width=\"24\" style=\"white-space: nowrap\">\n");
                writer.Write("                                    <img alt=\"\" src=\"" + General.PathPrefix() + "images/" + definition.GetIcon + "\" width=\"16\" height=\"16\" align=\"absbottom\"/>\n");
                writer.Write("                                </td>\n");
                // A result with RowIndex 1 after the first closes the current row with a filler
                // cell and opens a new one with the icon; for 1,2,3,1,2,3 the second row has i = 2
                // and gets class "ne".
                for (int i2 = 0; i2 < definition.PowershellResults.Count; i2++)
                {
                    if (i2 > 0 && definition.PowershellResults[i2].RowIndex == 1)
                    {
                        writer.Write("                                        <td valign=\"top\" class=\"stippel\" width=\"100%\">&nbsp;</td>\n");
                        i++;
                        writer.Write("                                        </tr><tr ");
                        if (i % 2 == 0)
                        {
                            writer.Write("class=\"ne\"");
                        }
                        writer.Write(">\n                                        <td align=\"right\" valign=\"top\" class=\"stippel\" width=\"24\" style=\"white-space: nowrap\">\n");
                        writer.Write("                                            <img alt=\"\" src=\"" + General.PathPrefix() + "images/" + definition.GetIcon + "\" width=\"16\" height=\"16\" align=\"absbottom\"/>\n");
                        writer.Write("                                        </td>\n");
                    }
                    writer.Write("                                    <td valign=\"top\" class=\"stippel\" style=\"white-space: nowrap\">\n                                        ");
                    writer.Write(HttpUtility.HtmlEncode(definition.PowershellResults[i2].Value));
                    writer.Write("\n                                    </td>\n");
                }
                writer.Write("                                <td valign=\"top\" class=\"stippel\" width=\"100%\">&nbsp;</td>\n                            </tr>\n                        </table>\n                    </td>\n                </tr>\n");
            }
        }
        writer.Write("    </table>\n    \n");

        if (License.HasAccessToFeatures() && definition == null)
        {
            writer.Write("        <div style=\"padding: 10px;\">No information found.</div>\n");
        }

        // Without feature access only the feature error page, identified by the PowershellCfg
        // feature number, follows the tab rows.
        if (!License.HasAccessToFeatures())
        {
            Server.Execute(General.PathPrefix() + "FeatureError.aspx?feature=" + (int)Feature.PowershellCfg + "&assetpage=1");
        }
    }
}
