/*
 * Renders one top-level navigation bar entry as a single anchor that wraps a 16-pixel icon, the
 * encoded text and an optional "New" badge; the entry can be set up through its properties or
 * through the constructor.
 */
using System.Web;
using System.Web.UI;

namespace LS.CustomControls.NavBar
{
    /// <summary>A top item of the navigation bar: icon and text, linking to the area's start page.</summary>
    public class NavBarLinkControl : LsControl
    {
        public string Image { get; set; }
        public string Text { get; set; }
        public string Link { get; set; }
        public bool OpenInNewTab { get; set; }
        public bool IsNew { get; set; }

        /// <summary>The item is left out where this is false.</summary>
        public bool SpecialRequirements { get; set; } = true;

        public NavBarLinkControl()
        {
        }

        /// <summary>
        /// Only image, text and link are required; the new-tab and badge flags default to false,
        /// and SpecialRequirements keeps its default of true.
        /// </summary>
        public NavBarLinkControl(string image, string text, string link, bool openInNewTab = false, bool isNew = false)
        {
            Image = image;
            Text = text;
            Link = link;
            OpenInNewTab = openInNewTab;
            IsNew = isNew;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!SpecialRequirements) return;
            // A null Link falls back to "#", so the anchor always has an href; Text and Link are
            // encoded here, so text that is already encoded would be encoded twice.
            writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(Link ?? "#") + "\"" + LinkAttributes() + (OpenInNewTab ? " target=\"_blank\"" : "") + ">"
                + "<span class=\"wspan\">" + ImageTag(Image, 16) + "<span>" + HttpUtility.HtmlEncode(Text) + "</span>"
                + (IsNew ? "<span class=\"newMenuItem\">" + HttpUtility.HtmlEncode(Tr.Do("New")) + "</span>" : "") + "</span></a>");
        }
    }
}
