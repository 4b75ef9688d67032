/*
 * Builds an img tag for a file in the images folder as a string, with the same size used for width
 * and height and an empty alt. The id, class, style and title attributes appear only when given
 * and non-empty, each attribute-encoded.
 */
using System.Web;

namespace LS.CustomControls
{
    /// <summary>An icon of the images folder, written with its ToString().</summary>
    public class LsIconControl
    {
        /// <summary>
        /// A public field set from the constructor's id argument; when left empty, no id attribute
        /// is written.
        /// </summary>
        public string ID;
        private readonly string image;
        private readonly string style;
        private readonly int size;
        private readonly string cssClass;
        private readonly string title;

        /// <summary>
        /// Only image, style and size are required; the rest default to empty strings and are then
        /// left out of the tag.
        /// </summary>
        public LsIconControl(string image, string style, int size, string cssClass = "", string id = "", string title = "")
        {
            this.image = image;
            this.style = style;
            this.size = size;
            this.cssClass = cssClass;
            ID = id;
            this.title = title;
        }

        public override string ToString()
        {
            // A size of 16 gives width="16" height="16"; the image name is attribute-encoded
            // before it is joined onto the images path.
            return "<img src=\"" + General.PathPrefix() + "images/" + HttpUtility.HtmlAttributeEncode(image) + "\" width=\"" + size + "\" height=\"" + size + "\" alt=\"\""
                + (string.IsNullOrEmpty(ID) ? "" : " id=\"" + HttpUtility.HtmlAttributeEncode(ID) + "\"")
                + (string.IsNullOrEmpty(cssClass) ? "" : " class=\"" + HttpUtility.HtmlAttributeEncode(cssClass) + "\"")
                + (string.IsNullOrEmpty(style) ? "" : " style=\"" + HttpUtility.HtmlAttributeEncode(style) + "\"")
                + (string.IsNullOrEmpty(title) ? "" : " title=\"" + HttpUtility.HtmlAttributeEncode(title) + "\"") + " />";
        }
    }
}
