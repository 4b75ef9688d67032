#pragma warning disable 1591

namespace ASP {
    using System;
    
    #line 1 "c:\inetpub\wwwroot\Widgets\ExchangeOverview.aspx"
    using System.Collections.Generic;
    
    #line default
    #line hidden
    
    #line 2 "c:\inetpub\wwwroot\Widgets\ExchangeOverview.aspx"
    using System.Linq;
    
    #line default
    #line hidden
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
    using LS.Models.Exchange;
    
    
    /// <summary>
    ///widgets_exchangeoverview_aspx
    ///</summary>
    public class widgets_exchangeoverview_aspx : global::Widgets_ExchangeOverview, System.Web.IHttpHandler {
        
        #line hidden
        private static bool @__initialized;
        
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_exchangeoverview_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/ExchangeOverview.aspx";
            if ((widgets_exchangeoverview_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/ExchangeOverview.aspx";
                dependencies[1] = "~/Widgets/ExchangeOverview.aspx.cs";
                widgets_exchangeoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                widgets_exchangeoverview_aspx.@__initialized = true;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlsave() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            
            #line default
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            @__ctrl.CssClass = "widgetssavebutton";
            
            #line default
            @__ctrl.ID = "save";
            
            #line default
            @__ctrl.Text = "Save Settings";
            return @__ctrl;
        }

        #line default
        #line hidden

        #line 8 ""
            #line default
            #line hidden

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            
            #line default
            @__ctrl.ID = "WidgetForm";
            
            #line default
            @__ctrl.Target = "frmwidget";
            
            #line 8 ""
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "overflow: auto;");
            
            #line default
            
            #line default
            global::System.Web.UI.WebControls.Button @__ctrl1;

            #line default
            #line hidden

            #line 8 ""
            @__ctrl1 = this.__BuildControlsave();
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            
            #line 8 ""
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderWidgetForm));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 8 ""
        private void __RenderWidgetForm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n        <div class=\"editpanel\" style=\"display: none;padding:4px;\">\n            <table width=\"100%\" style=\"margin-left: -3px;\">\n                <tr>\n                    <td><label for=\"domainfilter");
            
            #line 53 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\">Filter on domain:&nbsp;<input type=\"text\" name=\"domainfilter\" id=\"domainfilter");
            
            #line 53 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\" value=\"");
            
            #line 53 ""
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.DomainFilter));
            
            #line default
            #line hidden
            __w.Write("\" style=\"width: 200px;\"/></label></td>\n                    <td></td>\n                </tr>\n            </table>\n            <br/>\n            ");
            
            #line 58 ""
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line hidden
            __w.Write("\n        </div>\n        \n        ");
            
            #line 62 ""
            LS.License licence =(LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.LicenseInfo);
            
            #line default
            #line hidden
            
            #line 63 ""
            if(!licence.HasAccessToFeatures()){
            
            #line default
            #line hidden
            
            #line 64 ""
            this.Server.Execute(LS.General.PathPrefix()+"FeatureError.aspx?feature=" + (int)Enums.Feature.Exchange);
            
            #line default
            #line hidden
            
            #line 65 ""
            return;}
            
            #line default
            #line hidden
            __w.Write("\n            <div class=\"exchangewidget\" id=\"exchangewidget");
            
            #line 67 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\">\n                <table width=\"100%\">\n                    <tr>\n                        <td width=\"50%\">\n                            <table>\n                                <tr>\n                                    <td>\n                                        <div class=\"mainexchangecount\">");
            
            #line 73 ""
            __w.Write(System.Web.HttpUtility.HtmlEncode(Servers.Count));
            
            #line default
            #line hidden
            __w.Write("</div>\n                                    </td>\n                                    <td>\n                                        <div class=\"mainexchangetitle\">Exchange server");
            
            #line 76 ""
            __w.Write(System.Web.HttpUtility.HtmlEncode(Servers.Count == 1 ? "" : "s"));
            
            #line default
            #line hidden
            __w.Write("</div>\n                                    </td>\n                                </tr>\n                                <tr>\n                                    <td>&nbsp;</td>\n                                    <td>\n                                        <table>\n                                            ");
            
            #line 84 ""
            Dictionary<string, int> software = Servers.GroupBy(x => x.Edition).Select(x => new KeyValuePair<string, int>(x.Key, x.Count())).OrderBy(x=>x.Key).ToDictionary(x => x.Key, x => x.Value);
            
            #line default
            #line hidden
            
            #line 85 ""
            foreach (KeyValuePair<string, int> k in software) {
                
                #line default
                #line hidden
                __w.Write("\n                                                <tr>\n                                                    <td><div class=\"subexchangecount\">");
                
                #line 87 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(k.Value));
                
                #line default
                #line hidden
                __w.Write("</div></td>\n                                                    <td>\n                                                        <a href=\"");
                
                #line 89 ""
                __w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                __w.Write("Software/report.aspx?det=web50ExchangeEdition&title=Exchange%20Server%20Edition:" +
                        "%20");
                
                #line 89 ""
                __w.Write(System.Web.HttpUtility.UrlEncode(k.Key));
                
                #line default
                #line hidden
                __w.Write("&@edition=");
                
                #line 89 ""
                __w.Write(System.Web.HttpUtility.UrlEncode(k.Key));
                
                #line default
                #line hidden
                __w.Write("\">");
                
                #line 89 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(k.Key));
                
                #line default
                #line hidden
                __w.Write("</a>\n                                                    </td>\n                                                </tr>\n                                            ");
                
                #line 93 ""
            }
            
            #line default
            #line hidden
            __w.Write("\n                                        </table>\n                                    </td>\n                                </tr>\n                            </table>\n                        </td>\n                        <td width=\"50%\">\n                            <table>\n                                <tr>\n                                    <td>\n                                        <div class=\"mainexchangecount\">");
            
            #line 103 ""
            __w.Write(System.Web.HttpUtility.HtmlEncode(Servers.Sum(x => x.UserCount)));
            
            #line default
            #line hidden
            __w.Write("</div>\n                                    </td>\n                                    <td>\n                                        <div class=\"mainexchangetitle\">Users</div>\n                                    </td>\n                                </tr>\n                                <tr>\n                                    <td>&nbsp;</td>\n                                    <td>\n                                        <table>\n                                            ");
            
            #line 111 ""
            foreach (KeyValuePair<string, int> k in UserLicenses)
            {
                
                #line default
                #line hidden
                __w.Write("\n                                                <tr>\n                                                    <td><div class=\"subexchangecount\">");
                
                #line 113 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(k.Value));
                
                #line default
                #line hidden
                __w.Write("</div></td>\n                                                    <td>");
                
                #line 114 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(k.Key));
                
                #line default
                #line hidden
                __w.Write("</td>\n                                                </tr>\n                                            ");
                
                #line 116 ""
            }
            
            #line default
            #line hidden
            __w.Write("\n                                        </table>\n                                    </td>\n                                </tr>\n                            </table>\n                        </td>\n                    </tr>\n                    <tr>\n                        <td width=\"50%\">\n                            <table>\n                                <tr>\n                                    <td>\n                                        <div class=\"mainexchangecount\">");
            
            #line 130 ""
            __w.Write(System.Web.HttpUtility.HtmlEncode(Servers.Sum(x => x.MailboxCount)));
            
            #line default
            #line hidden
            __w.Write("</div>\n                                    </td>\n                                    <td>\n                                        <div class=\"mainexchangetitle\">Mailboxes</div>\n                                    </td>\n                                </tr>\n                            </table>\n                        </td>\n                        <td width=\"50%\">\n                            <table>\n                                <tr>\n                                    <td>\n                                        <div class=\"mainexchangecount\">");
            
            #line 144 ""
            __w.Write(System.Web.HttpUtility.HtmlEncode(Servers.Sum(x => x.DeviceCount)));
            
            #line default
            #line hidden
            __w.Write("</div>\n                                    </td>\n                                    <td>\n                                        <div class=\"mainexchangetitle\">Active sync device");
            
            #line 147 ""
            __w.Write(System.Web.HttpUtility.HtmlEncode(Servers.Sum(x => x.DeviceCount) == 1 ? "" : "s"));
            
            #line default
            #line hidden
            __w.Write("</div>\n                                    </td>\n                                </tr>\n                            </table>\n                        </td>\n                    </tr>\n                </table>\n                <br/>\n                \n                <div style=\"margin: 0px 5px 10px 10px; float: left;\">\n                    <table class=\"configtable exchangewidgettable\">\n                        <thead>\n                            <tr>\n                                <th>&nbsp;</th>\n                                <th>Name</th>\n                                <th>Version</th>\n                                <th>Edition</th>\n                                <th>Role</th>\n                                <th>Mailboxes</th>\n                                <th>Users</th>\n                                <th>Groups</th>\n                                <th>Active sync devices</th>\n                                <th>Created (UTC)</th>\n                                <th>Changed (UTC)</th>\n                            </tr>\n                        </thead>\n                        <tbody>\n                            ");
            
            #line 170 ""
            foreach (ExchangeServer server in Servers)
            {
                
                #line default
                #line hidden
                __w.Write("\n                                <tr>\n                                    <td><img alt=\"\" src=\"");
                
                #line 172 ""
                __w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                __w.Write("images/exchange16.png\" width=\"16\" height=\"16\"/></td>\n                                    <td>\n                                        <a href=\"");
                
                #line 174 ""
                __w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                __w.Write("Asset.aspx?assetid=");
                
                #line 174 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(server.AssetId));
                
                #line default
                #line hidden
                __w.Write("\" class=\"popup\" rel=\"");
                
                #line 174 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(server.AssetId));
                
                #line default
                #line hidden
                __w.Write("\">");
                
                #line 174 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(server.Name));
                
                #line default
                #line hidden
                __w.Write("</a>\n                                    </td>\n                                    <td>");
                
                #line 177 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(server.ExchangeVersion));
                
                #line default
                #line hidden
                __w.Write("</td>\n                                    <td>\n                                        <a href=\"");
                
                #line 179 ""
                __w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                __w.Write("Software/report.aspx?det=web50ExchangeEdition&title=Exchange%20Server%20Edition" +
                        ":%20");
                
                #line 179 ""
                __w.Write(System.Web.HttpUtility.UrlEncode(server.Edition));
                
                #line default
                #line hidden
                __w.Write("&@edition=");
                
                #line 179 ""
                __w.Write(System.Web.HttpUtility.UrlEncode(server.Edition));
                
                #line default
                #line hidden
                __w.Write("\">");
                
                #line 179 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(server.Edition));
                
                #line default
                #line hidden
                __w.Write("</a>\n                                    </td>\n                                    <td>");
                
                #line 182 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(server.ServerRole));
                
                #line default
                #line hidden
                __w.Write("</td>\n                                    <td class=\"exchangecount\">");
                
                #line 183 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(server.MailboxCount));
                
                #line default
                #line hidden
                __w.Write("</td>\n                                    <td class=\"exchangecount\">");
                
                #line 184 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(server.UserCount));
                
                #line default
                #line hidden
                __w.Write("</td>\n                                    <td class=\"exchangecount\">");
                
                #line 185 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(server.GroupCount));
                
                #line default
                #line hidden
                __w.Write("</td>\n                                    <td class=\"exchangecount\">");
                
                #line 186 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(server.DeviceCount));
                
                #line default
                #line hidden
                __w.Write("</td>\n                                    <td>");
                
                #line 187 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(server.WhenCreatedUTC.ToString(LS.User.Current().DateTimeFormat)));
                
                #line default
                #line hidden
                __w.Write("</td>\n                                    <td>");
                
                #line 188 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(server.WhenChangedUTC.ToString(LS.User.Current().DateTimeFormat)));
                
                #line default
                #line hidden
                __w.Write("</td>\n                                </tr>\n                            ");
                
                #line 190 ""
            }
            
            #line default
            #line hidden
            __w.Write("\n                        </tbody>\n                    </table>\n                </div>\n                <br class=\"clear\"/>\n            </div>\n        ");
            
            #line 196 ""
        }
        
        #line default
        #line hidden
        
        #line 1 ""
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(widgets_exchangeoverview_aspx @__ctrl) {
            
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
            
            #line 8 ""
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;

            #line default
            #line hidden

            #line 8 ""
            @__ctrl1 = this.__BuildControlWidgetForm();
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            
            #line 8 ""
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
            
            #line default
            #line hidden
        }
        
        #line default
        #line hidden
        
        #line 15 ""
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 19 ""
            base.Response.CacheControl = "no-cache";
            
            #line default
            #line hidden
            
            #line 20 ""
            base.Response.AddHeader("Pragma", "no-cache");
            
            #line default
            #line hidden
            
            #line 21 ""
            base.Response.Expires = -1;
            
            #line default
            #line hidden
            __w.Write("\n\n<script type=\"text/javascript\">\n    $(document).ready(function() {\n        $(\'#exchangewidget");
            
            #line 394 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write(" .exchangewidgettable\').css(\'min-width\', parseInt($(\'#exchangewidget");
            
            #line 394 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\').width()) - 30 + \'px\');\n        $(\'#WTitle");
            
            #line 395 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\').html(\'Exchange Overview ");
            
            #line 395 ""
            __w.Write(System.Web.HttpUtility.HtmlEncode(string.IsNullOrEmpty(DomainFilter) ? "" : "(" + DomainFilter + ")"));
            
            #line default
            #line hidden
            __w.Write("\');\n    });\n</script>\n\n<div class=\"dragbox-content\">\n    <form>\n    </form>\n    ");
            
            #line 401 ""
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line hidden
            __w.Write("\n</div>\n");
            
            #line 403 ""
        }
        
        #line default
        #line hidden
        
        #line 1 ""
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(widgets_exchangeoverview_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        #line default
        #line hidden
        
        #line 1 ""
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 568786010;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
