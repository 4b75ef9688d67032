/*
 * Renders a collapsible tree of user domains and their organisational units. For each domain from
 * web50getuserdomains, the render method writes a row with enabled and total user counts and
 * fetches that domain's per-OU rows. It parses each distinguished name into a path of OU and CN
 * components and merges those paths into an LS.OU tree rooted at the domain.
 * LS.General.GenerateUserOU turns the tree into HTML. jQuery handlers scoped by TabControlID
 * expand or collapse single nodes, whole domains, or everything at once.
 */
#pragma warning disable 1591

namespace ASP
{
    
    
    /// <summary>
    ///widgets_userouoverview_aspx 的类。
    ///</summary>
    ///<remarks>
    ///类 widgets_userouoverview_aspx 的辅助类。
    ///</remarks>
    public class widgets_userouoverview_aspx : global::LS.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        
        /// <summary>
        /// Static flag shared by all instances; it is set once the first constructor has stored the
        /// dependency list.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        /// <summary>
        ///widgets_userouoverview_aspx 的构造函数。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_userouoverview_aspx()
        {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/UserOUOverview.aspx";
            if ((global::ASP.widgets_userouoverview_aspx.@__initialized == false))
            {
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/UserOUOverview.aspx";
                global::ASP.widgets_userouoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_userouoverview_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        ///Profile 的 全局定义。
        ///</summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        ///ApplicationInstance 的 全局定义。
        ///</summary>
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        ///__BuildControlTree 方法。
        ///</summary>
        ///<remarks>
        ///此方法的主要目的是将这个页面或控制
        ///的所有子控件添加到 System.Web.UI.Control.Controls 属性中。
        ///</remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.widgets_userouoverview_aspx @__ctrl)
        {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        ///FrameworkInitialize 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_userouoverview_aspx.@__fileDependencies);
            // Enables request validation, so later reads of markup-like form or query values
            // throw.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///GetTypeHashCode 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode()
        {
            return 1382582989;
        }
        
        /// <summary>
        ///ProcessRequest 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        ///__Render__control1 方法。
        ///</summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            // Marks the response as uncacheable and already expired, so the tree is rebuilt from
            // the database on each load.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
 // The permission check runs before either query and before any output.
 LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.AssetList); 
            System.Data.DataTable domains = LS.DB.ExecuteObject("web50getuserdomains", true);
            System.Data.DataTable dousers = new System.Data.DataTable();
            string ouname = "";
            // x is where the last CN= or OU= component starts in the remaining path, grow and y
            // are the positions of those two markers, and i is the depth of the node being placed,
            // with 1 meaning directly under the domain root.
            int x;
            int y;
            // parent is the node that new components are attached to; it is reset to Root for each
            // OU row.
            LS.OU parent = new LS.OU();
            int grow;
            LS.OU Root = null;
            LS.OU ous = null;
            int i;
            string body = "";
            string prefix;
            string head;
            // The handlers are bound through $(document).on, so they also apply to markup written
            // later. Every selector includes TabControlID, so several copies of the widget on one
            // page act independently.
            @__w.Write("\n<script type=\"text/javascript\">\n    $(document).ready(function () {\n        $(document).on(\'click\', \'#userouoverviewwidget");
            @__w.Write(TabControlID);
            // Clicking an OU expander flips its data-collapsed attribute between 0 and 1, shows or
            // hides its direct child divs and swaps the expand/collapse icon. A missing attribute
            // counts as collapsed, because only the value 0 means open.
            @__w.Write(" .ouexpander\', function () {\n            if ($(this).attr(\'data-collapsed\') != \'0\') {\n                $(this).attr(\'data-collapsed\', \'0\');\n                $(this).parent().find(\'> div\').show();\n                $(this).attr(\'src\', \'");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/collapse.gif\');\n            }\n            else {\n                $(this).attr(\'data-collapsed\', \'1\');\n                $(this).parent().find(\'> div\').hide();\n                $(this).attr(\'src\', \'");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/expand.gif\');\n            }\n        });\n\n        $(document).on(\'click\', \'#userouoverviewwidget");
            @__w.Write(TabControlID);
            // The first image in a domain row's first cell toggles the divs in the row's second
            // cell in the same way, keeping its state on the parent cell.
            @__w.Write(" tr td:nth-child(1) img:first-child\', function () {\n            if ($(this).parent().attr(\'data-collapsed\') != \'0\') {\n                $(this).parent().attr(\'data-collapsed\', \'0\');\n                $(this).attr(\'src\', \'");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/collapse.gif\');\n                $(this).parent().parent().find(\'td:nth-child(2) > div\').show();\n            }\n            else {\n                $(this).parent().attr(\'data-collapsed\', \'1\');\n                $(this).attr(\'src\', \'");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/expand.gif\');\n                $(this).parent().parent().find(\'td:nth-child(2) > div\').hide();\n            }\n        });\n\n        $(document).on(\'click\', \'#userouoverviewshow");
            @__w.Write(TabControlID);
            // The Show all link clicks every collapsed expander and domain toggle, then relabels
            // itself Hide all; a second click closes every open one and restores the label. The
            // label text itself holds the state, so it must match these strings exactly.
            @__w.Write("\', function (e) {\n            e.preventDefault();\n            if ($(this).html() == \'Show all\') {\n                $(\'#userouoverviewwidget");
            @__w.Write(TabControlID);
            @__w.Write(" .ouexpander\').each(function () {\n                    if ($(this).attr(\'data-collapsed\') != \'0\') $(this).trigger(\'click\');\n                });\n                $(\'#userouoverviewwidget");
            @__w.Write(TabControlID);
            @__w.Write(" tr td:nth-child(1) img:first-child\').each(function () {\n                    if ($(this).parent().attr(\'data-collapsed\') != \'0\') $(this).trigger(\'click\');\n                });\n                $(this).html(\'Hide all\');\n            }\n            else {\n                $(\'#userouoverviewwidget");
            @__w.Write(TabControlID);
            @__w.Write(" .ouexpander\').each(function () {\n                    if ($(this).attr(\'data-collapsed\') == \'0\') $(this).trigger(\'click\');\n                });\n                $(\'#userouoverviewwidget");
            @__w.Write(TabControlID);
            @__w.Write(" tr td:nth-child(1) img:first-child\').each(function () {\n                    if ($(this).parent().attr(\'data-collapsed\') == \'0\') $(this).trigger(\'click\');\n                });\n                $(this).html(\'Show all\');\n            }\n        });\n    });\n</script>\n\n<div class=\"dragbox-content\">\n    <a href=\"#\" id=\"userouoverviewshow");
            @__w.Write(TabControlID);
            @__w.Write("\" style=\"float: right; margin-right: 5px;\">Show all</a>\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"1\" id=\"userouoverviewwidget");
            @__w.Write(TabControlID);
            @__w.Write("\" style=\"margin-top: 5px;\">\n        ");
// Each domain gets one table row, and its OU rows are loaded with the domain name as the @domain
// parameter.
foreach (System.Data.DataRow drowdomain in domains.Rows) {
  dousers.Reset();
  dousers = LS.DB.ExecuteObject("web50GetuserOUsbydomain", true, LS.DB.NewDBParameter("@domain", drowdomain["domain"].ToString()));
@__w.Write("\n        <tr>\n            <td width=\"30\" align=\"left\" valign=\"top\">\n                ");
 // The domain toggle icon appears only when the domain has OU rows; otherwise a spacer keeps the
 // domain icon aligned.
 if (dousers.Rows.Count > 0) { 
@__w.Write("\n                    <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"");
@__w.Write(LS.General.PathPrefix());
@__w.Write("images/expand.gif\" align=\"top\"> \n                ");

                } else {
                
@__w.Write("\n                    <span style=\"margin-left: 6px;\">&nbsp;</span>\n                ");
}
@__w.Write("\n                <img src=\"");
@__w.Write(LS.General.PathPrefix());
@__w.Write("images/domain.gif\" width=\"16\" height=\"16\" />\n            </td>\n            <td align=\"left\" valign=\"top\">\n                <span class=\"bigt\"><a href=\"");
@__w.Write(LS.General.PathPrefix());
@__w.Write("Report/report.aspx?det=web50findusersbydomain&amp;title=Users in domain ");
@__w.Write(System.Web.HttpUtility.UrlEncode(drowdomain["domain"].ToString()));
@__w.Write("&amp;@domain=");
@__w.Write(System.Web.HttpUtility.UrlEncode(drowdomain["domain"].ToString()));
@__w.Write("\">\n                                       ");
 // An empty domain name is shown as Blank domain; any other name passes through MakeTextok and
 // then HTML encoding.
 if (drowdomain["domain"].ToString() == "") { 
@__w.Write("\n                                           Blank domain\n                                       ");
 } else { 
@__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.MakeTextok(drowdomain["domain"])));
@__w.Write("\n                                       ");
 } 
@__w.Write("\n                                   </a><span class=\"lg\">(");
// Shows enabled over total users, for example (12/15 Enabled).
@__w.Write(System.Web.HttpUtility.HtmlEncode(drowdomain["Enabled"]));
@__w.Write("/");
@__w.Write(System.Web.HttpUtility.HtmlEncode(drowdomain["Total"]));
@__w.Write(" Enabled)</span></span><br />\n                ");
 if (dousers.Rows.Count > 0) {
                        // The root node is named after the domain column of the first OU row and
                        // exists only while this domain is being processed.
                        Root = new LS.OU();
                        Root.Displayname = dousers.Rows[0]["domain"].ToString();
                        foreach (System.Data.DataRow drow in dousers.Rows) {
                            // Rows whose path does not begin with dc, cn or ou, in any letter
                            // case, are skipped.
                            prefix = drow["myOU"].ToString().Substring(0, 2).ToLower();
                            if (prefix != "dc" && prefix != "cn" && prefix != "ou") continue;
                            ouname = LS.Strings.Replace(drow["myOU"].ToString(), "\\,", ",");
                            if (drow["myOU"].ToString() != "") {
                                i = 1;
                                parent = Root;
                                try {
                                    // Keeps the part of the distinguished name before its first
                                    // DC= component, without the separating comma; for example,
                                    // OU=Sales,OU=Europe,DC=corp,DC=local gives
                                    // OU=Sales,OU=Europe. If this call throws, the path becomes
                                    // empty and the row adds no nodes.
                                    ouname = LS.Strings.Mid(drow["myOU"].ToString(), 0, LS.Strings.InStr(drow["myOU"].ToString(), "DC=") - 1);
                                } catch {
                                    ouname = "";
                                }
                                // Components are consumed from the right end, which is the top of
                                // the hierarchy, so each pass goes one level deeper. For
                                // OU=Sales,OU=Europe, the first pass adds Europe at level 1 and
                                // cuts the path to OU=Sales, and the second pass adds Sales at
                                // level 2.
                                while (!(ouname == "")) {
                                    grow = LS.Strings.InStrRev(ouname, "CN=");
                                    y = LS.Strings.InStrRev(ouname, "OU=");
                                    // x takes whichever marker starts later, which is the
                                    // rightmost remaining component, whether CN or OU.
                                    if (grow > y) {
                                        x = grow;
                                    } else {
                                        x = y;
                                    }
                                    ous = new LS.OU();
                                    // A sum of -1 means one marker sits at position 0 and the
                                    // other is absent, so only one component is left. That last
                                    // node is the row's own OU, and it receives the row's
                                    // enabled/total counts and full path.
                                    if ((grow + y) == -1) {
                                        ous.Displayname = LS.Strings.Mid(ouname, x + 3);
                                        ous.Total = drow["enabled"].ToString() + "/" + drow["total"].ToString();
                                        ous.Fullpath = drow["myOU"].ToString();
                                        ous.Level = i;
                                        ous.Domain = drow["domain"].ToString();
                                        try {
                                            // If Add fails, the code looks up the child already
                                            // stored under this node as key and continues from it,
                                            // so rows that share upper levels merge into one
                                            // branch. For this final node, the existing entry
                                            // takes this row's counts and path.
                                            parent.Children.Add(ous, ous);
                                            parent = ous;
                                        } catch {
                                            parent = (LS.OU)parent.Children[ous];
                                            parent.Total = drow["enabled"].ToString() + "/" + drow["total"].ToString();
                                            parent.Fullpath = drow["myOU"].ToString();
                                        }
                                        ouname = "";
                                    } else {
                                        ous.Displayname = LS.Strings.Mid(ouname, x + 3);
                                        ous.Level = i;
                                        ous.Domain = drow["domain"].ToString();
                                        try {
                                            // Intermediate nodes get no counts; if Add fails, the
                                            // existing child is reused as the next parent.
                                            parent.Children.Add(ous, ous);
                                            parent = ous;
                                        } catch {
                                            parent = (LS.OU)parent.Children[ous];
                                        }
                                        // Drops the component just placed together with its comma;
                                        // for example, OU=Sales,OU=Europe becomes OU=Sales.
                                        ouname = LS.Strings.Left(ouname, x - 1);
                                    }
                                    i = i + 1;
                                }
                            }
                        }
                    }
                    if (Root != null) {
                        body = "";
                        // GenerateUserOU appends the tree's HTML to body. Afterwards only the last
                        // occurrence of images/ar1.gif is changed to images/ar3.gif, by splitting
                        // body at that position and replacing the first match in the tail.
                        LS.General.GenerateUserOU(Root, ref body);
                        x = LS.Strings.InStrRev(body, "images/ar1.gif");
                        if (x != -1) {
                            head = LS.Strings.Mid(body, 0, x);
                            body = LS.Strings.Mid(body, x);
                            body = head + LS.Strings.ReplaceFirst(body, "images/ar1.gif", "images/ar3.gif");
                        }
                        Response.Write(body);
                    }
                    // Clearing Root and body stops a domain with no OU rows from writing out the
                    // previous domain's tree again.
                    Root = null;
                    body = "";
 @__w.Write("\n                <br />\n            </td>\n            ");

}

@__w.Write("\n        </tr>\n            </table>\n</div>\n");

    dousers = null;
    
        }
    }
}
