using System.Collections.Generic;
using System.Text;
using System.Web;

namespace LS.CustomControls
{
    /// <summary>
    /// The pop-up list of links (one a scanning server, say) that the chevron of a <see cref="NavigationLinkControl"/>
    /// with its <see cref="NavigationLinkControl.PopupId"/> opens (ralvorix.js). Pages write it with its ToString().
    /// </summary>
    public class NavigationPopupControl
    {
        public string ID;
        public string Image;
        /// <summary>Text and link of each entry.</summary>
        public Dictionary<string, string> Links = new Dictionary<string, string>();

        public override string ToString()
        {
            var html = new StringBuilder("<div id=\"" + HttpUtility.HtmlAttributeEncode(ID) + "\" class=\"navigation-popup\">");
            foreach (KeyValuePair<string, string> link in Links)
                html.Append("<a href=\"" + HttpUtility.HtmlAttributeEncode(link.Value) + "\">"
                    + (string.IsNullOrEmpty(Image) ? "" : "<img src=\"" + General.PathPrefix() + "images/" + HttpUtility.HtmlAttributeEncode(Image) + "\" width=\"16\" height=\"16\" alt=\"\" />")
                    + HttpUtility.HtmlEncode(link.Key) + "</a>");
            return html.Append("</div>").ToString();
        }
    }
}
