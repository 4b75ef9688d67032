namespace ASP {
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// The compiled class of ~/css/style.aspx, the product's own stylesheet, which every page links and the helpdesk
    /// master's batch names in its object factory; the first commit holds neither its class nor its markup. Written:
    /// only the rules that the pages' behaviour rests on, the classes that their markup and scripts hide elements with
    /// (the type-specific rows of a form, whose fields jQuery Validation then skips; the config tables' template rows
    /// and id cells, class dummy; the location map's names, hiddenpin; paging links that keep their place). The look
    /// stays out.
    /// </summary>
    public class css_style_aspx : Page {

        public css_style_aspx() {
            AppRelativeVirtualPath = "~/css/style.aspx";
        }

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            ResponseEncoding = "utf-8";
            EnableViewState = false;
            EnableEventValidation = false;
        }

        protected override void Render(HtmlTextWriter writer) {
            HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            Response.Expires = 10080;
            writer.Write(
                ".display-none, .hide, .hidden, .dummy, .hiddenpin {\n    display: none;\n}\n" +
                ".notshown {\n    visibility: hidden;\n}\n");
        }
    }
}
