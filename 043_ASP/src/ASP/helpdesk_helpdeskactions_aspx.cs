/*
 * Builds the page class for the helpdesk actions page and draws the form used to assign a ticket
 * to an agent. The constructor stores the page's virtual path on every instance, but builds the
 * file-dependency list only once, through a shared static flag. Each form builder creates an
 * HtmlForm, stores it in the page field, sets its id and attributes, and attaches a render
 * delegate so that the form's body is written directly to the output. The assign-ticket render
 * method reads the me, id and action request values and the current user to decide what to write:
 * which agent lists, which subscription panels, and the values of three hidden inputs that the
 * page's client script reads.
 */
#pragma warning disable 1591

using System.Linq;

namespace ASP {
    
    
    /// <summary>
    ///helpdesk_helpdeskactions_aspx 的类
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance of the page; the first constructor call sets it to true so that
        /// later instances skip rebuilding the dependency list.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the wrapped form of the two dependency paths, computed once and shared by every
        /// later instance.
        /// </summary>
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_helpdeskactions_aspx() {
            // Set on every instance, outside the one-time block, because each page object needs
            // its own path.
            base.AppRelativeVirtualPath = "~/helpdesk/HelpdeskActions.aspx";
            // Only the first instance to get here builds the dependency list; later instances find
            // the flag already true.
            if ((global::ASP.helpdesk_helpdeskactions_aspx.__initialized == false)) {
                // The markup file and its code-behind file are the two dependencies listed.
                string[] fileDependencies = new string[] {
                        "~/helpdesk/HelpdeskActions.aspx",
                        "~/helpdesk/HelpdeskActions.aspx.cs"};
                // The wrapped result goes into the static field rather than an instance field, so
                // every instance uses the same object.
                global::ASP.helpdesk_helpdeskactions_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                // Set only after the field above is assigned, so any instance that sees the flag
                // as true also sees the stored dependencies.
                global::ASP.helpdesk_helpdeskactions_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the assign-ticket form, stores it in the page field, gives it its id and popup
        /// class, and points its rendering at __RenderfrmAssignTicket, so the form has no child
        /// controls and writes its content as raw HTML.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmAssignTicket() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 58 "$markup"
            // The form is stored in the page field before its id is set, so page code reaches the
            // same object that gets rendered.
            this.frmAssignTicket = @__ctrl;
            
            #line default
            #line hidden
            
            #line 58 "$markup"
            @__ctrl.ID = "frmAssignTicket";
            
            #line default
            #line hidden
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // With this delegate, the form writes its inner HTML through __RenderfrmAssignTicket
            // instead of rendering a child control collection.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmAssignTicket));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body in three stages: the agent picker lists (only when me is not "1"),
        /// the subscription panels (only for the assigntickets action when the user has
        /// subscription-control permission), and the hidden inputs (always written, last). The
        /// ticket's agent is looked up once and feeds both the panels and the hidden values.
        /// </summary>
        private void __RenderfrmAssignTicket(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n");
            // An absent me value, or any value other than "1" (for example me=2), shows the agent
            // lists; only me=1 hides them.
            if (Request["me"] == null || Request["me"] != "1") {
                // Agents visible to the user: a super-admin keeps every agent whose user id is
                // above 0; anyone else keeps only agents who share at least one team with the
                // current agent (@aid). Both cases also require an active agent. The ticket join
                // together with GROUP BY and DISTINCT leaves one row per agent, sorted by display
                // name.
                System.Data.DataTable dtall = LS.DB.ExecuteDataset(@"SELECT * FROM (SELECT DISTINCT htblagents.agentid, htblusers.name  AS dname, htblusers.img, htblusers.username, htblusers.userdomain
                                    FROM htblagents INNER JOIN
                                                    htblusers ON htblagents.userid = htblusers.userid  LEFT OUTER JOIN
                                                    htblticket ON htblagents.agentid = htblticket.agentid " + (LS.User.Current().IsInRole(LS.Enums.Permission.AgentSuperAdmin) ? "WHERE htblusers.userid > 0 " : @"INNER JOIN htblagentteam ON htblagentteam.agentid = htblagents.agentid WHERE htblagentteam.teamid IN
                                                                                  (SELECT DISTINCT teamid
                                                                                    FROM          htblagentteam AS htblagentteam_1
                                                                                    WHERE      (agentid = @aid)) AND htblusers.userid > 0 ") + @" AND htblagents.active = 1 AND htblusers.userid > 0 GROUP BY htblagents.agentid, htblusers.name, htblusers.img, htblusers.username, htblusers.userdomain) AS results
                                    ORDER BY results.dname", LS.DB.NewDBParameter("@aid", LS.User.Current().AgentId));

                // Every active agent with a user id above 0, without any team filter. The @aid
                // parameter is passed but the SQL text never refers to it.
                System.Data.DataTable dtmyteam = LS.DB.ExecuteDataset(@"SELECT * FROM (SELECT DISTINCT htblagents.agentid, htblusers.name  AS dname, htblusers.img, htblusers.username, htblusers.userdomain
                                    FROM htblagents INNER JOIN
                                                    htblusers ON htblagents.userid = htblusers.userid  LEFT OUTER JOIN
                                                    htblticket ON htblagents.agentid = htblticket.agentid WHERE htblagents.active = 1 AND htblusers.userid > 0 GROUP BY htblagents.agentid, htblusers.name, htblusers.img, htblusers.username, htblusers.userdomain) AS results
                                    ORDER BY results.dname", LS.DB.NewDBParameter("@aid", LS.User.Current().AgentId));

                // The cached agents are keyed by agent id and are used here only to decide whether
                // a row gets an online/offline dot.
                System.Collections.Generic.Dictionary<int, LS.Models.Helpdesk.Agent> agents = LS.Controllers.Helpdesk.AgentController.GetClonedCachedAgents();
                // Running sessions come from application state; the code scans their values to
                // find which agents are online.
                System.Collections.Generic.Dictionary<string, LS.Models.WebUser> runningSessions = (System.Collections.Generic.Dictionary<string, LS.Models.WebUser>)Application["runningSessions"];

                // The first query returns a subset of the second, so a smaller count means the
                // user sees only part of the agent set. For example, 4 team agents against 10 in
                // total gives the tabbed layout, with the team list in agentslist1. For a
                // super-admin both queries keep the same rows, the counts are equal, and only
                // agentslist2 is drawn.
                if (dtall.Rows.Count < dtmyteam.Rows.Count) {
                    __w.Write("\n    <div class=\"scanningblock\" style=\"width:100%; padding: 0px;\">\n        <div id=\"SelectServerTab\">\n" +
                            "                <div id=\"menuheader\">\n                        <div id=\"selectserverd\">\n" +
                            "                            <div style=\"display: inline-block;\" id=\"teamagents\" class=\"selectedtab\">\n" +
                            "                                <div style=\"float: left; margin-left: 4px;\">\n" +
                            "                                    <img src=\"");
                    // Every image URL in this block starts with PathPrefix, so the paths resolve
                    // from the site root prefix and not from the page's folder.
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\" width=\"3\"/></div>\n" +
                            "                                <div style=\"float: left; height: 18px; background-image: url(");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/tabbackw.png); border-bottom: 1px solid #FFFFFF; padding: 3px 5px 0px 5px;\">\n" +
                            "                                    <a href=\"#\"><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/group.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
                    // The team tab carries the selectedtab class, so the team list starts out as
                    // the visible tab.
                    __w.Write(LS.Tr.Do("My teams"));
                    __w.Write("</a>\n                                </div>\n                                <div style=\"float: left;\">\n" +
                            "                                    <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\"/></div>\n                            </div>\n" +
                            "                            <div style=\"display: inline-block;\" id=\"allagents\" class=\"unselectedtab\">\n" +
                            "                                <div style=\"float: left; margin-left: 4px;\">\n" +
                            "                                    <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\" width=\"3\"/></div>\n" +
                            "                                <div style=\"float: left; height: 18px; background-image: url(");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/tabback.png); border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;\">\n" +
                            "                                    <a href=\"#\"><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/agent.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
                    __w.Write(LS.Tr.Do("All agents"));
                    __w.Write("</a>\n                                </div>\n                                <div style=\"float: left;\">\n" +
                            "                                    <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\"/></div>\n                            </div>\n" +
                            "                        </div>\n                </div>\n        </div>\n    </div>\n" +
                            "    <div id=\"agentslist1\">\n        <div id=\"usersearch2\">\n            <input id=\"usertxt2\" type=\"text\" />\n" +
                            "        </div>\n        <br class=\"clear\"/>\n        <ul id=\"selectagent2\">\n            \n            ");
                    // The loop runs over the team-filtered rows from the first query.
                    foreach (System.Data.DataRow dr in dtall.Rows) {
                        // The agent id is parsed from the row's text form; an agent missing from
                        // the cache gives null, and that row then gets no status dot.
                        LS.Models.Helpdesk.Agent curagent = agents.ContainsKey(int.Parse(dr["agentid"].ToString())) ? agents[int.Parse(dr["agentid"].ToString())] : null;
                        // An agent counts as online when any running session carries the same
                        // agent id; the session values are scanned once for every row.
                        bool online = curagent != null && runningSessions.Values.Any(z => z.AgentId == curagent.AgentID);
                        __w.Write("\n                <li data-aid=\"");
                        // The agent id is HTML-encoded because it is written into an attribute
                        // that client script reads as data-aid.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["agentid"]));
                        __w.Write("\" style=\"position: relative;\">\n                    <span>\n                        ");
                        // With an empty img column, the avatar URL is built from the URL-encoded
                        // username and domain plus a version suffix; otherwise it is built from
                        // the display name alone.
                        if (dr["img"].ToString() == "") {
                            __w.Write("\n                            <img id=\"userPicture\" class=\"avatar\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("Thumbnail.aspx?user=");
                            __w.Write(System.Web.HttpUtility.UrlEncode(dr["username"].ToString()));
                            __w.Write("&domain=");
                            __w.Write(System.Web.HttpUtility.UrlEncode(dr["userdomain"].ToString()));
                            __w.Write("&amp;size=25");
                            // Its return value is appended after the size parameter, so it forms
                            // the end of the avatar's query string.
                            __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion("", dr["userdomain"].ToString(), dr["username"].ToString()));
                            __w.Write("\" alt=\"\" width=\"25\" height=\"25\" hspace=\"6\" />\n                        ");
                        } else {
                            __w.Write("\n                            <img id=\"userPicture\" class=\"avatar\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("Thumbnail.aspx?user=");
                            __w.Write(System.Web.HttpUtility.UrlEncode(dr["dname"].ToString()));
                            __w.Write("&amp;size=25\" alt=\"\" hspace=\"6\"  width=\"25\" height=\"25\" />\n                        ");
                        }
                        // The status dot appears only for agents found in the cache: green with
                        // the Online title when online, grey with Offline otherwise.
                        if (curagent != null) {
                            __w.Write("\n                            <img alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/dot_");
                            __w.Write(online ? "green" : "grey");
                            __w.Write(".png\" class=\"agentstatusicon\" style=\"left: 24px; top: 18px;\" title=\"");
                            __w.Write(online ? LS.Tr.Do("Online") : LS.Tr.Do("Offline"));
                            __w.Write("\" width=\"9\" height=\"9\"/>\n                        ");
                        }
                        __w.Write("\n                    </span>\n                    <span style=\"position: absolute; top: 8px; left: 55px; width: 190px;\">\n                        ");
                        // The display name is HTML-encoded before it is written as element text.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["dname"]));
                        __w.Write("</span><span class=\"agentassignedcount\"><b>\n                                ");
                        // Runs one count query for each row, counting that agent's tickets whose
                        // state id is not 1. Appending "" turns the returned value into text for
                        // output.
                        __w.Write(LS.DB.ExecuteScalar("SELECT COUNT(ticketid) FROM htblticket WHERE ticketstateid <> 1 AND agentid = @p1", LS.DB.NewDBParameter("@p1", dr["agentid"])) + "");
                        __w.Write("</b>\n                    </span>\n                </li>\n            ");
                    }
                    __w.Write("\n        </ul>\n    </div>\n");
                }
                // This list is written whenever the lists are shown at all; the tabbed layout
                // above only adds a second list next to it.
                __w.Write("\n    <div id=\"agentslist2\" ");
                // The same count test as above, so the full list starts hidden exactly when the
                // team list was drawn as the default tab.
                if (dtall.Rows.Count < dtmyteam.Rows.Count) {
                    __w.Write("style=\"display: none;\"");
                }
                __w.Write(">\n        <div id=\"usersearch\">\n            <input id=\"usertxt\" type=\"text\" />\n        </div>\n" +
                        "        <br class=\"clear\"/>\n        <ul id=\"selectagent\">\n            ");
                // Repeats the first loop's row markup over every active agent; the attribute order
                // on the avatar image is the only difference.
                foreach (System.Data.DataRow dr in dtmyteam.Rows) {
                    LS.Models.Helpdesk.Agent curagent = agents.ContainsKey(int.Parse(dr["agentid"].ToString())) ? agents[int.Parse(dr["agentid"].ToString())] : null;
                    bool online = curagent != null && runningSessions.Values.Any(z => z.AgentId == curagent.AgentID);
                    __w.Write("\n                <li data-aid=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["agentid"]));
                    __w.Write("\" style=\"position: relative;\">\n                    <span>\n                        ");
                    if (dr["img"].ToString() == "") {
                        __w.Write("\n                            <img id=\"userPicture\" class=\"avatar\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("Thumbnail.aspx?user=");
                        __w.Write(System.Web.HttpUtility.UrlEncode(dr["username"].ToString()));
                        __w.Write("&domain=");
                        __w.Write(System.Web.HttpUtility.UrlEncode(dr["userdomain"].ToString()));
                        __w.Write("&amp;size=25");
                        __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion("", dr["userdomain"].ToString(), dr["username"].ToString()));
                        __w.Write("\" alt=\"\" width=\"25\" height=\"25\" hspace=\"6\" />\n                        ");
                    } else {
                        __w.Write("\n                            <img id=\"userPicture\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("Thumbnail.aspx?user=");
                        __w.Write(System.Web.HttpUtility.UrlEncode(dr["dname"].ToString()));
                        __w.Write("&amp;size=25\" alt=\"\" hspace=\"6\" class=\"avatar\" width=\"25\" height=\"25\" />\n                        ");
                    }
                    if (curagent != null) {
                        __w.Write("\n                            <img alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/dot_");
                        __w.Write(online ? "green" : "grey");
                        __w.Write(".png\" class=\"agentstatusicon\" style=\"left: 24px; top: 18px;\" title=\"");
                        __w.Write(online ? LS.Tr.Do("Online") : LS.Tr.Do("Offline"));
                        __w.Write("\" width=\"9\" height=\"9\"/>\n                        ");
                    }
                    __w.Write("\n                    </span>\n                    <span style=\"position: absolute; top: 8px; left: 55px; width: 190px;\">\n                        ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["dname"]));
                    __w.Write("</span><span class=\"agentassignedcount\"><b>\n                                ");
                    // The same assigned-ticket count as in the first list, again one query for
                    // each agent row.
                    __w.Write(LS.DB.ExecuteScalar("SELECT COUNT(ticketid) FROM htblticket WHERE ticketstateid <> 1 AND agentid = @p1", LS.DB.NewDBParameter("@p1", dr["agentid"])) + "");
                    __w.Write("</b>\n                    </span>\n                </li>\n            ");
                }
                __w.Write("\n        </ul>\n    </div>\n");
            }

            // With no id value, tid is "0". Otherwise it is the ticket's agent id as text. If the
            // call returns null or DBNull, concatenating with "" gives an empty string.
            string tid = Request["id"] == null ? "0" : LS.DB.ExecuteScalar("SELECT agentid FROM htblticket WHERE ticketid = @p1", LS.DB.NewDBParameter("@p1", Request["id"])) + "";
            // True when no ticket id is given, or when the ticket belongs to another agent. For
            // example, with current agent 7: ticket agent 12 gives true, ticket agent 7 gives
            // false, and "" or "0" gives false.
            bool otherAgent = Request["id"] == null || (tid != "" && tid != "0" && tid != LS.User.Current().AgentId.ToString());

            // Both the assigntickets action and the SubscriptionControl permission are required
            // before either subscription panel is written.
            if (Request["action"] == "assigntickets" && LS.User.Current().IsInRole(LS.Enums.Permission.SubscriptionControl)) {
                __w.Write("\n<br class=\"clear\" />\n");
                // The panel for subscribing yourself follows the same me rule as the agent lists.
                if (Request["me"] == null || Request["me"] != "1") {
                    __w.Write("\n    <div style=\"float: left; ");
                    // The right border separates this panel from the second one, so it is added
                    // only when the second panel follows.
                    if (otherAgent) {
                        __w.Write("border-right: solid 1px #ccc; ");
                    }
                    __w.Write("margin-top: 7px;\n                                           margin-bottom: 3px;\">\n" +
                            "        <p style=\"margin-bottom: 0px; margin-top: 0px; margin-left: 10px; font-weight: bold;\n" +
                            "                                                        padding-right: 5px;\">\n            ");
                    __w.Write(LS.Tr.Do("Set self as subscriber type"));
                    __w.Write("</p>\n        <table style=\"white-space: nowrap; margin-left: 25px;\">\n            <tr>\n                <td title=\"");
                    __w.Write(LS.Tr.Do("Secondary agent"));
                    __w.Write("\" style=\"");
                    // Secondary agent is highlighted when the ticket is not the current agent's,
                    // and Don't subscribe (below) is highlighted when it is, so exactly one of the
                    // two starts selected.
                    __w.Write(tid != LS.User.Current().AgentId.ToString() ? "color: #000000;" : "color: #ffffff; background-color: #3399FF;");
                    // The data-type values are 1 for Secondary agent, 2 for Limited to internal
                    // notes, 3 for Can only view ticket and 0 for Don't subscribe; the same codes
                    // are used in both panels.
                    __w.Write("\" data-type=\"1\" class=\"subscriptionitempop\">\n                    <img align=\"absbottom\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/agent.png\" width=\"16\" height=\"16\" />&nbsp;");
                    __w.Write(LS.Tr.Do("Secondary agent"));
                    __w.Write("\n                </td>\n            </tr>\n            <tr>\n                <td title=\"");
                    __w.Write(LS.Tr.Do("Limited to internal notes"));
                    __w.Write("\" style=\"color: #000000;\" data-type=\"2\" class=\"subscriptionitempop\">\n                    <img align=\"absbottom\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/note.gif\" width=\"16\" height=\"16\" />&nbsp;");
                    __w.Write(LS.Tr.Do("Limited to internal notes"));
                    __w.Write("\n                </td>\n            </tr>\n            <tr>\n                <td title=\"");
                    __w.Write(LS.Tr.Do("Can only view ticket"));
                    __w.Write("\" style=\"color: #000000\" data-type=\"3\" class=\"subscriptionitempop\">\n                    <img align=\"absbottom\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/eye.png\" width=\"16\" height=\"16\" />&nbsp;");
                    __w.Write(LS.Tr.Do("Can only view ticket"));
                    __w.Write("\n                </td>\n            </tr>\n            <tr>\n                <td title=\"");
                    __w.Write(LS.Tr.Do("Don't subscribe"));
                    __w.Write("\" style=\"color: ");
                    // This is the opposite test to the Secondary agent cell, so the two highlights
                    // never appear together.
                    __w.Write(tid == LS.User.Current().AgentId.ToString() ? "#000000; " : "#ffffff; background-color: #3399FF;");
                    __w.Write("\" data-type=\"0\" class=\"subscriptionitempop\">\n                    <img align=\"absbottom\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/delete16.png\" width=\"16\" height=\"16\" />&nbsp;");
                    __w.Write(LS.Tr.Do("Don't subscribe"));
                    __w.Write("\n                </td>\n            </tr>\n        </table>\n    </div>\n");
                }
                // The second panel lets the user pick how the ticket's current agent is
                // subscribed, and is drawn only when otherAgent is true.
                if (otherAgent) {
                    __w.Write("\n<div style=\"float: left; margin-top: 7px; margin-bottom: 3px;\">\n" +
                            "    <p style=\"margin-bottom: 0px; margin-top: 0px; padding-left: 5px; margin-right: 10px;\n" +
                            "                                                           font-weight: bold;\">\n        ");
                    __w.Write(LS.Tr.Do("Set current agent as subscriber"));
                    __w.Write(":</p>\n    <table style=\"white-space: nowrap; margin-left: 25px;\">\n        <tr>\n            <td title=\"");
                    __w.Write(LS.Tr.Do("Secondary agent"));
                    // The subscriptionitempop2 class keeps these cells apart from the first
                    // panel's cells; Secondary agent always starts highlighted here.
                    __w.Write("\" data-type=\"1\" class=\"subscriptionitempop2\" style=\"color: #ffffff; background-color: #39f;\">\n" +
                            "                <img align=\"absbottom\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/agent.png\" width=\"16\" height=\"16\" />&nbsp;");
                    __w.Write(LS.Tr.Do("Secondary agent"));
                    __w.Write("\n            </td>\n        </tr>\n        <tr>\n            <td title=\"");
                    __w.Write(LS.Tr.Do("Limited to internal notes"));
                    __w.Write("\" style=\"color: #000000;\" data-type=\"2\" class=\"subscriptionitempop2\">\n" +
                            "                <img align=\"absbottom\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/note.gif\" width=\"16\" height=\"16\" />&nbsp;");
                    __w.Write(LS.Tr.Do("Limited to internal notes"));
                    __w.Write("\n            </td>\n        </tr>\n        <tr>\n            <td title=\"");
                    __w.Write(LS.Tr.Do("Can only view ticket"));
                    __w.Write("\" style=\"color: #000000;\" data-type=\"3\" class=\"subscriptionitempop2\">\n" +
                            "                <img align=\"absbottom\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/eye.png\" width=\"16\" height=\"16\" />&nbsp;");
                    __w.Write(LS.Tr.Do("Can only view ticket"));
                    __w.Write("\n            </td>\n        </tr>\n        <tr>\n            <td title=\"");
                    __w.Write(LS.Tr.Do("Don't subscribe"));
                    __w.Write("\" style=\"color: #000000;\" data-type=\"0\" class=\"subscriptionitempop2\">\n" +
                            "                <img align=\"absbottom\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/delete16.png\" width=\"16\" height=\"16\" />&nbsp;");
                    __w.Write(LS.Tr.Do("Don't subscribe"));
                    __w.Write("\n            </td>\n        </tr>\n    </table>\n</div>\n");
                }
            }
            // The hidden agentid input is always written; it gets a value only under the condition
            // below.
            __w.Write("\n<input type=\"hidden\" id=\"agentid\" name=\"agentid\" ");
            // The first test already covers every non-null value, so the current agent id is
            // written whenever me is present at all, including values such as me=0.
            if (Request["me"] != null || Request["me"] == "1") {
                __w.Write("value=\"");
                __w.Write(LS.User.Current().AgentId);
                __w.Write("\"");
            }
            __w.Write("/>\n<input type=\"hidden\" id=\"subscr\" name=\"subscr\" value=\"");
            // subscr is 1 only when the ticket's agent is the current agent, matching the Don't
            // subscribe highlight above; with no id, tid is "0", which gives 0 for any agent id
            // other than 0.
            __w.Write(tid != LS.User.Current().AgentId.ToString() ? "0" : "1");
            __w.Write("\" />\n<input type=\"hidden\" id=\"subscr2\" name=\"subscr2\" value=\"");
            // subscr2 mirrors otherAgent, so client script can tell whether the second
            // subscription panel applies.
            __w.Write(otherAgent ? "1" : "0");
            __w.Write("\" />\n");
        }
        
        /// <summary>
        /// Creates the change-types form as a posted multipart form with the popup class and a
        /// 500px maximum height, and draws its content through the __Renderfrmchangetypes delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmchangetypes() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 293 "$markup"
            // As with the assign form, the page field is set before the id so page code holds the
            // rendered object.
            this.frmchangetypes = @__ctrl;
            
            #line default
            #line hidden
            
            #line 293 "$markup"
            @__ctrl.ID = "frmchangetypes";
            
            #line default
            #line hidden
            
            #line 293 "$markup"
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 293 "$markup"
            // The multipart/form-data encoding lets any file inputs inside the form send their
            // content with the post.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "max-height: 500px;");
            // The form's body comes only from this delegate; the form has no child controls of its
            // own.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmchangetypes));
            return @__ctrl;
        }
    }
}

#pragma warning restore 1591
