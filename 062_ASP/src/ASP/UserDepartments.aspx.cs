/*
 * Renders a dashboard widget that lists each company with its enabled and total user counts, and
 * lets each company expand to show its departments with the same counts and links to user reports.
 * On each request it sends no-cache headers and checks the OverviewUsers permission. It then runs
 * one query for company totals and one more per company for its departments, writing HTML straight
 * to the response writer and placing two companies in each table row. An embedded script handles
 * expanding and collapsing each department list, a Show all/Hide all toggle, and a fallback for
 * narrow containers that turns the two-column layout into one column. Every element id carries the
 * TabControlID suffix, so the script's selectors reach only this widget's own markup.
 */
using System.Data;
using System.Diagnostics;
using System.Web;

namespace ASP {
    
    
    /// <summary>
    /// Read-only session state lets the handler read session values without taking the exclusive
    /// session lock that writable handlers hold.
    /// </summary>
    public class widgets_userdepartments_aspx : global::LS.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so it is shared by every instance; it stays false until the first constructor
        /// call has worked out the file dependencies.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list built once in the constructor and attached to every
        /// instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the virtual path first, because the dependency list built below refers to the same
        /// path.
        /// </summary>
        [DebuggerNonUserCode()]
        public widgets_userdepartments_aspx() {
            base.AppRelativeVirtualPath = "~/Widgets/UserDepartments.aspx";
            // Only the first construction builds the list; later instances reuse the cached static
            // value.
            if ((ASP.widgets_userdepartments_aspx.@__initialized == false)) {
                string[] @__dependencyList = new string[1];
                @__dependencyList[0] = "~/Widgets/UserDepartments.aspx";
                ASP.widgets_userdepartments_aspx.@__fileDependencies = this.GetWrappedFileDependencies(@__dependencyList);
                ASP.widgets_userdepartments_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Casts the context profile, so an InvalidCastException is thrown if the configured
        /// profile is not a DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Casts the running application object to the typed global_asax; it throws if a different
        /// application class is in use.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Configures the page before any output: UTF-8 encoding, view state and event validation
        /// turned off (the markup has no postback controls), and the culture set up before
        /// rendering starts.
        /// </summary>
        [DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.widgets_userdepartments_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // With a render delegate set, the page's output comes entirely from __Render__control1
            // and not from rendering child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole widget. Company rows come from web50companytotal (columns company,
        /// Enabled, Total), and each company's departments come from web50getdepartments (columns
        /// department, Enabled, Total).
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 1 "..\..\Widgets\UserDepartments.aspx"
    
    // These three settings together stop browsers and proxies from caching the counts, so each
    // load shows current figures.
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;



    // The permission check runs before any query is made or any markup is written.
    LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.OverviewUsers);

    // Position of the current company, counted from zero; its parity decides whether a table row
    // is opened or closed.
    int count = 0;
    // Reused for every company's departments; it is cleared before each lookup.
    DataTable dt = new DataTable();
    DataTable data = LS.DB.ExecuteObject("web50companytotal", true);


            
            #line default
            #line hidden
            // The expander toggles on data-collapsed. The attribute is absent at first, so the
            // first click sees a value other than '0' and expands.
            @__w.Write("\n<script type=\"text/javascript\">\n    $(document).on('click', '#userdepwidget");
            
            #line 12 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(TabControlID);
            
            #line default
            #line hidden
            // When expanding it swaps in collapse.gif and shows the table that is a direct child
            // of the next cell: the expander's div sits in one cell and the department table sits
            // in the neighbouring one.
            @__w.Write(" .userdepwidgetexpander', function () {\n        if ($(this).attr('data-collapsed') != '0') {\n            $(this).attr('data-collapsed', '0');\n            $(this).find('" +
                    "img:first-child').attr('src', '");
            
            #line 15 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/collapse.gif');\n            $(this).parent().next().find('> table').show();\n        }\n        else {\n            $(this).attr('data-collapsed', '1');\n            $(this)." +
                    "find('img:first-child').attr('src', '");
            
            #line 19 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // On load, if the widget table is wider than its parent, the layout is turned into a
            // single column.
            @__w.Write("images/expand.gif');\n            $(this).parent().next().find('> table').hide();\n        }\n    });\n\n    $(document).ready(function () {\n        if ($('#userdepwidget");
            
            #line 24 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(TabControlID);
            
            #line default
            #line hidden
            @__w.Write("').width() > $('#userdepwidget");
            
            #line 24 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(TabControlID);
            
            #line default
            #line hidden
            @__w.Write("').parent().width()) {\n            var rows = '';\n\n            $('#userdepwidget");
            
            #line 26 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(TabControlID);
            
            #line default
            #line hidden
            // For each two-company row, the third and fourth cells (the second company) are copied
            // into a new row and then removed. For example, a row holding A and B becomes a row
            // for A, and a row for B is appended at the end of the table body.
            @__w.Write(" .userdepwidgetrow').each(function () {\n                rows += '<tr><td width=\"35\" align=\"left\" valign=\"top\">' + $(this).find('> td:nth-child(3)').html() + '</td>';\n" +
                    "                rows += '<td align=\"left\" valign=\"top\">' + $(this).find('> td:nth-child(4)').html() + '</td></tr>';\n" +
                    "                $(this).find('> td:nth-child(4)').remove();\n                $(this).find('> td:nth-child(3)').remove();\n            });\n            $('" +
                    "#userdepwidget");
            
            #line 31 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(TabControlID);
            
            #line default
            #line hidden
            // Show all clicks every collapsed expander, so each one goes through the same image
            // and visibility change as a manual click. Hide all clicks every expanded one. The
            // link text decides which of the two runs.
            @__w.Write(" > tbody').append(rows);\n        }\n    });\n\n    $(document).on('click', '#userdepwidgetshow");
            
            #line 35 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(TabControlID);
            
            #line default
            #line hidden
            @__w.Write("', function (e) {\n        e.preventDefault();\n        if ($(this).html() == 'Show all') {\n            $('#userdepwidget");
            
            #line 38 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(TabControlID);
            
            #line default
            #line hidden
            @__w.Write(" .userdepwidgetexpander').each(function () {\n                if ($(this).attr('data-collapsed') != '0') $(this).trigger('click');\n            });\n            $(this)." +
                    "html('Hide all');\n        }\n        else {\n            $('#userdepwidget");
            
            #line 43 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(TabControlID);
            
            #line default
            #line hidden
            @__w.Write(" .userdepwidgetexpander').each(function () {\n                if ($(this).attr('data-collapsed') == '0') $(this).trigger('click');\n            });\n            $(this)." +
                    "html('Show all');\n        }\n    });\n</script>\n\n<div class=\"dragbox-content\">\n" +
                    "    <a href=\"#\" id=\"userdepwidgetshow");
            
            #line 48 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(TabControlID);
            
            #line default
            #line hidden
            // The Show all link comes before the table; its id matches the click handler bound
            // above.
            @__w.Write("\" style=\"float: right; margin-right: 5px;\">Show all</a>\n    <table width=\"100%\" " +
                    "border=\"0\" cellpadding=\"1\" cellspacing=\"1\"  id=\"userdepwidget");
            
            #line 49 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(TabControlID);
            
            #line default
            #line hidden
            @__w.Write("\" style=\"margin-top: 5px;\">\n        ");
            
            #line 50 "..\..\Widgets\UserDepartments.aspx"
    // With four companies, count 0 opens a row, 1 closes it, 2 opens the next and 3 closes it, so
    // each row holds two companies.
    foreach (DataRow dr in data.Rows)
    {
        if (count % 2 == 0) {

            
            #line default
            #line hidden
            @__w.Write("\n        <tr class=\"userdepwidgetrow\">\n            ");
            
            #line 53 "..\..\Widgets\UserDepartments.aspx"

        }

            
            #line default
            #line hidden
            // The company cell comes first, then a cell with the expand and company icons inside
            // the element the script binds to.
            @__w.Write("\n            <td width=\"10\" align=\"left\" valign=\"top\">\n                <div cl" +
                    "ass=\"userdepwidgetexpander\" style=\"width: 35px;\">\n                    <img heig" +
                    "ht=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"");
            
            #line 58 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/expand.gif\" align=\"top\"> \n                    <img src=\"");
            
            #line 59 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/company.png\" width=\"16\" height=\"16\" />\n                </div>" +
                    " \n            </td>\n            <td align=\"left\" valign=\"top\">\n" +
                    "                <span class=\"bigt\"><a href=\"");
            
            #line 62 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The company name is URL-encoded into both the report title and the @company
            // parameter. The &amp; entities decode to & in the href.
            @__w.Write("Report/report.aspx?det=web50findbycompany&amp;title=Users in company ");
            
            #line 62 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(HttpUtility.UrlEncode(dr["company"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("&amp;@company=");
            
            #line 62 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(HttpUtility.UrlEncode(dr["company"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\">\n                    ");
            
            #line 63 "..\..\Widgets\UserDepartments.aspx"
            // A database null comes back as DBNull, whose ToString is empty, so a null company and
            // an empty company both show "Blank company". The link still carries an empty
            // @company.
            if (dr["company"].ToString() == "") {     
            
            #line default
            #line hidden
            @__w.Write("\n                    Blank company\n                    ");
            
            #line 65 "..\..\Widgets\UserDepartments.aspx"
            }
            else
            {     
            
            #line default
            #line hidden
            
            #line 67 "..\..\Widgets\UserDepartments.aspx"
            // The display name is HTML-encoded, while the values inside the href above are
            // URL-encoded.
            @__w.Write(HttpUtility.HtmlEncode(dr["company"]));
            
            #line default
            #line hidden
            @__w.Write("\n                    ");
            
            #line 68 "..\..\Widgets\UserDepartments.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("\n                </a><span class=\"lg\">(");
            
            #line 69 "..\..\Widgets\UserDepartments.aspx"
            // Shown as "(enabled/total Enabled)", for example "(12/15 Enabled)".
            @__w.Write(HttpUtility.HtmlEncode(dr["Enabled"]));
            
            #line default
            #line hidden
            @__w.Write("/");
            
            #line 69 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(HttpUtility.HtmlEncode(dr["Total"]));
            
            #line default
            #line hidden
            @__w.Write(" Enabled)</span></span><br />\n                ");
            
            #line 70 "..\..\Widgets\UserDepartments.aspx"
            // The table is emptied first so that one company's departments cannot carry over to
            // the next.
            dt.Reset();
            try { 
            
            #line default
            #line hidden
            
            #line 71 "..\..\Widgets\UserDepartments.aspx"
            // If the query throws, the exception is swallowed and dt stays empty, so the company
            // renders with an empty department list.
            dt = LS.DB.ExecuteObject("web50getdepartments", true, LS.DB.NewDBParameter("@company", dr["company"].ToString()));
            
            #line default
            #line hidden
            
            #line 72 "..\..\Widgets\UserDepartments.aspx"
            } catch { }
            
            #line default
            #line hidden
            // The department table starts hidden with display: none, and only the expander script
            // shows it.
            @__w.Write("\n                <table border=\"0\" cellspacing=\"0\" cellpadding=\"1\"  style=\"displa" +
                    "y: none;\">\n                    ");
            
            #line 73 "..\..\Widgets\UserDepartments.aspx"
                     // One row per department, each linking to a report filtered by both company
                     // and department.
                     foreach (DataRow dr2 in dt.Rows) { 
            
            #line default
            #line hidden
            @__w.Write("\n                    <tr>\n                        <td>\n                      " +
                    "      <img src=\"");
            
            #line 76 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/department.png\" width=\"16\" height=\"16\" />\n                        </td>" +
                    "\n                        <td>\n                            <a href=\"");
            
            #line 78 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The title joins company and department with a space. Both values are URL-encoded
            // again for their own @company and @department parameters.
            @__w.Write("Report/report.aspx?det=web50findbycompanyanddepartment&amp;title=Users in ");
            
            #line 78 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(HttpUtility.UrlEncode(dr["company"].ToString()));
            
            #line default
            #line hidden
            @__w.Write(" ");
            
            #line 78 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(HttpUtility.UrlEncode(dr2["department"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("&amp;@company=");
            
            #line 78 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(HttpUtility.UrlEncode(dr["company"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("&amp;@department=");
            
            #line 78 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(HttpUtility.UrlEncode(dr2["department"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\">\n                                ");
            
            #line 79 "..\..\Widgets\UserDepartments.aspx"
            // The same empty check as for companies: a null or empty department shows "Blank
            // department".
            if (dr2["department"].ToString() == "") {     
            
            #line default
            #line hidden
            @__w.Write("\n                                Blank department\n                           " +
                    "     ");
            
            #line 81 "..\..\Widgets\UserDepartments.aspx"
            }
            else
            {     
            
            #line default
            #line hidden
            
            #line 83 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(HttpUtility.HtmlEncode(dr2["department"]));
            
            #line default
            #line hidden
            @__w.Write("\n                                ");
            
            #line 84 "..\..\Widgets\UserDepartments.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("\n                            </a><span class=\"lg\">(");
            
            #line 85 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(HttpUtility.HtmlEncode(dr2["Enabled"]));
            
            #line default
            #line hidden
            @__w.Write("/");
            
            #line 85 "..\..\Widgets\UserDepartments.aspx"
            @__w.Write(HttpUtility.HtmlEncode(dr2["Total"]));
            
            #line default
            #line hidden
            @__w.Write(")</span>\n                        </td>\n                    </tr>\n          " +
                    "          ");
            
            #line 88 "..\..\Widgets\UserDepartments.aspx"
                     } 
            
            #line default
            #line hidden
            @__w.Write("\n                </table>\n                <br />\n            </td>" +
                    "\n            ");
            
            #line 92 "..\..\Widgets\UserDepartments.aspx"
        // Odd positions close the row that the previous even position opened.
        if (count % 2 == 1) {

            
            #line default
            #line hidden
            @__w.Write("\n        </tr>\n        ");
            
            #line 95 "..\..\Widgets\UserDepartments.aspx"

        }
         // Incremented after both parity checks, so the check that opens a row and the check that
         // closes it see the same value.
         count +=1;
    }

            
            #line default
            #line hidden
            @__w.Write("\n    </table>\n</div>\n");
            
            #line 100 "..\..\Widgets\UserDepartments.aspx"
    // Drops the references to both tables once all markup is written.
    dt = null;
    data = null;

            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// The base setup runs first, then the control tree and render delegate, then the
        /// dependencies cached by the constructor.
        /// </summary>
        [DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.widgets_userdepartments_aspx.@__fileDependencies);
            // Request validation is applied to the incoming form, query string and cookie values.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value for this page type.
        /// </summary>
        [DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1235320391;
        }
        
        /// <summary>
        /// Hands the request to the base class's normal page pipeline, which ends by calling the
        /// render delegate set earlier.
        /// </summary>
        [DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
