/*
 * Renders the all-reports widget on top of Widgets_AllReports, whose Page_Load fills reports,
 * height and empty before rendering. FrameworkInitialize builds a small control tree: a form that
 * holds the save button, added as the page's only child, with render delegates that write all the
 * markup. The page render writes a filter script and a search box keyed by TabControlID, then the
 * form's hidden edit panel, then one table row per report. Users with the config permission also
 * get a config link. File dependencies are built once, by the first instance, and kept in static
 * fields shared by every later instance.
 */
namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public class widgets_allreports_aspx : global::Widgets_AllReports, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor run so later instances skip rebuilding the dependency list
        /// and reuse __fileDependencies.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Dependency list shared by all instances; each page registers it in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_allreports_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/AllReports.aspx";
            if ((global::ASP.widgets_allreports_aspx.@__initialized == false)) {
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/AllReports.aspx";
                dependencies[1] = "~/Widgets/AllReports.aspx.cs";
                global::ASP.widgets_allreports_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_allreports_aspx.@__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlsave() {
            
            System.Web.UI.WebControls.Button @__ctrl;
            
            @__ctrl = new System.Web.UI.WebControls.Button();
            
            this.save = @__ctrl;
            
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.CssClass = "widgetssavebutton";
            
            this.save.ID = "save";
            
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            this.WidgetForm = @__ctrl;
            
            @__ctrl.ID = "WidgetForm";
            
            @__ctrl.Target = "frmwidget";
            
            // Lets values of disabled controls be posted with the form as well.
            this.WidgetForm.SubmitDisabledControls = true;
            
            System.Web.UI.WebControls.Button @__ctrl1;
            @__ctrl1 = this.@__BuildControlsave();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            
            // The delegate replaces default child rendering, so the form's body is exactly what
            // __RenderWidgetForm writes, including where the button goes.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderWidgetForm));
            
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the initially hidden edit panel: a height box and the empty-reports checkbox,
        /// both filled from the code-behind fields, followed by the save button.
        /// </summary>
        private void @__RenderWidgetForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            @__w.Write("\n        <div class=\"editpanel\" style=\"display: none;padding:4px;\">\n            <table width=\"100%\" style=\"margin-left: -3px;\">\n                <tr>\n                    <td style=\"width: 50px;\"><label for=\"allReportsHeight\">Height:</label></td>\n                    <td style=\"width: 30px;\"><input class=\"number\" type=\"text\" style=\"width: 30px;\" name=\"allReportsHeight\" id=\"allReportsHeight\" value=\"");
            
            // height is an int, so the default of 150 becomes value="150".
            @__w.Write(HttpUtility.HtmlEncode(height));
            
            @__w.Write("\"/></td>\n                    <td>(auto/px)</td>\n                </tr>\n            </table>\n            <table width=\"100%\" style=\"margin-left: -3px;\">\n                <tr>\n                    <td>\n                        <label style=\"margin-top: 1px;\"><input type=\"checkbox\" name=\"allReportsNoEmpty\" id=\"allReportsNoEmpty\" ");
            
             // With empty true, the checkbox labelled "Display empty reports" is rendered already
             // checked.
             if (empty) {
            
            @__w.Write(" checked=\"checked\" ");
            
             } 
            
            @__w.Write("/>&nbsp;Display empty reports</label>\n                    </td>\n                </tr>\n            </table>\n            <br/>\n            ");
            
            // Controls[0] is the save button, the form's only child.
            parameterContainer.Controls[0].RenderControl(@__w);
            
            @__w.Write("\n        </div>\n    ");
            
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(widgets_allreports_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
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

        /// <summary>
        /// The no-cache headers are set before any output is written, so the widget is fetched
        /// fresh on every request.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
Response.CacheControl = "no-cache"; 
Response.AddHeader("Pragma", "no-cache"); 
Response.Expires = -1;
        // The keyup handler is removed before it is bound again, so reloading the widget does not
        // stack duplicate handlers. Enter is swallowed so it cannot submit anything. Each other
        // key restarts a 500 ms timer, and getReports runs only after typing pauses.
        @__w.Write("\n<script type=\"text/javascript\">\n\n    $(document).ready(function() {\n  \n    $(document).off(\'keyup\', \'#searchReport");
        
        // TabControlID makes the element ids unique per widget instance: for example, ID 3 gives
        // searchReport3 and widgetReports3.
        @__w.Write(TabControlID.ToString());
        
        @__w.Write("\');\n        $(document).on(\'keyup\', \'#searchReport");
        
        @__w.Write(TabControlID.ToString());
        
        @__w.Write("', function (e) {\n              var code = e.keyCode || e.which; \n              if (code  == 13) {\n                  e.stopPropagation();\n                  e.preventDefault();\n                  e.cancelBubble = true;\n                  return false;\n           \n              }\n            clearTimeout(window.timeout);\n            window.timeout = setTimeout(function () { getReports(");
        
        @__w.Write(TabControlID.ToString());
        
        @__w.Write("); }, 500);\n        \n        });\n         if(/chrome/.test(navigator.userAgent.toLowerCase())) $(\'#widgetReports");
        
        @__w.Write(TabControlID.ToString());
        
        // getReports shows every row when the box is empty. Otherwise it hides all rows and
        // re-shows those whose second cell contains the text. The custom :Contains selector
        // compares upper-cased text, so "disk" matches "Disk usage".
        @__w.Write(" a\').css(\'display\', \'inline-block\');\n    });\n    \n    function getReports(id) {\n        var search = $(\'#searchReport\' + id).val();\n        \n        if(search == \'\') $(\"#widgetReports\" + id + \" tbody tr\").show();\n        else {\n            $(\"#widgetReports\" + id + \" tbody tr\").hide();\n            $(\"#widgetReports\" + id + \" tbody tr td:nth-child(2):Contains(\'\" + search + \"\')\").parent().show();\n        }\n    }\n    \n    jQuery.expr[\':\'].Contains = function (a, i, m) {\n        return (a.textContent || a.innerText || \"\").toUpperCase().indexOf(m[3].toUpperCase()) >= 0;\n    };\n    \n   \n</script>\n\n<div class=\"dragbox-content\">\n    ");
        
    // Controls[0] is WidgetForm, the page's only child, so the edit panel appears above the search
    // box.
    parameterContainer.Controls[0].RenderControl(@__w);
        
        @__w.Write("\n    <table width=100%>\n        <tr>\n            <td style=\"width: 50px;\"><label for=\"searchReport\">Search:</label></td>\n            <td><input type=\"text\" class=\"searchReportWidget\" id=\"searchReport");
        
        @__w.Write(TabControlID.ToString());
        
        @__w.Write("\" rel=\"");
        
        @__w.Write(TabControlID.ToString());
        
        @__w.Write("\" style=\"width: 80%;\"/></td>\n        </tr>\n    </table>\n    <div style=\"overflow-y: scroll; height: ");
        
        // The same height value sets the scroll area's pixel height, for example 150 gives height:
        // 150px.
        @__w.Write(HttpUtility.HtmlEncode(height));
        
        @__w.Write("px;\">\n        <table  class=\"widget2table\" id=\"widgetReports");
        
        @__w.Write(TabControlID.ToString());
        
        @__w.Write("\" style=\"width: 100%;\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n            <tbody>\n            ");
        
        // Writes one row per report; an empty table leaves the tbody empty.
        foreach (System.Data.DataRow dr in reports.Rows) { 
        @__w.Write("\n                 <tr>\n                    <td width=\"15\" align=\"left\" ><img src=\"");
        
        @__w.Write(LS.General.PathPrefix());
        
        @__w.Write("images/report_edit.png\" width=\"10\" height=\"10\" hspace=\"2\" /></td>\n                    <td align=\"left\" class=\"allreportstd\" style=\"text-overflow: ellipsis; overflow: hidden;\"><a title=\"");
        
        @__w.Write(HttpUtility.HtmlEncode(dr["reporttitle"].ToString()));
        
        @__w.Write("\" style=\"text-overflow: \'...\'; white-space: nowrap;\" href=\"");
        
        @__w.Write(LS.General.PathPrefix());
        
        @__w.Write("Report/report.aspx?det=");
        
        // The report query and title travel as URL-encoded det and title parameters, while the
        // visible text and tooltip are HTML-encoded.
        @__w.Write(HttpUtility.UrlEncode(dr["Reportquery"].ToString()));
        
        @__w.Write("&amp;title=");
        
        @__w.Write(HttpUtility.UrlEncode(dr["reporttitle"].ToString()));
        
        @__w.Write("\">");
        
        @__w.Write(HttpUtility.HtmlEncode(dr["reporttitle"]));
        
        @__w.Write("</a></td>\n                   </tr>\n               ");
        
} 
        
        @__w.Write("\n            </tbody>\n        </table>\n    </div>\n    ");
        
    // The config link is written only for users with the config permission.
    if (LS.User.Current().IsInRole(LS.Enums.Permission.config)) { 
        @__w.Write("<div style=\"float:right; margin-top: 3px;\"><a href=\"");
        
        @__w.Write(LS.General.PathPrefix());
        
        @__w.Write("Report/report.aspx?det=all\" class=\"sml\">config</a></div>");
        
 } 
        @__w.Write("\n</div>\n");
        
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_allreports_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -253289134;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
