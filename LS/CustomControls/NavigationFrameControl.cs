using System.Linq;
using System.Text;
using System.Web;
using LS.Enums;

namespace LS.CustomControls
{
    /// <summary>
    /// A titled group of links in the left navigation. It is left out for users without <see cref="Permission"/>
    /// where <see cref="SpecialRequirements"/> is false and where none of its links is shown. Pages write it with its ToString().
    /// </summary>
    public class NavigationFrameControl
    {
        public string Text;
        public Permission? Permission;
        public NavigationLinkControl[] Links = new NavigationLinkControl[0];
        public bool SpecialRequirements = true;

        public override string ToString()
        {
            if (!SpecialRequirements) return "";
            if (Permission != null && !User.Current().IsInRole(Permission.Value)) return "";
            NavigationLinkControl[] shown = Links.Where(x => x.Visible).ToArray();
            if (shown.Length == 0) return "";
            var html = new StringBuilder("<div class=\"navigation-frame\"><span>" + HttpUtility.HtmlEncode(Text) + "</span>");
            foreach (NavigationLinkControl link in shown) html.Append(link);
            return html.Append("</div>").ToString();
        }
    }
}
