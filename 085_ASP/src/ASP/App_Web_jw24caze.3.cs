/// <summary>
/// Renders a per-year ticket report widget: a hidden settings panel with a report-kind dropdown, a
/// year dropdown and a save button, followed by a table with one row per element, month cells and a
/// row total, and a footer row of month totals and a grand total. Page_Load fills the report-kind
/// dropdown and then passes the form, the dropdowns and the data, year, title and elementtype
/// fields by reference to LS.Widgets.MonthlyTickets.Load, which supplies what the renderer reads.
/// The page class adds the form's three child controls in a fixed order, and the render method
/// reaches them by that index. The page script sets the widget title in the top window and
/// highlights a clicked body row.
/// </summary>
public class Widgets_MonthlyTickets : LS.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// Report-kind selector; its SelectedValue decides how each row's label cell is drawn in the
    /// table renderer.
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList monthwidgettype;
    
    /// <summary>
    /// Year selector; Load receives it by reference, and the grand-total link reads its
    /// SelectedValue rather than the year field.
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList monthwidgetyear;
    
    /// <summary>
    /// Save button; its caption is translated again on every load.
    /// </summary>
    protected System.Web.UI.WebControls.Button save;
    
    /// <summary>
    /// Form that hosts the two dropdowns and the button; it is passed by reference to Load and
    /// rendered by the page's render method.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;
    
    /// <summary>
    /// Typed view of the request's profile; the cast throws InvalidCastException if the profile is
    /// not a DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Typed view of the running application instance; like Profile, the cast fails if the instance
    /// is of another type.
    /// </summary>
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Runs on each request. View state is turned off for the page, so the dropdown does not bring
    /// back items from an earlier postback, and adding the three options every time does not stack
    /// duplicates.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        LS.User.Current().CheckAgentRedirect();
        save.Text = LS.Tr.Do("Save Settings");
        // The values 2, 3 and 4 are what the renderer's switch compares against: 3 draws ticket
        // types, 4 draws ticket sources, and anything else, 2 included, draws ticket priorities.
        monthwidgettype.Items.Add(new System.Web.UI.WebControls.ListItem(LS.Tr.Do("Ticket Priority"), "2"));
        monthwidgettype.Items.Add(new System.Web.UI.WebControls.ListItem(LS.Tr.Do("Ticket Type"), "3"));
        monthwidgettype.Items.Add(new System.Web.UI.WebControls.ListItem(LS.Tr.Do("Ticket Source"), "4"));
        // The options are added before this call, so Load sees a filled list; any field passed by
        // ref may be reassigned there, and the renderer reads data, year, title and elementtype
        // afterwards.
        LS.Widgets.MonthlyTickets.Load(sender, e, ref this.WidgetForm, ref this.data, ref this.minyear, ref this.year, ref this.title, ref this.monthwidgettype, ref this.monthwidgetyear, ref this.elementtype);
    }
    
    /// <summary>
    /// Report rows that the renderer reads through the columns elementid, month, total, icon and
    /// name; an empty table makes the widget show only a "No data to display" message.
    /// </summary>
    public System.Data.DataTable data = new System.Data.DataTable();
    
    /// <summary>
    /// Starting value handed to Load by reference; nothing else shown here reads it.
    /// </summary>
    public int minyear = 2014;
    
    /// <summary>
    /// Report year, defaulting to the current year; when it equals the current year, months after
    /// the current month render as "/" instead of a count.
    /// </summary>
    public int year = System.DateTime.Now.Year;
    
    /// <summary>
    /// Widget heading; the page script writes it into the top window's element whose id is WTitle
    /// followed by TabControlID.
    /// </summary>
    public string title = "";
    
    /// <summary>
    /// Query parameter name written before "=" in the row links and row-total links. For example,
    /// if it holds "prio" and the element id is 5, the row total links to
    /// helpdesk/Tickets.aspx?prio=5&amp;year= followed by the year.
    /// </summary>
    public string elementtype = "";
}
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Page handler that builds the control tree and renders the widget; its two static fields are
    /// shared by all instances.
    /// </summary>
    public class widgets_monthlytickets_aspx : global::Widgets_MonthlyTickets, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the dependency list has been computed, so later instances skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list shared by every instance and attached to each page in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_monthlytickets_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/MonthlyTickets.aspx";
            if ((global::ASP.widgets_monthlytickets_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/MonthlyTickets.aspx";
                dependencies[1] = "~/Widgets/MonthlyTickets.aspx.cs";
                global::ASP.widgets_monthlytickets_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_monthlytickets_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlmonthwidgettype() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.monthwidgettype = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "monthwidgettype";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlmonthwidgetyear() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.monthwidgetyear = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "monthwidgetyear";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "widgetssavebutton";
            @__ctrl.ID = "save";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            // Target makes the form submit into the window or frame named frmwidget.
            @__ctrl.Target = "frmwidget";
            System.Web.UI.WebControls.DropDownList @__ctrl1 = this.@__BuildControlmonthwidgettype();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.DropDownList @__ctrl2 = this.@__BuildControlmonthwidgetyear();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.Button @__ctrl3 = this.@__BuildControlsave();
            @__parser.AddParsedSubObject(@__ctrl3);
            // Replaces default child rendering with __RenderWidgetForm, so the children appear
            // only where that method renders them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderWidgetForm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Rows are grouped by elementid: a new elementid closes the previous row with its trailing
        /// month cells and total, then opens a new row with a label cell. Gaps before each row's
        /// month become 0 cells. Rows therefore must arrive grouped by elementid, with months
        /// ascending, unique and within 1 to 12, for each row to get exactly twelve month cells.
        /// </summary>
        private void @__RenderWidgetForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The settings panel starts hidden with display none; the three controls are rendered
            // inside it.
            @__w.Write("\n    <div class=\"dragbox-content\"  style=\"padding: 0;\">\n\n        <div " +
                    "class=\"editpanel\" style=\"display: none\">\n            <table border=\"0\" cellspa" +
                    "cing=\"2\" cellpadding=\"2\">\n              <tr>\n                <td>");
            @__w.Write(LS.Tr.Do("Report", LS.Tr.TranslationEncoding.AttributeEncodeString));
            @__w.Write(":</td>\n                <td>\n                  ");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n                </td>\n              </tr>\n              <tr>\n                <" +
                    "td valign=\"top\">");
            @__w.Write(LS.Tr.Do("Year", LS.Tr.TranslationEncoding.AttributeEncodeString));
            @__w.Write(":</td>\n                <td>\n                    ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\n                </td>\n              </tr>\n              <tr>\n                " +
                    "<td>&nbsp;</td>\n                <td>\n                  ");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("      \n                </td>\n              </tr>\n            </table>\n " +
                    "       </div>\n        ");
            // With no rows, only the red message is written and no table, so the click script has
            // no rows to act on.
            if(data.Rows.Count==0){
                @__w.Write("\n            <span style=\"color: red;\">");
                @__w.Write(LS.Tr.Do("No data to display", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write(".</span>    \n        ");
            }else{
                @__w.Write("\n            <div style=\"float: left; overflow-y: auto; overflow-x: auto; width:" +
                        " 100%;\">\n                <table id=\"monthlytbl");
                // TabControlID makes the table id unique per widget, so the click handler in
                // __Render__control1 touches only this table.
                @__w.Write(TabControlID);
                @__w.Write("\" class=\"configtable\" style=\"margin-left: 15px; margin-bottom: 10px; margin-top:" +
                        " 15px; border-collapse: collapse;\">\n                    <thead>\n              " +
                        "          <tr>\n                            <th style=\"padding: 2px 5px;\">");
                @__w.Write(LS.Tr.Do("Type", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</th>\n" +
                        "                            <th style=\"padding: 2px 5px;\">");
                @__w.Write(LS.Tr.Do("Jan", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</th>\n" +
                        "                            <th style=\"padding: 2px 5px;\">");
                @__w.Write(LS.Tr.Do("Feb", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</th>\n" +
                        "                            <th style=\"padding: 2px 5px;\">");
                @__w.Write(LS.Tr.Do("Mar", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</th>\n" +
                        "                            <th style=\"padding: 2px 5px;\">");
                @__w.Write(LS.Tr.Do("Apr", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</th>\n" +
                        "                            <th style=\"padding: 2px 5px;\">");
                @__w.Write(LS.Tr.Do("May", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</th>\n" +
                        "                            <th style=\"padding: 2px 5px;\">");
                @__w.Write(LS.Tr.Do("Jun", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</th>\n" +
                        "                            <th style=\"padding: 2px 5px;\">");
                @__w.Write(LS.Tr.Do("Jul", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</th>\n" +
                        "                            <th style=\"padding: 2px 5px;\">");
                @__w.Write(LS.Tr.Do("Aug", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</th>\n" +
                        "                            <th style=\"padding: 2px 5px;\">");
                @__w.Write(LS.Tr.Do("Sep", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</th>\n" +
                        "                            <th style=\"padding: 2px 5px;\">");
                @__w.Write(LS.Tr.Do("Oct", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</th>\n" +
                        "                            <th style=\"padding: 2px 5px;\">");
                @__w.Write(LS.Tr.Do("Nov", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</th>\n" +
                        "                            <th style=\"padding: 2px 5px;\">");
                @__w.Write(LS.Tr.Do("Dec", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</th>\n" +
                        "                            <th style=\"padding: 2px 5px;\">");
                @__w.Write(LS.Tr.Do("Total", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</th>\n                        </tr>\n                    </thead>\n            " +
                        "        <tbody>\n                        ");
                // i is the next 1-based month cell to write in the current row; total sums the
                // current row, and totalmonth sums each month column across all rows.
                int i = 1;
                int total = 0;
                int[] totalmonth = new int[12];
                // Decides whether months after the current one show "/" rather than 0.
                bool iscurrentyear = year == DateTime.Now.Year;
                // Holds the current group's elementid for the links; it is overwritten only after
                // the previous row has been closed.
                string id = "0";
                for (int k = 0; k < 12; k++) {
                    totalmonth[k] = 0;
                }
                for (int j = 0; j < data.Rows.Count; j++) {
                    // When the elementid changes, the previous row is finished before the new one
                    // starts. The fill starts at the previous row's month used as a 0-based index,
                    // which is the following month: if the last month was 9, cells are written for
                    // months 10, 11 and 12.
                    if (j != 0 && data.Rows[j]["elementid"].ToString() != data.Rows[j - 1]["elementid"].ToString()) {
                        for (int c = int.Parse(data.Rows[j - 1]["month"].ToString()); c < 12; c++) {
                            @__w.Write("<td class=\"monthamount\">");
                            // Cell c is month c+1, so in the current year it shows "/" when that
                            // month is after the current month; for example, in month 6 the cells
                            // c = 6 to 11 show "/".
                            @__w.Write((iscurrentyear && c >= DateTime.Now.Month) ? "/" : "0");
                            @__w.Write("</td>");
                        }
                        @__w.Write("\n                                <td class=\"monthamount\" style=\"border-left: 2px s" +
                                "olid #B6B6B6; color: #5555aa;\">\n                                    <a style=" +
                                "\"color: #5555aa;\" href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("helpdesk/Tickets.aspx?");
                        @__w.Write(elementtype);
                        @__w.Write("=");
                        // id still holds the previous group's elementid here, because it is
                        // reassigned only further down.
                        @__w.Write(id);
                        @__w.Write("&year=");
                        @__w.Write(year);
                        @__w.Write("\">");
                        @__w.Write(total);
                        @__w.Write("</a>\n                                </td>\n                                </tr>" +
                                "\n                            ");
                    }
                    // On the first row or a new elementid, the counters are reset and the label
                    // cell is written.
                    if (j == 0 || data.Rows[j]["elementid"].ToString() != data.Rows[j - 1]["elementid"].ToString()) {
                        i = 1;
                        total = 0;
                        @__w.Write("\n                                <tr>\n                                    <td>\n                                 " +
                                "       <table>\n                                            <tr>\n               " +
                                "                                 ");
                        // Label layout by report kind: "3" uses the ticket-type icon, color and
                        // description from the cache, "4" uses a source icon and the translated
                        // name, and any other value uses a bar image with the ticket-priority
                        // color and description.
                        switch (monthwidgettype.SelectedValue) {
                            case "3":
                                @__w.Write("\n                                                            <td style=\"borde" +
                                        "r: none;\"><img style=\"float: left;\" alt=\"\" src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("helpdesk/icons/");
                                @__w.Write(data.Rows[j]["icon"]);
                                @__w.Write("\"/></td>\n                                                            <td styl" +
                                        "e=\"border: none;\"><a style=\"color: ");
                                // The cached color is HTML-encoded before it goes into the style
                                // attribute.
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.TicketType, LS.Enums.TranslationAttribute.Color, data.Rows[j]["elementid"].ToString())));
                                @__w.Write("; font-weight: bold;\" href=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("helpdesk/Tickets.aspx?type=");
                                @__w.Write(data.Rows[j]["elementid"]);
                                @__w.Write("\">");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.TicketType, LS.Enums.TranslationAttribute.Description, data.Rows[j]["elementid"].ToString())));
                                @__w.Write("</a></td>\n                                                           ");
                                break;
                            case "4":
                                @__w.Write("\n                                                            <td style=\"borde" +
                                        "r: none;\"><img style=\"float: left;\" alt=\"\" src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/");
                                @__w.Write(data.Rows[j]["icon"]);
                                @__w.Write("\"/></td>\n                                                            <td styl" +
                                        "e=\"border: none;\"><a style=\"color: #000000; font-weight: bold;\" href=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("helpdesk/Tickets.aspx?src=");
                                @__w.Write(data.Rows[j]["elementid"]);
                                @__w.Write("\">");
                                // The source label is translated from the name column instead of
                                // being looked up in the cache.
                                @__w.Write(LS.Tr.Do(data.Rows[j]["name"].ToString(), LS.Tr.TranslationEncoding.AttributeEncodeString));
                                @__w.Write("</a></td>\n                                                           ");
                                break;
                            default:
                                @__w.Write("\n                                                            <td style=\"borde" +
                                        "r: none;\">\n                                                                <img " +
                                        "alt=\"\" src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/bar.png\"/>\n                                                            </td>\n         " +
                                        "                                                   <td style=\"border: none;\"><a st" +
                                        "yle=\"color: ");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.TicketPriority, LS.Enums.TranslationAttribute.Color, data.Rows[j]["elementid"].ToString())));
                                @__w.Write("; font-weight: bold;\" href=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("helpdesk/Tickets.aspx?prio=");
                                @__w.Write(data.Rows[j]["elementid"]);
                                @__w.Write("\">");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.TicketPriority, LS.Enums.TranslationAttribute.Description, data.Rows[j]["elementid"].ToString())));
                                @__w.Write("</a></td>\n                                                            ");
                                break;
                        }
                        // Remembers this group's id for its month links and for the total written
                        // when the group closes.
                        id = data.Rows[j]["elementid"].ToString();
                        @__w.Write("\n                                            </tr>\n                             " +
                                "           </table>\n                                    </td>\n                 " +
                                "           ");
                    }
                    // Pads with 0 cells up to this row's month. For example, one element with rows
                    // for month 3 (total 5) and month 7 (total 2) gives 0, 0, 5 and then 0, 0, 0,
                    // 2, which leaves i at 8 for the trailing fill.
                    for (; i < int.Parse(data.Rows[j]["month"].ToString()); i++) {
                        @__w.Write("\n                                <td  class=\"monthamount\">0</td>\n             " +
                                "               ");
                    }
                    @__w.Write("\n                            <td class=\"monthamount\">\n                    " +
                            "            <a style=\"color: #5555aa;\" href=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("helpdesk/Tickets.aspx?");
                    @__w.Write(elementtype);
                    @__w.Write("=");
                    @__w.Write(id);
                    @__w.Write("&year=");
                    @__w.Write(year);
                    @__w.Write("&month=");
                    // Once the padding has caught up, i equals this row's month.
                    @__w.Write(i);
                    @__w.Write("\">");
                    @__w.Write(data.Rows[j]["total"]);
                    @__w.Write("</a>\n                            </td>\n                            ");
                    // month must be 1 to 12, or the index falls outside totalmonth; total must
                    // parse as an int, or int.Parse throws.
                    totalmonth[int.Parse(data.Rows[j]["month"].ToString()) - 1] += int.Parse(data.Rows[j]["total"].ToString());
                    total += int.Parse(data.Rows[j]["total"].ToString());
                    // Moves past the cell just written.
                    i++;
                }
                // Closes the last row, which no later elementid change will close. i is
                // incremented before the test, so i > Month + 1 means the month being written (i -
                // 1) is after the current month. In the example, months 8 to 12 complete the
                // twelve cells and the row total is 7.
                while (i < 13) {
                    i++;
                    @__w.Write("\n                            <td class=\"monthamount\">");
                    @__w.Write((iscurrentyear && i > DateTime.Now.Month + 1) ? "/" : "0");
                    @__w.Write("</td>\n                        ");
                }
                @__w.Write("\n                        <td class=\"monthamount\" style=\"border-left: 2px solid" +
                        " #B6B6B6; color: #5555aa;\">\n                            <a style=\"color: #5555aa;" +
                        "\" href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("helpdesk/Tickets.aspx?");
                @__w.Write(elementtype);
                @__w.Write("=");
                @__w.Write(id);
                @__w.Write("&year=");
                @__w.Write(year);
                @__w.Write("\">");
                @__w.Write(total);
                @__w.Write("</a>\n                        </td>\n                        </tr>\n            " +
                        "            <tr style=\"font-weight: bold; border-top: 2px solid #B6B6B6;\">\n         " +
                        "                   <td>&nbsp;");
                @__w.Write(LS.Tr.Do("Total", LS.Tr.TranslationEncoding.AttributeEncodeString));
                @__w.Write("</td>\n                            ");
                // The grand total is the sum of the twelve column totals; in the current year,
                // months after the current one show "/" and have no link.
                int grandtotal = 0;
                for (int k = 0; k < 12; k++) {
                    grandtotal += totalmonth[k];
                    @__w.Write("\n                                <td class=\"monthamount\" style=\"color: #5555aa" +
                            ";\">\n                                    ");
                    if (iscurrentyear && k + 1 > DateTime.Now.Month) {
                        @__w.Write("\n                                        /\n                                    ");
                    } else {
                        @__w.Write("\n                                        <a style=\"color: #5555aa;\" href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("helpdesk/Tickets.aspx?year=");
                        @__w.Write(year);
                        @__w.Write("&month=");
                        @__w.Write(k + 1);
                        @__w.Write("\">");
                        @__w.Write(totalmonth[k].ToString());
                        @__w.Write("</a>\n                                    ");
                    }
                    @__w.Write("\n                                </td>\n                            ");
                }
                @__w.Write("\n                            <td class=\"monthamount\" style=\"border-left: 2px " +
                        "solid #B6B6B6; color: #5555aa; font-weight: 800;\">\n                                " +
                        "<a style=\"color: #5555aa;\" href=\"");
                @__w.Write(LS.General.PathPrefix());
                // The grand total links with all=1 and the year taken from the year dropdown.
                @__w.Write("helpdesk/Tickets.aspx?all=1&year=");
                @__w.Write(monthwidgetyear.SelectedValue);
                @__w.Write("\">");
                @__w.Write(grandtotal);
                @__w.Write("</a>\n                            </td>\n                        </tr>\n           " +
                        "         </tbody>\n                </table>\n            </div>\n        ");
            }
            // Closes the content div opened at the start; both branches reach this line.
            @__w.Write("\n    </div>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(widgets_monthlytickets_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1 = this.@__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the script and styles, then the form. The script copies title into the top
        /// window's WTitle element for this TabControlID and toggles statebluebg on clicked body
        /// rows, so at most one row stays highlighted and clicking the highlighted row clears it.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n\n<script type=\"text/javascript\">\n    $(document).ready(function () {\n        $('#WTitle");
            @__w.Write(TabControlID);
            @__w.Write("', window.top.document).html(\"");
            @__w.Write(title);
            @__w.Write("\");\n    });\n    $(document).on('click', '#monthlytbl");
            @__w.Write(TabControlID);
            @__w.Write(" tbody tr', function () {\n        if ($(this).hasClass('statebluebg')) $(thi" +
                    "s).removeClass('statebluebg');\n        else {\n            $('#monthlytbl");
            @__w.Write(TabControlID);
            @__w.Write(" tbody tr').removeClass('statebluebg');\n            $(this).addClass('statebluebg" +
                    "');\n        }\n    });\n</script>\n<style type=\"text/css\">\n    #WidgetForm .c" +
                    "onfigtable .monthamount \n    {\n        text-align: center;\n        font-weight" +
                    ": bold;   \n    }\n    .statebluebg \n    {\n        background-color: #ddeeff;   " +
                    "\n    }\n</style>\n");
            parameterContainer.Controls[0].RenderControl(@__w);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_monthlytickets_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1976879853;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
