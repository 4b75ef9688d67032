/*
 * Builds and renders a time-chart widget page. The page has a hidden settings form made of server
 * controls and plain inputs, followed by a script that draws a Chart.js chart from the inherited
 * ViewModel. FrameworkInitialize builds the control tree first: the page holds one form, and that
 * form holds eight controls created in a fixed order. The two render delegates then place those
 * controls by index, so the order of the Controls.Add calls and the Controls[n] indices must stay
 * in step. Every element id carries TabControlID as a suffix, and the client script finds elements
 * by those suffixed ids. When ViewModel.Error is non-empty, the error text replaces the canvas and
 * the chart-building script is left out.
 */
namespace ASP {
    using System;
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
    using System.Web.SessionState;
    
    
    using LS;
    using Ralvorix;
    
    
    /// <summary>
    /// Page handler for the widget. The charttype, report, option, legend, height and save fields
    /// it assigns, along with ViewModel and TabControlID, are not declared here, so they come from
    /// Widgets_TimeChart.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_timechart_aspx : global::Widgets_TimeChart, System.Web.IHttpHandler {
        
        #line hidden
        
        /// <summary>
        /// Static flag set by the first instance constructed, so the dependency array below is
        /// built once per application domain and later instances skip that work.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list for the markup file and its code file. Every instance
        /// shares it, and FrameworkInitialize passes it to AddWrappedFileDependencies on each
        /// request.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Every instance gets its app-relative path, but only while the flag is false does the
        /// constructor build and store the two-entry dependency array. The flag is set only after
        /// the field has been assigned.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_timechart_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/TimeChart.aspx";
            if ((ASP.widgets_timechart_aspx.__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/TimeChart.aspx";
                dependencies[1] = "~/Widgets/TimeChart.aspx.cs";
                // GetWrappedFileDependencies turns the two virtual paths into the object that
                // FrameworkInitialize later hands to AddWrappedFileDependencies.
                ASP.widgets_timechart_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.widgets_timechart_aspx.__initialized = true;
            }
        }
        
        #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
        /// <summary>
        /// Creates the chart-type radio list and stores it in the charttype field before
        /// configuring it. It then applies the style sheet skin ahead of the explicit settings, so
        /// ID, direction, width and columns set here override any skin values for the same
        /// properties.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButtonList @__BuildControlcharttype() {
            System.Web.UI.WebControls.RadioButtonList @__ctrl5;
            @__ctrl5 = new System.Web.UI.WebControls.RadioButtonList();
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            this.charttype = @__ctrl5;
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            @__ctrl5.ApplyStyleSheetSkin(this);
            @__ctrl5.ID = "charttype";
            @__ctrl5.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            @__ctrl5.Width = new System.Web.UI.WebControls.Unit(250D, System.Web.UI.WebControls.UnitType.Pixel);
            // With horizontal repeat and two columns, items fill left to right, two per row. Four
            // chart types render as two rows of two; five render as rows of two, two and one.
            @__ctrl5.RepeatColumns = 2;
            return @__ctrl5;
        }
        
        #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
        /// <summary>
        /// Builds the report drop-down with a fixed 260px inline width. It gets no items here, so
        /// it renders empty unless code working with the report field adds entries.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlreport() {
            System.Web.UI.WebControls.DropDownList @__ctrl6;
            @__ctrl6 = new System.Web.UI.WebControls.DropDownList();
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            this.report = @__ctrl6;
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            @__ctrl6.ApplyStyleSheetSkin(this);
            @__ctrl6.ID = "report";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl6)).SetAttribute("style", "width: 260px");
            return @__ctrl6;
        }
        
        #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
        /// <summary>
        /// Averages checkbox. Like chkTotals, it gets the chkOption class and a name attribute of
        /// option, so the two carry the same markers.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkAverages() {
            System.Web.UI.WebControls.CheckBox @__ctrl7;
            @__ctrl7 = new System.Web.UI.WebControls.CheckBox();
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            this.chkAverages = @__ctrl7;
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            @__ctrl7.ApplyStyleSheetSkin(this);
            @__ctrl7.ID = "chkAverages";
            @__ctrl7.CssClass = "chkOption";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl7)).SetAttribute("name", "option");
            return @__ctrl7;
        }
        
        #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
        /// <summary>
        /// Totals checkbox, configured exactly like chkAverages apart from its ID.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkTotals() {
            System.Web.UI.WebControls.CheckBox @__ctrl8;
            @__ctrl8 = new System.Web.UI.WebControls.CheckBox();
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            this.chkTotals = @__ctrl8;
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            @__ctrl8.ApplyStyleSheetSkin(this);
            @__ctrl8.ID = "chkTotals";
            @__ctrl8.CssClass = "chkOption";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl8)).SetAttribute("name", "option");
            return @__ctrl8;
        }
        
        #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
        /// <summary>
        /// Legend checkbox, with only its ID set. Nothing in this class reads its state: the chart
        /// script decides legend display from ViewModel.Showlegend.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkShowlegend() {
            System.Web.UI.WebControls.CheckBox @__ctrl9;
            @__ctrl9 = new System.Web.UI.WebControls.CheckBox();
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            this.chkShowlegend = @__ctrl9;
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            @__ctrl9.ApplyStyleSheetSkin(this);
            @__ctrl9.ID = "chkShowlegend";
            return @__ctrl9;
        }
        
        #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
        /// <summary>
        /// Legend position drop-down with a 165px inline width. Like the report list it gets no
        /// items here, and the chart script takes its position from ViewModel.LegendPosition
        /// instead.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControldrplegendposition() {
            System.Web.UI.WebControls.DropDownList @__ctrl10;
            @__ctrl10 = new System.Web.UI.WebControls.DropDownList();
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            this.drplegendposition = @__ctrl10;
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            @__ctrl10.ApplyStyleSheetSkin(this);
            @__ctrl10.ID = "drplegendposition";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl10)).SetAttribute("style", "width:165px");
            return @__ctrl10;
        }
        
        #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
        /// <summary>
        /// Height box, shown with an auto/px hint in the panel. Nothing in this class reads its
        /// value; the rendered chart height comes from ViewModel.Height.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtheight() {
            System.Web.UI.WebControls.TextBox @__ctrl11;
            @__ctrl11 = new System.Web.UI.WebControls.TextBox();
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            this.txtheight = @__ctrl11;
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            @__ctrl11.ApplyStyleSheetSkin(this);
            @__ctrl11.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl11.ID = "txtheight";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl11)).SetAttribute("style", "width:40px;");
            return @__ctrl11;
        }
        
        #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
        /// <summary>
        /// Save button carrying the widgetssavebutton class. No click handler is attached in this
        /// class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl12;
            @__ctrl12 = new System.Web.UI.WebControls.Button();
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            this.save = @__ctrl12;
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            @__ctrl12.ApplyStyleSheetSkin(this);
            @__ctrl12.CssClass = "widgetssavebutton";
            @__ctrl12.ID = "save";
            return @__ctrl12;
        }
        
        #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
        /// <summary>
        /// Builds the widget form and adds the eight controls in a fixed order. That order fixes
        /// their indices 0 to 7 (charttype, report, chkAverages, chkTotals, chkShowlegend,
        /// drplegendposition, txtheight, save), which __RenderWidgetForm uses to place each
        /// control. Inserting or reordering an Add call shifts every later index and moves controls
        /// into the wrong table cells.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
            @__ctrl3 = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            this.WidgetForm = @__ctrl3;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl3)).SetAttribute("class", "frmwidget");
            @__ctrl3.ID = "WidgetForm";
            // Target makes the browser load the form's response into the window or frame named
            // frmwidget.
            @__ctrl3.Target = "frmwidget";
            System.Web.UI.WebControls.RadioButtonList __ctrl4;
            __ctrl4 = this.@__BuildControlcharttype();
            @__ctrl3.Controls.Add(__ctrl4);
            System.Web.UI.WebControls.DropDownList __ctrl15;
            __ctrl15 = this.@__BuildControlreport();
            @__ctrl3.Controls.Add(__ctrl15);
            System.Web.UI.WebControls.CheckBox __ctrl16;
            __ctrl16 = this.@__BuildControlchkAverages();
            @__ctrl3.Controls.Add(__ctrl16);
            System.Web.UI.WebControls.CheckBox __ctrl17;
            __ctrl17 = this.@__BuildControlchkTotals();
            @__ctrl3.Controls.Add(__ctrl17);
            System.Web.UI.WebControls.CheckBox __ctrl18;
            __ctrl18 = this.@__BuildControlchkShowlegend();
            @__ctrl3.Controls.Add(__ctrl18);
            System.Web.UI.WebControls.DropDownList __ctrl19;
            __ctrl19 = this.@__BuildControldrplegendposition();
            @__ctrl3.Controls.Add(__ctrl19);
            System.Web.UI.WebControls.TextBox __ctrl20;
            __ctrl20 = this.@__BuildControltxtheight();
            @__ctrl3.Controls.Add(__ctrl20);
            System.Web.UI.WebControls.Button __ctrl21;
            __ctrl21 = this.@__BuildControlsave();
            @__ctrl3.Controls.Add(__ctrl21);
            // Replacing the form's default rendering means its children appear only where
            // __RenderWidgetForm renders them by index. A control added here but never rendered
            // there produces no markup.
            @__ctrl3.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderWidgetForm));
            return @__ctrl3;
        }
        
        #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
        /// <summary>
        /// Writes the settings panel inside the form, starting hidden with display:none.
        /// parameterContainer is the form, so Controls[n] are its children in add order; plain HTML
        /// inputs for the time range sit between them.
        /// </summary>
        private void @__RenderWidgetForm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    <div class=\"editpanel\" style=\"display: none\">\n      <table width=\"100%\">\n        " +
                    "<tr>\n          <td width=\"68\">");
            
            #line 65 "../Front-end/Widgets/TimeChart.aspx"
            // Each label text comes from LS.Tr.Do with a fixed key and is written between fixed
            // table markup.
            __w.Write(LS.Tr.Do("Chart"));
            
            #line default
            #line hidden
            __w.Write(":</td>\n          <td>\n              ");
            
            #line 67 "../Front-end/Widgets/TimeChart.aspx"
            // Index 0 is the charttype radio list.
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line hidden
            __w.Write("\n            </td>\n        </tr>\n        <tr>\n          <td>");
            
            #line 71 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("Report"));
            
            #line default
            #line hidden
            __w.Write(":</td>\n          <td>");
            
            #line 72 "../Front-end/Widgets/TimeChart.aspx"
            // Index 1 is the report drop-down.
            parameterContainer.Controls[1].RenderControl(__w);
            
            #line default
            #line hidden
            __w.Write("</td>\n        </tr>\n        <tr><td></td><td>");
            
            #line 74 "../Front-end/Widgets/TimeChart.aspx"
            // Indices 2 and 3 are the averages and totals checkboxes, each on its own row behind
            // an empty label cell.
            parameterContainer.Controls[2].RenderControl(__w);
            
            #line default
            #line hidden
            __w.Write("</td></tr>\n        <tr><td></td><td>");
            
            #line 75 "../Front-end/Widgets/TimeChart.aspx"
            parameterContainer.Controls[3].RenderControl(__w);
            
            #line default
            #line hidden
            __w.Write("</td></tr>\n        <tr>\n            <td></td>\n          <td>");
            
            #line 77 "../Front-end/Widgets/TimeChart.aspx"
            // Indices 4 and 5, the legend checkbox and the legend position list, share one cell so
            // they sit side by side.
            parameterContainer.Controls[4].RenderControl(__w);
            
            #line default
            #line hidden
            __w.Write("\n          ");
            
            #line 79 "../Front-end/Widgets/TimeChart.aspx"
            parameterContainer.Controls[5].RenderControl(__w);
            
            #line default
            #line hidden
            __w.Write("\n          </td>\n        </tr>\n        <tr><td style=\"white-space: nowrap\">");
            
            #line 82 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("Time Range"));
            
            #line default
            #line hidden
            // Both radio inputs share the name rangeType, so checking one unchecks the other.
            // Their ids carry the TabControlID suffix so each widget copy's script reaches only
            // its own inputs.
            __w.Write(":</td></tr>\n        <tr>\n            <td></td>\n            <td colspan=\"2\">\n  " +
                    "              <input type=\"radio\" name=\"rangeType\" id=\"standardRange");
            
            #line 86 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\" value=\"standard\" style=\"margin-left: 0px\"/>\n                <select style=\"" +
                    "width: 237px; margin-left: -1px;\" id=\"standardRangeSelect");
            
            #line 87 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\" name=\"standardTimeRange\">\n                    <option value=\"1\">");
            
            #line 88 "../Front-end/Widgets/TimeChart.aspx"
            // Option values 1 to 11 are the integers the startup script matches against
            // (int)ViewModel.TimeRange when preselecting a standard range.
            __w.Write(LS.Tr.Do("Last 24 Hours"));
            
            #line default
            #line hidden
            __w.Write("</option>   \n                    <option value=\"2\">");
            
            #line 89 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("Today"));
            
            #line default
            #line hidden
            __w.Write("</option> \n                    <option value=\"3\">");
            
            #line 90 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("Yesterday"));
            
            #line default
            #line hidden
            __w.Write("</option>   \n                    <option value=\"4\">");
            
            #line 91 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("This Week"));
            
            #line default
            #line hidden
            __w.Write("</option> \n                    <option value=\"5\">");
            
            #line 92 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("Last 7 Days"));
            
            #line default
            #line hidden
            __w.Write("</option>    \n                    <option value=\"6\">");
            
            #line 93 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("This Month"));
            
            #line default
            #line hidden
            __w.Write("</option>    \n                    <option value=\"7\">");
            
            #line 94 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("Last 30 Days"));
            
            #line default
            #line hidden
            __w.Write("</option>    \n                    <option value=\"8\">");
            
            #line 95 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("This Year"));
            
            #line default
            #line hidden
            __w.Write("</option>    \n                    <option value=\"9\">");
            
            #line 96 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("Last 12 Months"));
            
            #line default
            #line hidden
            __w.Write("</option>   \n                    <option value=\"10\">");
            
            #line 97 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("Previous Year"));
            
            #line default
            #line hidden
            __w.Write("</option>   \n                    <option value=\"11\">");
            
            #line 98 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("Last 5 years"));
            
            #line default
            #line hidden
            // Custom range: the start and end inputs carry the txtstartdate and txtenddate
            // classes, which the datepicker setup selects inside this widget's container.
            __w.Write("</option>     \n                </select>\n            </td>\n        </tr>" +
                    "\n        <tr>\n            <td></td>\n            <td colspan=\"2\">\n          " +
                    "      <input type=\"radio\" name=\"rangeType\" id=\"customRange");
            
            #line 104 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\" value=\"custom\" style=\"margin-left: 0px\"/>\n                <input class=\"txtsta" +
                    "rtdate\" id=\"startdate");
            
            #line 105 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\" style=\"width:112px\" name=\"startdate\"/>-<input class=\"txtenddate\" id=\"enddate");
            
            #line 105 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\" style=\"width:112px\"  name=\"enddate\"/>\n            </td>\n        </tr>\n       " +
                    " <tr>\n          <td>");
            
            #line 109 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("Height"));
            
            #line default
            #line hidden
            __w.Write(":</td>\n          <td>");
            
            #line 110 "../Front-end/Widgets/TimeChart.aspx"
            // Index 6 is the height box, followed by the auto/px hint text.
            parameterContainer.Controls[6].RenderControl(__w);
            
            #line default
            #line hidden
            __w.Write("&nbsp;(");
            
            #line 110 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("auto/px"));
            
            #line default
            #line hidden
            __w.Write(")</td>\n        </tr>\n        <tr><td></td><td>");
            
            #line 111 "../Front-end/Widgets/TimeChart.aspx"
            // Index 7, the save button, is the last control written; the table and the hidden
            // panel close after it.
            parameterContainer.Controls[7].RenderControl(__w);
            
            #line default
            #line hidden
            __w.Write("</td></tr>\n      </table>\n      </div>\n      ");
        }
        
        #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
        /// <summary>
        /// Configures the page, adds the widget form as its only child, then installs
        /// __Render__control1 as the page's renderer. Because the form is the sole child,
        /// Controls[0] in that renderer is the form.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.widgets_timechart_aspx @__ctrl) {
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            // Response text is encoded as UTF-8.
            @__ctrl.ResponseEncoding = "utf-8";
            // View state is off, so control values are not carried in a hidden field. After a
            // postback, values shown come from posted data or from code that sets them again.
            @__ctrl.EnableViewState = false;
            // Event validation is off, so posted values and postback events are not checked
            // against those registered while rendering.
            @__ctrl.EnableEventValidation = false;
            // Culture is initialized before any control is built, so whatever that call sets is in
            // place when the form and its controls are created.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlWidgetForm();
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            @__ctrl.Controls.Add(@__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
        /// <summary>
        /// Renders the whole page. It writes cache-suppressing headers, the date-picker script
        /// reference, styles sized by ViewModel.Height, and a startup script that wires the pickers
        /// and range radios and, when there is no error, draws the chart. Last comes the widget
        /// container holding the form and either the error or the canvas.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 1 "../Front-end/Widgets/TimeChart.aspx.cs"
            // These three settings ask browsers and proxies not to reuse a cached copy; an Expires
            // of -1 minutes marks the response as already expired.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            __w.Write("\n<script type=\"text/javascript\" src=\"");
            
            #line 117 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("js/jquery.ui.datepicker-variable.js.aspx?");
            
            #line 117 "../Front-end/Widgets/TimeChart.aspx"
            // The HTML-encoded value of GetWebversion(false) forms the query string. A change in
            // that value yields a new script URL, so browsers fetch the file again instead of
            // using a cached one.
            __w.Write(HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            
            #line default
            #line hidden
            // Styles for #tabledata: the first row is bold on darker grey, and even rows (2, 4, 6)
            // get a light shade.
            __w.Write("\"></script>\n<style type=\"text/css\">\n    #tabledata tr:first-child \n    {\n   " +
                    "     font-weight: bold;   \n    }\n    #tabledata \n    {\n        margin-bottom" +
                    ": 5px;   \n    }\n    #tabledata tr:nth-child(2n) \n    {\n        background-col" +
                    "or: #F6F6F6;\n    }\n    #tabledata tr:first-child \n    {\n        background-color:" +
                    " #d5d5d5;   \n    }\n    #timeChart");
            
            #line 130 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write(" {\n        height:");
            
            #line 131 "../Front-end/Widgets/TimeChart.aspx"
            // The canvas height is ViewModel.Height in pixels, but min-height keeps it at least
            // 200. A Height of 150 still gives a 200px chart area.
            __w.Write(ViewModel.Height);
            
            #line default
            #line hidden
            __w.Write("px;\n        min-height: 200px;\n    }\n</style>\n<script type=\"text/javascript\"> " +
                    "\n    $(document).ready(function () {\n        $(\'#WTitle");
            
            #line 134 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\', window.top.document).text(\"");
            
            #line 134 "../Front-end/Widgets/TimeChart.aspx"
            // The title in the top-level document is first set to the plain label. Backslash
            // encoding is used because the text sits inside a script string. When there is no
            // error, the title is replaced further down with the label plus the report title.
            __w.Write(LS.Tr.Do("Time Chart", LS.Tr.TranslationEncoding.Backslash));
            
            #line default
            #line hidden
            __w.Write("\");\n\n        $(\"#widget");
            
            #line 136 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            // Start-date picker: maxDate 0 blocks days after today. A picked start becomes the end
            // picker's minDate, so the end cannot be set earlier than the start.
            __w.Write(" .txtstartdate\").datepicker({\n            maxDate: 0,\n            dateFormat: \'");
            
            #line 138 "../Front-end/Widgets/TimeChart.aspx"
            // Date format and first weekday come from LS.User.Current(). JDateFormat feeds the
            // picker here, while DateFormat formats saved dates on the server further down.
            __w.Write(LS.User.Current().JDateFormat);
            
            #line default
            #line hidden
            __w.Write("\',\n            onSelect: function (selected) {\n                $(\"#enddate");
            
            #line 140 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").datepicker(\"option\", \"minDate\", selected);\n            },\n            firstDay:" +
                    " \'");
            
            #line 142 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.User.Current().Firstdayofweek);
            
            #line default
            #line hidden
            __w.Write("\',\n        });\n\n        $(\"#widget");
            
            #line 146 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            // The end-date picker mirrors the start: its chosen date becomes the start picker's
            // maxDate. Choosing the 10th as the end stops the start picker at the 10th.
            __w.Write(" .txtenddate\").datepicker({\n            maxDate: 0,\n            dateFormat: \'");
            
            #line 148 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.User.Current().JDateFormat);
            
            #line default
            #line hidden
            __w.Write("\',\n            onSelect: function (selected) {\n                $(\"#startdate");
            
            #line 150 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").datepicker(\"option\", \"maxDate\", selected);\n            },\n            firstDay:" +
                    " \'");
            
            #line 152 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.User.Current().Firstdayofweek);
            
            #line default
            #line hidden
            __w.Write("\'\n        });\n\n        $(\'#widget");
            
            #line 156 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            // Label clicks are handled in script. Each label's for attribute is removed, and a
            // click on a label triggers click and focus on the element just before it, so each
            // label must directly follow its input.
            __w.Write(" label\').removeAttr(\'for\');\n        $(document).on(\'click\', \'#widget");
            
            #line 157 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write(" label\', function () {\n            $(this).prev().trigger(\'click\');\n            $(this).prev().trigger(\'focus\');\n        });\n\n        ");
            
            #line 162 "../Front-end/Widgets/TimeChart.aspx"
             // For a non-default range, the option whose value equals the range's integer is
             // selected, both date inputs are disabled and the standard radio is checked. A
             // TimeRange whose integer is 5 selects the option with value 5.
             if (ViewModel.TimeRange != LS.Enums.TimeRange.Default) {
            
            #line default
            #line hidden
            __w.Write("\n            $(\"#standardRangeSelect");
            
            #line 163 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").val(\"");
            
            #line 163 "../Front-end/Widgets/TimeChart.aspx"
            // The cast writes the enum's integer rather than its name, so it lines up with the
            // numeric option values.
            __w.Write((int)ViewModel.TimeRange);
            
            #line default
            #line hidden
            __w.Write("\");\n            $(\"#startdate");
            
            #line 164 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").prop(\"disabled\", true);\n            $(\"#enddate");
            
            #line 165 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").prop(\"disabled\", true);\n            $(\"#standardRange");
            
            #line 166 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").prop(\"checked\", true);\n        ");
            
            #line 167 "../Front-end/Widgets/TimeChart.aspx"
             } else {
            
            #line default
            #line hidden
            // With the default TimeRange, the custom radio is checked and the range list disabled.
            // Each saved date is filled in only when it differs from DateTime.MinValue, which is
            // treated as unset.
            __w.Write("\n            $(\"#customRange");
            
            #line 168 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").prop(\"checked\", true);\n            $(\"#standardRangeSelect");
            
            #line 169 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").prop(\"disabled\", true);\n            ");
            
            #line 170 "../Front-end/Widgets/TimeChart.aspx"
             if (ViewModel.Startdate != DateTime.MinValue) {
            
            #line default
            #line hidden
            __w.Write("\n                $(\"#startdate");
            
            #line 171 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").val(\"");
            
            #line 171 "../Front-end/Widgets/TimeChart.aspx"
            // The saved start is formatted with LS.User.Current().DateFormat before going into the
            // input.
            __w.Write(ViewModel.Startdate.ToString(LS.User.Current().DateFormat));
            
            #line default
            #line hidden
            __w.Write("\");\n            ");
            
            #line 172 "../Front-end/Widgets/TimeChart.aspx"
            }
            
            #line 173 "../Front-end/Widgets/TimeChart.aspx"
             if (ViewModel.Enddate != DateTime.MinValue) {
            
            #line default
            #line hidden
            __w.Write("\n                $(\"#enddate");
            
            #line 174 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").val(\"");
            
            #line 174 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(ViewModel.Enddate.ToString(LS.User.Current().DateFormat));
            
            #line default
            #line hidden
            __w.Write("\");\n            ");
            
            #line 175 "../Front-end/Widgets/TimeChart.aspx"
            }
            
            #line 176 "../Front-end/Widgets/TimeChart.aspx"
            }
            
            #line default
            #line hidden
            // A click on the body closes any open picker. Clicks inside a picker input or its
            // calendar stop propagation, so they never reach that handler and don't close the
            // picker.
            __w.Write("\n\n        $(document).on(\'click\',\'body\', function() {\n            $(\".hasDatepicker\").datepicker(\"hide\");\n        });\n\n        $(document).on(\'click\',\'.hasDatepicker, .ui-datepicker\', function(event){\n            event.stopPropagation();\n        });     \n        \n        $(document).on(\"change\",\"#customRange");
            
            #line 184 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write(", #standardRange");
            
            #line 184 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            // When either radio changes, all three range inputs are disabled first. Then only the
            // inputs belonging to the checked radio are enabled again, leaving one range source
            // editable.
            __w.Write("\", function(parameters) {\n            $(\"#startdate");
            
            #line 185 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").prop(\"disabled\",true);\n            $(\"#enddate");
            
            #line 186 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").prop(\"disabled\",true);\n            $(\"#standardRangeSelect");
            
            #line 187 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").prop(\"disabled\",true);\n            if($(this).is(\":checked\")) {\n            " +
                    "    if($(this).attr(\"id\")==\"customRange");
            
            #line 189 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\") {\n                    $(\"#startdate");
            
            #line 190 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").prop(\"disabled\",false);\n                    $(\"#enddate");
            
            #line 191 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").prop(\"disabled\",false);\n                }else if($(this).attr(\"id\")==\"standardRa" +
                    "nge");
            
            #line 192 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\") {\n                    $(\"#standardRangeSelect");
            
            #line 193 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\").prop(\"disabled\",false);\n                }\n            }\n        });\n\n        " +
                    "");
            
            #line 197 "../Front-end/Widgets/TimeChart.aspx"
            // The title update and chart creation are emitted only when ViewModel.Error is null or
            // empty. Otherwise the container shows the error and there is no canvas for the script
            // to find.
            if (string.IsNullOrEmpty(ViewModel.Error)) { 
            
            #line default
            #line hidden
            __w.Write("\n            $(\'#WTitle");
            
            #line 198 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\', window.top.document).text(\" ");
            
            #line 198 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(LS.Tr.Do("Time Chart", LS.Tr.TranslationEncoding.Backslash));
            
            #line default
            #line hidden
            __w.Write(": ");
            
            #line 198 "../Front-end/Widgets/TimeChart.aspx"
            // The report title is JavaScript-string encoded because it sits inside a double-quoted
            // script string.
            __w.Write(HttpUtility.JavaScriptStringEncode(ViewModel.Title));
            
            #line default
            #line hidden
            // The canvas is capped at the window height minus 70. In a 600px window winhei is 530,
            // so a 700px canvas shrinks to 530 while a 400px one is unchanged.
            __w.Write("\");\n\n            //CHECK height > window\n            var winhei = $(window).height() - 70;\n            if ($(\'#timeChart");
            
            #line 202 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\').height() >= winhei) $(\'#timeChart");
            
            #line 202 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\').height(winhei);\n\n            var lineColors = graphLineColors;\n     " +
                    "       var labels = ");
            
            #line 204 "../Front-end/Widgets/TimeChart.aspx"
            // TicksList is written through ToString straight into the script, so its text must be
            // a valid JavaScript array literal for the labels.
            __w.Write(ViewModel.TicksList.ToString());
            
            #line default
            #line hidden
            __w.Write(";\n\n            var ctx = document.getElementById(\'timeChart");
            
            #line 206 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\').getContext(\'2d\');\n   " +
                    "         var myChart = new Chart(ctx, {\n                plugins: [ChartDataLabels, htmlLe" +
                    "gendPlugin],\n                type: \'");
            
            #line 208 "../Front-end/Widgets/TimeChart.aspx"
            // A stored type of column maps to the Chart.js type bar; any other value, such as
            // line, passes through unchanged after HTML encoding.
            __w.Write(HttpUtility.HtmlEncode(ViewModel.ChartTypeSelected == "column" ? "bar" : ViewModel.ChartTypeSelected));
            
            #line default
            #line hidden
            __w.Write("\',\n      " +
                    "          data: {\n                    labels: labels,\n                    datasets: [\n    " +
                    "                    ");
            
            #line 211 "../Front-end/Widgets/TimeChart.aspx"
                         // One dataset is written per DataList entry. LegendList and the script's
                         // lineColors array need an entry for every index, so three series use
                         // LegendList[0] to [2] and colors 0 to 2.
                         for (int i = 0; i < ViewModel.DataList.Count; i++) { 
            
            #line default
            #line hidden
            __w.Write("\n                            {\n                                label: \'");
            
            #line 213 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(HttpUtility.JavaScriptStringEncode(ViewModel.LegendList[i]));
            
            #line default
            #line hidden
            __w.Write("\',\n                                data: ");
            
            #line 214 "../Front-end/Widgets/TimeChart.aspx"
            // DataList[i] is written as raw script text, so each entry must render as an array
            // literal whose length matches the labels.
            __w.Write(ViewModel.DataList[i]);
            
            #line default
            #line hidden
            __w.Write(",\n                                fill: false,\n                                borde" +
                    "rColor: lineColors[");
            
            #line 216 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("],\n                                backgroundColor: lineColors[");
            
            #line 217 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("],\n                                tension: 0.1,\n                              " +
                    "  pointRadius: 4\n                            },\n                        ");
            
            #line 220 "../Front-end/Widgets/TimeChart.aspx"
            } 
            
            #line default
            #line hidden
            // Data labels round to one decimal: 3.14159 becomes 31.4159, rounds to 31, and shows
            // as 3.1.
            __w.Write("\n                    ]\n                },\n                options: {\n    " +
                    "                responsive: true,\n                    maintainAspectRatio: f" +
                    "alse,\n                    hover: { animationDuration: 0 },\n                 " +
                    "   layout: {\n                        padding: {\n                            top" +
                    ": 10,\n                            bottom: 10,\n                            right" +
                    ": 10,\n                            left: 10\n                        }\n          " +
                    "          },\n                    scales: {\n                        x: {" +
                    "\n                            ticks: {\n                                font: {" +
                    "\n                                    size: 9,\n                                }" +
                    "\n                            }\n                        },\n                 " +
                    "       y: {\n                            ticks: {\n                              " +
                    "  font: {\n                                    size: 9,\n                        " +
                    "        }\n                            } \n                        }\n           " +
                    "         },\n                    plugins: {\n                        datalabel" +
                    "s: {\n                            align: \'end\',\n                            ancho" +
                    "r: \'end\',\n                            offset: 1,\n                            co" +
                    "lor: \'#000000\',\n                            font: {\n                          " +
                    "      size: 9\n                            },\n                            form" +
                    "atter: function (value) {\n                                return Math.round(va" +
                    "lue * 10) / 10;\n                            }\n                        },\n   " +
                    "                     legend: {\n                            display: ");
            
            #line 248 "../Front-end/Widgets/TimeChart.aspx"
                              // Legend display is written as the literal true or false, taken from
                              // ViewModel.Showlegend.
                              if (ViewModel.Showlegend) { 
            
            #line default
            #line hidden
            __w.Write("true");
            
            #line 248 "../Front-end/Widgets/TimeChart.aspx"
                                                         } else { 
            
            #line default
            #line hidden
            __w.Write("false");
            
            #line 248 "../Front-end/Widgets/TimeChart.aspx"
                                                                                     } 
            
            #line default
            #line hidden
            __w.Write(",\n                            position: \'");
            
            #line 249 "../Front-end/Widgets/TimeChart.aspx"
            // Legend position is HTML-encoded and placed in a quoted script string; plain values
            // such as top or bottom pass through unchanged.
            __w.Write(HttpUtility.HtmlEncode(ViewModel.LegendPosition));
            
            #line default
            #line hidden
            __w.Write("\',\n                            labels: {\n                                font" +
                    "Size: 10\n                            }\n                        },\n            " +
                    "        },\n                }\n            });\n        ");
            
            #line 257 "../Front-end/Widgets/TimeChart.aspx"
            } 
            
            #line default
            #line hidden
            // After the script, the widget container wraps the form and then either the error span
            // or the chart table.
            __w.Write("\n    });\n</script>\n\n<div class=\"dragbox-content\" id=\"widget");
            
            #line 264 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\" style=\"padding: 20px;\">\n  ");
            
            #line 265 "../Front-end/Widgets/TimeChart.aspx"
            // Controls[0] here is the page's only child, the form, which draws itself through
            // __RenderWidgetForm.
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line hidden
            __w.Write("\n\n    ");
            
            #line 267 "../Front-end/Widgets/TimeChart.aspx"
            // This test is the inverse of the one guarding the chart script, so exactly one of the
            // error span or the canvas is rendered.
            if (!string.IsNullOrEmpty(ViewModel.Error)) { 
            
            #line default
            #line hidden
            __w.Write("\n        <span class=\"rred\">");
            
            #line 268 "../Front-end/Widgets/TimeChart.aspx"
            // The error text is HTML-encoded before going into the span.
            __w.Write(HttpUtility.HtmlEncode(ViewModel.Error));
            
            #line default
            #line hidden
            __w.Write("</span>\n    ");
            
            #line 269 "../Front-end/Widgets/TimeChart.aspx"
            } else { 
            
            #line default
            #line hidden
            // The canvas id matches the one the script passes to getElementById, and its height
            // comes from the #timeChart style rule above.
            __w.Write("\n    <table width=\"100%\" style=\"table-layout:fixed;\">\n        <tr>\n            <td><canvas id=\"timeChart");
            
            #line 272 "../Front-end/Widgets/TimeChart.aspx"
            __w.Write(TabControlID);
            
            #line default
            #line hidden
            __w.Write("\"></canvas></td>\n        </tr>\n    </table>\n           \n    ");
            
            #line 275 "../Front-end/Widgets/TimeChart.aspx"
            } 
            
            #line default
            #line hidden
            __w.Write("\n  </div>\n");
        }
        
        #line hidden
        
        /// <summary>
        /// Builds the control tree, registers the shared file dependencies, then turns on request
        /// validation so Form, QueryString and Cookies values are checked when they are later read.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.widgets_timechart_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value that identifies this page type to the framework.
            return 1344494276;
        }
        
        /// <summary>
        /// Hands the request straight to the base Page pipeline.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
