using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LS.CustomControls
{
    /// <summary>
    /// The base of the web console's own server controls. Pages also write them straight into their output
    /// (writer.Write(control)), so <see cref="ToString"/> gives the control's markup.
    /// </summary>
    public abstract class LsControl : WebControl
    {
        /// <summary>The rel attribute, read by the page's script.</summary>
        public string Rel { get; set; }

        /// <summary>The class attribute of the control's link.</summary>
        public string Class { get; set; }

        /// <summary>The data-cy attribute that names the control for browser tests.</summary>
        public string CypressAttribute { get; set; }

        protected abstract override void Render(HtmlTextWriter writer);

        public override string ToString()
        {
            using (var text = new StringWriter())
            {
                Render(new HtmlTextWriter(text));
                return text.ToString();
            }
        }

        /// <summary>The control's own attributes (id, class, rel, data-cy) for its link, each with a leading space.</summary>
        protected string LinkAttributes()
        {
            return Attribute("id", ID) + Attribute("class", Class) + Attribute("rel", Rel) + Attribute("data-cy", CypressAttribute);
        }

        protected static string Attribute(string name, string value)
        {
            return string.IsNullOrEmpty(value) ? "" : " " + name + "=\"" + HttpUtility.HtmlAttributeEncode(value) + "\"";
        }

        protected static string ImageTag(string image, int size)
        {
            return string.IsNullOrEmpty(image) ? "" : "<img src=\"" + HttpUtility.HtmlAttributeEncode(General.PathPrefix() + "images/" + image) + "\" width=\"" + size + "\" height=\"" + size + "\" alt=\"\" />";
        }
    }
}
