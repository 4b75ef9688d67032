#pragma warning disable 1591

namespace ASP {
    using System;
    
    #line 1 "c:\inetpub\wwwroot\Widgets\AssetOverview.aspx"
    
    #line default
    #line hidden
    using System.Configuration;
    using System.Data;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.HtmlControls;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using LS;
    
    
    /// <summary>
    ///widgets_assetoverview_aspx
    ///</summary>
    public class widgets_assetoverview_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        #line hidden
        private static bool @__initialized;
        
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_assetoverview_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/AssetOverview.aspx";
            if ((widgets_assetoverview_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/AssetOverview.aspx";
                widgets_assetoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                widgets_assetoverview_aspx.@__initialized = true;
            }
        }

        #line 29 ""
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        #line 30 ""
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        #line 31 ""
        protected new global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #line 13 ""
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(widgets_assetoverview_aspx @__ctrl) {
            
            #line 5 ""
            @__ctrl.ContentType = "text/html";
            
            #line default
            
            #line 4 ""
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            
            #line 1 ""
            @__ctrl.EnableViewState = false;
            
            #line default
            
            #line 1 ""
            @__ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
        this.InitializeCulture();
            
            #line default
            
            #line 13 ""
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
            
            #line default
            #line hidden
        }
        
        #line default
        #line hidden
        
        #line 14 ""
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 18 ""
            Response.CacheControl = "no-cache";
            
            #line default
            #line hidden
            
            #line 19 ""
            Response.AddHeader("Pragma", "no-cache");
            
            #line default
            #line hidden
            
            #line 20 ""
            Response.Expires = -1;
            
            #line default
            #line hidden
            
            #line 22 ""
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewCategory);
            
            #line default
            #line hidden
            
            #line 23 ""
            System.Data.DataTable dt =  LS.DB.GetDataFromCache(true, 30, "web50assetoverview", "web50assetoverview");
            
            #line default
            #line hidden
            @__w.Write("\n<div class=\"dragbox-content\">\n    <table  class=\"widget2table\"  width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n        ");
            
            #line 26 ""
            foreach (System.Data.DataRow row in dt.Rows) {
                
                #line default
                #line hidden
                @__w.Write("\n            <tr>\n                <td width=\"15\" align=\"left\" ><img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Assettypeicon10"]));
                @__w.Write("\" width=\"10\" height=\"10\" hspace=\"2\" /></td>\n                <td align=\"left\" ><a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Report/report.aspx?det=Web50getdevicebytype&amp;title=All+");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetTypename"].ToString().Replace(' ', '+')));
                @__w.Write("+items&amp;@devicetype=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetType"]));
                @__w.Write("\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetTypename"]));
                @__w.Write("</a></td>\n                <td align=\"right\" width=\"50\" >");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Total"]));
                @__w.Write("</td>\n            </tr>\n        ");
                
                #line 26 ""
            }
            
            #line default
            #line hidden
            
            #line 27 ""
            @__w.Write("\n    </table>\n    ");
            
            #line 29 ""
            if (LS.User.Current().IsInRole(LS.Enums.Permission.SystemConfigurationModify)) {
                
                #line default
                #line hidden
                @__w.Write("<div style=\"float:right\"><a href=\"");
                
                #line 29 ""
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                @__w.Write("Configuration/AssetMapping/\" class=\"sml\">config</a></div>");
                
                #line 29 ""
            }
            
            #line default
            #line hidden
            @__w.Write("\n</div>");
            
            #line 30 ""
        }
        
        #line default
        #line hidden
        
        #line 1 ""
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(widgets_assetoverview_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        #line default
        #line hidden
        
        #line 1 ""
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1654595560;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
