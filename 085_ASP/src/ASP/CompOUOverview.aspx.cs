/*
 * Renders a dashboard widget that lists each domain from the domains query and, under each one, a
 * collapsible tree built from the LDAP-style distinguished names returned by a per-domain OU
 * query. The render method first disables caching and checks the dashboard permission. It then
 * writes a jQuery script scoped to this instance's TabControlID and loops over the domains. For
 * each domain it parses every path into LS.OU nodes under a fresh root and passes that root to
 * LS.General.GenerateComputerOU to get the tree's HTML. The constructor and FrameworkInitialize
 * register the file dependencies and install the render method as the page's render delegate.
 */
using System;
using System.Data;
using System.Web;
using LS;
using System.Web.SessionState;
using System.Web.Profile;

namespace ASP
{
    /// <summary>
    /// Implements IReadOnlySessionState, so the render code can read session state but ASP.NET
    /// takes no write lock on the session for this request.
    /// </summary>
    public class widgets_compouoverview_aspx : LS.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        /// <summary>
        /// Set after the first instance builds __fileDependencies, so later instances skip that
        /// work and reuse the shared value.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Static and shared by all instances; each instance registers it in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_compouoverview_aspx()
        {
            this.AppRelativeVirtualPath = "~/Widgets/CompOUOverview.aspx";
            if ((ASP.widgets_compouoverview_aspx.@__initialized == false))
            {
                string[] fileList = new string[1];
                fileList[0] = "~/Widgets/CompOUOverview.aspx";
                ASP.widgets_compouoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(fileList);
                ASP.widgets_compouoverview_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Casts the request's profile, so it throws if the configured profile is of another type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// The cast throws if the running application object is not a global_asax.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Sets the response defaults and installs __Render__control1 as the render delegate, so
        /// the whole widget body is written by that one method instead of by child controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.widgets_compouoverview_aspx @__ctrl)
        {
            this.ContentType = "text/html";
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            
            // These three settings keep browsers and proxies from caching the widget, so each load
            // queries the domain and OU counts again.
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;
            // The permission check runs before any database query or output.
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.SeeDashboardInformation);

            DataTable dsDomains = LS.DB.ExecuteObject("web50getdomains", true);
            DataTable myTableOUs = new DataTable();
            string myOUs = "";

            LS.OU rootOU = null;
            LS.OU CurrentOU = new LS.OU();
            LS.OU NewOU = null;
            int Level;
            int nextFrom;
            string strHTML = "";
            
            // Handlers bind on document with selectors carrying TabControlID, so they also cover
            // markup rendered later, and two copies of the widget on one page don't toggle each
            // other. A data-collapsed value of "0" means expanded; any other value, including a
            // missing attribute, means collapsed.
            @__w.Write("\n<script type=\"text/javascript\">\n    $(document).ready(function () {\n        $(document).on('click', '#compouoverviewwidget");
            @__w.Write(TabControlID);
            @__w.Write(" .ouexpander', function () {\n            if ($(this).attr('data-collapsed') != '0') {\n                $(this).attr('data-collapsed', '0');\n                $(this).parent().find('> div').show();\n                $(this).attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/collapse.gif');\n            }\n            else {\n                $(this).attr('data-collapsed', '1');\n                $(this).parent().find('> div').hide();\n                $(this).attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/expand.gif');\n            }\n        });\n\n        $(document).on('click', '#compouoverviewwidget");
            @__w.Write(TabControlID);
            // This second handler covers the expand image in a domain row's first cell: it toggles
            // the divs in that row's second cell and keeps its state on the image's parent cell.
            @__w.Write(" tr td:nth-child(1) img:first-child', function () {\n            if ($(this).parent().attr('data-collapsed') != '0') {\n                $(this).parent().attr('data-collapsed', '0');\n                $(this).attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/collapse.gif');\n                $(this).parent().parent().find('td:nth-child(2) > div').show();\n            }\n            else {\n                $(this).parent().attr('data-collapsed', '1');\n                $(this).attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/expand.gif');\n                $(this).parent().parent().find('td:nth-child(2) > div').hide();\n            }\n        });\n\n        $(document).on('click', '#compouoverviewshow");
            @__w.Write(TabControlID);
            // The link's own text is the state. "Show all" clicks every collapsed toggle, any
            // other text clicks every expanded one, and then the label flips.
            @__w.Write("', function (e) {\n            e.preventDefault();\n            if ($(this).html() == 'Show all') {\n                $('#compouoverviewwidget");
            @__w.Write(TabControlID);
            @__w.Write(" .ouexpander').each(function () {\n                    if ($(this).attr('data-collapsed') != '0') $(this).trigger('click');\n                });\n                $('#compouoverviewwidget");
            @__w.Write(TabControlID);
            @__w.Write(" tr td:nth-child(1) img:first-child').each(function () {\n                    if ($(this).parent().attr('data-collapsed') != '0') $(this).trigger('click');\n                });\n                $(this).html('Hide all');\n            }\n            else {\n                $('#compouoverviewwidget");
            @__w.Write(TabControlID);
            @__w.Write(" .ouexpander').each(function () {\n                    if ($(this).attr('data-collapsed') == '0') $(this).trigger('click');\n                });\n                $('#compouoverviewwidget");
            @__w.Write(TabControlID);
            @__w.Write(" tr td:nth-child(1) img:first-child').each(function () {\n                    if ($(this).parent().attr('data-collapsed') == '0') $(this).trigger('click');\n                });\n                $(this).html('Show all');\n            }\n        });\n    });\n</script>\n<div class=\"dragbox-content\">\n    <a href=\"#\" id=\"compouoverviewshow");
            @__w.Write(TabControlID);
            @__w.Write("\" style=\"float: right; margin-right: 5px;\">Show all</a>\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"1\" id=\"compouoverviewwidget");
            @__w.Write(TabControlID);
            @__w.Write("\" style=\"margin-top: 5px;\">\n        ");

            // The OU query runs once per domain, so the number of database calls grows with the
            // domain count.
            foreach (DataRow domain in dsDomains.Rows)
            {

                myTableOUs.Reset();
                
                myTableOUs = LS.DB.ExecuteObject("web50GetOUsbydomain",true, LS.DB.NewDBParameter("@domain", domain["domain"].ToString()));
                

                @__w.Write("\n        <tr>\n            <td width=\"30\" align=\"left\" valign=\"top\">\n                ");
                // The expand image is emitted only when the domain has OU rows; otherwise a spacer
                // keeps the domain icon aligned.
                if (myTableOUs.Rows.Count > 0)
                {
                    @__w.Write("\n                    <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/expand.gif\" align=\"top\"> \n                ");
                }
                else
                {
                    @__w.Write("\n                    <span style=\"margin-left: 6px;\">&nbsp;</span>\n                ");
                }
                @__w.Write("\n                <img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/domain.gif\" width=\"16\" height=\"16\" />\n            </td>\n            <td align=\"left\" valign=\"top\">\n                <span class=\"bigt\"><a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Report/report.aspx?det=Web50getdomain&amp;title=Domain ");
                // The domain value is URL-encoded both in the report title and in the @domain
                // parameter, and HTML-encoded where it is shown as link text.
                @__w.Write(System.Web.HttpUtility.UrlEncode(domain["domain"].ToString()));
                @__w.Write("&amp;@domain=");
                @__w.Write(System.Web.HttpUtility.UrlEncode(domain["domain"].ToString()));
                @__w.Write("\">\n                                       ");
                // An empty domain name gets a placeholder label so the link still has visible
                // text.
                if (domain["domain"].ToString() == "")
                {
                    @__w.Write("\n                                           Blank domain\n                                       ");
                }
                else
                {
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.MakeTextok(domain["domain"])));
                    @__w.Write("\n                                       ");
                }
                @__w.Write("\n                                   </a><span class=\"lg\">(");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(domain["Enabled"]));
                @__w.Write("/");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(domain["Total"]));
                @__w.Write(" Enabled)</span></span><br />\n                ");
                if (myTableOUs.Rows.Count > 0)
                {
                    // A new root per domain, named after the first OU row's domain; every parsed
                    // path of this domain hangs under it.
                    rootOU = new LS.OU();
                    rootOU.Displayname = myTableOUs.Rows[0]["domain"].ToString();

                    foreach (DataRow rowOU in myTableOUs.Rows)
                    {
                        myOUs = Strings.Replace(rowOU["ou"].ToString(), "\\,", ",");

                        // Rows with an empty ou value add nothing to the tree.
                        if (rowOU["ou"].ToString() != "")
                        {
                            int NextCN;
                            int NextOU;
                            // Each row starts again at the root on level 1, and Level grows by one
                            // for each path component walked.
                            Level = 1;
                            CurrentOU = rootOU;

                            try
                            {
                                // Keeps only the text before the first "DC=", dropping the domain
                                // components; if this extraction throws, the row adds nothing to
                                // the tree.
                                myOUs = Strings.Mid(rowOU["ou"].ToString(), 0, Strings.InStr(rowOU["ou"].ToString(), "DC=") - 1);
                            }
                            catch
                            {
                                myOUs = "";
                            }
                            while (myOUs != "")
                            {
                                // Picks whichever of the last "CN=" or "OU=" lies further right,
                                // so the path is walked from the component nearest the domain
                                // toward the leaf. For CN=PC1,OU=Sales,OU=Europe the nodes are
                                // created in the order Europe, Sales, PC1, at levels 1, 2 and 3.
                                NextCN = Strings.InStrRev(myOUs, "CN=");
                                NextOU = Strings.InStrRev(myOUs, "OU=");

                                if (NextCN > NextOU)
                                {
                                    nextFrom = NextCN;
                                }
                                else
                                {
                                    nextFrom = NextOU;
                                }
                                NewOU = new LS.OU();

                                // This branch handles the last component left in the string. Only
                                // that node gets the row's enabled/total count and full path, and
                                // clearing myOUs ends the loop.
                                if (NextCN + NextOU == -1)
                                {
                                    NewOU.Displayname = Strings.Mid(myOUs, nextFrom + 3);
                                    NewOU.Total = rowOU["enabled"] + "/" + rowOU["total"].ToString();
                                    NewOU.Fullpath = rowOU["ou"].ToString();
                                    NewOU.Level = Level;
                                    NewOU.Domain = rowOU["domain"].ToString();
                                    try
                                    {
                                        // Add throws when the current node already holds this
                                        // child key. The catch then moves to the stored child
                                        // instead, so rows sharing path components merge into one
                                        // branch, and an existing leaf takes this row's count and
                                        // full path.
                                        CurrentOU.Children.Add(NewOU, NewOU);
                                        CurrentOU = NewOU;
                                    }
                                    catch
                                    {
                                        CurrentOU = (LS.OU)CurrentOU.Children[NewOU];
                                        CurrentOU.Total = rowOU["enabled"] + "/" + rowOU["total"].ToString();
                                        CurrentOU.Fullpath = rowOU["ou"].ToString();
                                    }
                                    myOUs = "";
                                }
                                else
                                {
                                    // Intermediate components get only a name, level and domain,
                                    // with no count or full path. The name is the text after the
                                    // three-character marker.
                                    NewOU.Displayname = Strings.Mid(myOUs, nextFrom + 3);
                                    NewOU.Level = Level;
                                    NewOU.Domain = rowOU["domain"].ToString();
                                    try
                                    {
                                        CurrentOU.Children.Add(NewOU, NewOU);
                                        CurrentOU = NewOU;
                                    }
                                    catch
                                    {
                                        CurrentOU = (LS.OU)CurrentOU.Children[NewOU];
                                    }
                                    // Cuts the string just before the consumed marker, so the next
                                    // pass finds the component to its left.
                                    myOUs = Strings.Left(myOUs, nextFrom - 1);
                                }
                                Level = Level + 1;
                            }

                        }
                    }
                }
                // rootOU is set only when the domain had OU rows, so a domain without OUs writes
                // no tree.
                if (rootOU != null)
                {
                    
                    strHTML = "";
                    // GenerateComputerOU fills strHTML through the ref parameter.
                    LS.General.GenerateComputerOU(rootOU,ref strHTML);
                    // Only the last occurrence of images/ar1.gif becomes images/ar3.gif; earlier
                    // ones stay. The check treats -1 as not found, and in that case the HTML is
                    // written unchanged.
                    nextFrom = Strings.InStrRev(strHTML, "images/ar1.gif");
                    string strHeader;
                    if (nextFrom != -1)
                    {
                        // Splitting at that position makes ReplaceFirst see only the tail that
                        // starts at the last occurrence.
                        strHeader = Strings.Mid(strHTML, 0, nextFrom);
                        strHTML = Strings.Mid(strHTML, nextFrom);
                        strHTML = strHeader + Strings.ReplaceFirst(strHTML,"images/ar1.gif","images/ar3.gif");
                    }
                    
                    Response.Write(strHTML);
                }
                // Cleared so the next domain starts without a tree; otherwise a following domain
                // with no OU rows would print this domain's tree again.
                rootOU = null;
                strHTML = "";
                
                @__w.Write("\n                <br />\n            </td>\n            ");
            }
            @__w.Write("\n        </tr>\n            </table>\n</div>\n");
        
            myTableOUs = null;
        
        }

        /// <summary>
        /// Runs the base setup first, then installs the render delegate and registers the
        /// dependencies built in the constructor. It also asks ASP.NET to validate request input
        /// for potentially dangerous markup when the form, query string or cookies are read.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.widgets_compouoverview_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            return 1382582989;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
