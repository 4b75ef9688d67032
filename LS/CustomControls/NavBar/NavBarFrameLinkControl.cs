using System.Web;
using System.Web.UI;
using LS.Enums;

namespace LS.CustomControls.NavBar
{
    /// <summary>
    /// A link in a frame or flyout list of a navigation bar menu. It is left out where the user's role lacks
    /// <see cref="Permission"/> or <see cref="SpecialRequirements"/> is false. A report link whose report has no rows
    /// is shown inactive, unless <see cref="KeepEmptyRowsLink"/> is set.
    /// </summary>
    public class NavBarFrameLinkControl : LsControl
    {
        public string Text { get; set; }
        public string Link { get; set; }
        public string Image { get; set; }
        public Permission? Permission { get; set; }
        public bool SpecialRequirements { get; set; } = true;
        public int? AmountOfRowsInReport { get; set; }
        public bool KeepEmptyRowsLink { get; set; }
        public bool DefaultSelected { get; set; }
        public bool OpenInNewTab { get; set; }
        public bool IsNew { get; set; }
        public string IsNewText { get; set; }
        public bool IsCloud { get; set; }

        public bool IsShown
        {
            get { return SpecialRequirements && (Permission == null || User.Current().IsInRole(Permission.Value)); }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!IsShown) return;
            bool inactive = AmountOfRowsInReport == 0 && !KeepEmptyRowsLink;
            writer.Write("<div class=\"navbar-link" + (inactive ? " inactive-link" : "") + "\"><a"
                + (inactive ? "" : " href=\"" + HttpUtility.HtmlAttributeEncode(Link ?? "#") + "\"") + LinkAttributes()
                + (OpenInNewTab ? " target=\"_blank\"" : "") + (DefaultSelected ? " data-defaultselected=\"1\"" : "") + ">"
                + "<table cellpadding=\"0\" cellspacing=\"0\"><tr><td>" + ImageTag(Image, 16) + "</td><td>" + HttpUtility.HtmlEncode(Text) + "</td>"
                + (AmountOfRowsInReport == null ? "" : "<td class=\"navigation-amount\">" + AmountOfRowsInReport + "</td>")
                + (IsNew ? "<td><span class=\"newMenuItem\">" + HttpUtility.HtmlEncode(IsNewText ?? Tr.Do("New")) + "</span></td>" : "")
                + (IsCloud ? "<td><span class=\"cloudMenuItem\">" + ImageTag("cloudcomp16_orange.png", 12) + "</span></td>" : "")
                + "</tr></table></a></div>");
        }
    }
}
