/*
 * Sends every request on to the cloud-site link page without writing any markup of its own. The
 * constructor builds the file-dependency list once and shares it across all instances.
 * FrameworkInitialize then attaches that list, builds the control tree and turns on input
 * validation. The render delegate installed by the control tree performs the redirect.
 */
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using LS;

namespace ASP
{
    public class configuration_itassetdataplatform_default_aspx : System.Web.UI.Page, IRequiresSessionState
    {
        private static bool __initialized;

        private static object __fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode]
        public configuration_itassetdataplatform_default_aspx()
        {
            this.AppRelativeVirtualPath = "~/configuration/ITAssetDataPlatform/Default.aspx";
            // The static flag means only the first instance builds the dependency list; later
            // instances reuse the stored __fileDependencies.
            if (!__initialized)
            {
                string[] dependencies = new string[1];
                dependencies[0] = "~/configuration/ITAssetDataPlatform/Default.aspx";
                __fileDependencies = this.GetWrappedFileDependencies(dependencies);
                __initialized = true;
            }
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected override bool SupportAutoEvents
        {
            get
            {
                // Returning false stops methods such as Page_Load from being wired to page events
                // automatically, so rendering is the only hook that runs.
                return false;
            }
        }

        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        private void __BuildControlTree(configuration_itassetdataplatform_default_aspx __ctrl)
        {
            __ctrl.EnableViewState = false;
            this.InitializeCulture();
            // Rendering is replaced by __Render__control1, so the redirect happens at render time
            // rather than during load.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }

        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            // The one-argument Redirect ends the response, so nothing else is rendered after it.
            Response.Redirect(LS.General.PathPrefix() + "configuration/LinkWithCloudSite/Default.aspx");
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
            // This marks the request's collections to be checked for dangerous input when they are
            // read.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode]
        public override int GetTypeHashCode()
        {
            return 5381;
        }
        
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
