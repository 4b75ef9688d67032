/*
 * Renders the device action results section of an asset's Intune summary from the ActionResults
 * list and License that the base page's Page_Load fills. The constructor builds the page's file
 * dependency list once per process and keeps it in static fields. FrameworkInitialize then
 * attaches those dependencies, builds the control tree and installs __Render__control1 as the
 * page's render delegate. At render time the table appears only when results exist. Without
 * feature access the body is replaced by the output of FeatureError.aspx; otherwise one row per
 * result is written with alternating row classes and HTML-encoded cell text.
 */
namespace ASP {
    public class asset_intune_summarysections_intunedeviceactionresults_aspx : global::Asset_Intune_SummarySections_IntuneDeviceActionResults, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        private static bool __initialized;
        private static object __fileDependencies;
        [System.Diagnostics.DebuggerNonUserCode]
        public asset_intune_summarysections_intunedeviceactionresults_aspx() {
            base.AppRelativeVirtualPath = "~/Asset/Intune/SummarySections/IntuneDeviceActionResults.aspx";
            // Only the first construction builds the list; later instances reuse the stored
            // __fileDependencies.
            if (!__initialized) {
                string[] dependencies = new string[6];
                dependencies[0] = "~/Asset/Intune/SummarySections/IntuneDeviceActionResults.aspx";
                dependencies[1] = "~/Asset/Intune/SummarySections/IntuneDeviceActionResults.aspx.cs";
                dependencies[2] = "~/asset.master";
                dependencies[3] = "~/asset.master.cs";
                dependencies[4] = "~/main.master";
                dependencies[5] = "~/main.master.cs";
                // The six paths are this page, its code file and the two master pages, each with
                // its code file; the wrapped result is kept for FrameworkInitialize to attach.
                __fileDependencies = base.GetWrappedFileDependencies(dependencies);
                __initialized = true;
            }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        private void __BuildControlTree(asset_intune_summarysections_intunedeviceactionresults_aspx __ctrl) {
            // View state is turned off for the whole page, so nothing posted back is restored into
            // it.
            __ctrl.EnableViewState = false;
            this.InitializeCulture();
            // All markup comes from this delegate rather than from child controls, so
            // __Render__control1 is the only place that writes the page body.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n\n<!DOCTYPE html>\n");
            // A null or empty list writes nothing after the doctype, so the whole section, heading
            // included, disappears from the summary.
            if (ActionResults != null && ActionResults.Count != 0) {
                __w.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n        <tr>\n            <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap\">\n                <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/intuneActionResultMain.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" class=\"titleIcon\" />\n                <strong>Device Action Results</strong>\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n                    <tr class=\"sml\">\n                        <td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n                        <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Action Name</td>\n                        <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Action State</td>\n                        <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Start Action</td>\n                        <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Last Updated</td>\n                        <td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n                    </tr>\n                    ");
                // The heading and column header row are already written at this point, so they
                // still show when access is denied.
                if (!License.HasAccessToFeatures()) {
                    // Closes the header table so the error output sits in its own table, and the
                    // write after the call reopens a table so the shared closing markup after the
                    // branch still balances.
                    __w.Write("\n                        </table>\n                        <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n                            <tr>\n                                <td>\n                                    ");
                    // Server.Execute runs the error page and inserts its output into this response
                    // at this point in the markup.
                    base.Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + 23);
                    __w.Write("\n                                </td>\n                            </tr>\n                        </table>\n                        <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n                    ");
                }
                else {
                    // rowIndex counts written rows; even values (0, 2, 4, ...) get the "ne" class,
                    // so the first, third and fifth rows share one style.
                    int rowIndex = 0;
                    string startDate, lastUpdated;
                    foreach (LS.Models.Intune.IntuneDeviceActionResult result in ActionResults) {
                        __w.Write("\n                 \n                            <tr ");
                        if (rowIndex % 2 == 0) {
                            __w.Write("class=\"ne\" ");
                        }
                        __w.Write(">\n                                ");
                        System.Nullable<System.DateTime> startDateTime = result.StartDateTime;
                        // A present value is formatted with the current user's date format plus a
                        // 24-hour time with seconds; a missing value gives an empty cell rather
                        // than a default date.
                        startDate = startDateTime.HasValue ? result.StartDateTime.Value.ToString(LS.User.Current().DateFormat + " HH:mm:ss") : "";
                        {
                            System.Nullable<System.DateTime> lastUpdatedDateTime = result.LastUpdatedDateTime;
                            // Handled the same way as the start time, reading the user's date
                            // format again for each row.
                            lastUpdated = lastUpdatedDateTime.HasValue ? result.LastUpdatedDateTime.Value.ToString(LS.User.Current().DateFormat + " HH:mm:ss") : "";
                            __w.Write("\n                                <td class=\"lef\"><img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/intuneActionResultItem.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n                                <td class=\"lef\" style=\"white-space: nowrap\">");
                            // The raw action name is split on camel case and its first letter is
                            // uppercased before it is HTML-encoded for display.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(LS.Strings.CamelCaseSplit(result.ActionName))));
                            __w.Write("</td>\n                                <td class=\"lef\" style=\"white-space: nowrap\">");
                            // Like every other cell value, the state is HTML-encoded so its text
                            // cannot inject markup.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(result.ActionState));
                            __w.Write("</td>\n                                <td class=\"lef\" style=\"white-space: nowrap\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(startDate));
                            __w.Write("</td>\n                                <td class=\"lef\" style=\"white-space: nowrap\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(lastUpdated));
                            __w.Write("</td>\n                                <td class=\"lef\" style=\"white-space: nowrap\"></td>\n                            </tr>\n                 \n                            ");
                            // Incremented after the row is written, so the first row uses index 0
                            // and takes the "ne" class.
                            rowIndex++;
                        }
                    }
                }
                // Reached by both branches; it closes the inner results table and the outer layout
                // table.
                __w.Write("\n                </table>\n            </td>\n        </tr>\n    </table>\n");
            }
        }
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The control tree is built after base setup so the render delegate is in place, and
            // request validation is switched on before any request values are read.
            __BuildControlTree(this);
            base.AddWrappedFileDependencies(__fileDependencies);
            base.Request.ValidateInput();
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override int GetTypeHashCode() {
            // Returns a fixed value that identifies this page type.
            return 492426376;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
