using System.Collections.Generic;
using System.Text;
using System.Web;
using LS.Models.WidgetBuilder;

namespace LS.Widgets
{
    /// <summary>
    /// Writes a widget's tree (the Azure overview): each node a div with its toggle (class collapseRegion, where it has
    /// children), icon and text, a link to its asset or report, and its children's divs; and the edit panel's
    /// checkboxes (class showCheckbox, each in a div.itemBlock with those of the levels below it).
    /// </summary>
    public class WidgetBuilder
    {
        public string RenderDisplayPrintItems(List<DisplayPrintItem> items, int depth)
        {
            var html = new StringBuilder();
            string prefix = General.PathPrefix();
            foreach (DisplayPrintItem item in items)
            {
                html.Append("<div class=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" style=\"margin-left: " + (depth == 0 ? 0 : 16) + "px;" + (item.Show ? "" : " display: none;") + "\">");
                if (item.Children.Count > 0)
                    html.Append("<img src=\"" + prefix + "images/" + (item.IsToggleOpen ? "collapse" : "expand") + ".gif\" width=\"9\" height=\"9\" class=\"collapseRegion\" data-collapsed=\""
                        + (item.IsToggleOpen ? "false" : "true") + "\"/> ");
                html.Append("<img src=\"" + prefix + "images/" + HttpUtility.HtmlAttributeEncode(item.IconPath) + "\" width=\"16\" height=\"16\" align=\"absbottom\"/> ");
                string text = HttpUtility.HtmlEncode(item.Text);
                if (item.IsAsset)
                    html.Append("<a href=\"" + prefix + "asset.aspx?AssetID=" + item.AssetId + "\" class=\"popup\" rel=\"" + item.AssetId + "\">" + text + "</a>");
                else if (!string.IsNullOrEmpty(item.ReportName))
                    html.Append("<a href=\"" + prefix + "Report/report.aspx?det=" + HttpUtility.UrlEncode(item.ReportName) + "&amp;title=" + HttpUtility.UrlEncode(item.ReportTitle ?? "")
                        + (string.IsNullOrEmpty(item.ReportVariable) ? "" : "&amp;" + HttpUtility.UrlEncode(item.ReportVariable) + "=" + HttpUtility.UrlEncode(item.ReportValue ?? item.Text)) + "\">" + text + "</a>");
                else
                    html.Append(text);
                html.Append(RenderDisplayPrintItems(item.Children, depth + 1));
                html.Append("</div>");
            }
            return html.ToString();
        }

        /// <summary>The checkboxes of <paramref name="items"/>; those below an unchecked one (<paramref name="disabled"/>) are disabled.</summary>
        public string RenderConfigurationPrintItems(List<ConfigurationPrintItem> items, int depth, bool disabled)
        {
            var html = new StringBuilder();
            foreach (ConfigurationPrintItem item in items)
            {
                string name = HttpUtility.HtmlAttributeEncode(item.Name);
                html.Append("<div class=\"itemBlock\" style=\"margin-left: " + (depth == 0 ? 0 : 20) + "px;\"><input type=\"checkbox\" class=\"showCheckbox\" name=\"" + name + "\" id=\"" + name + "\""
                    + (item.IsChecked && !disabled ? " checked=\"checked\"" : "") + (disabled ? " disabled=\"disabled\"" : "") + "/> <img src=\"" + General.PathPrefix() + "images/"
                    + HttpUtility.HtmlAttributeEncode(item.IconPath) + "\" width=\"16\" height=\"16\" align=\"absbottom\"/> <label for=\"" + name + "\">" + HttpUtility.HtmlEncode(item.Text) + "</label>");
                html.Append(RenderConfigurationPrintItems(item.Children, depth + 1, disabled || !item.IsChecked));
                html.Append("</div>");
            }
            return html.ToString();
        }
    }
}
