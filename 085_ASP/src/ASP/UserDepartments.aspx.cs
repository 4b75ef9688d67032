/*
 * Renders a widget listing companies with their enabled/total user counts, each expandable to a
 * hidden sub-table of its departments. The render method disables caching, checks the dashboard
 * permission, runs the company query once and writes a jQuery script scoped by TabControlID. It
 * then runs the department query for each company and writes that company's two cells, placing
 * companies two to a table row. The client script toggles each department table, expands or
 * collapses them all at once, and folds the two-column layout into one column when the table is
 * wider than its container.
 */
using System.Data;
using System.Web;
using LS;
using System.Web.SessionState;
using System.Web.Profile;

namespace ASP
{
    /// <summary>
    /// IReadOnlySessionState lets the render code read session state without taking a write lock on
    /// it.
    /// </summary>
    public class widgets_userdepartments_aspx : LS.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        /// <summary>
        /// Set once the first instance has built the shared dependency list.
        /// </summary>
        private static bool @__initialized;

        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_userdepartments_aspx()
        {
            this.AppRelativeVirtualPath = "~/Widgets/UserDepartments.aspx";
            if ((ASP.widgets_userdepartments_aspx.@__initialized == false))
            {
                string[] fileList = new string[1];
                fileList[0] = "~/Widgets/UserDepartments.aspx";
                ASP.widgets_userdepartments_aspx.@__fileDependencies = this.GetWrappedFileDependencies(fileList);
                ASP.widgets_userdepartments_aspx.@__initialized = true;
            }
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.widgets_userdepartments_aspx @__ctrl)
        {
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.SeeDashboardInformation);
            // Counts the companies written so far; its parity decides where table rows open and
            // close.
            int recordLoop = 0;
            // Created empty so the Reset call for the first company has an object to act on.
            DataTable dsDepartments = new DataTable();
            
            
            DataTable dsCompanies = LS.DB.ExecuteObject("web50companytotal",true);

            // Handlers bind on document with selectors carrying TabControlID, so several copies of
            // the widget on one page act independently. The expander toggles the department table
            // in the next cell, and a data-collapsed value of "0" means expanded.
            @__w.Write("\n<script type=\"text/javascript\">\n    $(document).on('click', '#userdepwidget");
            @__w.Write(TabControlID);
            @__w.Write(" .userdepwidgetexpander', function () {\n        if ($(this).attr('data-collapsed') != '0') {\n            $(this).attr('data-collapsed', '0');\n            $(this).find('img:first-child').attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/collapse.gif');\n            $(this).parent().next().find('> table').show();\n        }\n        else {\n            $(this).attr('data-collapsed', '1');\n            $(this).find('img:first-child').attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            // On load, if the table is wider than its parent, the third and fourth cells of each
            // row (its second company) move into new rows. These rows are appended after all
            // existing ones, so the second-column companies end up below the first-column ones, in
            // their original order.
            @__w.Write("images/expand.gif');\n            $(this).parent().next().find('> table').hide();\n        }\n    });\n\n    $(document).ready(function () {\n        if ($('#userdepwidget");
            @__w.Write(TabControlID);
            @__w.Write("').width() > $('#userdepwidget");
            @__w.Write(TabControlID);
            @__w.Write("').parent().width()) {\n            var rows = '';\n\n            $('#userdepwidget");
            @__w.Write(TabControlID);
            @__w.Write(" .userdepwidgetrow').each(function () {\n                rows += '<tr><td width=\"35\" align=\"left\" valign=\"top\">' + $(this).find('> td:nth-child(3)').html() + '</td>';\n                rows += '<td align=\"left\" valign=\"top\">' + $(this).find('> td:nth-child(4)').html() + '</td></tr>';\n                $(this).find('> td:nth-child(4)').remove();\n                $(this).find('> td:nth-child(3)').remove();\n            });\n            $('#userdepwidget");
            @__w.Write(TabControlID);
            // The link's text is the state: "Show all" clicks every collapsed expander, any other
            // text clicks every expanded one, and then the label flips.
            @__w.Write(" > tbody').append(rows);\n        }\n    });\n\n    $(document).on('click', '#userdepwidgetshow");
            @__w.Write(TabControlID);
            @__w.Write("', function (e) {\n        e.preventDefault();\n        if ($(this).html() == 'Show all') {\n            $('#userdepwidget");
            @__w.Write(TabControlID);
            @__w.Write(" .userdepwidgetexpander').each(function () {\n                if ($(this).attr('data-collapsed') != '0') $(this).trigger('click');\n            });\n            $(this).html('Hide all');\n        }\n        else {\n            $('#userdepwidget");
            @__w.Write(TabControlID);
            @__w.Write(" .userdepwidgetexpander').each(function () {\n                if ($(this).attr('data-collapsed') == '0') $(this).trigger('click');\n            });\n            $(this).html('Show all');\n        }\n    });\n</script>\n\n<div class=\"dragbox-content\">\n    <a href=\"#\" id=\"userdepwidgetshow");
            @__w.Write(TabControlID);
            @__w.Write("\" style=\"float: right; margin-right: 5px;\">Show all</a>\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"1\"  id=\"userdepwidget");
            @__w.Write(TabControlID);
            @__w.Write("\" style=\"margin-top: 5px;\">\n        ");

            recordLoop = 0;
            foreach (DataRow rowData in dsCompanies.Rows)
            {
                // Even positions open a row and odd ones close it, so companies 0 and 1 share the
                // first row, companies 2 and 3 the second, and so on.
                if (recordLoop % 2 == 0)
                {
                    @__w.Write("\n        <tr class=\"userdepwidgetrow\">\n            ");
                }

                // The expander div holds both images; the script swaps the first image's src and
                // toggles the table in the neighbouring cell.
                @__w.Write("\n            <td width=\"10\" align=\"left\" valign=\"top\">\n                <div class=\"userdepwidgetexpander\" style=\"width: 35px;\">\n                    <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/expand.gif\" align=\"top\"> \n                    <img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/company.png\" width=\"16\" height=\"16\" />\n                </div> \n            </td>\n            <td align=\"left\" valign=\"top\">\n                <span class=\"bigt\"><a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Report/report.aspx?det=web50findbycompany&amp;title=Users in company ");
                // The company value is URL-encoded in both the title and the @company parameter,
                // and HTML-encoded in the link text; an empty company gets a placeholder label.
                @__w.Write(System.Web.HttpUtility.UrlEncode(rowData["company"].ToString()));
                @__w.Write("&amp;@company=");
                @__w.Write(System.Web.HttpUtility.UrlEncode(rowData["company"].ToString()));
                @__w.Write("\">\n                    ");
                if (rowData["company"].ToString() == "")
                {
                    @__w.Write("\n                    Blank company\n                    ");
                }
                else
                {
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(rowData["company"]));
                    @__w.Write("\n                    ");
                }
                @__w.Write("\n                </a><span class=\"lg\">(");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(rowData["Enabled"]));
                @__w.Write("/");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(rowData["Total"]));
                @__w.Write(" Enabled)</span></span><br />\n                ");
                
                // Reset empties the table before the query. If the query throws, the empty catch
                // leaves it empty, so that company shows no departments rather than the previous
                // company's.
                dsDepartments.Reset();
                try
                {
                    dsDepartments = LS.DB.ExecuteObject("web50getdepartments", true, LS.DB.NewDBParameter("@company", rowData["company"].ToString()));
                }
                catch
                {
                }
                // The department table starts hidden; only the client-side expander shows it.
                @__w.Write("\n                <table border=\"0\" cellspacing=\"0\" cellpadding=\"1\"  style=\"display: none;\">\n                    ");
                foreach (DataRow rowDepartment in dsDepartments.Rows)
                {
                    @__w.Write("\n                    <tr>\n                        <td>\n                            <img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/department.png\" width=\"16\" height=\"16\" />\n                        </td>\n                        <td>\n                            <a href=\"");
                    @__w.Write(LS.General.PathPrefix());
                    // The title joins the company and department with a space, and both are also
                    // sent as separate @company and @department parameters.
                    @__w.Write("Report/report.aspx?det=web50findbycompanyanddepartment&amp;title=Users in ");
                    @__w.Write(System.Web.HttpUtility.UrlEncode(rowData["company"].ToString()));
                    @__w.Write(" ");
                    @__w.Write(System.Web.HttpUtility.UrlEncode(rowDepartment["department"].ToString()));
                    @__w.Write("&amp;@company=");
                    @__w.Write(System.Web.HttpUtility.UrlEncode(rowData["company"].ToString()));
                    @__w.Write("&amp;@department=");
                    @__w.Write(System.Web.HttpUtility.UrlEncode(rowDepartment["department"].ToString()));
                    @__w.Write("\">\n                                ");
                    // An empty department name gets a placeholder label so the link still has
                    // visible text.
                    if (rowDepartment["department"].ToString() == "")
                    {
                        @__w.Write("\n                                Blank department\n                                ");
                    }
                    else
                    {
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(rowDepartment["department"]));
                        @__w.Write("\n                                ");
                    }
                    @__w.Write("\n                            </a><span class=\"lg\">(");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(rowDepartment["Enabled"]));
                    @__w.Write("/");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(rowDepartment["Total"]));
                    @__w.Write(")</span>\n                        </td>\n                    </tr>\n                    ");
                }
                @__w.Write("\n                </table>\n                <br />\n            </td>\n            ");
                // The odd position closes the row opened by the company before it.
                if (recordLoop % 2 == 1)
                {
                    @__w.Write("\n        </tr>\n        ");
                }
                
                recordLoop = recordLoop + 1;
            }
            @__w.Write("\n    </table>\n</div>\n");
        
            dsDepartments = null;
            dsCompanies = null;
        
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            // Runs the base setup, installs the render delegate, registers the dependency list and
            // turns on request input validation.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.widgets_userdepartments_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            return 1235320391;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
