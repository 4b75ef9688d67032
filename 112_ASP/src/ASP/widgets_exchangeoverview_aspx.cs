/*
 * Renders an Exchange overview widget with two parts. The first is a hidden edit panel with a
 * domain filter and a save button inside a form. The second shows server, user, mailbox and
 * ActiveSync device totals, an edition breakdown, per-license user counts and a table of servers.
 * The constructor stores file dependencies once in static fields. FrameworkInitialize builds a
 * tree in which the page has a single HtmlForm child, and that form's only child is the save
 * Button. The page's delegate __Render__control1 writes a script and a wrapper, then renders the
 * form through Controls[0]. The form's delegate __RenderWidgetForm writes the panel, renders the
 * button, checks the cached license and writes the figures from Servers and UserLicenses. A failed
 * license check runs FeatureError.aspx in their place.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.SessionState;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Security;
    using LS;
    using LS.Controllers;
    using LS.Enums;
    using LS.Models.Exchange;
    
    
    public class widgets_exchangeoverview_aspx : Widgets_ExchangeOverview, System.Web.IHttpHandler {
        /// <summary>
        /// Set after the first instance computes __fileDependencies, so later instances skip that
        /// work.
        /// </summary>
        private static bool @__initialized;

        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_exchangeoverview_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/ExchangeOverview.aspx";
            if ((ASP.widgets_exchangeoverview_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/ExchangeOverview.aspx";
                dependencies[1] = "~/Widgets/ExchangeOverview.aspx.cs";
                ASP.widgets_exchangeoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.widgets_exchangeoverview_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Builds the save button and stores it in the save field so the base class can reach it.
        /// The theme skin is applied first, so CssClass, ID and Text set afterwards take precedence
        /// over skin values.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "widgetssavebutton";
            @__ctrl.ID = "save";
            @__ctrl.Text = "Save Settings";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds WidgetForm. Its Target makes a submit load into the window or frame named
        /// frmwidget rather than replacing the dashboard.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            @__ctrl.Target = "frmwidget";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "overflow: auto;");
            System.Web.UI.WebControls.Button __ctrl1;
            __ctrl1 = this.@__BuildControlsave();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The button becomes the form's first child. __RenderWidgetForm renders it through
            // Controls[0], so any child added before it would change which control appears in the
            // panel.
            @__parser.AddParsedSubObject(__ctrl1);
            // Between the form tags, the content comes only from __RenderWidgetForm.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderWidgetForm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body. First comes the edit panel, hidden until shown on the client, with
        /// the domain filter input filled from DomainFilter and the save button. After that comes a
        /// license check and the overview. Its sections add up figures from Servers and list
        /// UserLicenses.
        /// </summary>
        private void @__RenderWidgetForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n        <div class=\"editpanel\" style=\"display: none;padding:4px;\">\n            <table width=\"100%\" style=\"margin-left: -3px;\">\n                <tr>\n                    <td><label for=\"domainfilter");
            @__w.Write(this.TabControlID);
            // The input name is fixed as domainfilter, so the posted field name is the same in
            // every tab; only the id carries TabControlID.
            @__w.Write("\">Filter on domain:&nbsp;<input type=\"text\" name=\"domainfilter\" id=\"domainfilter");
            @__w.Write(this.TabControlID);
            @__w.Write("\" value=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DomainFilter));
            @__w.Write("\" style=\"width: 200px;\"/></label></td>\n                    <td></td>\n                </tr>\n            </table>\n            <br/>\n            ");
            // Controls[0] of the form is the save button added in __BuildControlWidgetForm.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n        </div>\n        \n        ");
 
            // The license is read from the cache and cast directly. A cached object of another
            // type would throw InvalidCastException here.
            License license = (License) CacheController.GetFromCache(CacheItem.License);

            if (!license.HasAccessToFeatures()) {
                // Server.Execute writes the output of FeatureError.aspx into this response,
                // passing the Exchange feature as its integer enum value. The return then skips
                // the overview, while the edit panel written above stays in place.
                Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + (int) Feature.Exchange);
                return;
            }
            
            @__w.Write("\n            <div class=\"exchangewidget\" id=\"exchangewidget");
            @__w.Write(this.TabControlID);
            @__w.Write("\">\n                <table width=\"100%\">\n                    <tr>\n                        <td width=\"50%\">\n                            <table>\n                                <tr>\n                                    <td>\n                                        <div class=\"mainexchangecount\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((object)(Servers.Count))));
            @__w.Write("</div>\n                                    </td>\n                                    <td>\n                                        <div class=\"mainexchangetitle\">Exchange server");
            // The plural suffix is dropped only for exactly one server: 0 gives "Exchange servers"
            // and 1 gives "Exchange server".
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Servers.Count == 1 ? "" : "s"));
            @__w.Write("</div>\n                                    </td>\n                                </tr>\n                                <tr>\n                                    <td>&nbsp;</td>\n                                    <td>\n                                        <table>\n                                            ");
            
            // Groups servers by Edition, counts each group and sorts by edition name. For example,
            // [Standard, Enterprise, Standard] gives Enterprise 1 and Standard 2. A null Edition
            // would make ToDictionary throw ArgumentNullException.
            Dictionary<string, int> serverOptions = Servers
                .GroupBy(x => x.Edition)
                .Select(x => new KeyValuePair<string, int>(x.Key, x.Count()))
                .OrderBy(x => x.Key)
                .ToDictionary(x => x.Key, x => x.Value);


 
            foreach (KeyValuePair<string, int> option in serverOptions) {
                
            @__w.Write("\n                                                <tr>\n                                                    <td><div class=\"subexchangecount\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((object)(option.Value))));
            @__w.Write("</div></td>\n                                                    <td>\n                                                        <a href=\"");
            @__w.Write(LS.General.PathPrefix());
            // The edition is URL-encoded into both the report title and the @edition parameter.
            // "Standard Edition", for example, becomes "Standard+Edition". Its visible link text
            // is HTML-encoded instead.
            @__w.Write("Software/report.aspx?det=web50ExchangeEdition&title=Exchange%20Server%20Edition:%20");
            @__w.Write(System.Web.HttpUtility.UrlEncode(option.Key));
            @__w.Write("&@edition=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(option.Key));
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(option.Key));
            @__w.Write("</a>\n                                                    </td>\n                                                </tr>\n                                            ");
 
            }

            
            @__w.Write("\n                                        </table>\n                                    </td>\n                                </tr>\n                            </table>\n                        </td>\n                        <td width=\"50%\">\n                            <table>\n                                <tr>\n                                    <td>\n                                        <div class=\"mainexchangecount\">");
            // The user total is the sum of UserCount across all servers; the rows below list the
            // UserLicenses pairs as the base class supplies them.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((object)(Servers.Sum(x => x.UserCount)))));
            @__w.Write("</div>\n                                    </td>\n                                    <td>\n                                        <div class=\"mainexchangetitle\">Users</div>\n                                    </td>\n                                </tr>\n                                <tr>\n                                    <td>&nbsp;</td>\n                                    <td>\n                                        <table>\n                                            ");
            
            // Each pair gives a label as its key and a count as its value, written in the
            // dictionary's enumeration order.
            foreach (KeyValuePair<string, int> userLicense in UserLicenses) {

            @__w.Write("\n                                                <tr>\n                                                    <td><div class=\"subexchangecount\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((object)(userLicense.Value))));
            @__w.Write("</div></td>\n                                                    <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(userLicense.Key));
            @__w.Write("</td>\n                                                </tr>\n                                            ");
 
            }

            
            @__w.Write("\n                                        </table>\n                                    </td>\n                                </tr>\n                            </table>\n                        </td>\n                    </tr>\n                    <tr>\n                        <td width=\"50%\">\n                            <table>\n                                <tr>\n                                    <td>\n                                        <div class=\"mainexchangecount\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((object)(Servers.Sum(x => x.MailboxCount)))));
            @__w.Write("</div>\n                                    </td>\n                                    <td>\n                                        <div class=\"mainexchangetitle\">Mailboxes</div>\n                                    </td>\n                                </tr>\n                            </table>\n                        </td>\n                        <td width=\"50%\">\n                            <table>\n                                <tr>\n                                    <td>\n                                        <div class=\"mainexchangecount\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((object)(Servers.Sum(x => x.DeviceCount)))));
            @__w.Write("</div>\n                                    </td>\n                                    <td>\n                                        <div class=\"mainexchangetitle\">Active sync device");
            // The device sum is computed again here only to pick the plural, as with the server
            // count: "device" for exactly 1, "devices" otherwise.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Servers.Sum(x => x.DeviceCount) == 1 ? "" : "s"));
            @__w.Write("</div>\n                                    </td>\n                                </tr>\n                            </table>\n                        </td>\n                    </tr>\n                </table>\n                <br/>\n                \n                <div style=\"margin: 0px 5px 10px 10px; float: left;\">\n                    <table class=\"configtable exchangewidgettable\">\n                        <thead>\n                            <tr>\n                                <th>&nbsp;</th>\n                                <th>Name</th>\n                                <th>Version</th>\n                                <th>Edition</th>\n                                <th>Role</th>\n                                <th>Mailboxes</th>\n                                <th>Users</th>\n                                <th>Groups</th>\n                                <th>Active sync devices</th>\n                                <th>Created (UTC)</th>\n                                <th>Changed (UTC)</th>\n                            </tr>\n                        </thead>\n                        <tbody>\n                            ");
            
            // One table row per server, in the order Servers returns them.
            foreach (ExchangeServer order in Servers) {

            @__w.Write("\n                                <tr>\n                                    <td><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/exchange16.png\" width=\"16\" height=\"16\"/></td>\n                                    <td>\n                                        <a href=\"");
            @__w.Write(LS.General.PathPrefix());
            // The asset link carries the AssetId both in the query string and in rel, next to the
            // popup class, so client code can read the id without parsing the URL.
            @__w.Write("Asset.aspx?assetid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((object)(order.AssetId))));
            @__w.Write("\" class=\"popup\" rel=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((object)(order.AssetId))));
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(order.Name));
            @__w.Write("</a>\n                                    </td>\n                                    <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(order.ExchangeVersion));
            @__w.Write("</td>\n                                    <td>\n                                        <a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("Software/report.aspx?det=web50ExchangeEdition&title=Exchange%20Server%20Edition:%20");
            @__w.Write(System.Web.HttpUtility.UrlEncode(order.Edition));
            @__w.Write("&@edition=");
            @__w.Write(System.Web.HttpUtility.UrlEncode(order.Edition));
            @__w.Write("\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(order.Edition));
            @__w.Write("</a>\n                                    </td>\n                                    <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(order.ServerRole));
            @__w.Write("</td>\n                                    <td class=\"exchangecount\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((object)(order.MailboxCount))));
            @__w.Write("</td>\n                                    <td class=\"exchangecount\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((object)(order.UserCount))));
            @__w.Write("</td>\n                                    <td class=\"exchangecount\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((object)(order.GroupCount))));
            @__w.Write("</td>\n                                    <td class=\"exchangecount\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((object)(order.DeviceCount))));
            @__w.Write("</td>\n                                    <td>");
            // The timestamps are formatted with the current user's DateTimeFormat and not
            // converted, which matches the UTC column headers.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(order.WhenCreatedUTC.ToString(LS.User.Current().DateTimeFormat)));
            @__w.Write("</td>\n                                    <td>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(order.WhenChangedUTC.ToString(LS.User.Current().DateTimeFormat)));
            @__w.Write("</td>\n                                </tr>\n                            ");
 
            }

            
            @__w.Write("\n                        </tbody>\n                    </table>\n                </div>\n                <br class=\"clear\"/>\n            </div>\n        ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(ASP.widgets_exchangeoverview_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            // Event validation is off, so posted control values are not checked against what this
            // page rendered.
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            // WidgetForm becomes the page's only child, which __Render__control1 renders through
            // Controls[0].
            __ctrl1 = this.@__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Turns off caching, writes a startup script and the outer dragbox container, then renders
        /// WidgetForm inside it.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;
            // On document ready, the script sets the server table's min-width to the widget width
            // minus 30px, so a 600px widget gives 570px. It also sets the title element WTitle
            // plus TabControlID to "Exchange Overview", adding "(corp.local)" when DomainFilter is
            // "corp.local".
            @__w.Write("\n\n<script type=\"text/javascript\">\n    $(document).ready(function() {\n        $('#exchangewidget");
            @__w.Write(this.TabControlID);
            @__w.Write(" .exchangewidgettable').css('min-width', parseInt($('#exchangewidget");
            @__w.Write(this.TabControlID);
            @__w.Write("').width()) - 30 + 'px');\n        $('#WTitle");
            @__w.Write(this.TabControlID);
            @__w.Write("').html('Exchange Overview ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(string.IsNullOrEmpty(DomainFilter) ? "" : "(" + DomainFilter + ")"));
            @__w.Write("');\n    });\n</script>\n\n<div class=\"dragbox-content\">\n    <form>\n    </form>\n    ");
            // Controls[0] is WidgetForm, whose own delegate writes the panel and the overview.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n</div>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The control tree, and so the save field and WidgetForm, exist before dependencies
            // are added and before the base page lifecycle reaches them.
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.widgets_exchangeoverview_aspx.@__fileDependencies);
            // Request collections are validated when they are read, including the posted
            // domainfilter value.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 568786010;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Passes the request to the base page pipeline unchanged.
            base.ProcessRequest(context);
        }
    }
}
