using System.Collections.Generic;
using System.Text;
using System.Web;
using LS.Enums;

namespace LS.CustomControls
{
    /// <summary>
    /// A link of the left navigation (inside a <see cref="NavigationFrameControl"/>): icon, text and link, shown
    /// only to users with <see cref="Permission"/> and where <see cref="SpecialRequirements"/> holds.
    /// Pages write it with its ToString().
    /// </summary>
    public class NavigationLinkControl
    {
        public string ID;
        public string CssClass;
        public string Image;
        public string ImageLocation = "images";
        public string Text;
        public string Link;
        public bool IsButton;
        public bool DefaultHidden;
        public Permission? Permission;
        public bool SpecialRequirements = true;
        public Dictionary<string, string> ExtraAttributes;
        public bool IsNew;
        public string IsNewText;
        public bool IsCloud;
        public string Rel;
        public string CypressAttribute;
        /// <summary>The id of a <see cref="NavigationPopupControl"/> that the link's chevron opens (none where empty).</summary>
        public string PopupId;
        /// <summary>The popup of <see cref="PopupId"/> opens downwards from the link instead of upwards.</summary>
        public bool PopupBottomDrop;
        /// <summary>The row count of the report the link opens, shown beside its text (none where null).</summary>
        public int? AmountOfRowsInReport;

        public virtual bool Visible
        {
            get { return SpecialRequirements && (Permission == null || User.Current().IsInRole(Permission.Value)); }
        }

        public override string ToString()
        {
            var html = new StringBuilder("<div class=\"navigation-link\"" + (DefaultHidden ? " style=\"display: none;\"" : "") + ">");
            html.Append("<a href=\"" + HttpUtility.HtmlAttributeEncode(Link) + "\"");
            if (!string.IsNullOrEmpty(ID)) html.Append(" id=\"" + HttpUtility.HtmlAttributeEncode(ID) + "\"");
            string css = ((CssClass ?? "") + (IsButton ? " Button-sm" : "") + (IsNew ? " is-new" : "")).Trim();
            if (css != "") html.Append(" class=\"" + HttpUtility.HtmlAttributeEncode(css) + "\"");
            if (!string.IsNullOrEmpty(Rel)) html.Append(" rel=\"" + HttpUtility.HtmlAttributeEncode(Rel) + "\"");
            if (!string.IsNullOrEmpty(CypressAttribute)) html.Append(" data-cy=\"" + HttpUtility.HtmlAttributeEncode(CypressAttribute) + "\"");
            if (ExtraAttributes != null)
                foreach (KeyValuePair<string, string> attribute in ExtraAttributes)
                    html.Append(" " + attribute.Key + "=\"" + HttpUtility.HtmlAttributeEncode(attribute.Value) + "\"");
            html.Append("><table cellpadding=\"0\" cellspacing=\"0\"><tr><td>");
            if (!string.IsNullOrEmpty(Image))
                html.Append("<img src=\"" + General.PathPrefix() + HttpUtility.HtmlAttributeEncode(ImageLocation + "/" + Image) + "\" width=\"16\" height=\"16\" alt=\"\" />");
            html.Append("</td><td>" + HttpUtility.HtmlEncode(Text) + "</td>");
            if (AmountOfRowsInReport != null) html.Append("<td class=\"navigation-amount\">" + AmountOfRowsInReport + "</td>");
            if (IsNew) html.Append("<td><span class=\"newMenuItem\">" + HttpUtility.HtmlEncode(IsNewText ?? Tr.Do("New")) + "</span></td>");
            if (IsCloud) html.Append("<td><span class=\"cloudMenuItem\"><img src=\"" + General.PathPrefix() + "images/cloudcomp16_orange.png\" width=\"12\" height=\"12\" alt=\"\" /></span></td>");
            html.Append("<td>" + (string.IsNullOrEmpty(PopupId) ? "" : "<span class=\"left-menu-chevron\" data-target=\"" + HttpUtility.HtmlAttributeEncode(PopupId) + "\"" + (PopupBottomDrop ? " data-bottomdrop=\"1\"" : "") + ">&rsaquo;</span>") + "</td></tr></table></a></div>");
            return html.ToString();
        }
    }
}
