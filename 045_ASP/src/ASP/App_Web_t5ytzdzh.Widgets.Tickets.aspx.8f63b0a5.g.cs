#pragma warning disable 1591

namespace ASP {
    #line 1 "c:\inetpub\wwwroot\Widgets\Tickets.aspx"
    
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
    
    
    /// <summary>
    ///widgets_tickets_aspx
    ///</summary>
    public class widgets_tickets_aspx : global::Widgets_Tickets, System.Web.IHttpHandler {
        
        #line hidden
        private static bool @__initialized;
        
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_tickets_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/Tickets.aspx";
            if ((widgets_tickets_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/Tickets.aspx";
                dependencies[1] = "~/Widgets/Tickets.aspx.cs";
                widgets_tickets_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                widgets_tickets_aspx.@__initialized = true;
            }
        }

        #line 15 ""
            #line default
            #line hidden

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
            return @__ctrl;
        }

        #line default
        #line hidden

        #line 9 ""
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
            
            #line default
            global::System.Web.UI.WebControls.Button @__ctrl1;

            #line default
            #line hidden

            #line 9 ""
            @__ctrl1 = this.__BuildControlsave();
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            
            #line 9 ""
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderWidgetForm));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 9 ""
        private void __RenderWidgetForm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    <div class=\"editpanel\" style=\"display: none; padding: 4px;\">\n        <table width=\"100%\" style=\"margin-left: -3px;\" id=\"widgettable");
            
            #line 41 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\">\n            <tr>\n                <td>\n                    <select id=\"type\" name=\"type\">\n                        <option value=\"1\">\n                            ");
            
            #line 45 ""
            __w.Write(LS.Tr.Do("My assigned tickets"));
            
            #line default
            #line hidden
            __w.Write("</option>\n                        <option value=\"2\">\n                            ");
            
            #line 47 ""
            __w.Write(LS.Tr.Do("My teams\' tickets"));
            
            #line default
            #line hidden
            __w.Write("</option>\n                        \n                    </select>\n                </td>\n            </tr>\n        </table>\n        <br />\n        ");
            
            #line 54 ""
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line hidden
            __w.Write("\n    </div>\n    <table id=\"tickettbl");
            
            #line 56 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\">\n        <tbody>\n            ");
            
            #line 58 ""
            foreach (DataRow row in data.Rows) {
                
                #line default
                #line hidden
                __w.Write("\n            <tr>\n                <td valign=\"top\">\n                    <a href=\"");
                
                #line 61 ""
                __w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                __w.Write("helpdesk/Tickets.aspx?tst=");
                
                #line 61 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["ticketstateid"]));
                
                #line 61 ""
                __w.Write(type == "1" ? "&uid=" + LS.User.Current().UserId : "");
                
                #line default
                #line hidden
                __w.Write("\"\n                        style=\"display: inline-block; width: 95%; padding: 5px;\">\n                        <div>\n                            <span class=\"ticketstate\" style=\"");
                
                #line 63 ""
                __w.Write(row["color"]);
                
                #line default
                #line hidden
                __w.Write(" padding-top: 1px; padding-bottom: 1px; float: left;\">");
                
                #line 63 ""
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["statename"]));
                
                #line default
                #line hidden
                __w.Write("</span>\n                            <span style=\"float: right; padding-right: 5px; font-weight: bold;\">");
                
                #line 64 ""
                __w.Write(row["amount"]);
                
                #line default
                #line hidden
                __w.Write("</span>\n                        </div>\n                    </a>\n                </td>\n            </tr>\n            ");
                
                #line 69 ""
            }
            
            #line default
            #line hidden
            
            #line 69 ""
            if ((data.Rows.Count == 0)) {
                
                #line default
                #line hidden
                __w.Write("\n            <tr>\n                <td>\n                    ");
                
                #line 72 ""
                __w.Write(LS.Tr.Do("No tickets"));
                
                #line default
                #line hidden
                __w.Write(".\n                </td>\n            </tr>\n            ");
                
                #line 75 ""
            }
            
            #line default
            #line hidden
            __w.Write("\n        </tbody>\n    </table>\n    ");
            
            #line 78 ""
        }
        
        #line default
        #line hidden
        
        #line 1 ""
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(widgets_tickets_aspx @__ctrl) {
            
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
            
            #line 9 ""
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;

            #line default
            #line hidden

            #line 9 ""
            @__ctrl1 = this.__BuildControlWidgetForm();
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            
            #line 9 ""
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
            
            #line default
            #line hidden
        }
        
        #line default
        #line hidden
        
        #line 10 ""
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 11 ""
            base.Response.CacheControl = "no-cache";
            
            #line default
            #line hidden
            
            #line 12 ""
            base.Response.AddHeader("Pragma", "no-cache");
            
            #line default
            #line hidden
            
            #line 13 ""
            base.Response.Expires = -1;
            
            #line default
            #line hidden
            __w.Write("\n<style type=\"text/css\">\n    #tickettbl");
            
            #line 14 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\n    {\n        width: 100%;   \n    }\n    #tickettbl");
            
            #line 18 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write(" a \n    {\n        color: black; \n    }\n    #tickettbl");
            
            #line 22 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write(" a > span:first-child\n    {\n        padding-top: 5px;\n        padding-bottom: 10px;\n        width: 140px;\n    }\n    #tickettbl");
            
            #line 27 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write(" a:hover\n    {\n        background-color: whitesmoke;   \n    }\n    #tickettbl");
            
            #line 31 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write(" tbody tr td:first-child img\n    {\n        margin-right: 6px;\n    }\n    #tickettbl");
            
            #line 35 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write(" a:hover\n    {\n        text-decoration: none;\n        user-select: none;\n    }\n</style>\n<script type=\"text/javascript\">\n\n    $(document).ready(function () {\n        $(\'#WTitle");
            
            #line 43 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\', window.top.document).html(\"");
            
            #line 43 ""
            __w.Write(LS.Strings.CamelCase(title));
            
            #line default
            #line hidden
            __w.Write("\");\n        $(\'#widgettable");
            
            #line 44 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write(" #type\').val(\'");
            
            #line 44 ""
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(type));
            
            #line default
            #line hidden
            __w.Write("\');\n        $(\'#widgettable");
            
            #line 45 ""
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\').parent().find(\'input\').attr(\'value\', \'");
            
            #line 45 ""
            __w.Write(LS.Tr.Do("Save Settings", LS.Tr.TranslationEncoding.Ignore));
            
            #line default
            #line hidden
            __w.Write("\');\n    });\n    \n</script>\n<div class=\"dragbox-content\">\n    <form>\n    </form>\n    ");
            
            #line 53 ""
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line hidden
            __w.Write("\n    ");
            
            #line 54 ""
            __w.Write(base.AutoRefresh(50));
            
            #line default
            #line hidden
            __w.Write("\n</div>\n");
            
            #line 56 ""
        }
        
        #line default
        #line hidden
        
        #line 1 ""
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(widgets_tickets_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        #line default
        #line hidden
        
        #line 1 ""
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 638421891;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
