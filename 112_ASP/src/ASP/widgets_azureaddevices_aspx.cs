/*
 * Renders a dashboard widget that lists Microsoft Entra ID tenants with enabled and total device
 * counts per group, as a page class built on WidgetsAzureAdDevices. The constructor works out the
 * page's file dependencies once and keeps them in static fields. FrameworkInitialize then builds a
 * control tree that holds no child controls, only a render delegate, adds those dependencies and
 * turns on request validation. At render time __Render__control1 turns off caching and calls
 * CheckRoleRedirect with Permission.Read before writing anything. It then writes jQuery expand and
 * collapse handlers and a table built from ViewModel.AzureAdTenantDeviceAmounts, with each id and
 * class suffixed by TabControlID so that several copies of the widget can share one page.
 */
namespace ASP {
    using System.Web;
    using System.Linq;
    using System.Web.UI;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI.WebControls;

    using LS;
    using LS.Models.AzureAd.Widgets;
    using LS.Enums;
    
    
    public class widgets_azureaddevices_aspx : WidgetsAzureAdDevices, System.Web.IHttpHandler {
        /// <summary>
        /// Shared by all instances of this page type and set after the first constructor run, so
        /// later instances reuse __fileDependencies instead of building it again.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Holds what GetWrappedFileDependencies returns for the markup file and its code file;
        /// FrameworkInitialize adds it to every instance.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_azureaddevices_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/AzureAdDevices.aspx";
            if ((ASP.widgets_azureaddevices_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/AzureAdDevices.aspx";
                dependencies[1] = "~/Widgets/AzureAdDevices.aspx.cs";
                ASP.widgets_azureaddevices_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.widgets_azureaddevices_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.widgets_azureaddevices_aspx @__ctrl) {
            // View state is off, so each render depends only on the current request and ViewModel.
            @__ctrl.EnableViewState = false;
            this.InitializeCulture();
            // The page's whole output comes from __Render__control1; no child controls are added.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the complete widget markup straight to the writer, in the order the browser needs
        /// it: the script first, then the container, then either the empty-state message or the
        /// tenant table.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;

            // Do not allow non-authorized users to view this information
            LS.User.Current().CheckRoleRedirect(Permission.Read);
            
            // Expander handler: data-collapsed starts as true in the markup. A click swaps the
            // icon and shows or hides the detail table in the same row, then flips the flag. The
            // selector is scoped to this widget's table through the TabControlID suffix.
            @__w.Write("\n\n<script type=\"text/javascript\">\n    $(document).on('click', '#azureAdDeviceTenantWidget");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(TabControlID));
            @__w.Write(" .azureAdDeviceWidgetExpander', function () {\n        if ($(this).data('collapsed')) {\n            $(this).find('img:first-child').attr('src', '");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/collapse.gif');\n            $(this).parents(\".azureAdDeviceWidgetRow");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(TabControlID));
            @__w.Write("\").find(\".azureAdDeviceTenantWidgetDetail");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(TabControlID));
            @__w.Write("\").show();\n        }\n        else {\n            $(this).find('img:first-child').attr('src', '");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/expand.gif');\n            $(this).parents(\".azureAdDeviceWidgetRow");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(TabControlID));
            @__w.Write("\").find(\".azureAdDeviceTenantWidgetDetail");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(TabControlID));
            // The Show all link also carries a collapsed flag. When it is set, only expanders that
            // are still collapsed are clicked, so rows already open stay open, and the reverse
            // holds for Hide all. The link then flips its own flag and its text.
            @__w.Write("\").hide();\n        }\n        $(this).data('collapsed', !$(this).data('collapsed'));\n    });\n\n    $(document).on('click', '#azureAdDeviceWidgetShowAll");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(TabControlID));
            @__w.Write("', function (e) {\n        e.preventDefault();\n        if ($(this).data('collapsed')) {\n            $('#azureAdDeviceTenantWidget");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(TabControlID));
            @__w.Write(" .azureAdDeviceWidgetExpander').each(function () {\n                if ($(this).data('collapsed')) $(this).trigger('click');\n            });\n            $(this).html('Hide all');\n        }\n        else {\n            $('#azureAdDeviceTenantWidget");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(TabControlID));
            @__w.Write(" .azureAdDeviceWidgetExpander').each(function () {\n                if (!$(this).data('collapsed')) $(this).trigger('click');\n            });\n            $(this).html('Show all');\n        }\n        $(this).data('collapsed', !$(this).data('collapsed'));\n    });\n</script>\n\n<div class=\"dragbox-content\" style=\"max-height: 300px; overflow-y:auto;\">\n    ");
 // With no tenants, only a message is written; the Show all link and the table are left out, so
 // the handlers above find nothing to act on.
 if (ViewModel.AzureAdTenantDeviceAmounts.Count == 0) { 
            @__w.Write("\n            <div>No ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Microsoft Entra ID (Azure Active Directory)"));
            @__w.Write(" Devices.</div>\n    ");
 } else { 
            @__w.Write("\n            <a href=\"#\" id=\"azureAdDeviceWidgetShowAll");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(TabControlID));
            @__w.Write("\" style=\"float: right; margin-right: 5px;\" data-collapsed=\"true\">Show all</a>\n            <table id=\"azureAdDeviceTenantWidget");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(TabControlID));
            @__w.Write("\" width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"1\" style=\"margin-top: 5px;\">\n            ");
 // One outer row per tenant. Its group detail table starts with display:none until the expander
 // shows it.
 foreach (AzureAdDeviceTenantInfo tenant in ViewModel.AzureAdTenantDeviceAmounts) { 
            @__w.Write("\n                    <tr class=\"azureAdDeviceWidgetRow");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(TabControlID));
            @__w.Write("\">\n                        <td width=\"10\" align=\"left\" valign=\"top\">\n                            <div class=\"azureAdDeviceWidgetExpander\" data-collapsed=\"true\" style=\"width: 35px;\">\n                                <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/expand.gif\" align=\"top\"> \n                                <img src=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/azureAd.png\" width=\"16\" height=\"16\" />\n                            </div> \n                        </td>\n                        <td align=\"left\" valign=\"top\">\n                            <span class=\"bigt\">\n                                ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(tenant.TenantName));
            @__w.Write(" - ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(tenant.TenantId));
            @__w.Write("\n                            </span><br/>\n                            <table class=\"azureAdDeviceTenantWidgetDetail");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(TabControlID));
            @__w.Write("\" border=\"0\" cellspacing=\"0\" cellpadding=\"1\" style=\"display: none;\">\n                                ");
 // One row per group, each linking to a report filtered by tenant id and group name and labelled
 // with enabled/total counts.
 foreach (AzureAdDeviceAmountPerGroup group in tenant.DeviceAmountsPerGroup) { 
            @__w.Write("\n                                    <tr>\n                                        <td>\n                                            <img src=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/group.png\" width=\"16\" height=\"16\" />\n                                        </td>\n                                        <td>\n                                            <a href=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            // The &amp; entities become plain & once the browser decodes the attribute. Each query
            // value is URL-encoded for the query string and then HTML-encoded for the attribute.
            // For example, "Sales & Ops" becomes "Sales+%26+Ops", which HTML encoding leaves
            // unchanged.
            @__w.Write("Report/report.aspx?det=web50GetAzureAdDevicesByTenantIdAndGroupName&amp;title=Devices in group ");
            // A null or empty group name shows as "(No group)" in the title, but @GroupName below
            // uses the raw name, so for that group the parameter is written empty.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(HttpUtility.UrlEncode(string.IsNullOrEmpty(group.GroupName) ? "(No group)" : group.GroupName)));
            @__w.Write(" from tenant ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(HttpUtility.UrlEncode(tenant.TenantName)));
            @__w.Write(" &amp;@TenantId=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(HttpUtility.UrlEncode(tenant.TenantId.ToString())));
            @__w.Write("&amp;@GroupName=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(HttpUtility.UrlEncode(group.GroupName)));
            @__w.Write("\">\n                                                ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(string.IsNullOrEmpty(group.GroupName) ? "(No group)" : group.GroupName));
            @__w.Write(" (");
            // The counts appear as Enabled/Total, for example "(3/10 enabled)".
            @__w.Write(System.Web.HttpUtility.HtmlEncode(group.Enabled));
            @__w.Write("/");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(group.Total));
            @__w.Write(" enabled)\n                                            </a>\n                                        </td>\n                                    </tr>\n                                ");
 } 
            @__w.Write("\n                            </table>\n                            <br/>\n                        </td>\n                    </tr>\n            ");
 } 
            @__w.Write("\n            </table>\n    ");
 } 
            @__w.Write("\n</div>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The tree has to be built before dependencies are added. ValidateInput then makes
            // ASP.NET check the request collections for dangerous input when they are read.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.widgets_azureaddevices_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1028391476;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Passes straight to the base page pipeline, which runs FrameworkInitialize and then
            // renders.
            base.ProcessRequest(context);
        }
    }
}
