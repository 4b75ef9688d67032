/*
 * Renders the HTML of several popup forms used for helpdesk ticket actions by writing markup
 * straight to an HtmlTextWriter. Each build method creates an HtmlForm, sets it to post as
 * multipart/form-data and registers a matching render method as its render delegate, so the form's
 * inner markup is written only when the form itself renders. The subscriber picker runs two agent
 * queries, one for the agents the current user may see and one for all active agents. It marks
 * each agent online or offline from the application-wide session dictionary and shows a per-agent
 * ticket count. The other render methods write a welcome form with email and language fields, a
 * ticket-number form and a template picker, reading from cached data, Session and Request.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.DirectoryServices;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Security.Cryptography;
using Ralvorix;
using LS;
using LS.Enums;
using LS.Models.Helpdesk;
using LS.Models.Helpdesk.Notifications;
using Microsoft.Web.Mvc;
using LS.FeatureToggleChecker;


namespace ASP {
    /// <summary>
    ///helpdesk_helpdeskactions_aspx 的摘要说明
    /// </summary>
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        #pragma warning disable 219
        /// <summary>
        /// Renders the subscriber picker. It shows an optional "My teams" list, an "All agents"
        /// list, three subscription-type cells and two hidden inputs that carry the chosen agent
        /// and subscription type. Which lists are drawn and which list starts hidden both depend on
        /// comparing the row counts of the two agent queries.
        /// </summary>
        private void __RenderfrmSelectSubscriber(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n");
 // Builds the tail of the WHERE clause. Users with CanViewOtherAgentsTickets get only "userid >
 // 0". Other users get a join limiting agents to those who share at least one team with the
 // current agent (@aid). Both branches end in a complete condition, so the " AND ..." appended in
 // the query below still forms valid SQL.
 string sqlstring = LS.User.Current().IsInRole(Permission.CanViewOtherAgentsTickets) ? "WHERE htblusers.userid > 0 " : "INNER JOIN htblagentteam ON htblagentteam.agentid = htblagents.agentid WHERE htblagentteam.teamid IN\r\n                                                                                  (SELECT DISTINCT teamid\r\n                                                                                    FROM          htblagentteam AS htblagentteam_1\r\n                                                                                    WHERE      (agentid = @aid)) AND htblusers.userid > 0 "; 
   
        // dt holds the agents the current user may see. @aid is always passed, even though only
        // the team branch refers to it. The LEFT JOIN to htblticket can repeat an agent once per
        // ticket; DISTINCT and GROUP BY collapse those repeats back to one row per agent, ordered
        // by name.
        DataTable dt =
        DB.ExecuteDataset(
            @"SELECT DISTINCT htblagents.agentid, htblusers.name, htblusers.img, htblusers.username, htblusers.userdomain FROM htblagents INNER JOIN
                                                    htblusers ON htblagents.userid = htblusers.userid LEFT OUTER JOIN
                                                    htblticket ON htblagents.agentid = htblticket.agentid " + sqlstring + @" AND htblagents.active = 1 AND htblusers.userid > 0 GROUP BY htblagents.agentid, htblusers.name, htblusers.img, htblusers.username, htblusers.userdomain ORDER BY htblusers.name ASC", DB.NewDBParameter("@aid", LS.User.Current().AgentId));
        
        // alldt is the same query without the visibility clause, so it holds every active agent
        // whose userid is above zero. Its row count is compared with dt's to decide what is drawn.
        DataTable alldt =
        DB.ExecuteDataset(
            @"SELECT DISTINCT htblagents.agentid, htblusers.name, htblusers.img, htblusers.username, htblusers.userdomain FROM htblagents INNER JOIN
                                                    htblusers ON htblagents.userid = htblusers.userid LEFT OUTER JOIN
                                                    htblticket ON htblagents.agentid = htblticket.agentid WHERE htblagents.active = 1 AND htblusers.userid > 0 GROUP BY htblagents.agentid, htblusers.name, htblusers.img, htblusers.username, htblusers.userdomain ORDER BY htblusers.name ASC");

        // Cached agents are keyed by agent id. A row whose agent is not in this cache gets no
        // status dot.
        var cachedAgents = LS.Controllers.Helpdesk.AgentController.GetClonedCachedAgents();
        // The application-wide dictionary of running sessions. An agent counts as online when any
        // session value carries that agent's AgentId.
        var sessions = (Dictionary<string, LS.Models.WebUser>)Application["runningSessions"];
        // The tab bar and the "My teams" list appear only when the visible set is strictly smaller
        // than the full set. For example, 4 visible agents out of 10 shows both tabs. With
        // CanViewOtherAgentsTickets both queries return the same rows, so this block is skipped
        // and only the all-agents list is written.
        if (dt.Rows.Count < alldt.Rows.Count)
        {
            // Starts the tab header. "My teams" is written with class selectedtab and
            // white-bordered images, and "All agents" with class unselectedtab and grey-bordered
            // images.
            __w.Write("\r\n    <div class=\"scanningblock\" style=\"width:100%; padding: 0px;\">\r\n        <div id=\"SelectServerTab\" style=\"margin-left: -9px; margin-top: 0px;width:100%\">\r\n            " +
                      "<div class=\"menubar\" style=\"margin-left: 6px; position: relative; height: 30px;\"" +
                      ">\r\n                <div id=\"menuheader\">\r\n                    <div>\r\n      " +
                      "                  <div id=\"selectserverd\" style=\"float: left;\">\r\n           " +
                      "                 <div style=\"width: 2px; float: left;\">\r\n                     " +
                      "           </div>\r\n                            <div style=\"float: left; margin-bottom" +
                      ": 2px;\" id=\"myteamstab\" class=\"selectedtab\">\r\n                                <div" +
                      " style=\"float: left; margin-left: 4px;\">\r\n                            " +
                      "        <img src=\"");
            // PathPrefix is written in front of every image and Thumbnail.aspx URL in this file,
            // so all asset paths share the same prefix.
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\"\r\n        " +
                      "                                width=\"3\"></div>\r\n                                " +
                      "<div style=\"float: left; height: 18px; background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/tabbackw.png);
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                     border-bottom: 1px solid #FFFFFF; padding: 3px 5px 0px 5px;"">
                                    <a href=""#"">");
            // Every visible label in these forms passes through Tr.Do before it is written.
            __w.Write(LS.Tr.Do("My teams"));
            __w.Write("</a>\r\n                                </div>\r\n                                <div style=\"float" +
                      ": left;\">\r\n                                    <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/tabrw.png"" style=""border-bottom: 1px solid #FFFFFF;""></div>
                            </div>
                            <div style=""float: left; margin-bottom: 2px;"" id=""allagentstab"" class=""unselectedtab"">
                                <div style=""float: left; margin-left: 4px;"">
                                    <img src=""");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/tabl.png"" style=""border-bottom: 1px solid #cccccc;"" height=""21""
                                        width=""3""></div>
                                <div style=""float: left; height: 18px; background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/tabback.png);
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                            border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;"">
                                    <a href=""#"">");
            __w.Write(LS.Tr.Do("All agents"));
            __w.Write("</a>\r\n                                </div>\r\n                                <div style=\"float" +
                      ": left;\">\r\n                                    <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/tabr.png"" style=""border-bottom: 1px solid #cccccc;""></div>
                            </div>
                        </div>
                    </div>
                    <div class=""clearall"">
                    </div>
                </div>
            </div>
        </div>
    </div>
    <br class=""clear""/>
    <br />

    <div id=""myteamsselect"">
        <div id=""usersearch2"">
            <input id=""usertxt2"" type=""text""/>
        </div>
        <dl id=""selectsub2"">
            ");
            // Writes one dd entry per visible agent. The data-aid attribute carries the
            // HTML-encoded agent id.
            foreach (DataRow dr in dt.Rows)
            {
                // The agentid column is parsed from text twice, once for the lookup and once for
                // the index. An agent missing from the cache yields null, which later suppresses
                // the status dot.
                var curagent = cachedAgents.ContainsKey(int.Parse(dr["agentid"].ToString()))
                                   ? cachedAgents[int.Parse(dr["agentid"].ToString())]
                                   : null;
                // isOnline is true only for a cached agent that has a matching AgentId in some
                // running session. This scans every session value once per row.
                var isOnline = curagent != null && sessions.Values.Any(z => z.AgentId == curagent.AgentID);
                
                __w.Write(@"
                <dd data-aid=""");
                __w.Write(HttpUtility.HtmlEncode(dr["agentid"]));
                __w.Write("\" style=\"position: relative;\">\r\n                     <span>\r\n               " +
                          "         ");
                // When the user has no stored image, the thumbnail is asked for by username and
                // domain, with a version suffix appended so a changed picture is not served from
                // the browser cache. The first separator is written as a raw "&" and the later one
                // as "&amp;"; this code writes them exactly that way.
                if (dr["img"].ToString() == "")
                {
                    __w.Write("\r\n                            <img id=\"userPicture\" class=\"avatar\" src=\"" +
                              "");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("Thumbnail.aspx?user=");
                    __w.Write(HttpUtility.UrlEncode(dr["username"].ToString()));
                    __w.Write("&domain=");
                    __w.Write(HttpUtility.UrlEncode(dr["userdomain"].ToString()));
                    __w.Write("&amp;size=25");
                    // The image version text is written straight after "size=25"; no separator is
                    // added here.
                    __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion("", dr["userdomain"].ToString(), dr["username"].ToString()));
                    __w.Write("\" alt=\"\" width=\"25\" height=\"25\" hspace=\"6\" />\r\n                        ");
                }
                else
                {
                    // When the img column is filled, the thumbnail is requested by the dname
                    // column alone, with no domain and no version suffix.
                    __w.Write("\r\n                            <img id=\"userPicture\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("Thumbnail.aspx?user=");
                    __w.Write(HttpUtility.UrlEncode(dr["dname"].ToString()));
                    __w.Write("&amp;size=25\" alt=\"\" hspace=\"6\" class=\"avatar\" width=\"25\" height=\"25\" />" +
                              "\r\n                        ");
                }  
                // The status dot is drawn only for cached agents: a green dot titled Online or a
                // grey dot titled Offline. The style offsets place it over the 25-pixel avatar.
                if(curagent!=null){
                __w.Write("\r\n                            <img alt=\"\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/dot_");
                __w.Write(isOnline ? "green" : "grey");
                __w.Write(".png\" class=\"agentstatusicon\" style=\"left: 24px; top: 18px;\" title=\"");
                __w.Write(isOnline ? Tr.Do("Online") : Tr.Do("Offline"));
                __w.Write("\" width=\"9\" height=\"9\"/>\r\n                        ");
}
                __w.Write("\r\n                    </span>\r\n                    <span style=\"position: absolu" +
                          "te; top: 8px; left: 70px; width: 175px;\">\r\n                        ");
                // The agent name is HTML-encoded before it is written into the span.
                __w.Write(HttpUtility.HtmlEncode(dr["name"]));
                __w.Write(@"</span><span class=""agentassignedcount""><b>
                                ");
                // Counts this agent's tickets whose ticketstateid is not 1. This is one extra
                // scalar query per row, so a list of N agents issues N queries.
                __w.Write(DB.ExecuteScalar("SELECT COUNT(ticketid) FROM htblticket WHERE ticketstateid <> 1 AND agentid = @p1", DB.NewDBParameter("@p1", dr["agentid"])).ToString());
                __w.Write("</b>\r\n                    </span>\r\n                </dd>\r\n            ");
            }

        // Closes the team list. This write sits inside the row-count check, so it only happens
        // when the team list was opened.
        __w.Write("\r\n        </dl>\r\n    </div>\r\n");
    }
        // Starts the all-agents container. Its style attribute is left empty unless the check
        // below adds display: none.
        __w.Write("\r\n<div id=\"allagentsselect\" style=\"");
            // The all-agents list starts hidden only when the user lacks CanViewOtherAgentsTickets
            // and the team list was drawn, so the selected "My teams" tab is what shows first. In
            // every other case this list is visible, and it is the only list.
            if (!LS.User.Current().IsInRole(Permission.CanViewOtherAgentsTickets) && dt.Rows.Count < alldt.Rows.Count)
            {
                __w.Write("display: none;");
            }
            __w.Write("\">\r\n    <div id=\"usersearch\">\r\n        <input id=\"usertxt\" type=\"text\"/>\r\n    <" +
                      "/div>\r\n    <dl id=\"selectsub\">\r\n        ");
            // Writes the same row markup as the team list, but over every active agent. Its ids
            // usertxt and selectsub keep it apart from the team list's usertxt2 and selectsub2.
            foreach (DataRow dr in alldt.Rows)
            {
                var curagent = cachedAgents.ContainsKey(int.Parse(dr["agentid"].ToString()))
                                   ? cachedAgents[int.Parse(dr["agentid"].ToString())]
                                   : null;
                // Online state is worked out the same way as in the team list, from the cached
                // agent and the running sessions.
                var isOnline = curagent != null && sessions.Values.Any(z => z.AgentId == curagent.AgentID);
                __w.Write("\r\n            <dd data-aid=\"");
                __w.Write(HttpUtility.HtmlEncode(dr["agentid"]));
                __w.Write("\" style=\"position: relative;\">\r\n                <span>\r\n                    ");
                // Chooses the avatar source the same way as the team list: username, domain and
                // version when img is empty, otherwise dname.
                if (dr["img"].ToString() == "")
                {
                    __w.Write("\r\n                        <img id=\"userPicture\" class=\"avatar\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("Thumbnail.aspx?user=");
                    __w.Write(HttpUtility.UrlEncode(dr["username"].ToString()));
                    __w.Write("&domain=");
                    __w.Write(HttpUtility.UrlEncode(dr["userdomain"].ToString()));
                    __w.Write("&amp;size=25");
                    __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion("", dr["userdomain"].ToString(), dr["username"].ToString()));
                    __w.Write("\" alt=\"\" width=\"25\" height=\"25\" hspace=\"6\" />\r\n                    ");
                }
                else
                {
                    __w.Write("\r\n                        <img id=\"userPicture\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("Thumbnail.aspx?user=");
                    __w.Write(HttpUtility.UrlEncode(dr["dname"].ToString()));
                    __w.Write("&amp;size=25\" alt=\"\" hspace=\"6\" class=\"avatar\" width=\"25\" height=\"25\" />" +
                              "\r\n                    ");
                }  
                // Same status-dot rule as the team list: drawn only when the agent is in the
                // cache.
                if(curagent!=null){
                __w.Write("\r\n                        <img alt=\"\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/dot_");
                __w.Write(isOnline ? "green" : "grey");
                __w.Write(".png\" class=\"agentstatusicon\" style=\"left: 24px; top: 18px;\" title=\"");
                __w.Write(isOnline ? Tr.Do("Online") : Tr.Do("Offline"));
                __w.Write("\" width=\"9\" height=\"9\"/>\r\n                    ");
}
                __w.Write("\r\n                </span>\r\n                <span style=\"position: absolute; top: 8" +
                          "px; left: 70px; width: 175px;\">\r\n                    ");
                __w.Write(HttpUtility.HtmlEncode(dr["name"]));
                __w.Write(@"</span><span class=""agentassignedcount""><b>
                            ");
                // Runs the same ticket-count query again. An agent that appears in both lists is
                // therefore counted twice during one render.
                __w.Write(DB.ExecuteScalar("SELECT COUNT(ticketid) FROM htblticket WHERE ticketstateid <> 1 AND agentid = @p1", DB.NewDBParameter("@p1", dr["agentid"])).ToString());
                __w.Write("</b>\r\n                </span>\r\n            </dd>\r\n        ");
            }

            // Writes the three subscription types as cells with data-type 1, 2 and 3. Only the
            // first cell is pre-coloured blue, which matches the default value 1 of the hidden
            // subscr input written at the end.
            __w.Write(@"
    </dl>   
</div>
<div style=""margin-top: 7px; margin-bottom: 3px; float: left;"">
    <table style=""white-space: nowrap; margin-left: 25px;"">
        <tr>
            <td title=""");
            __w.Write(Tr.Do("Secondary agent"));
            __w.Write(@""" data-type=""1"" class=""subscriptionitempop"" style=""color: #ffffff; background-color: #39f;"">
                <img align=""absbottom"" alt="""" src=""");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/agent.png\" width=\"16\" height=\"16\" />&nbsp;");
            __w.Write(Tr.Do("Secondary agent"));
            __w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td title=\"");
            __w.Write(Tr.Do("Limited to internal notes"));
            __w.Write("\" style=\"color: #000000;\" data-type=\"2\" class=\"subscriptionitempop\">\r\n            " +
                      "    <img align=\"absbottom\" alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/note.gif\" width=\"16\" height=\"16\" />&nbsp;");
            __w.Write(Tr.Do("Limited to internal notes"));
            __w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td title=\"");
            __w.Write(Tr.Do("Can only view ticket"));
            __w.Write("\" style=\"color: #000000;\" data-type=\"3\" class=\"subscriptionitempop\">\r\n            " +
                      "    <img align=\"absbottom\" alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/eye.png\" width=\"16\" height=\"16\" />&nbsp;");
            __w.Write(Tr.Do("Can only view ticket"));
            // The hidden agentid input starts empty and subscr starts at 1. These are the posted
            // fields for the chosen agent and subscription type.
            __w.Write("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n<input type=\"hidden\" i" +
                      "d=\"agentid\" name=\"agentid\" />\r\n<input type=\"hidden\" id=\"subscr\" name=\"subscr\" val" +
                      "ue=\"1\" />\r\n");
 
        }
        #pragma warning restore 219
        
        /// <summary>
        /// Creates the welcome form and stores it in submitemailfrm before setting its ID and
        /// attributes. Setting a render delegate means the form's contents come from
        /// __Rendersubmitemailfrm rather than from child controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlsubmitemailfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            @__ctrl  = new System.Web.UI.HtmlControls.HtmlForm();

            this.submitemailfrm = @__ctrl;
            
            __ctrl.ID = "submitemailfrm";
            
            __ctrl.Method = "post";
            
            __ctrl.Attributes.Add("class", "frmConfigPopup");
            
            __ctrl.Enctype = "multipart/form-data";
            
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Rendersubmitemailfrm));
            
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes a greeting with the current user's display name, a required email field and a
        /// language drop-down.
        /// </summary>
        private void __Rendersubmitemailfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            __w.Write("\r\n<table>\r\n    <tr>\r\n        <td colspan=\"3\">\r\n            <span>\r\n        " +
                      "        ");

            __w.Write(LS.Tr.Do("Welcome"));

            __w.Write("\r\n                ");

            __w.Write(LS.User.Current().Displayname);

            __w.Write(".</span><br />\r\n            <span>\r\n                ");

            __w.Write(LS.Tr.Do("Before you can proceed we need to know a few things of you"));

            __w.Write(".</span>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td colspan=\"3\">\r\n            " +
                      "<div class=\"lijntje\" style=\"margin: 10px 0\">\r\n            </div>\r\n        </td>" +
                      "\r\n    </tr>\r\n    <tr>\r\n        <td style=\"padding-right: 50px;\">\r\n            <s" +
                      "pan>\r\n                ");

            // The email input carries the classes "email required", and autocomplete is turned
            // off.
            __w.Write(LS.Tr.Do("Email"));

            __w.Write("</span>\r\n        </td>\r\n        <td colspan=\"2\">\r\n            <input id=\"email" +
                      "\" name=\"email\" class=\"email required\" type=\"text\" style=\"width: 300px;\"\r\n        " +
                      "        autocomplete=\"off\" />\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>" +
                      "\r\n        </td>\r\n    </tr>\r\n    <tr>       \r\n        <td>\r\n            ");

            __w.Write(LS.Tr.Do("Language"));

            __w.Write("\r\n        </td>\r\n        <td>\r\n            <select id=\"language\" name=\"language" +
                      "\">                \r\n                ");

            
    // Reads the default language once. An option is marked selected when its Code equals the
    // default's Code; Ids are not compared.
    var defaultLanguage = LS.Controllers.TranslationController.GetDefaultLanguage();
    // Casts the cached language entry to a dictionary keyed by int and keeps only the enabled
    // languages. The options are written in the order the filtered sequence enumerates.
    var lijst = ((Dictionary<int, LS.Models.LanguageModel>) LS.Controllers.CacheController.GetFromCache(CacheItem.Language)).Where(x => x.Value.Enabled);
    
    foreach (KeyValuePair<int,LS.Models.LanguageModel> lang in lijst) {
    
            __w.Write("\r\n                    <option value=\"");

            // The option value is the language Id, while the selection test above compares Codes.
            __w.Write(lang.Value.Id);

            __w.Write("\" ");

 if (lang.Value.Code == defaultLanguage.Code) {

            __w.Write("selected=\"selected\"\r\n                    ");

 }

            __w.Write(">\r\n                    ");

            __w.Write(lang.Value.Name);

            __w.Write("</option>\r\n                ");

}

            __w.Write("\r\n            </select>\r\n        </td>\r\n    </tr>\r\n</table>\r\n");

        }
        
        /// <summary>
        /// Creates a form with no ID that is not stored in any field, so it can only be reached
        /// through the control this method returns. It renders through __Render__control2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            @__ctrl  = new System.Web.UI.HtmlControls.HtmlForm();

            __ctrl.Method = "post";
            
            __ctrl.Enctype = "multipart/form-data";
            
            __ctrl.Attributes.Add("class", "frmConfigPopup");
            
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control2));
            
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes a single labelled ticket-number input. The input is named ticknr and has the
        /// class required.
        /// </summary>
        private void __Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            __w.Write("\r\n<table>\r\n    <tr>\r\n        <td>\r\n            <label for=\"ticknr\">\r\n    " +
                      "            ");

            __w.Write(LS.Tr.Do("Ticket number"));

            __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" class=\"re" +
                      "quired\" id=\"ticknr\" name=\"ticknr\" />\r\n        </td>\r\n    </tr>\r\n</table>\r\n");

        }
        
        /// <summary>
        /// Creates the template-picker form, stores it in selecttemplatefrm and fixes its width at
        /// 550px. It renders through __Renderselecttemplatefrm.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlselecttemplatefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            @__ctrl  = new System.Web.UI.HtmlControls.HtmlForm();

            this.selecttemplatefrm = @__ctrl;
            
            __ctrl.ID = "selecttemplatefrm";
            
            __ctrl.Method = "post";
            
            __ctrl.Attributes.Add("class", "frmConfigPopup");
            
            __ctrl.Enctype = "multipart/form-data";
            
            __ctrl.Attributes.Add("style", "width: 550px;");
            
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderselecttemplatefrm));
            
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes a category drop-down, a search box and a list of all templates. Users with
        /// editing rights also get delete, translate and edit links on each template and an "Add
        /// new" button.
        /// </summary>
        private void __Renderselecttemplatefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            __w.Write("\r\n<div>\r\n    ");

  
    // The cached categories are sorted by Name and then copied into a new dictionary, which the
    // drop-down below iterates.
    var templatecategories = LS.Controllers.Helpdesk.TemplateCategoryController.GetClonedCachedTemplateCategories().OrderBy(key => key.Value.Name).ToDictionary(key => key.Key, key => key.Value);
    // The dictionary constructor copies the cached key/value pairs, and the copy is sorted by the
    // translated name. The template objects are the same ones held by the cache.
    var templates = new Dictionary<int, LS.Models.Helpdesk.Template>(LS.Controllers.Helpdesk.TemplateController.GetCachedTemplates()).OrderBy(key => key.Value.GetNameTranslation()).ToDictionary(key => key.Key, key => key.Value);

    
            __w.Write("\r\n    <table style=\"width: 98%; border-bottom: 1px solid #ccc;\">\r\n        <tr>\r\n   " +
                      "         <td valign=\"top\">\r\n                <label for=\"templatecategoryselect\">" +
                      "\r\n                    ");

            __w.Write(LS.Tr.Do("Category"));

            __w.Write(":</label>\r\n            </td>\r\n            <td valign=\"top\">\r\n               " +
                      " <select id=\"templatecategoryselect\">\r\n                    ");

            
                        // The preselected category comes from the hdtemplatescategory Session
                        // entry and defaults to "0" when it is absent. It is compared as a string
                        // with each category id; if no id matches, no option carries the selected
                        // attribute.
                        var selectedcat = Session["hdtemplatescategory"] == null ? "0" : Session["hdtemplatescategory"].ToString();
                    
             foreach (KeyValuePair<int, TemplateCategory> category in templatecategories)
                        { 
            
            __w.Write("\r\n                    <option style=\"background-image: url(");

            __w.Write(LS.General.PathPrefix());

            __w.Write("images/card-export.png); background-repeat: no-repeat; background-position-y: ce" +
                      "nter; padding-left: 20px; margin-left: 5px;\"\r\n                        value=\"");

            // The option value is the category id, which is also the suffix of the template list
            // items' class.
            __w.Write(category.Value.TemplateCatergoryID);

            __w.Write("\" ");

 if (category.Value.TemplateCatergoryID.ToString() == selectedcat) {

            __w.Write("selected=\"selected\"");

 }

            __w.Write(">\r\n                        ");

            __w.Write(category.Value.Name);

            __w.Write("</option>\r\n                    ");

 }

            __w.Write("\r\n                </select>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n   " +
                      "         <td valign=\"top\">\r\n                <label for=\"templatefilter\">\r\n    " +
                      "                ");

            __w.Write(LS.Tr.Do("Search"));

            __w.Write(":</label>\r\n            </td>\r\n            <td valign=\"top\">\r\n               " +
                      " <input id=\"templatefilter\" type=\"text\" style=\"margin-bottom: 7px; float: left; w" +
                      "idth: 252px;\"\r\n                    class=\"stylish\" />\r\n            </td>\r\n       " +
                      " </tr>\r\n    </table>\r\n</div>\r\n<ul id=\"selecttemplatelist\" style=\"float: left; width" +
                      ": 90%; height: 350px; margin: 0px; padding: 0px 0px 0px 20px; overflow-y: auto; ove" +
                      "rflow-x: hidden;\">\r\n    ");

     // Re-sorts the templates by their name in the current user's language when NameTranslations
     // has that key, otherwise by Name. This order replaces the sort done when the dictionary was
     // built.
     foreach (KeyValuePair<int, LS.Models.Helpdesk.Template> pair in templates.OrderBy(x => x.Value.NameTranslations.ContainsKey(LS.User.Current().Lang) ? x.Value.NameTranslations[LS.User.Current().Lang] : x.Value.Name))
    {

            // Every template item starts hidden. The data-templateid attribute carries the
            // template id.
            __w.Write("\r\n    <li style=\"display: none;\" data-templateid=\"");

            __w.Write(pair.Value.TemplateID);

            __w.Write("\" class=\"selectatemplate");

            // The class joins "selectatemplate" directly to the category id, so category 7 gives
            // "selectatemplate7". Each template needs a non-null Category, or this line throws.
            __w.Write(pair.Value.Category.TemplateCatergoryID);

            __w.Write("\">\r\n        <span title=\"");

            // The translated template name is HTML-encoded and written both as the title and as
            // the visible text.
            __w.Write(HttpUtility.HtmlEncode(pair.Value.GetNameTranslation(LS.User.Current().Lang)));

            __w.Write("\">");

            __w.Write(HttpUtility.HtmlEncode(pair.Value.GetNameTranslation(LS.User.Current().Lang)));

            __w.Write("</span>\r\n        ");

        // Because && binds tighter than ||, this reads as (agent with CanEditTicketTemplate) or
        // AdministratorAccess. An administrator therefore gets the links even without being an
        // agent.
        if(LS.User.Current().IsAgent() && LS.User.Current().IsInRole(LS.Enums.Permission.CanEditTicketTemplate) || LS.User.Current().IsInRole(LS.Enums.Permission.AdministratorAccess)){

            // The delete, translate and edit links each carry the template id in data-id. The
            // translate link also has data-type="template".
            __w.Write("\r\n            <a class=\"deletetemplate\" data-id=\"");

            __w.Write(pair.Value.TemplateID);

            __w.Write("\" href=\"#\">\r\n                <img width=\"16\" height=\"16\" src=\"");

            __w.Write(LS.General.PathPrefix());

            __w.Write("images/delete16.png\">\r\n            </a>\r\n            <a style=\"margin-right: " +
                      "5px;\" class=\"altertextlanguages\" data-id=\"");

            __w.Write(pair.Value.TemplateID);

            __w.Write("\" data-type=\"template\" href=\"#\">\r\n                <img width=\"16\" height=\"1" +
                      "6\" src=\"");

            __w.Write(LS.General.PathPrefix());

            __w.Write("images/translate.png\" alt=\"lang\">\r\n            </a>\r\n            <a style=\"marg" +
                      "in-right: 5px;\" class=\"edittemplate\" data-id=\"");

            __w.Write(pair.Value.TemplateID);

            __w.Write("\">\r\n                <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=" +
                      "\"");

            __w.Write(LS.General.PathPrefix());

            __w.Write("images/edit.png\" />\r\n            </a>\r\n        ");

}

            __w.Write("\r\n    </li>\r\n    ");

}

            __w.Write("\r\n</ul>\r\n");


// The same permission expression decides whether the "Add new" button is written.
if(LS.User.Current().IsAgent() && LS.User.Current().IsInRole(LS.Enums.Permission.CanEditTicketTemplate) || LS.User.Current().IsInRole(LS.Enums.Permission.AdministratorAccess)){

            __w.Write("\r\n    <div style=\"margin-left: 20px; margin-top: 10px; float: left;\">\r\n        <a" +
                      " href=\"#\" class=\"btn\" id=\"newticktemplate\">\r\n            <img src=\"");

            __w.Write(LS.General.PathPrefix());

            __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px\" />&nbsp;");

            __w.Write(LS.Tr.Do("Add new"));

            __w.Write("</a>\r\n    </div>\r\n");

}

            __w.Write("\r\n<input type=\"hidden\" name=\"templateid\" id=\"templateid\" value=\"\" />\r\n<input t" +
                      "ype=\"hidden\" value=\"");

            // The clientid value is read from the request and written, HTML-encoded, into a hidden
            // field; when it is absent an empty string is written.
            __w.Write(HttpUtility.HtmlEncode(Request["clientid"] ?? ""));

            __w.Write("\" name=\"clientid\"/>\r\n");

        }
        
        /// <summary>
        /// Creates the footer form the same way: it is stored in changefooterfrm, given the ID
        /// changefooterfrm, set to post as multipart and given __Renderchangefooterfrm as its
        /// render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlchangefooterfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            @__ctrl  = new System.Web.UI.HtmlControls.HtmlForm();

            this.changefooterfrm = @__ctrl;
            
            __ctrl.ID = "changefooterfrm";
            
            __ctrl.Method = "post";
            
            __ctrl.Attributes.Add("class", "frmConfigPopup");
            
            __ctrl.Enctype = "multipart/form-data";
            
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderchangefooterfrm));
            
            return @__ctrl;
        }
    }
}
