/*
 * Renders a fixed notice that a feature is unavailable in the freeware edition. The notice carries
 * a premium icon, two links to a pricing page and a hand icon, and the image paths are prefixed
 * with LS.General.PathPrefix(). The page derives directly from Page and builds no child controls;
 * its single render delegate writes the whole table. The static dependency list names only the
 * .aspx file and is built once, by the first constructor call. FrameworkInitialize also turns on
 * request input validation.
 */
namespace ASP
{
    using LS;
    using System.Security;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    public class incfreeware_aspx : System.Web.UI.Page, System.Web.IHttpHandler
    {

        /// <summary>
        /// Shared by all instances, so the dependency list is built only on the first construction.
        /// </summary>
        private static bool @__initialized;

        private static object @__fileDependencies;
        [System.Diagnostics.DebuggerNonUserCode()]
        public incfreeware_aspx()
        {
            this.AppRelativeVirtualPath = "~/incfreeware.aspx";
            if ((ASP.incfreeware_aspx.@__initialized == false))
            {
                System.Collections.Generic.List<string> dependencies = new System.Collections.Generic.List<string>();
                dependencies.Add("~/incfreeware.aspx");
                ASP.incfreeware_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies.ToArray());
                ASP.incfreeware_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Casts the current context's profile; any other profile type makes the cast throw.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        /// <summary>
        /// Returning false stops the page from binding Page_Load-style handlers by name; this page
        /// declares none.
        /// </summary>
        protected override bool SupportAutoEvents
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Casts the current application instance to global_asax, so only instances of that
        /// application type can be returned.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(incfreeware_aspx @__ctrl)
        {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // No child controls are added, so this delegate is the page's only source of output.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
@__w.Write("\n<table width=\"100%\" border=\"0\" cellspacing=\"8\" cellpadding=\"2\">\n  <tr>\n    <td><t" +
"able border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n      <tr>\n        <td width=\"34\" vali" +
"gn=\"top\"><img src=\"");
 @__w.Write(LS.General.PathPrefix());
@__w.Write("images/premiumbig.png\" width=\"32\" height=\"32\" /></td>\n        <td align=\"right\" v" +
"align=\"middle\"><strong><a href=\"https://www.vendor.example/pricing/?s=t\">This fea" +
"ture is NOT available in the Freeware version of Ralvorix.</a></strong> </td>\n " +
"     </tr>\n      <tr>\n        <td width=\"34\" valign=\"top\">&nbsp;</td>\n        <td " +
"align=\"right\" valign=\"middle\"><img src=\"");
@__w.Write(LS.General.PathPrefix());
@__w.Write("images/hand.png\" align=\"absbottom\" /> <a href=\"https://www.vendor.example/prici" +
"ng/?s=t\" ><b>Learn more.</b></a></td>\n      </tr>\n    </table></td>\n  </tr>\n</tabl" +
"e>\n");
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            @__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.incfreeware_aspx.@__fileDependencies);
            // Enables request validation, so the form, query string and cookie collections are
            // checked for dangerous input when they are read later.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            // Fixed per-type constant, not computed from content.
            return -1252864441;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
