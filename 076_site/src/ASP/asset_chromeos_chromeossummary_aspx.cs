/*
 * Renders the ChromeOS summary section for an asset. After a role check it emits up to two
 * bordered panels, one for trusted platform modules and one for volumes, each shown only when the
 * matching count from the base page is positive. Each panel writes a header row with an icon and a
 * title. It then runs ConfigListView.aspx within the same request through Server.Execute, passing
 * a subdet value of tpm or volumes plus the incoming AssetID and ChromeOsId, so the list markup
 * lands inside the panel's cell. FrameworkInitialize wires up the render method before anything is
 * written, and the first instance builds the static dependency list that later instances reuse.
 */
namespace ASP {
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Resources;
    using System.Security.Cryptography;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Hosting;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using LS;
    
    
    /// <summary>
    /// The page handler inherits TpmCount and VolumeCount from its base page and implements
    /// IRequiresSessionState, so ASP.NET makes session state available for the whole request.
    /// </summary>
    public class asset_chromeos_chromeossummary_aspx : Asset_ChromeOs_ChromeOsSummary, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Guards the one-time setup of the shared dependency list and becomes true once the first
        /// instance has stored it.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Shared by all instances; holds the wrapped form of the two page files, which
        /// FrameworkInitialize registers on every request.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_chromeos_chromeossummary_aspx() {
            string[] dependencies;
            // Every instance records its app-relative path, whether or not the shared setup has
            // already run.
            this.AppRelativeVirtualPath = "~/Asset/ChromeOs/ChromeOsSummary.aspx";
            // Only the first construction builds the list; later instances skip straight past and
            // reuse the stored value.
            if ((global::ASP.asset_chromeos_chromeossummary_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Asset/ChromeOs/ChromeOsSummary.aspx";
                dependencies[1] = "~/Asset/ChromeOs/ChromeOsSummary.aspx.cs";
                global::ASP.asset_chromeos_chromeossummary_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.asset_chromeos_chromeossummary_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.Control @__BuildControl__control1(global::ASP.asset_chromeos_chromeossummary_aspx @__ctrl) {
            // With view state off, this fragment carries no view state in its output.
            @__ctrl.EnableViewState = false;
            this.InitializeCulture();
            // The delegate replaces normal child rendering, so all of the page's output comes from
            // __Render__control1.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
            return @__ctrl;
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 3 "/nombrdot//Asset/ChromeOs/ChromeOsSummary.aspx"
 // The permission check runs before any markup is written, so a user without ViewAssetSummaryPages
 // is handled by CheckRoleRedirect before either panel appears.
 LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssetSummaryPages); 
            
            #line default
            #line hidden
            
            #line 5 "/nombrdot//Asset/ChromeOs/ChromeOsSummary.aspx"
 // A TpmCount of zero or less skips the whole panel, header included, so no empty TPM section is
 // shown.
 if (TpmCount > 0)
{ 
            
            #line default
            #line hidden
            @__w.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n        <tr>\n  " +
                    "          <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px " +
                    "solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap\">\n                <" +
                    "img src=\"");
            
            #line 12 "/nombrdot//Asset/ChromeOs/ChromeOsSummary.aspx"
                      // The path prefix goes in front of the relative image path, giving a src of
                      // prefix + images/tpm.png.
                      @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/tpm.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" cla" +
                    "ss=\"titleIcon\" />\n                <strong>Trusted platform modules</strong>\n        " +
                    "    </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                " +
                    "");
            
            #line 17 "/nombrdot//Asset/ChromeOs/ChromeOsSummary.aspx"
           // Server.Execute runs the list page inside this request and writes its output at this
           // point in the response. AssetID and ChromeOsId are copied from the current request as
           // they are, and subdet=tpm is added.
           Server.Execute(LS.General.PathPrefix() + "Asset/ChromeOs/ConfigListView.aspx?subdet=tpm&AssetID=" + Request["AssetID"] + "&ChromeOsId=" + Request["ChromeOsId"]); 
            
            #line default
            #line hidden
            @__w.Write("\n                <br/>\n            </td>\n        </tr>\n    </table>\n");
            
            #line 21 "/nombrdot//Asset/ChromeOs/ChromeOsSummary.aspx"
}

            
            #line default
            #line hidden
            
            #line 22 "/nombrdot//Asset/ChromeOs/ChromeOsSummary.aspx"
 // Same layout as the TPM panel and shown only when VolumeCount is positive; when both counts are
 // positive, the TPM panel comes first and the volumes panel second.
 if (VolumeCount > 0)
{ 
            
            #line default
            #line hidden
            @__w.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n        <tr>\n  " +
                    "          <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px " +
                    "solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap\">\n                <" +
                    "img src=\"");
            
            #line 29 "/nombrdot//Asset/ChromeOs/ChromeOsSummary.aspx"
                      @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/diskpartition.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbot" +
                    "tom\" class=\"titleIcon\" />\n                <strong>Volumes</strong>\n            </td>" +
                    "\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                ");
            
            #line 34 "/nombrdot//Asset/ChromeOs/ChromeOsSummary.aspx"
           // The same child page is reused with subdet=volumes, so the two panels differ only in
           // icon, title and this value.
           Server.Execute(LS.General.PathPrefix() + "Asset/ChromeOs/ConfigListView.aspx?subdet=volumes&AssetID=" + Request["AssetID"] + "&ChromeOsId=" + Request["ChromeOsId"]); 
            
            #line default
            #line hidden
            @__w.Write("\n                <br/>\n            </td>\n        </tr>\n    </table>\n");
            
            #line 38 "/nombrdot//Asset/ChromeOs/ChromeOsSummary.aspx"
}

            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Sets view state, culture and the render delegate before the dependencies are
            // registered.
            this.@__BuildControl__control1(this);
            // Registers the list that the first constructor stored in the static field.
            this.AddWrappedFileDependencies(global::ASP.asset_chromeos_chromeossummary_aspx.@__fileDependencies);
            // Turns on ASP.NET request validation, so later reads of Request values, such as
            // AssetID and ChromeOsId in the render method, are validated when they are accessed.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -957128423;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands off entirely to the base Page pipeline, which calls FrameworkInitialize and
            // later the render delegate.
            base.ProcessRequest(context);
        }
    }
}
