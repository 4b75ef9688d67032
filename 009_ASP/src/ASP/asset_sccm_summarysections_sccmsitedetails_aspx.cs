/*
 * Renders a read-only HTML fragment about one site. It starts with a two-column table of the name,
 * build number, code, status and version from sccmSiteInfo, then lists each row of the
 * sccmSiteAssets DataTable. Both values come from the base class and are read directly at render
 * time, so they must be set before rendering starts. The constructor records file dependencies
 * once per type, and FrameworkInitialize disables view state, attaches the render callback and
 * enables request validation. __Render__control1 then writes all markup straight to the
 * HtmlTextWriter, with no server controls in between.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using LS.Models;
using LS.Models.Sccm;

namespace ASP {
    public class asset_sccm_summarysections_sccmsitedetails_aspx : global::Asset_SCCM_SummarySections_SccmSiteDetails, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        /// <summary>
        /// Static and shared by every instance; false until the first constructor run has built
        /// __fileDependencies, so the dependency list is built only once per type.
        /// </summary>
        private static bool __initialized;
        /// <summary>
        /// Holds the wrapped form of the markup and code-behind paths; FrameworkInitialize hands
        /// this same object to AddWrappedFileDependencies on every request.
        /// </summary>
        private static object __fileDependencies;
        [System.Diagnostics.DebuggerNonUserCode()]
        public asset_sccm_summarysections_sccmsitedetails_aspx() {
            string[] dependencies;
            // Set on every instance, outside the static check, so each page object carries its own
            // virtual path even after the dependencies are cached.
            this.AppRelativeVirtualPath = "~/Asset/SCCM/SummarySections/SccmSiteDetails.aspx";
            if ((global::ASP.asset_sccm_summarysections_sccmsitedetails_aspx.__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Asset/SCCM/SummarySections/SccmSiteDetails.aspx";
                dependencies[1] = "~/Asset/SCCM/SummarySections/SccmSiteDetails.aspx.cs";
                // GetWrappedFileDependencies turns the two app-relative paths into the object that
                // AddWrappedFileDependencies later accepts; the flag is set only after this
                // succeeds.
                global::ASP.asset_sccm_summarysections_sccmsitedetails_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.asset_sccm_summarysections_sccmsitedetails_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(asset_sccm_summarysections_sccmsitedetails_aspx __ctrl) {
            // View state is switched off, so this page writes no hidden view-state field and keeps
            // nothing between requests.
            __ctrl.EnableViewState = false;
            this.InitializeCulture();
            // Registers __Render__control1 as the render callback, so all output of the page comes
            // from that single method rather than from child controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes the fragment in document order, alternating literal HTML with data values. Every
        /// data value passes through HtmlEncode, so a Name such as a&lt;b is written as a&amp;lt;b
        /// and cannot open a tag.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n\n<table id=\"generalsccmserverinfo\" border=\"0\" cellpadding=\"3\" cellspacing=\"1\" s" +
                        "tyle=\"border-collapse: collapse\">\n    <tbody>\n    <tr>\n        <td align=\"righ" +
                        "t\" valign=\"top\"><strong>Name:</strong>&nbsp;</td>\n        <td align=\"left\" cl" +
                        "ass=\"stippel\">\n            <span>");
            
            #line 27 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(sccmSiteInfo.Name));
            
            #line default
            #line hidden
            __w.Write("</span>\n        </td>\n    </tr>\n    <tr>\n        <td align=\"right\" valign=\"top\"><s" +
                        "trong>Buildnumber:</strong>&nbsp;</td>\n        <td align=\"left\" class=\"stippel\"" +
                        ">\n            <span>");
            
            #line 32 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(sccmSiteInfo.BuildNumber));
            
            #line default
            #line hidden
            __w.Write("</span>\n        </td>\n    </tr>\n    <tr>\n        <td align=\"right\" valign=\"top\"><" +
                        "strong>Code:</strong>&nbsp;</td>\n        <td align=\"left\" class=\"stippel\">\n     " +
                        "       <span>");
            
            #line 38 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(sccmSiteInfo.Code));
            
            #line default
            #line hidden
            __w.Write("</span>\n        </td>\n    </tr>\n    <tr>\n        <td align=\"right\" valign=\"top\"><" +
                        "strong>Status:</strong>&nbsp;</td>\n        <td align=\"left\" class=\"stippel\">\n  " +
                        "          <span>");
            
            #line 44 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(sccmSiteInfo.Status));
            
            #line default
            #line hidden
            __w.Write("</span>\n        </td>\n    </tr>\n    <tr>\n        <td align=\"right\" valign=\"top\"><" +
                        "strong>Version:</strong>&nbsp;</td>\n        <td align=\"left\" class=\"stippel\">\n " +
                        "           <span>");
            
            #line 50 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(sccmSiteInfo.Version));
            
            #line default
            #line hidden
            // Closes the details table and opens the asset list with its header row; the fourth
            // header cell takes width 100% so the three data columns stay at their natural width
            // on the left.
            __w.Write("</span>\n        </td>\n    </tr>\n    </tbody>\n</table>\n<table width=\"100%\" border=\"0" +
                        "\" cellpadding=\"1\" cellspacing=\"0\" id=\"softtbl\">\n    <tr>\n        <td width=\"50" +
                        "%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;bor" +
                        "der-top:1px solid #CCCCCC;white-space: nowrap;\"><strong><span class=\"stippel\"></" +
                        "span>&nbsp;Site assets </strong></td>\n    </tr>\n    <tr>\n        <td valign=\"to" +
                        "p\">\n            <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0" +
                        "\" >\n                <thead>\n                    <th valign=\"middle\" class=\"t" +
                        "blcell\">Name</th>\n                    <th valign=\"middle\" class=\"tblcell\">OS Ver" +
                        "sion</th>\n                    <th valign=\"middle\" class=\"tblcell\">Model</th>\n   " +
                        "                 <th width=\"100%\" valign=\"middle\" class=\"tblcell\">&nbsp;</th>\n  " +
                        "              </thead>\n            ");
            
            #line 72 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
            // i counts rows starting at 1 for striping. If Rows is empty the loop body never runs
            // and only the header row and closing tags are written.
            int i = 1;
                // Rows are visited in table order; the AssetId, Name,
                // OperatingSystemNameandVersion and PcModel columns must exist, or the DataRow
                // indexer throws.
                foreach (DataRow row in sccmSiteAssets.Rows)
                {
                
            #line default
            #line hidden
            __w.Write("\n                <tr ");
            
            #line 74 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
                // Only even counts add class "ne": the first row (i=1) is plain, the second (i=2)
                // is marked, the third plain again.
                if (i % 2 == 0) {
            
            #line default
            #line hidden
            __w.Write("class=\"ne\"");
            
            #line 74 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
                }
            
            #line default
            #line hidden
            __w.Write(">\n                    ");
            
            #line 75 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
                        // Only a row with a non-null AssetId gets a link; a DBNull AssetId falls
                        // to the else branch, which writes the name as plain text.
                        if (row["AssetId"] != DBNull.Value)
                        {
            
            #line default
            #line hidden
            // The same HTML-encoded AssetId goes into the rel attribute here and into the
            // asset.aspx query string below.
            __w.Write("\n                            <td class=\"lef\" style=\"white-space: nowrap\"><a rel=" +
                            "\"");
            
            #line 77 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetId"]));
            
            #line default
            #line hidden
            __w.Write("\" class=\"popup\" href=\"");
            
            #line 77 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
            // For an AssetId of 42 the href becomes the PathPrefix() result followed by
            // asset.aspx?AssetID=42.
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("asset.aspx?AssetID=");
            
            #line 77 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetId"]));
            
            #line default
            #line hidden
            __w.Write("\">");
            
            #line 77 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Name"]));
            
            #line default
            #line hidden
            __w.Write("</a></td>   \n                        ");
            
            #line 78 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
                        }
                        else
                        {
            
            #line default
            #line hidden
            __w.Write("\n                            <td class=\"lef\" style=\"white-space: nowrap\">");
            
            #line 80 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Name"]));
            
            #line default
            #line hidden
            __w.Write("</td>   \n                        ");
            
            #line 81 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
                        }
                    
            #line default
            #line hidden
            __w.Write("\n                    <td class=\"stippel\" style=\"white-space: nowrap\">");
            
            #line 82 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["OperatingSystemNameandVersion"]));
            
            #line default
            #line hidden
            __w.Write("</td>\n                    <td class=\"lef\" style=\"white-space: nowrap\">");
            
            #line 83 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["PcModel"]));
            
            #line default
            #line hidden
            __w.Write("</td>\n                    <td class=\"lef\" width=\"100%\">&nbsp;</td>\n             " +
                        "   </tr>\n                ");
            
            #line 85 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\SccmSiteDetails.aspx"
                    // Advances the stripe counter after every row, whichever branch wrote the name
                    // cell.
                    i++;
                }
            
            #line default
            #line hidden
            // Closes the inner asset table, its cell and row, and the outer table opened before
            // the header.
            __w.Write("\n\n            </table>\n        </td>\n    </tr>\n</table>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Base initialisation runs first, then the control tree is built, so the render
            // callback is in place before any rendering.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.asset_sccm_summarysections_sccmsitedetails_aspx.__fileDependencies);
            // Turns on request validation: form, query string and cookie values are checked for
            // markup-like content when the page reads them, and such content raises an exception.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed value the page framework uses to identify this page type, for
            // example when it checks view state.
            return 1615141082;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands off to Page.ProcessRequest, which runs the page life cycle, including
            // FrameworkInitialize and rendering through the registered callback.
            base.ProcessRequest(context);
        }
    }
}
