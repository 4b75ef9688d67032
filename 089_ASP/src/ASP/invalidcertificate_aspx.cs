/*
 * Serves a fixed HTML page whose body says only "Invalid Certificate!", with an empty title inside
 * the head element. The constructor fills the static dependency list once, and FrameworkInitialize
 * builds the tree, registers the dependencies and then turns on request validation. The page sets
 * no render delegate, so its children render in the order they were added: the leading literal,
 * then the head, then the body literal.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;
namespace ASP
{
    /// <summary>
    /// Implementing IRequiresSessionState makes ASP.NET load read-write session state for each
    /// request to this page.
    /// </summary>
    public class invalidcertificate_aspx : global::InvalidCertificate, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        private static bool @__initialized;
        private static object @__fileDependencies;
        [System.Diagnostics.DebuggerNonUserCode()]
        public invalidcertificate_aspx()
        {
            this.AppRelativeVirtualPath = "~/InvalidCertificate.aspx";
            // Only the first construction builds the list; later instances reuse the static value.
            if ((ASP.invalidcertificate_aspx.@__initialized == false))
            {
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/InvalidCertificate.aspx";
                dependencies[1] = "~/InvalidCertificate.aspx.cs";
                ASP.invalidcertificate_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.invalidcertificate_aspx.@__initialized = true;
            }
        }
        /// <summary>
        /// The title control is given no text, so the page has an empty title element.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3()
        {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2()
        {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The head control is created with the tag name head, and the title is its only child.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");

            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();


            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.invalidcertificate_aspx @__ctrl)
        {
            @__ctrl.EnableViewState = false;
            this.InitializeCulture();

            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            // The head control is added between these two literals, so it lands after the opening
            // html tag and before the body.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n<!DOCTYPE html>\n\n<html>\n    "));

            
            @__parser.AddParsedSubObject(@__ctrl1);

            
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <body>\n        Invalid Certificate!\n    </body>\n</html>\n"));
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.invalidcertificate_aspx.@__fileDependencies);
            // Runs after the tree is built. With validation on, reading request collections such
            // as the query string or form throws if a value looks like markup.
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            return -1931334643;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
