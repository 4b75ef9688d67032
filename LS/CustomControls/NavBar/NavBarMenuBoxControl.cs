using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace LS.CustomControls.NavBar
{
    /// <summary>
    /// The dropdown of a navigation bar item: its frames in the left column and, where there are any, the flyout
    /// lists in a right column with a search box, each list under the id its frame names.
    /// </summary>
    public class NavBarMenuBoxControl : LsControl
    {
        public string MenuTitle { get; set; }
        public List<NavBarFrameControl> Frames { get; set; } = new List<NavBarFrameControl>();
        public Dictionary<string, List<NavBarFrameLinkControl>> FlyoutLists { get; set; } = new Dictionary<string, List<NavBarFrameLinkControl>>();

        /// <summary>The least height of the dropdown in pixels; -1 for none.</summary>
        public int MinimumListHeight { get; set; } = -1;

        /// <summary>The left column takes the width of its links instead of the fixed one.</summary>
        public bool HasAutoWidth { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"menubox\"" + Attribute("data-menu", MenuTitle)
                + (MinimumListHeight < 0 ? "" : " data-minheight=\"" + MinimumListHeight + "\" style=\"min-height: " + MinimumListHeight + "px;\"")
                + "><table cellpadding=\"0\" cellspacing=\"0\"><tr><td class=\"left-navbar-column\"" + (HasAutoWidth ? " style=\"width: auto;\"" : "")
                + "><div class=\"navbar-frames-holder\">");
            foreach (NavBarFrameControl frame in Frames) writer.Write(frame.ToString());
            writer.Write("</div></td>");
            if (FlyoutLists.Count > 0)
            {
                writer.Write("<td class=\"right-navbar-column\"><input type=\"search\" class=\"navbar-search\" autocomplete=\"off\""
                    + Attribute("placeholder", Tr.Do("Search") + "...") + " />");
                foreach (KeyValuePair<string, List<NavBarFrameLinkControl>> list in FlyoutLists)
                {
                    writer.Write("<div class=\"navigation-popup-list\" style=\"display: none;\"" + Attribute("id", list.Key) + ">");
                    foreach (NavBarFrameLinkControl link in list.Value) if (link != null) writer.Write(link.ToString());
                    writer.Write("</div>");
                }
                writer.Write("</td>");
            }
            writer.Write("</tr></table></div>");
        }
    }
}
