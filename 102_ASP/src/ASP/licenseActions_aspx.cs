/*
 * Page class for licenseActions that contributes no markup or controls of its own. Its tree step
 * only disables view state and initializes culture, so any output comes from the licenseActions
 * base class. The dependency list covers the .aspx and .aspx.cs files and is built on first
 * construction.
 */
namespace ASP
{
    using System.Security;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    public class licenseactions_aspx : global::licenseActions, System.Web.IHttpHandler
    {

        private static bool @__initialized;

        private static object @__fileDependencies;
        [System.Diagnostics.DebuggerNonUserCode()]
        public licenseactions_aspx()
        {
            this.AppRelativeVirtualPath = "~/licenseActions.aspx";
            if ((ASP.licenseactions_aspx.@__initialized == false))
            {
                System.Collections.Generic.List<string> dependencies = new System.Collections.Generic.List<string>();
                dependencies.Add("~/licenseActions.aspx");
                dependencies.Add("~/licenseActions.aspx.cs");
                ASP.licenseactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies.ToArray());
                ASP.licenseactions_aspx.@__initialized = true;
            }
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(licenseactions_aspx @__ctrl)
        {
            // Only view state is configured here; no render delegate is set, so the base class
            // produces the output.
            @__ctrl.EnableViewState = false;
            this.InitializeCulture();
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            @__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.licenseactions_aspx.@__fileDependencies);
            // Enables request validation, so the request collections are checked when the base
            // class reads them.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            // Returns a fixed constant for this type.
            return 5381;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
