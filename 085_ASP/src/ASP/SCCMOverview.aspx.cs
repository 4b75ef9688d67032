/*
 * Renders a small widget with four linked report counts, each read from the AssetCounts collection
 * of the Widgets_SCCMOverview base class. Before any markup, the render method disables caching
 * and checks the dashboard permission. It then checks the license held in the application cache;
 * without feature access it executes the feature error page in place of the widget. The
 * constructor and FrameworkInitialize register the file dependencies and install the render method
 * as the page's render delegate.
 */
using System.Web;
using LS;
using System.Web.Profile;
using System.Web.UI.WebControls;

namespace ASP
{
    public class widgets_sccmoverview_aspx : global::Widgets_SCCMOverview, System.Web.IHttpHandler
    {
        /// <summary>
        /// Guards the one-time build of the shared dependency list, which here covers both the
        /// .aspx file and its .aspx.cs file.
        /// </summary>
        private static bool @__initialized;

        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_sccmoverview_aspx()
        {
            this.AppRelativeVirtualPath = "~/Widgets/SCCMOverview.aspx";
            if ((ASP.widgets_sccmoverview_aspx.@__initialized == false))
            {
                // Two entries, so both the markup file and its code file are registered as
                // dependencies.
                string[] fileList = new string[2];
                fileList[0] = "~/Widgets/SCCMOverview.aspx";
                fileList[1] = "~/Widgets/SCCMOverview.aspx.cs";
                ASP.widgets_sccmoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(fileList);
                ASP.widgets_sccmoverview_aspx.@__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.widgets_sccmoverview_aspx @__ctrl)
        {
            this.ContentType = "text/html";
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            
            // These settings stop clients and proxies from caching the counts.
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.SeeDashboardInformation);

            // The license is read from the application cache, not looked up afresh; the cast
            // assumes the cached item is a License.
            License test = (License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
            // Without feature access, the error page for ConnectWithSCCM runs inline, with the
            // feature passed as its integer value in the query string. The return then skips all
            // widget markup.
            if (!test.HasAccessToFeatures())
            {
                Server.Execute(General.PathPrefix() + "FeatureError.aspx?feature=" + ((int)LS.Enums.Features.ConnectWithSCCM).ToString());
                return;
            }

            @__w.Write("\n<div class=\"dragbox-content\">\n    <table class=\"widget2table\" width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n        <tr>\n           <td align=\"left\" ><img src=\"images/ls.png\" width=\"10\" height=\"10\" hspace=\"2\" /><a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("Report/report.aspx?det=web50repalllicensedassets&amp;\">Licensed assets in Ralvorix</a></td>\n           <td align=\"left\" width=\"50\" >");
            // Each count is read by key from AssetCounts and HTML-encoded before it is written.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(AssetCounts["LSCount"]));
            @__w.Write("</td>\n        </tr>\n        <tr>\n            <td align=\"left\" ><img src=\"images/sccm16.png\" width=\"10\" height=\"10\" hspace=\"2\" /><a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("Report/report.aspx?det=web50repScannedBySCCM&amp;\">Assets scanned by SCCM</a></td>\n            <td align=\"left\" width=\"50\" >");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(AssetCounts["SCCMCount"]));
            @__w.Write("</td>\n        </tr>\n        <tr>\n            <td align=\"left\" ><img src=\"images/dot_green.png\" width=\"10\" height=\"10\" hspace=\"2\" /><a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("Report/report.aspx?det=web50repallassetsscannedbyralvorixandsccm&amp;\">Assets scanned by both Ralvorix and SCCM</a></td>\n            <td align=\"left\" width=\"50\" >");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(AssetCounts["BothCount"]));
            @__w.Write("</td>\n        </tr>\n        <tr>\n            <td align=\"left\" ><img src=\"images/dot_grey.png\" width=\"10\" height=\"10\" hspace=\"2\" /><a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("Report/report.aspx?det=web50repScannedBySCCMOnly&amp;\">Assets only scanned by SCCM</a></td>\n            <td align=\"left\" width=\"50\" >");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(AssetCounts["SCCMOnlyCount"]));
            // The table has exactly four rows, in a fixed order: Ralvorix, SCCM, both, SCCM
            // only.
            @__w.Write("</td>\n        </tr>\n    </table>\n</div>\n");
        
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            // Runs the base setup, installs the render delegate, registers the dependency list
            // from the constructor, and turns on request input validation.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.widgets_sccmoverview_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            return -991234705;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }

}
