/*
 * Renders a dashboard widget listing recently synced Exchange ActiveSync devices, with a hidden
 * settings panel for a domain filter and a device count. The first instance records the page's
 * file dependencies in static fields shared by the type, and FrameworkInitialize then builds a
 * tree in which the page holds one form and the form holds one Save Settings button. Each
 * container gets a render delegate that writes literal HTML around its single child. The page
 * delegate sends no-cache headers and a title script, then renders the form. The form delegate
 * writes the settings inputs, then the button, then either a feature error page or the device
 * table. DomainFilter, TopDevices, TabControlID and LastSyncDevices are inherited from
 * Widgets_ExchangeSync.
 */
namespace ASP {
    using System.Diagnostics.CodeAnalysis;
    using System.Web;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public class widgets_exchangerecentactivesync_aspx : Widgets_ExchangeSync, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance of this page type; the first constructor call fills the
        /// dependency list and then sets this flag, so later instances skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list, built once in the constructor and attached to each
        /// instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_exchangerecentactivesync_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/ExchangeRecentActiveSync.aspx";
            if ((global::ASP.widgets_exchangerecentactivesync_aspx.@__initialized == false)) {
                // Both the markup file and its code-behind file are listed, so ASP.NET rebuilds
                // this page type when either one changes.
                string[] @__fileDependencies = new string[2];
                @__fileDependencies[0] = "~/Widgets/ExchangeRecentActiveSync.aspx";
                @__fileDependencies[1] = "~/Widgets/ExchangeRecentActiveSync.aspx.cs";
                global::ASP.widgets_exchangerecentactivesync_aspx.@__fileDependencies = this.GetWrappedFileDependencies(@__fileDependencies);
                global::ASP.widgets_exchangerecentactivesync_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            // The theme skin is applied first so that the CssClass, ID and Text set afterwards
            // override any skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "widgetssavebutton";
            @__ctrl.ID = "save";
            @__ctrl.Text = "Save Settings";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            @__ctrl.Target = "frmwidget";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "overflow: auto;");
            System.Web.UI.WebControls.Button @__ctrl1;
            @__ctrl1 = this.@__BuildControlsave();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Because the button is the form's only parsed child, Controls[0] in the form's render
            // delegate always refers to it.
            @__parser.AddParsedSubObject(@__ctrl1);
            // The delegate replaces the default rendering of the form's children, while the form
            // still writes its own form tag around that output.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderWidgetForm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the hidden edit panel, the license check and the device table. Input ids carry
        /// TabControlID as a suffix while the names stay fixed; with a TabControlID of 7 the filter
        /// input gets the id domainfilter7 and the name domainfilter, so ids differ per
        /// TabControlID value.
        /// </summary>
        private void @__RenderWidgetForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n        <div class=\"editpanel\" style=\"display: none;padding:4px;\">\n      " +
                    "      <table width=\"100%\" style=\"margin-left: -3px;\">\n                <" +
                    "tr>\n                    <td><label for=\"domainfilter");
            @__w.Write(TabControlID);
            @__w.Write("\">Filter on domain:&nbsp;<input type=\"text\" name=\"domainfilter\" id=\"domainfilte" +
                    "r");
            @__w.Write(TabControlID);
            @__w.Write("\" value=\"");
            // Stored settings are HTML-encoded before they go into value attributes, so a quote in
            // the filter becomes &quot; and cannot end the attribute early.
            @__w.Write(HttpUtility.HtmlEncode(DomainFilter));
            @__w.Write("\" style=\"width: 200px;\"/></label></td>\n                    <td></td>\n" +
                    "                </tr>\n                <tr>\n                    <td><l" +
                    "abel for=\"topdevices");
            @__w.Write(TabControlID);
            @__w.Write("\">Show top <input type=\"text\" id=\"topdevices");
            @__w.Write(TabControlID);
            @__w.Write("\" name=\"topdevices\" value=\"");
            @__w.Write(HttpUtility.HtmlEncode(TopDevices));
            @__w.Write("\" style=\"width: 40px;\"/> most recently synced active sync devices (max. " +
                    "50)</label></td>\n                </tr>\n            </table>\n    " +
                    "        <br/>\n            ");
            // Renders the save button (the form's only child) at the bottom of the edit panel,
            // inside the hidden div.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n        </div>\n        \n        ");
            // The license is read from the application cache and cast to LS.License before its
            // feature access is checked.
            LS.License license = ((LS.License)(LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License)));
            // Without feature access, the feature error page is executed into this response and
            // the return ends the delegate, so nothing after this point is written.
            if ((license.HasAccessToFeatures() == false)) {
                #line 299 "Widgets/ExchangeRecentActiveSync.aspx"
 // The query string carries the feature as its integer enum value.
 this.Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + ((int)(LS.Enums.LicenseFeature.ExchangeSyncWidgetOverview))); 
                #line default
                #line hidden
                return;
            }
            @__w.Write("\n            <div class=\"exchangewidget\" id=\"exchangewidget");
            @__w.Write(TabControlID);
            @__w.Write("\" style=\"margin-top: 5px;\">\n                ");
            // An empty device list skips the table and its header and writes only a short message.
            if ((LastSyncDevices.Count > 0)) {
                @__w.Write("\n                    <div style=\"margin: 0px 5px 10px 10px; float: left" +
                        ";\">\n                        <table class=\"configtable exchangewidget" +
                        "table\">\n                            <thead>\n         " +
                        "                       <tr>\n                              " +
                        "      <th>&nbsp;</th>\n                                  " +
                        "  <th>Name</th>\n                                    <th>Device m" +
                        "odel</th>\n                                    <th>Device OS</th>" +
                        "\n                                    <th>Client type</th>\n    " +
                        "                                <th>Access state</th>\n          " +
                        "                          <th>First sync time</th>\n            " +
                        "                        <th>Last success sync</th>\n              " +
                        "                      <th>Mailbox</th>\n                          " +
                        "          <th>Exchange server</th>\n                             " +
                        "   </tr>\n                            </thead>\n                 " +
                        "           <tbody>\n                                ");
                #line 322 "Widgets/ExchangeRecentActiveSync.aspx"
 // Each device becomes one table row, whose first cell is a fixed refresh icon.
 foreach (LS.Models.Exchange.ExchangeActiveSyncDevice device in LastSyncDevices) { 
                #line default
                #line hidden
                @__w.Write("\n                                    <tr>\n                           " +
                        "             <td><img alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/refresh.png\" width=\"16\" height=\"16\"/></td>\n                   " +
                        "                 <td>\n                                            ");
                #line 324 "Widgets/ExchangeRecentActiveSync.aspx"
 // A device that has an AssetId gets a popup link to its asset page, with the same id in rel. A
 // device without one shows only its encoded friendly name.
 if (device.AssetId.HasValue) { 
                #line default
                #line hidden
                @__w.Write("\n                                                <a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("asset.aspx?AssetID=");
                @__w.Write(HttpUtility.HtmlEncode(device.AssetId));
                @__w.Write("\" rel=\"");
                @__w.Write(HttpUtility.HtmlEncode(device.AssetId));
                @__w.Write("\" class=\"popup\">\n                                                   " +
                        " ");
                @__w.Write(HttpUtility.HtmlEncode(device.DeviceFriendlyName));
                @__w.Write("  \n                                                </a>\n        " +
                        "                                    ");
                #line 327 "Widgets/ExchangeRecentActiveSync.aspx"
 } else { 
                #line default
                #line hidden
                #line 327 "Widgets/ExchangeRecentActiveSync.aspx"
@__w.Write(HttpUtility.HtmlEncode(device.DeviceFriendlyName)); 
                #line default
                #line hidden
                @__w.Write("  \n                                            ");
                #line 328 "Widgets/ExchangeRecentActiveSync.aspx"
 } 
                #line default
                #line hidden
                @__w.Write("\n                                        </td>\n                  " +
                        "                      <td>");
                @__w.Write(HttpUtility.HtmlEncode(device.DeviceModel));
                @__w.Write("</td>\n                                        <td>");
                @__w.Write(HttpUtility.HtmlEncode(device.DeviceOs));
                @__w.Write("</td>\n                                        <td>");
                @__w.Write(HttpUtility.HtmlEncode(device.ClientType));
                @__w.Write("</td>\n                                        <td>");
                @__w.Write(HttpUtility.HtmlEncode(device.DeviceAccessState));
                @__w.Write("</td>\n                                        <td>");
                // Both sync times are formatted with the current user's DateTimeFormat, looked up
                // again for each value, and the text is then HTML-encoded.
                @__w.Write(HttpUtility.HtmlEncode(device.FirstSyncTime.ToString(LS.User.Current().DateTimeFormat)));
                @__w.Write("</td>\n                                        <td>");
                @__w.Write(HttpUtility.HtmlEncode(device.LastSuccessSync.ToString(LS.User.Current().DateTimeFormat)));
                @__w.Write("</td>\n                                        <td>");
                @__w.Write(HttpUtility.HtmlEncode(device.Mailbox));
                @__w.Write("</td>\n                                        <td>\n                    " +
                        "                        <a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Asset.aspx?assetid=");
                // The server column links to the server's asset page by ServerAssetId and shows
                // ExchangeServer as the link text.
                @__w.Write(HttpUtility.HtmlEncode(device.ServerAssetId));
                @__w.Write("\" class=\"popup\" rel=\"");
                @__w.Write(HttpUtility.HtmlEncode(device.ServerAssetId));
                @__w.Write("\">");
                @__w.Write(HttpUtility.HtmlEncode(device.ExchangeServer));
                @__w.Write("</a>\n                                        </td>\n           " +
                        "                         </tr>\n                                ");
                #line 343 "Widgets/ExchangeRecentActiveSync.aspx"
 } 
                #line default
                #line hidden
                @__w.Write("\n                            </tbody>\n                        </table>" +
                        "\n                    </div>\n                    <br class=\"clear" +
                        "\"/>\n                ");
                #line 350 "Widgets/ExchangeRecentActiveSync.aspx"
 } else { 
                #line default
                #line hidden
                @__w.Write("\n                    No active sync devices found.    \n               " +
                        " ");
                #line 352 "Widgets/ExchangeRecentActiveSync.aspx"
 } 
                #line default
                #line hidden
                @__w.Write("\n            </div>\n        ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.widgets_exchangerecentactivesync_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            // When the document is ready, the script sets the table's minimum width to the
            // container width minus 30 px (a 600 px container gives 570px) and replaces the text
            // of the widget title element for this TabControlID.
            @__w.Write("\n\n<script type=\"text/javascript\">\n    $(document).ready(function() {\n  " +
                    "      $(\'#exchangewidget");
            @__w.Write(TabControlID);
            @__w.Write(" .exchangewidgettable\').css(\'min-width\', parseInt($(\'#exchangewidget");
            @__w.Write(TabControlID);
            @__w.Write("\').width()) - 30 + \'px\');\n        $(\'#WTitle");
            @__w.Write(TabControlID);
            @__w.Write("\').html(\'Exchange: Top ");
            @__w.Write(HttpUtility.HtmlEncode(TopDevices));
            @__w.Write(" Most Recently Synced Devices ");
            // A null or empty filter adds nothing to the title. A filter of example appends
            // (example), giving a title such as Exchange: Top 10 Most Recently Synced Devices
            // (example).
            @__w.Write(HttpUtility.HtmlEncode(string.IsNullOrEmpty(DomainFilter) ? "" : "(" + DomainFilter + ")"));
            @__w.Write("\');\n    });\n</script>\n\n<div class=\"dragbox-content\">\n    <form>\n    <" +
                    "/form>\n    ");
            // Renders the widget form (the page's only child) inside the content div, after an
            // empty form element.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n</div>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            global::ASP.widgets_exchangerecentactivesync_aspx @__ctrl = this;
            @__BuildControlTree(@__ctrl);
            this.AddWrappedFileDependencies(global::ASP.widgets_exchangerecentactivesync_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 340502131;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
