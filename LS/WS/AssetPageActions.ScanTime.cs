/*
 * Builds asset-summary table rows as HTML strings: a row of column titles under a group heading,
 * and a data row whose values are spread over several columns. Every text and attribute value is
 * HTML-encoded before it is concatenated. The data row's first column also carries the info and
 * warning balloons from Balloon, and a last cell joins the row's extras.
 */
using System.Linq;
using System.Text;
using System.Web;
using LS.Models.Assets;

namespace LS.WS
{
    public static partial class AssetPageActions
    {
        /// <summary>The row of column titles under a group's heading (the scan time tab), in the group <paramref name="group"/> (rel).</summary>
        public static string MakeSummaryColumnsRow(string[] titles, string group, string cssClass)
        {
            // The class attribute is written only when cssClass is non-empty. The rel attribute is
            // always written, and is empty when group is empty.
            var html = new StringBuilder("\n<tr rel=\"" + HttpUtility.HtmlAttributeEncode(group) + "\"" + (string.IsNullOrEmpty(cssClass) ? "" : " class=\"" + HttpUtility.HtmlAttributeEncode(cssClass) + "\"") + ">");
            foreach (string title in titles) html.Append("<td class=\"summaryGroupColumn\"><strong>" + HttpUtility.HtmlEncode(title) + "</strong></td>");
            return html.Append("<td></td></tr>\n").ToString();
        }

        /// <summary>A row of <see cref="AssetSummaryRow.ColumnData"/>: the title, the first column in a div with the balloons, the other columns and the extras.</summary>
        private static string MakeSummaryColumnDataRow(AssetSummaryRow row)
        {
            // "ne " is put first only when BackgroundColor is set; for example, BackgroundColor
            // true and Class "x" give "ne assetsummaryrow x".
            string classes = (row.BackgroundColor ? "ne " : "") + "assetsummaryrow" + (string.IsNullOrEmpty(row.Class) ? "" : " " + row.Class);
            var html = new StringBuilder("\n<tr class=\"" + HttpUtility.HtmlAttributeEncode(classes) + "\"");
            if (!string.IsNullOrEmpty(row.Rel)) html.Append(" rel=\"" + HttpUtility.HtmlAttributeEncode(row.Rel) + "\"");
            html.Append(">\n<td width=\"150\" align=\"right\" valign=\"top\"><strong>" + HttpUtility.HtmlEncode(row.Title) + ":</strong>&nbsp;</td>\n");
            for (int i = 0; i < row.ColumnData.Length; i++)
            {
                // Columns after the first become plain encoded cells, and continue skips the div
                // and balloon markup that only column 0 gets.
                if (i > 0) { html.Append("<td>" + HttpUtility.HtmlEncode(row.ColumnData[i]) + "</td>"); continue; }
                html.Append("<td align=\"left\" class=\"stippel\"><div>" + HttpUtility.HtmlEncode(row.ColumnData[0]) + "</div>");
                if (!string.IsNullOrEmpty(row.Info)) html.Append(Balloon("unknown16.png", row.Info));
                if (!string.IsNullOrEmpty(row.Warning)) html.Append(Balloon("warning-orange16.png", row.Warning));
                html.Append("</td>");
            }
            html.Append("<td>");
            // Extras with an empty value are dropped, and the rest become encoded "key: value"
            // lines joined by <br />. When Extras is null the last cell stays empty.
            if (row.Extras != null)
                html.Append(string.Join("<br />", row.Extras.Where(x => !string.IsNullOrEmpty(x.Value)).Select(x => HttpUtility.HtmlEncode(x.Key + ": " + x.Value))));
            return html.Append("</td>\n</tr>\n").ToString();
        }
    }
}
