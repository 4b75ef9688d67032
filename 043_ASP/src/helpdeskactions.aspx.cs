/*
 * Serves helpdesk action dialogs: the page first checks the current user's website access, then
 * passes the request to LS.WS.HelpdeskActions.Load, which receives strdata by reference and can
 * set the text the editors open with. Each Render method writes an HTML form fragment straight to
 * Response, using translated labels from Tr.Do and paths built from General.PathPrefix. The footer
 * editor loads the current agent's footer and points its embedded cid images at this page's
 * getfooterattachement action. The subscription picker lists active agents with avatars, online
 * dots and open-ticket counts. The template and client forms are mostly static, except for the
 * template category list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS;
using LS.Models;
using LS.Models.Helpdesk;
using HttpUtility = System.Web.HttpUtility;

public partial class helpdesk_HelpdeskActions : LsPageBase
{
    /// <summary>The text that the note and description editors open with (editnote, editdescription).</summary>
    protected string strdata = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // The access check runs before any action is handled, so Load is reached only after it
        // returns.
        LS.User.Current().CheckUserWebsiteAccess();
        // strdata is passed by ref so Load can set the starting text for the note and description
        // editors; it stays "" when Load leaves it alone.
        LS.WS.HelpdeskActions.Load(sender, e, ref strdata);
    }

    /// <summary>
    /// Reads the current agent's HTML footer and rewrites each src="cid:..." reference into a URL
    /// on this page, so the stored inline images can load inside the editor. The rewritten HTML is
    /// shown HTML-encoded in the footertext textarea.
    /// </summary>
    protected void RenderChangeFooterFrm()
    {
        Response.Write(Environment.NewLine);
        var footer = DB.ExecuteScalar("SELECT footer FROM htblagents WHERE agentid = @agentId", DB.NewDBParameter("@agentId", LS.User.Current().AgentId)).ToString();
        var decoded = "";
        var attachementUid = "";
        // t is the scan position: everything before it has already been copied into decoded.
        var t = 0;
        int imgDebutTag;
        // The search runs on the unscanned tail from t, so IndexOf returns an offset relative to
        // t; the next line turns it into an absolute index.
        while ((imgDebutTag = footer.Substring(t, footer.Length - t).IndexOf("src=\"cid:")) > -1)
        {
            imgDebutTag += t;
            // The marker src="cid: is 9 characters long, so imgDebutTag + 9 is the first character
            // of the content id and uidFin is the quote that closes it. For footer <img
            // src="cid:abc">, imgDebutTag is 5, the id starts at 14 and uidFin is 17.
            var uidFin = footer.Substring(imgDebutTag + 9).IndexOf('"') + imgDebutTag + 9;
            var imgFin = footer.Substring(imgDebutTag + 9).IndexOf(">") + imgDebutTag + 9;
            var alt = footer.Substring(0, imgFin).LastIndexOf("alt=\"");

            var alttr = alt == -1 ? "" : footer.Substring(alt + 5, footer.Substring(alt + 5).IndexOf('"'));

            if (alttr == "")
            {
                alttr = footer.Substring(imgDebutTag + 9, uidFin - imgDebutTag - 9);
            }
            attachementUid = "";
            try
            {
                // Looks up the file uid stored for this content id and the current user. If no row
                // matches, Rows[0] throws, the empty catch swallows it, and attachementUid stays
                // "", which leaves fileuid empty in the URL.
                attachementUid = DB.ExecuteDataset("select uid from htblfiles inner join htblfooterattachements on htblfooterattachements.fileid = htblfiles.fileid where htblfooterattachements.contentid = @contentId AND htblfooterattachements.userid = @userId", DB.NewDBParameter("@contentId", footer.Substring(imgDebutTag + 9, uidFin - imgDebutTag - 9)), DB.NewDBParameter("@userId", LS.User.Current().UserId)).Rows[0][0].ToString();
            }
            catch
            {
            }
            // imgDebutTag + 5 lies just past the opening quote of src=", so the copied text keeps
            // src=" and the cid: value is replaced by the URL plus a closing quote. In the
            // example, <img src=" is copied, the URL is appended, and t becomes 18, so the
            // trailing > is copied later.
            decoded += footer.Substring(t, imgDebutTag + 5 - t) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=" + attachementUid + "\"";
            t = uidFin + 1;
        }
        // Copies whatever follows the last cid reference. It also copies the whole footer
        // unchanged when it has no cid references.
        decoded += footer.Substring(t, footer.Length - t);
        // HtmlEncode makes the footer markup show as editable text inside the textarea instead of
        // being parsed as page HTML.
        Response.Write(Environment.NewLine + "<textarea id=\"footertext\" name=\"footertext\" cols=\"110\" rows=\"10\">" + HttpUtility.HtmlEncode(decoded) + "</textarea>" + Environment.NewLine);
    }
    
    /// <summary>
    /// Writes an agent picker that has a "My teams" list and an "All agents" list, plus a hidden
    /// agentid input. Each entry shows an avatar, an online or offline dot for agents found in the
    /// agent cache, the name, and a count of tickets whose ticketstateid is not 1.
    /// </summary>
    protected void RenderfrmAddSubscription()
    {
        Response.Write(Environment.NewLine);
        // Builds the list of all active agents with a linked user whose userid is above 0. When
        // action is addsubscription, the inserted clause drops agents already assigned to ticket
        // @p1 in htblticket or already listed in htblticketsubscribers for it. Otherwise {0} is
        // empty and every such agent is listed.
        var allAgents = DB.ExecuteDataset(string.Format(@"SELECT * FROM (SELECT DISTINCT htblagents.agentid, htblusers.name AS dname, htblusers.img, htblusers.username, htblusers.userdomain
                                                FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid
                                                WHERE htblusers.userid > 0 AND htblagents.active = 1 {0}GROUP BY htblagents.agentid, htblusers.name, htblusers.username, htblusers.userdomain, htblusers.img) as results ORDER BY results.dname",
                                        Request["action"] == "addsubscription"
                                            ? "AND htblagents.agentid NOT IN (SELECT agentid FROM htblticket WHERE ticketid = @p1 AND agentid IS NOT NULL) AND htblagents.agentid NOT IN (SELECT agentid FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid IS NOT NULL) "
                                            : ""),
                                                          DB.NewDBParameter("@p1", Request["id"]));
        // Same query as allAgents, but an extra join keeps only agents who share at least one team
        // with the current agent. Both queries sort by display name.
        var agntTeams = DB.ExecuteDataset(string.Format(@"SELECT * FROM (SELECT DISTINCT htblagents.agentid, htblusers.name AS dname, htblusers.img, htblusers.username, htblusers.userdomain
                                                FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid INNER JOIN htblagentteam ON htblagents.agentid = htblagentteam.agentid
                                                WHERE htblusers.userid > 0 AND htblagents.active = 1 AND htblagentteam.teamid IN (SELECT teamid FROM htblagentteam WHERE agentid = @agentid){0}GROUP BY htblagents.agentid, htblusers.name, htblusers.username, htblusers.userdomain, htblusers.img) as results ORDER BY results.dname",
                                        Request["action"] == "addsubscription"
                                            ? "AND htblagents.agentid NOT IN (SELECT agentid FROM htblticket WHERE ticketid = @p1 AND agentid IS NOT NULL) AND htblagents.agentid NOT IN (SELECT agentid FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid IS NOT NULL) "
                                            : ""),
                                                          DB.NewDBParameter("@p1", Request["id"]), DB.NewDBParameter("@agentid", LS.User.Current().AgentId));
        // dict maps agent id to cached agent data and decides whether a status dot is drawn.
        // dictWebUser holds the application-wide running sessions: an agent counts as online when
        // any session carries their AgentId.
        var dict = LS.Controllers.Helpdesk.AgentController.GetClonedCachedAgents();
        var dictWebUser = ((Dictionary<string, WebUser>)(HttpContext.Current.Application["runningSessions"]));

        // The tab strip and the team list are drawn only when the team list is shorter than the
        // full list. When both are the same size, only the all-agents list is written, and it is
        // shown without being hidden.
        if (agntTeams.Rows.Count < allAgents.Rows.Count)
        {
            Response.Write(@"
    <div style=""margin-bottom: 4px;margin-top: 4px;border-bottom: 1px solid #C9C9C9;"">
        <div style=""display: inline-block; vertical-align: bottom;"" id=""teamagents"" class=""selectedtab"">
            <div style=""float: left; margin-left: 4px;"">
                <img src=""" + General.PathPrefix() + @"images/tablw.png"" style=""border-bottom: 1px solid #FFFFFF;"" height=""21""
                    width=""3""></div>
            <div style=""float: left; height: 18px; background-image: url(" + General.PathPrefix() + @"images/tabbackw.png); border-bottom: 1px solid #FFFFFF; padding: 3px 5px 0px 5px;"">
                <a href=""#""><img src=""" + General.PathPrefix() + @"images/group.png"" align=""absbottom"" width=""16"" height=""16""/>&nbsp;" + Tr.Do("My teams") + @"</a>
            </div>
            <div style=""float: left;"">
                <img src=""" + General.PathPrefix() + @"images/tabrw.png"" style=""border-bottom: 1px solid #FFFFFF;""></div>
        </div>
        <div style=""display: inline-block; vertical-align: bottom;"" id=""allagents"" class=""unselectedtab"">
            <div style=""float: left; margin-left: 4px;"">
                <img src=""" + General.PathPrefix() + @"images/tabl.png"" style=""border-bottom: 1px solid #cccccc;"" height=""21""
                    width=""3""></div>
            <div style=""float: left; height: 18px; background-image: url(" + General.PathPrefix() + @"images/tabback.png);
                border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;"">
                <a href=""#""><img src=""" + General.PathPrefix() + @"images/agent.png"" align=""absbottom"" width=""16"" height=""16""/>&nbsp;" + Tr.Do("All agents") + @"</a>
            </div>
            <div style=""float: left;"">
                <img src=""" + General.PathPrefix() + @"images/tabr.png"" style=""border-bottom: 1px solid #cccccc;""></div>
        </div>
    </div>
    <div id=""agentslist1"">
        <div id=""usersearch2"">
            <input id=""usertxt2"" type=""text"" style=""margin-left: 3px;"" />
        </div>
        <br/>
        <dl id=""selectagent2"">
            ");
            // Each dd carries the agent id in data-aid, and the id is HTML-encoded because it goes
            // into an attribute.
            foreach (DataRow v in agntTeams.Rows)
            {
                var curagent = dict.ContainsKey(Int32.Parse(v["agentid"].ToString())) ? dict[Int32.Parse(v["agentid"].ToString())] : null;

                bool isContact = dictWebUser.Values.Any(z => z.AgentId == curagent.AgentID);
                Response.Write( @"
                <dd data-aid=""" + HttpUtility.HtmlEncode(v["agentid"]) + @""" style=""position: relative;"">
                    <span>
                        ");
                        // With no stored picture, the thumbnail is requested by username and
                        // domain, and GetUserImageVersion adds its result to the query string.
                        // With a stored picture, it is requested by display name instead.
                        if (v["img"].ToString() == "") //don't have a valid picture (empty string in db)
                        {
                            Response.Write(@"
                            <img id=""userPicture"" class=""avatar"" src=""" + General.PathPrefix() + @"Thumbnail.aspx?user=" + HttpUtility.UrlEncode(v["username"].ToString()) + @"&domain=" + HttpUtility.UrlEncode(v["userdomain"].ToString()) + @"&amp;size=25" + LS.WS.HelpdeskActions.GetUserImageVersion("", v["userdomain"].ToString(),v["username"].ToString()) + @""" alt="""" width=""25"" height=""25"" hspace=""6"" />
                        ");
                        }
                        else
                        {
                            Response.Write(@"
                            <img id=""userPicture"" src=""" + General.PathPrefix() + @"Thumbnail.aspx?user=" + HttpUtility.UrlEncode(v["dname"].ToString()) + @"&amp;size=25"" alt="""" hspace=""6"" class=""avatar"" width=""25"" height=""25"" />
                        ");
                        }
                        // The status dot needs the cached agent, so agents missing from dict get
                        // an avatar without a dot.
                        if ( curagent != null ) {
                        Response.Write(@"
                            <img alt="""" src=""" + General.PathPrefix() + @"images/dot_" + (isContact ? "green" : "grey") + @".png"" class=""agentstatusicon"" style=""left: 24px; top: 18px;"" title=""" + (isContact ? Tr.Do("Online") : Tr.Do("Offline")) + @""" width=""9"" height=""9""/>
                        ");
                        }
                        // The open-ticket count runs one scalar query per listed agent, so the
                        // number of database calls grows with the number of rows.
                        Response.Write(@"
                    </span>
                    <span style=""position: absolute; top: 8px; left: 55px; width: 190px;"">
                        " + HttpUtility.HtmlEncode(v["dname"]) + @"</span><span class=""agentassignedcount""><b>
                                " + DB.ExecuteScalar("SELECT COUNT(ticketid) FROM htblticket WHERE ticketstateid <> 1 AND agentid = @p1", DB.NewDBParameter("@p1", v["agentid"])) + @"</b>
                    </span>
                </dd>
            ");
            }
            // Closes the team list. This and the markup above it are written only inside the
            // fewer-team-agents branch.
            Response.Write(@"
        </dl>
    </div>
");
        }
        // agentslist2 starts hidden only when the team tabs are shown, so whichever list appears
        // first is the visible one.
        Response.Write(@"
<div id=""agentslist2"" " + (agntTeams.Rows.Count < allAgents.Rows.Count ? "style=\"display: none;\"" : "") + @">
    <div id=""usersearch"">
        <input id=""usertxt"" type=""text"" />
    </div>
    <br/>
    <dl id=""selectagent"">
        ");
        // Builds the same entry markup as the team loop, but for every row in allAgents.
        foreach (DataRow dr in allAgents.Rows)
        {
            var curagent = dict.ContainsKey(Int32.Parse(dr["agentid"].ToString())) ? dict[Int32.Parse(dr["agentid"].ToString())] : null;

            // Online means any running session has this agent's id. The result is used only when
            // curagent is found in dict.
            bool isContact = dictWebUser.Values.Any(z => z.AgentId == curagent.AgentID);
            Response.Write( @"
            <dd data-aid=""" + HttpUtility.HtmlEncode(dr["agentid"]) + @""" style=""position: relative;"">
                <span>
                    ");
                    if (dr["img"].ToString() == "")
                    {
                        Response.Write(@"
                        <img id=""userPicture"" class=""avatar"" src=""" + General.PathPrefix() + @"Thumbnail.aspx?user=" + HttpUtility.UrlEncode(dr["username"].ToString()) + @"&domain=" + HttpUtility.UrlEncode(dr["userdomain"].ToString()) + @"&amp;size=25" + LS.WS.HelpdeskActions.GetUserImageVersion("", dr["userdomain"].ToString(),dr["username"].ToString()) + @""" alt="""" width=""25"" height=""25"" hspace=""6"" />
                    ");
                    }
                    else
                    {
                        Response.Write( @"
                        <img id=""userPicture"" src=""" + General.PathPrefix() + @"Thumbnail.aspx?user=" + HttpUtility.UrlEncode(dr["dname"].ToString()) + @"&amp;size=25"" alt="""" hspace=""6"" class=""avatar"" width=""25"" height=""25"" />
                    ");
                    }
                    if ( curagent != null ) {
                    Response.Write(@"
                        <img alt="""" src=""" + General.PathPrefix() + @"images/dot_" + (isContact ? "green" : "grey") + @".png"" class=""agentstatusicon"" style=""left: 24px; top: 18px;"" title=""" + (isContact ? Tr.Do("Online") : Tr.Do("Offline")) + @""" width=""9"" height=""9""/>
                    ");
                    }
                    // As in the team list, the count covers the agent's tickets with ticketstateid
                    // other than 1, queried one agent at a time.
                    Response.Write(@"
                </span>
                <span style=""position: absolute; top: 8px; left: 55px; width: 190px;"">
                    " + HttpUtility.HtmlEncode(dr["dname"]) + @"</span><span class=""agentassignedcount""><b>
                            " + DB.ExecuteScalar("SELECT COUNT(ticketid) FROM htblticket WHERE ticketstateid <> 1 AND agentid = @p1", DB.NewDBParameter("@p1", dr["agentid"])) + @"</b>
                </span>
            </dd>
        ");
        }
        // The hidden agentid field is written with no value, so the form posts it empty unless its
        // value is set after the page is written.
        Response.Write(@"
    </dl>
</div>
<input type=""hidden"" id=""agentid"" name=""agentid"" />
");
    }

    /// <summary>
    /// Writes a static one-row form that asks for a follow-up period as a number of days in
    /// custfol, plus an empty hidden followupdate input.
    /// </summary>
    protected void RenderfrmAddCustomFollowup()
    {
        Response.Write(@"
<table>
    <tr>
        <td>
            <label>
                " + Tr.Do("Follow up within") + @"</label>
        </td>
        <td>
            <input type=""text"" class=""digits stylish required"" id=""custfol"" name=""custfol"" style=""width: 50px;"" />
        </td>
        <td>
            <label>
                " + Tr.Do("days") + @"</label>
        </td>
        <td>
            <input type=""hidden"" id=""followupdate"" />
        </td>
    </tr>
</table>
");
    }

    /// <summary>
    /// Writes the new-template form: name, text, a hint listing the %...% placeholders, a category
    /// select filled from htbltemplatecategories, a file input, the CSRF markup and a hidden
    /// inline-attachment counter.
    /// </summary>
    protected void RenderAddTemplateFrm()
    {
        Response.Write(Environment.NewLine);
        // Every category row becomes one option. If the table is empty, the select is written with
        // no options.
        var datatable = DB.ExecuteDataset("SELECT * FROM htbltemplatecategories");
        Response.Write(@"
<table cellpadding=""2"" style=""font-family: Arial, Helvetica, sans-serif; font-size: 12px"">
    <tr>
        <td>
            " + Tr.Do("Name") + @":
        </td>
        <td>
            <input type=""text"" id=""name"" name=""name"" style=""width: 300px;"" class=""required"" />
        </td>
    </tr>
    <tr>
        <td valign=""top"">
            " + Tr.Do("Text") + @":
        </td>
        <td>
            <textarea rows=""10"" cols=""170"" style=""resize: none;"" id=""templatetext"" name=""text"" class=""text required""></textarea>
        </td>
    </tr>
    <tr><td></td><td><img src=""" + General.PathPrefix() + @"images/lightbulb.png""/><span style=""color: blue""> &nbsp;" + Tr.Do("Hint: You can add following variables to automatically insert user and/or agent information") + @" : <br/><br/>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;%USERNAME% , %USERCOMPANY% , %USEREMAIL% , %AGENTNAME% , %AGENTEMAIL%</span></td></tr>
    <tr>
        <td>
            <label for=""category"">
                " + Tr.Do("Category") + @":</label>
        </td>
        <td>
            <select id=""category"" data-testid=""select-category"" name=""category"">
                ");
        foreach (DataRow v in datatable.Rows)
        {
            // The category id is HTML-encoded for both data-testid and value, and the name is
            // encoded as the option text, so stored text cannot break the markup.
            Response.Write(@"
                <option data-testid=""" + HttpUtility.HtmlEncode(v["categoryid"]) + @""" value=""" + HttpUtility.HtmlEncode(v["categoryid"]) + @""">
                    " + HttpUtility.HtmlEncode(v["name"]) + @"</option>
                ");
        }
        Response.Write(@"
            </select>
        </td>
    </tr>
</table>
<table>
    <tbody>
        <tr>
            <td valign=""top"">
                <label for=""templatefiles"" style=""width: 55px;"">
                    " + Tr.Do("Files") + @":</label>
            </td>
            <td>
                <a id=""ButtonBrowseOverlap"" title=""" + Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once" ) + @"."" class=""btn infoIcon"" style=""min-width: 105px;margin-left:0px;margin-bottom: 5px;""><img alt="""" src=""" + General.PathPrefix() + @"images/icon-paperclip.png"" align=""absbottom"" width=""16"" height=""16""/>&nbsp;" + Tr.Do("Add attachment") + @"</a>
                <input type=""file"" name=""templatefiles"" id=""templatefiles"" />
            </td>
            <td>
                &nbsp;
            </td>
        </tr>
    </tbody>
</table>
");
        // The CSRF markup is written inside the form, so it is posted along with the template
        // fields.
        Response.Write(General.GetCsrfHtml());
        // inlineattachments is posted as 0 unless its value is changed after the page is written.
        Response.Write(@"
<input type=""hidden"" id=""inlineattachmentsadded"" name=""inlineattachments"" value=""0"" />
");
    }

    /// <summary>
    /// Writes a static new-client form whose fields are name, e-mail, picture, description,
    /// address, phone numbers, company and department. The picture preview starts as a 100-pixel
    /// thumbnail requested with empty user, domain and name, and the picture value sits in an input
    /// hidden with display: none.
    /// </summary>
    protected void RenderAddClientFrm()
    {
        Response.Write(@"
<table cellpadding=""2"" style=""font-family: Arial, Helvetica, sans-serif; font-size: 12px"">
    <tr>
        <td>
            " + Tr.Do("Name") + @":
        </td>
        <td>
            <input type=""text"" id=""name"" name=""name"" class=""required nospecialsigns"" />
        </td>
    </tr>
    <tr>
        <td>
            " + Tr.Do("E-mail") + @":
        </td>
        <td>
            <input type=""text"" id=""email"" name=""email"" class=""required email nospecialsigns"" style=""width: 240px;"" />
        </td>
    </tr>
    <tr>
        <td>
            " + Tr.Do("Picture") + @":
        </td>
        <td>
            <img width=""100"" height=""100"" class=""picbox"" alt="""" src=""" + General.PathPrefix() + @"Thumbnail.aspx?user=&domain=&name=&size=100"" />
            <input type=""text"" id=""picture"" name=""picture"" style=""display: none;"" />
        </td>
    </tr>
    <tr>
        <td>
        </td>
        <td>
            <a class=""btn"" id=""newuserpic"" href=""#"">
                <img width=""16"" height=""16"" src=""" + General.PathPrefix() + @"images/108.png"" border=""0"" style=""margin-left: -3px;"" align=""absbottom""/>&nbsp;" + Tr.Do("New picture") + @"</a>
        </td>
    </tr>
    <tr>
        <td valign=""top"">
            " + Tr.Do("Description") + @":
        </td>
        <td>
            <textarea id=""description"" name=""description"" rows=""3"" cols=""40"" class=""nospecialsigns""></textarea>
        </td>
    </tr>
    <tr>
        <td valign=""top"">
            " + Tr.Do("Address") + @":
        </td>
        <td>
            <textarea id=""address"" name=""address"" rows=""3"" cols=""40"" class=""nospecialsigns""></textarea>
        </td>
    </tr>
    <tr>
        <td>
            " + Tr.Do("Telephone") + @":
        </td>
        <td>
            <input type=""text"" id=""telephone"" name=""telephone"" class=""nospecialsigns""/>
        </td>
    </tr>
    <tr>
        <td>
            " + Tr.Do("Mobile") + @":
        </td>
        <td>
            <input type=""text"" id=""mobile"" name=""mobile"" class=""nospecialsigns""/>
        </td>
    </tr>
    <tr>
        <td>
            " + Tr.Do("Fax") + @":
        </td>
        <td>
            <input type=""text"" id=""fax"" name=""fax"" class=""nospecialsigns"" />
        </td>
    </tr>
    <tr>
        <td>
            " + Tr.Do("Company") + @":
        </td>
        <td>
            <input type=""text"" id=""company"" name=""company"" class=""nospecialsigns""/>
        </td>
    </tr>
    <tr>
        <td valign=""top"">
            " + Tr.Do("Department") + @":
        </td>
        <td>
            <textarea id=""department"" name=""department"" rows=""2"" cols=""40"" class=""nospecialsigns""></textarea>
        </td>
    </tr>
</table>
");
    }
}
