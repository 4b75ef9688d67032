/*
 * Renders the installed-software section for one asset as an HTML fragment. It writes a style
 * block, a title bar with an icon, and then either a striped table of the entries in
 * sccmAssetInfo.SccmSoftwares or a single "No information found" row when that list is empty.
 * sccmAssetInfo comes from the base class and is read directly at render time. The constructor
 * records the markup and code-behind paths once per type, and FrameworkInitialize builds the tree,
 * attaches those dependencies and enables request validation. __Render__control1 then produces all
 * output.
 */
using System;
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
    public class asset_sccm_summarysections_sccmsoftware_aspx : global::Asset_SCCM_SummarySections_sccmsoftware, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        /// <summary>
        /// Static and shared by every instance; it flips to true after the first constructor run so
        /// the dependency list is built only once per type.
        /// </summary>
        private static bool __initialized;
        /// <summary>
        /// Holds the wrapped markup and code-behind paths; each FrameworkInitialize call passes
        /// this same object to AddWrappedFileDependencies.
        /// </summary>
        private static object __fileDependencies;
        [System.Diagnostics.DebuggerNonUserCode()]
        public asset_sccm_summarysections_sccmsoftware_aspx() {
            string[] dependencies;
            // Assigned on every instance, outside the static check, so each page object knows its
            // own virtual path.
            this.AppRelativeVirtualPath = "~/Asset/SCCM/SummarySections/sccmsoftware.aspx";
            if ((global::ASP.asset_sccm_summarysections_sccmsoftware_aspx.__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Asset/SCCM/SummarySections/sccmsoftware.aspx";
                dependencies[1] = "~/Asset/SCCM/SummarySections/SccmSoftware.aspx.cs";
                global::ASP.asset_sccm_summarysections_sccmsoftware_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.asset_sccm_summarysections_sccmsoftware_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(asset_sccm_summarysections_sccmsoftware_aspx __ctrl) {
            // View state is off, so no hidden view-state field is written and no state carries
            // across requests.
            __ctrl.EnableViewState = false;
            this.InitializeCulture();
            // All page output comes from __Render__control1 once this delegate is registered.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// The style block comes first so the softwareTitle and softwarePublisher classes clip long
        /// text at 300px with an ellipsis, and is64Bit fixes a 50px column.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n\r\n<style type=\"text/css\">\r\n    .softwareTitle, .softwarePublisher {\r\n        white-space: nowrap;\r\n        width: 300px;\r\n        text-overflow: ellipsis;\r\n        overflow: hidden;\r\n        display: inline-block;\r\n    }\r\n\r\n    .is64Bit {\r\n        white-space: nowrap;\r\n        width: 50px;\r\n        display: inline-block;\r\n    }\r\n</style>\r\n<table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" id=\"softtbl\">\r\n    <tr>\r\n        <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom: 1px solid #CCCCCC; border-" +
                        "top: 1px solid #CCCCCC; white-space: nowrap;\"><strong><span class=\"stippel\">\r\n   " +
                        "         <img src=\"");
            
            #line 27 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/software.png\" hspace=\"1\" align=\"absbottom\" /></span>Installed software" +
                        " </strong></td>\r\n    </tr>\r\n</table>\r\n<table max-width=\"100%\" border=\"0\" cellpadd" +
                        "ing=\"1\" cellspacing=\"0\" id=\"softtbl\">\r\n\r\n    ");
            
            #line 31 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            // i starts at 1 and increases after each entry; even values add class "ne", so the
            // 2nd, 4th and later even rows are marked.
            int i = 1;

            // A count of zero skips the header and the loop and goes to the else branch, which
            // writes one placeholder row; a null SccmSoftwares throws here instead.
            if (sccmAssetInfo.SccmSoftwares.Count > 0) {
            
            #line default
            #line hidden
            __w.Write("\r\n    <tr>\r\n        <td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\r\n        <td valign=\"" +
                        "middle\" class=\"tblcell\">Software</td>\r\n        <td valign=\"middle\" class=\"tb" +
                        "lcell\">Version</td>\r\n        <td valign=\"middle\" class=\"tblcell\">Publisher</" +
                        "td>\r\n        <td valign=\"middle\" class=\"tblcell\">Install Date</td>\r\n        <" +
                        "td valign=\"middle\" class=\"tblcell is64Bit\">Is 64bit</td>\r\n        <td align=\"" +
                        "right\" valign=\"middle\" class=\"tblcell\"></td>\r\n    </tr>\r\n    ");
            
            #line 43 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
                // One table row per SccmSoftware, in list order.
                foreach (SccmSoftware soft in sccmAssetInfo.SccmSoftwares) {
            
            #line default
            #line hidden
            __w.Write("\r\n    <tr ");
            
            #line 45 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            if (i % 2 == 0) {
            
            #line default
            #line hidden
            __w.Write("class=\"ne\"\r\n        ");
            
            #line 46 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            }
            
            #line default
            #line hidden
            __w.Write(">\r\n        <td align=\"center\" valign=\"middle\" class=\"stippel\"><span class=\"stippe" +
                        "l\">\r\n            <a href=\"https://www.google.com/search?q=");
            
            #line 48 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            // UrlEncode keeps the name as a single q value in the search link; a name like Foo Bar
            // 2.0 is sent as Foo+Bar+2.0.
            __w.Write(System.Web.HttpUtility.UrlEncode(soft.DisplayName));
            
            #line default
            #line hidden
            __w.Write("\" target=\"_blank\">\r\n                <img src=\"");
            
            #line 49 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/google10.png\" title=\"Google software\" border=\"0\" width=\"14px\" /></a>\r\n    " +
                        "    </span></td>\r\n        <td class=\"stippel softwareTitle\" title=\"");
            
            #line 51 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            // The name is written twice, HTML-encoded: once in the title attribute and once in the
            // cell text, so the full value shows on hover when the 300px cell cuts it off.
            __w.Write(System.Web.HttpUtility.HtmlEncode(soft.DisplayName));
            
            #line default
            #line hidden
            __w.Write("\"><span>");
            
            #line 51 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(soft.DisplayName));
            
            #line default
            #line hidden
            __w.Write("</span></td>\r\n        <td class=\"lef\" style=\"white-space: nowrap\"><span>");
            
            #line 52 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(soft.Version));
            
            #line default
            #line hidden
            __w.Write("</span></td>\r\n        <td class=\"lef softwarePublisher\" title=\"");
            
            #line 53 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            // Publisher follows the same pattern as the name: the title attribute holds the full
            // text while the visible span may be clipped by the 300px class.
            __w.Write(System.Web.HttpUtility.HtmlEncode(soft.Publisher));
            
            #line default
            #line hidden
            __w.Write("\"><span>");
            
            #line 53 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(soft.Publisher));
            
            #line default
            #line hidden
            __w.Write("</span></td>\r\n        <td class=\"lef\" style=\"white-space: nowrap\">");
            
            #line 54 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            // If InstallDate has no value, .Value throws and the empty catch leaves the cell
            // blank. Any exception from LS.User.Current() or from the format string ends the same
            // way.
            try {
            
            #line default
            #line hidden
            
            #line 55 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            // The format comes from the current user's DateFormat, read again for each row, so the
            // same date prints differently for users with different settings.
            __w.Write(soft.InstallDate.Value.ToString(LS.User.Current().DateFormat));
            
            #line default
            #line hidden
            
            #line 56 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            } catch {
            }

            #line default
            #line hidden
            __w.Write("</td>\r\n        <td class=\"lef .softwareTitle\">");
            
            #line 57 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
            // Is64Bit goes through the object overload of HtmlEncode, which writes the value's
            // string form.
            __w.Write(System.Web.HttpUtility.HtmlEncode(soft.Is64Bit));
            
            #line default
            #line hidden
            __w.Write("</td>\r\n        <td class=\"lef\" width=\"100%\">&nbsp;</td>\r\n    </tr>\r\n    ");
            
            #line 59 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
                // The counter is advanced at the end of each entry, after the row is fully
                // written.
                i++;
            }
        }
        else {
            
            #line default
            #line hidden
            // Shown only when SccmSoftwares is empty, in place of both the header row and the
            // entries.
            __w.Write("\r\n    <tr>\r\n        <td>\r\n            <br />\r\n            &nbsp;No information fo" +
                        "und<br />\r\n        </td>\r\n    </tr>\r\n    ");
            
            #line 68 "C:\Program Files*\Ralvorix\Asset\SCCM\SummarySections\sccmsoftware.aspx"
        }

            #line default
            #line hidden
            // Closes the table in both branches and adds a line break after the section.
            __w.Write("\r\n</table>\r\n<br />\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Base initialisation runs before the tree is built, so the render callback is
            // registered before rendering starts.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.asset_sccm_summarysections_sccmsoftware_aspx.__fileDependencies);
            // Enables request validation: form, query string and cookie values are checked for
            // markup-like content when read, and such content raises an exception.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed value the page framework uses to identify this page type, for
            // example when it checks view state.
            return -950543551;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands off to Page.ProcessRequest, which runs the life cycle, including
            // FrameworkInitialize and rendering.
            base.ProcessRequest(context);
        }
    }
}
