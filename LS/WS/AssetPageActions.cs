using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using LS.Models.Assets;

namespace LS.WS
{
    /// <summary>The rows of the summary tables of the asset pages (asset.aspx and the summary parts it loads).</summary>
    public static partial class AssetPageActions
    {
        /// <summary>
        /// A row: the title, then the data with its icon, its link and the info and warning balloons. A row without data
        /// gives nothing.
        /// </summary>
        public static string MakeSummaryRow(AssetSummaryRow row)
        {
            if (row.ColumnData != null) return MakeSummaryColumnDataRow(row);
            string[] lines = row.RowData ?? new[] { row.Data };
            lines = lines.Where(x => !string.IsNullOrEmpty(x)).ToArray();
            if (lines.Length == 0) return "";
            string prefix = General.PathPrefix();
            var html = new StringBuilder("\n<tr class=\"assetsummaryrow" + (string.IsNullOrEmpty(row.Class) ? "" : " " + HttpUtility.HtmlAttributeEncode(row.Class)) + "\"");
            if (!string.IsNullOrEmpty(row.Id)) html.Append(" id=\"" + HttpUtility.HtmlAttributeEncode(row.Id) + "\"");
            if (!string.IsNullOrEmpty(row.Rel)) html.Append(" rel=\"" + HttpUtility.HtmlAttributeEncode(row.Rel) + "\"");
            html.Append(">\n<td align=\"right\" valign=\"top\"><strong>" + HttpUtility.HtmlEncode(row.Title) + ":</strong>&nbsp;</td>\n<td align=\"left\" class=\"stippel\">");
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) html.Append("<br />\n");
                if (!string.IsNullOrEmpty(row.Icon))
                    html.Append("<img src=\"" + prefix + "images/" + HttpUtility.HtmlAttributeEncode(row.Icon) + "\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> ");
                string data = row.DoNotEncodeData ? lines[i] : HttpUtility.HtmlEncode(lines[i]);
                if (string.IsNullOrEmpty(row.Url)) html.Append(data);
                else html.Append("<a href=\"" + row.Url + "\"" + (row.BlankLink ? " target=\"_blank\"" : "") + ">" + data + "</a>");
            }
            if (!string.IsNullOrEmpty(row.Info)) html.Append(Balloon("unknown16.png", row.Info));
            if (!string.IsNullOrEmpty(row.Warning)) html.Append(Balloon("warning-orange16.png", row.Warning));
            return html.Append("</td>\n</tr>\n").ToString();
        }

        internal static string Balloon(string icon, string text)
        {
            return "&nbsp;<img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"" + General.PathPrefix() + "images/" + icon
                + "\" width=\"16\" height=\"16\" rel=\"1" + HttpUtility.HtmlAttributeEncode(text) + "\"/>";
        }

        /// <summary>A heading row over <paramref name="colspan"/> columns, in the group <paramref name="group"/> (rel); an
        /// expandable one shows its icon. <paramref name="cssClass"/> is the row's class.</summary>
        public static string MakeSummaryHeaderRow(string title, bool expandable = false, int colspan = 2, string icon = "", string group = "", string cssClass = "", string id = "")
        {
            var html = new StringBuilder("\n<tr");
            if (!string.IsNullOrEmpty(id)) html.Append(" id=\"" + HttpUtility.HtmlAttributeEncode(id) + "\"");
            if (!string.IsNullOrEmpty(group)) html.Append(" rel=\"" + HttpUtility.HtmlAttributeEncode(group) + "\"");
            if (!string.IsNullOrEmpty(cssClass)) html.Append(" class=\"" + HttpUtility.HtmlAttributeEncode(cssClass) + "\"");
            html.Append(">\n<td valign=\"top\" colspan=\"" + colspan + "\" style=\"overflow: hidden;\">\n<div class=\"summaryGroupHeader\">");
            if (expandable && !string.IsNullOrEmpty(icon))
                html.Append("<img src=\"" + General.PathPrefix() + "images/" + HttpUtility.HtmlAttributeEncode(icon) + "\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> ");
            return html.Append("<strong>" + HttpUtility.HtmlEncode(title) + "</strong></div>\n</td>\n</tr>\n").ToString();
        }

        public static string MakeSummaryHeaderRow(AssetSummaryHeaderRow row)
        {
            return MakeSummaryHeaderRow(row.Title, false, 2, "", "", "", row.Id);
        }

        /// <summary>
        /// location.aspx?AssetID=n: the location that the asset stands in (a parent of asset type 66), its pin's place on
        /// the location's map ("left;top", "0;0" where it has none) and the location's id. An asset in no location goes
        /// to its summary.
        /// </summary>
        public static void LoadLocation(object sender, EventArgs e, ref DataTable assetdata, ref string relationoffset, ref int ParentAssetId)
        {
            var page = (Page)sender;
            int assetId;
            int.TryParse(page.Request["AssetID"], out assetId);
            DataTable relation = DB.ExecuteDataset(@"SELECT tblAssetRelations.ParentAssetID, tblAssetRelations.Coordinates FROM tblAssetRelations
    INNER JOIN tblAssets ON tblAssets.AssetID = tblAssetRelations.ParentAssetID WHERE tblAssetRelations.ChildAssetID = @assetId AND tblAssets.Assettype = 66",
                DB.NewDBParameter("@assetId", assetId));
            if (relation.Rows.Count == 0)
            {
                page.Response.Redirect(General.PathPrefix() + "asset.aspx?AssetID=" + assetId);
                return;
            }
            ParentAssetId = Convert.ToInt32(relation.Rows[0]["ParentAssetID"]);
            string coordinates = relation.Rows[0]["Coordinates"].ToString();
            relationoffset = coordinates == "" || coordinates.StartsWith("-1") ? "0;0" : coordinates;
            assetdata = DB.ExecuteDataset("SELECT AssetID, AssetName, Description FROM tblAssets WHERE AssetID = @assetId", DB.NewDBParameter("@assetId", ParentAssetId));
        }
    }
}
