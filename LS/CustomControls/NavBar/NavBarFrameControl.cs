using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using LS.Enums;

namespace LS.CustomControls.NavBar
{
    /// <summary>
    /// A group of a navigation bar menu: a heading and its links, a search box, or, with <see cref="FlyoutId"/>, a
    /// heading with a count that opens the menu's list of that id beside it. Left out where the user's role lacks
    /// <see cref="Permission"/> or <see cref="SpecialRequirements"/> is false.
    /// </summary>
    public class NavBarFrameControl : LsControl
    {
        public string Text { get; set; }
        public Permission? Permission { get; set; }
        public bool SpecialRequirements { get; set; } = true;
        public List<NavBarFrameLinkControl> Links { get; set; } = new List<NavBarFrameLinkControl>();
        public int AmountOfRowsInReport { get; set; }
        public string FlyoutId { get; set; }
        public int? FlyoutWidth { get; set; }
        public string SearchId { get; set; }
        public string SearchLabelId { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!SpecialRequirements || Permission != null && !User.Current().IsInRole(Permission.Value)) return;
            writer.Write("<div class=\"navbar-frame" + (string.IsNullOrEmpty(CssClass) ? "" : " " + HttpUtility.HtmlAttributeEncode(CssClass)) + "\">");
            if (!string.IsNullOrEmpty(FlyoutId))
            {
                writer.Write("<a" + Attribute("data-flyoutId", FlyoutId) + Attribute("data-flyoutWidth", FlyoutWidth?.ToString()) + LinkAttributes()
                    + "><table cellpadding=\"0\" cellspacing=\"0\"><tr><td>" + HttpUtility.HtmlEncode(Text) + "</td><td class=\"navigation-amount\">"
                    + AmountOfRowsInReport + "</td><td>" + ImageTag("arrow-right.png", 12) + "</td></tr></table></a>");
            }
            else if (!string.IsNullOrEmpty(SearchId))
            {
                writer.Write("<input type=\"search\" class=\"navbar-search\" autocomplete=\"off\"" + Attribute("id", SearchId) + Attribute("placeholder", Text) + " />"
                    + "<span class=\"navbar-search-label\"" + Attribute("id", SearchLabelId) + "></span>");
            }
            else
            {
                if (!string.IsNullOrEmpty(Text)) writer.Write("<span>" + HttpUtility.HtmlEncode(Text) + "</span>");
                foreach (NavBarFrameLinkControl link in Links) writer.Write(link.ToString());
            }
            writer.Write("</div>");
        }
    }
}
