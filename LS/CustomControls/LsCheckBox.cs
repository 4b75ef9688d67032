/*
 * Writes a checkbox and its label as one HTML string, with the id used for both the id and the
 * name attributes so the label's for attribute ties to the box and the value posts under that
 * name.
 */
using System.Web;
using System.Web.UI;

namespace LS.CustomControls
{
    /// <summary>A check box with its label, written straight into a page (the auto-update dialog's days).</summary>
    public class LsCheckBox : LsControl
    {
        private readonly string id;
        private readonly bool isChecked;
        private readonly string label;
        private readonly bool enabled;

        public LsCheckBox(string id, bool isChecked, string label, bool enabled)
        {
            this.id = id;
            this.isChecked = isChecked;
            this.label = label;
            this.enabled = enabled;
        }

        /// <summary>
        /// The checked and disabled attributes are written only when set; browsers do not post a
        /// disabled box, so its value then never comes back.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            string name = HttpUtility.HtmlAttributeEncode(id);
            // The id is attribute-encoded and the label HTML-encoded, so quotes or angle brackets
            // in either cannot break the markup.
            writer.Write("<input type=\"checkbox\" id=\"" + name + "\" name=\"" + name + "\"" + (isChecked ? " checked=\"checked\"" : "") + (enabled ? "" : " disabled=\"disabled\"")
                + "/><label for=\"" + name + "\">" + HttpUtility.HtmlEncode(label) + "</label>");
        }
    }
}
