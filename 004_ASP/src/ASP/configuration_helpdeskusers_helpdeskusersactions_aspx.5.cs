/*
 * Renders the read-and-edit panel for one helpdesk user, chosen by the "id" request value, and
 * builds the control tree of a separate picture upload form. The render method reads the user row,
 * including a derived agent state, and the matching row from tblADusers. It writes an editable
 * "Helpdesk info" table with per-field lock checkboxes, a team and leader checklist shown only for
 * active agents, and a read-only "Active directory info" panel when an AD row exists. The three
 * builder methods each store their control in a page field. The form builder calls the other two,
 * so FileText and btnOK2 are set and attached in order before the form is returned.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes HTML straight to the writer and never uses parameterContainer. Every field is
        /// read from the first row of dt, so the user query must return at least one row; with
        /// none, dt.Rows[0] throws before any markup is written. Free-text values are HTML-encoded,
        /// and values placed in URLs are URL-encoded.
        /// </summary>
        private void __Renderfrmeditclientdata(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write(" \r\n        ");
            
// The CASE turns the LEFT JOIN into three states: 1 for an active agent, -1 when no htblagents row
// matched (or active is NULL), and 0 for any other active value. For example, a plain user with no
// agent row gets -1, and an agent row with active = 0 gets 0. All later agent checks compare
// isagent.ToString() against "1", "0" or "-1".
System.Data.DataTable dt = LS.DB.ExecuteDataset(@"SELECT htblusers.*, CASE WHEN htblagents.active = 1 THEN 1 WHEN htblagents.active IS NULL THEN -1 ELSE 0 END AS isagent FROM htblusers LEFT OUTER JOIN htblagents ON htblagents.userid = htblusers.userid WHERE htblusers.userid = @userId", LS.DB.NewDBParameter("@userId", Request["id"]));
// Looks up the AD record by the username and userdomain of the row just read. Whether this returns
// any rows switches several parts below: "required" classes, the picture URL form, and the whole
// AD panel.
System.Data.DataTable dtAdData = LS.DB.ExecuteDataset("SELECT * FROM tblADusers WHERE Username=@p1 AND Userdomain=@p2", LS.DB.NewDBParameter("@p1", dt.Rows[0]["username"]), LS.DB.NewDBParameter("@p2", dt.Rows[0]["userdomain"]));

// Remove user possible left over image
var delimg = Server.MapPath("~/helpdesk/pictures/" + LS.User.Current().UserId + "(temp).jpg");
// The stale temp image is named from the UserId of LS.User.Current() plus "(temp).jpg". That is
// the user viewing the page, not the user being edited. The file is removed only when it exists.
if (System.IO.File.Exists(delimg))
{
    System.IO.File.Delete(delimg);
}
            // The header icon file name comes from isagent. "1" gives agent.png, "-1" gives
            // user.png, and anything else ("0") gives agent_disabled.png.
            __w.Write("\r\n        <div style=\"float: left;\">\r\n            <div style=\"font-weight: bold; width: 250px; height: 30px;\">\r\n                <img alt=\"\" align=\"absbottom\" width=\"16\" height=\"16\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(HttpUtility.HtmlEncode((dt.Rows[0]["isagent"].ToString() == "1" ? "agent" : dt.Rows[0]["isagent"].ToString() == "-1" ? "user" : "agent_disabled")));
            __w.Write(".png\"/>&nbsp;Helpdesk info ");
            
    // Only the two agent states add a suffix. A plain user (-1) gets the bare "Helpdesk info"
    // heading, and an inactive agent gets a red "(inactive agent)" label.
    if (dt.Rows[0]["isagent"].ToString() == "1")
    {
                __w.Write("(agent)");
                
    }
    else if (dt.Rows[0]["isagent"].ToString() == "0")
    {
                __w.Write("<span style=\"color: #ff0000;\">(inactive agent)</span>");
                
    }
            __w.Write("\r\n            </div>\r\n            <br/>\r\n            <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif; font-size:12px;\">\r\n                <tr>\r\n                    ");
            
                        // Determine if we should disable editing the name and its lock because the user is built in
                        bool builtInAdmin = LS.General.IsBuiltInAdmin(dt.Rows[0]["userdomain"].ToString(), dt.Rows[0]["username"].ToString());
                        
            // The name input's attributes are assembled in pieces. Its value comes first, then an
            // optional "required" class, then id/name, and finally an optional disabled attribute.
            __w.Write("\r\n                    <td valign=\"top\">Name:</td>\r\n                    <td>\r\n                        <input type=\"text\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["name"]));
            __w.Write("\" ");
            
                            // Name is marked required only when no AD row exists. Users with an AD
                            // record get no required class on this field.
                            if (dtAdData.Rows.Count == 0)
                            {
                                
            __w.Write("class=\"required\"");
            
                            }
                            
                            
            __w.Write(" id=\"displayname\" name=\"displayname\" \r\n                            ");
            
                            // A built-in admin, as judged from userdomain and username, has the
                            // name input disabled. Disabled inputs are not submitted with an HTML
                            // form, so no displayname value is posted for such a user.
                            if (builtInAdmin)
                            {
                                
            __w.Write("disabled=\"disabled\"");
            
                            }
                            
            __w.Write("/>\r\n                    </td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"namelock\" id=\"namelock\" type=\"checkbox\" style=\"float: left;\" ");
            
                                // The lock flag is cast directly to bool. A DBNull value, a
                                // missing column or a non-boolean type throws, and the empty catch
                                // swallows it, so the checkbox is simply left unchecked. The same
                                // pattern is repeated for every lock checkbox below.
                                try
                                {
                                    if ((bool)dt.Rows[0]["nameLock"])
                                    {
                                        
            __w.Write(" checked=\"checked\" ");
            
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            
                                // Only the name lock is disabled for a built-in admin. The other
                                // lock checkboxes have no such check.
                                if (builtInAdmin)
                                {
                                    
            __w.Write("disabled=\"disabled\"");
            
                                }
                            
            __w.Write("/>\r\n                            <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">E-mail:</td>\r\n                    <td><input type=\"text\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["email"]));
            __w.Write("\" class=\"");
            
                        // The class attribute is built as "required email" when there is no AD row
                        // and "email" otherwise. The trailing space inside "required " keeps the
                        // two class names apart.
                        if (dtAdData.Rows.Count == 0)
                {
                                
            __w.Write("required ");
            
                            }
                            
            __w.Write("email\" id=\"email\" name=\"email\"/></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"emaillock\" id=\"emaillock\" type=\"checkbox\" style=\"float: left;\" ");
            
                                // Checked only when emailLock casts to true. Null or unreadable
                                // values leave the box unchecked, as with the name lock.
                                try
                                {
                                    if ((bool)dt.Rows[0]["emailLock"])
                                    {
                                        
            __w.Write(" checked=\"checked\" ");
            
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            
            __w.Write("  />\r\n                            <img src=\"");
            __w.Write(LS.General.PathPrefix());
            // The username field is always disabled, so it is display-only and is not posted back.
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Username:</td>\r\n                    <td><input type=\"text\" disabled=\"disabled\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["userdomain"]));
            __w.Write("\\");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["username"]));
            __w.Write("\" /></td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Picture:</td>\r\n                    <td>\r\n                        <div style=\"width: 255px; float: left;\">\r\n                            ");
            
                                // With an AD row, both picture URLs are built from username and
                                // domain alone. Without one, the URLs fall back to the display
                                // name and add extra query values.
                                if (dtAdData.Rows.Count > 0)
                    {         
                            
            // data-oldsrc holds a variant of the picture URL that carries adforce=1. src holds the
            // same URL without it, so the page has two picture sources to choose between.
            __w.Write("\r\n                                <img id=\"picture\" style=\"float: left;\" width=\"100\" height=\"100\" data-oldsrc=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Thumbnail.aspx?adforce=1&user=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["username"].ToString()));
            __w.Write("&amp;domain=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["userdomain"].ToString()));
            __w.Write("&amp;size=100");
            if (Application["UserThumbnailVersions"] != null && ((Dictionary<string, int>)Application["UserThumbnailVersions"]).ContainsKey(dt.Rows[0]["userdomain"] + @"\" + dt.Rows[0]["username"])) { Response.Write("&imageversion=" + ((Dictionary<string, int>)Application["UserThumbnailVersions"])[dt.Rows[0]["userdomain"] + @"\" + dt.Rows[0]["username"]]); }            __w.Write("\" class=\"avatar\" alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Thumbnail.aspx?user=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["username"].ToString()));
            __w.Write("&amp;domain=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["userdomain"].ToString()));
            __w.Write("&amp;size=100");
            if (Application["UserThumbnailVersions"] != null && ((Dictionary<string, int>)Application["UserThumbnailVersions"]).ContainsKey(dt.Rows[0]["userdomain"] + @"\" + dt.Rows[0]["username"])) { Response.Write("&imageversion=" + ((Dictionary<string, int>)Application["UserThumbnailVersions"])[dt.Rows[0]["userdomain"] + @"\" + dt.Rows[0]["username"]]); }            __w.Write("\"/>\r\n                            ");
            
                                }
                                else
                                {
                                    
            // This fallback is used for users without an AD row. It keeps the same img id and
            // avatar class as the other branch.
            __w.Write("\r\n                                <img id=\"picture\" style=\"float: left;\" width=\"100\" height=\"100\" data-oldsrc=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Thumbnail.aspx?adforce=1&user=");
            // An empty username is replaced by the display name in the user parameter. For
            // example, username "" with name "Front Desk" yields user=Front+Desk.
            __w.Write(HttpUtility.UrlEncode(string.IsNullOrEmpty(dt.Rows[0]["username"].ToString()) ? dt.Rows[0]["name"].ToString() : dt.Rows[0]["username"].ToString()));
            __w.Write("&amp;domain=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["userdomain"].ToString()));
            __w.Write("&amp;size=100");
            if (Application["UserThumbnailVersions"] != null && ((Dictionary<string, int>)Application["UserThumbnailVersions"]).ContainsKey(dt.Rows[0]["userdomain"] + @"\" + dt.Rows[0]["username"])) { Response.Write("&imageversion=" + ((Dictionary<string, int>)Application["UserThumbnailVersions"])[dt.Rows[0]["userdomain"] + @"\" + dt.Rows[0]["username"]]); }            __w.Write("\" class=\"avatar\" alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Thumbnail.aspx?user=");
            __w.Write(HttpUtility.UrlEncode(string.IsNullOrEmpty(dt.Rows[0]["username"].ToString()) ? dt.Rows[0]["name"].ToString() : dt.Rows[0]["username"].ToString()));
            // Unlike the AD branch, this src also sends name, size and uid. The thumbnail request
            // therefore carries the display name and user id even when no account name exists.
            __w.Write("&domain=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["userdomain"].ToString()));
            __w.Write("&name=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["name"].ToString()));
            __w.Write("&size=100&uid=");
            // The user id is HTML-encoded, not URL-encoded, before going into the query string.
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["userid"]));
            // The version lookup key is still built from the raw userdomain and username, even
            // when the user parameter above fell back to the display name.
            if (Application["UserThumbnailVersions"] != null && ((Dictionary<string, int>)Application["UserThumbnailVersions"]).ContainsKey(dt.Rows[0]["userdomain"] + @"\" + dt.Rows[0]["username"])) { Response.Write("&imageversion=" + ((Dictionary<string, int>)Application["UserThumbnailVersions"])[dt.Rows[0]["userdomain"] + @"\" + dt.Rows[0]["username"]]); }            __w.Write("\"/>\r\n                            ");
            
                                }
                            
            // pictureHidden is posted under the name "picture". It is rendered hidden with an
            // empty value, and nothing in this method fills it.
            __w.Write("\r\n                            <input type=\"text\" id=\"pictureHidden\" name=\"picture\" value=\"\" style=\"display: none;\"/>\r\n                            <table style=\"float: left;\">\r\n                                <tr>\r\n                                    <td align=\"top\"></td>\r\n                                    <td align=\"top\"><a class=\"btn\" id=\"newuserpic\" href=\"#\"><img width=\"16\" height=\"16\" src=\"");
            __w.Write(LS.General.PathPrefix());
            // Textarea content is HTML-encoded, so markup stored in the description shows as text
            // and cannot close the textarea early.
            __w.Write("images/108.png\" border=\"0\" style=\"margin-left: -3px;\" align=\"absbottom\"/>&nbsp;New picture</a></td>\r\n                                </tr>\r\n                            </table>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Description:</td>\r\n                    <td><textarea id=\"description\" name=\"description\" rows=\"3\" cols=\"40\">");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["description"]));
            __w.Write("</textarea></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"descriptionlock\" id=\"descriptionlock\" type=\"checkbox\" style=\"float: left;\" ");
            
                                // The description lock follows the same cast-or-ignore rule as the
                                // other lock boxes.
                                try
                                {
                                    if ((bool)dt.Rows[0]["descriptionLock"])
                                    {
                                        
            __w.Write(" checked=\"checked\" ");
            
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            
            __w.Write("  />\r\n                            <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Address:</td>\r\n                    <td><textarea id=\"address\" name=\"address\" rows=\"3\" cols=\"40\">");
            // The address is HTML-encoded into the textarea in the same way as the description.
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["address"]));
            __w.Write("</textarea></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"addresslock\" id=\"addresslock\" type=\"checkbox\" style=\"float: left;\" ");
            
                                // The address lock is left unchecked when addressLock is null or
                                // not a boolean.
                                try
                                {
                                    if ((bool)dt.Rows[0]["addressLock"])
                                    {
                                        
            __w.Write(" checked=\"checked\" ");
            
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            
            __w.Write("  />\r\n                            <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td>Telephone:</td>\r\n                    <td><input type=\"text\" id=\"telephone\" name=\"telephone\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["telephone"]));
            __w.Write("\"/></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"telephonelock\" id=\"telephonelock\" type=\"checkbox\" style=\"float: left;\" ");
            
                                // The telephone lock uses the same swallowed cast as every other
                                // lock box.
                                try
                                {
                                    if ((bool)dt.Rows[0]["telephoneLock"])
                                    {
                                        
            __w.Write(" checked=\"checked\" ");
            
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            
            __w.Write("  />\r\n                            <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td>Mobile:</td>\r\n                    <td><input type=\"text\" id=\"mobile\" name=\"mobile\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["mobile"]));
            __w.Write("\"/></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"mobilelock\" id=\"mobilelock\" type=\"checkbox\" style=\"float: left;\" ");
            
                                // The mobile lock is checked only when mobileLock casts to true.
                                try
                                {
                                    if ((bool)dt.Rows[0]["mobileLock"])
                                    {
                                        
            __w.Write(" checked=\"checked\" ");
            
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            
            __w.Write("  />\r\n                            <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td>Fax:</td>\r\n                    <td><input type=\"text\" id=\"fax\" name=\"fax\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["fax"]));
            __w.Write("\"/></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"faxlock\" id=\"faxlock\" type=\"checkbox\" style=\"float: left;\" ");
            
                                // The fax lock is checked only when faxLock casts to true.
                                try
                                {
                                    if ((bool)dt.Rows[0]["faxLock"])
                                    {
                                        
            __w.Write(" checked=\"checked\" ");
            
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            
            __w.Write("  />\r\n                            <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td>Company:</td>\r\n                    <td><input type=\"text\" id=\"company\" name=\"company\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["company"]));
            __w.Write("\"/></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"companylock\" id=\"companylock\" type=\"checkbox\" style=\"float: left;\" ");
            
                                // The company lock is checked only when companyLock casts to true.
                                try
                                {
                                    if ((bool)dt.Rows[0]["companyLock"])
                                    {
                                        
            __w.Write(" checked=\"checked\" ");
            
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            
            __w.Write("  />\r\n                            <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Department:</td>\r\n                    <td><textarea id=\"department\" name=\"department\" rows=\"2\" cols=\"40\">");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["department"]));
            __w.Write("</textarea></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"departmentlock\" id=\"departmentlock\" type=\"checkbox\" style=\"float: left;\" ");
            
                                // The department lock is checked only when departmentLock casts to
                                // true.
                                try
                                {
                                    if ((bool)dt.Rows[0]["departmentLock"])
                                    {
                                        
            __w.Write(" checked=\"checked\" ");
            
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            
            __w.Write("  />\r\n                            <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Info:</td>\r\n                    <td><textarea id=\"info\" name=\"info\" rows=\"4\" cols=\"40\">");
            // Info is the only editable field here with no lock checkbox.
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["info"]));
            __w.Write("</textarea></td>\r\n                </tr>\r\n                ");
            
                // The team section appears only for active agents (isagent "1"). Inactive agents
                // and plain users get no Teams row at all.
                if (dt.Rows[0]["isagent"].ToString() == "1")
                {
                    
            __w.Write("\r\n                    <tr>\r\n                        <td style=\"vertical-align: text-top;\">Teams:</td>\r\n                        <td style=\"max-width: 350px;\">\r\n                            ");
            
                            // With no "id" in the request, agentId is 0. Otherwise the agentid
                            // value read for that user is converted with ToString and int.Parse,
                            // so a non-numeric result throws.
                            int agentId = Request["id"] == null ? 0 : int.Parse(LS.DB.ExecuteScalar("SELECT agentid FROM htblagents WHERE userid = @p1", LS.DB.NewDBParameter("@p1", Request["id"])).ToString());
                                // The LEFT JOIN returns every team, each once because of the GROUP
                                // BY. AT.agentid is filled only for teams the agent belongs to,
                                // and webroleid is the highest role the agent holds in that team.
                                // For example, with teams A and B where the agent is only in A
                                // with role 2, A gives (agentid, 2) and B gives (NULL, NULL).
                                System.Data.DataTable dtAgentTeams = LS.DB.ExecuteDataset(@"SELECT htblteams.teamid, htblteams.teamname, htblteams.color, AT.agentid, MAX(AT.webroleid) AS webroleid
                                                                    FROM htblteams LEFT OUTER JOIN (SELECT htblagentteam.agentid, htblagentteam.teamid, htblagentteam.webroleid
                                                                    FROM htblagentteam INNER JOIN htblagents ON htblagentteam.agentid = htblagents.agentid
                                                                    WHERE (htblagentteam.agentid = @p1)) AS AT ON htblteams.teamid = AT.teamid
                                                                    GROUP BY htblteams.teamid, htblteams.teamname, htblteams.color, AT.agentid", LS.DB.NewDBParameter("@p1", agentId));
                                // Do we need to have the 'Select all' instead of 'Deselect all' displayed for teams and leaders
                                var wasAll = false;
                                
            __w.Write("\r\n                            <table style=\"float: left; min-width: 400px\" id=\"agentteamstbl\">\r\n                                ");
            
                                    // One row is written per team, each with a membership checkbox
                                    // and a leader checkbox. Both carry the team id as their
                                    // value.
                                    foreach (System.Data.DataRow dr in dtAgentTeams.Rows)
                                    {
                                        // Offer 'Select all' as soon as the agent is not in a team or not a leader of it
                                        if (dr["webroleid"].ToString() != "2" || dr["agentid"].ToString() == "")
                                        {
                                            // Once set, wasAll stays true for the rest of the
                                            // loop. Any single team where the agent is absent or
                                            // below role 2 is enough to switch both buttons to
                                            // "Select all".
                                            wasAll = true;
                                        }
                                
            __w.Write("\r\n                                    <tr>\r\n                                        <td>\r\n                                            <label><input type=\"checkbox\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dr["teamid"]));
            __w.Write("\" class=\"team\" style=\"margin-top: 1px;\" ");
            // A NULL agentid converts to "", so only teams the agent belongs to start checked.
            if (dr["agentid"].ToString() != "") { __w.Write("checked=\"checked\""); }            __w.Write(" /><span style=\"float: left; font-size: 6px; width: 12px; height: 12px; border-radius: 1px; background-color: ");
            // The team colour is HTML-encoded and used twice, as background and text colour, so
            // the ".." placeholder text matches the swatch.
            __w.Write(HttpUtility.HtmlEncode(dr["color"]));
            __w.Write("; color:  ");
            __w.Write(HttpUtility.HtmlEncode(dr["color"]));
            __w.Write("; margin-top: 1px;\">..</span>&nbsp;");
            __w.Write(HttpUtility.HtmlEncode(dr["teamname"]));
            __w.Write("</label>\r\n                                        </td>\r\n                                        <td></td>\r\n                                        <td>\r\n                                            <label class=\"leaderlbl\" style=\"margin-left: 7px; ");
            // For teams the agent is not in, the leader label is greyed.
            if (dr["agentid"].ToString() == "") { __w.Write("color: #aaa;"); }            __w.Write("\"><input type=\"checkbox\" class=\"leader\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dr["teamid"]));
            __w.Write("\" ");
            // The leader box is checked when the highest role for that team is "2". For non-member
            // teams, the text disabled="disabled" is passed through HtmlEncode before it is
            // written.
            if (dr["webroleid"].ToString() == "2") { __w.Write("checked=\"checked\""); }            __w.Write(HttpUtility.HtmlEncode(dr["agentid"].ToString() != "" ? "" : "disabled=\"disabled\""));
            __w.Write(" style=\"margin-top: 1px;\"/>Is a teamleader</label>\r\n                                        </td>\r\n                                        <td></td>\r\n                                    </tr>\r\n                                ");
            
                                    }
                                
            // data-all is "1" only when the agent leads every listed team. For example, leading
            // all three of three teams gives "1", but two of three gives "0". The same value is
            // written for both buttons.
            __w.Write("\r\n                                <tr>\r\n                                    <td colspan=\"2\"  style=\"min-width: 175px;\">\r\n                                        <div><a color: #0084B4;\" class=\"btn\" href=\"#\" id=\"selectallteams\" data-all=\"");
            __w.Write(!wasAll ? "1" : "0");
            __w.Write("\">");
            // The button label follows data-all: "Deselect all teams" with a red cross when it is
            // "1", otherwise "Select all teams" with a tick.
            __w.Write(!wasAll ? ("<img src='" + LS.General.PathPrefix() + "images/red_cross.png' width='16' height='16'/>&nbsp; Deselect all teams") : ("<img src='" + LS.General.PathPrefix() + "images/tick.png' />&nbsp; Select all teams"));
            __w.Write("</a></div>\r\n                                    </td>\r\n                                    <td colspan=\"2\"  style=\"min-width: 175px;\">\r\n                                        <div><a style=\"margin-left: 7px;\" class=\"btn\" href=\"#\" id=\"selectallleader\" data-all=\"");
            __w.Write(!wasAll ? "1" : "0");
            __w.Write("\">");
            // The leader button mirrors the team button and is driven by the same wasAll flag.
            __w.Write(!wasAll ? ("<img src='" + LS.General.PathPrefix() + "images/red_cross.png' width='16' height='16'/>&nbsp; Deselect all leaders") : ("<img src='" + LS.General.PathPrefix() + "images/tick.png' />&nbsp; Select all leaders"));
            __w.Write("</a></div>\r\n                                    </td>\r\n                                </tr>\r\n\r\n                            </table>\r\n                        </td>\r\n                    </tr>\r\n                ");
            
                }
            
            __w.Write("\r\n            </table>\r\n        </div>\r\n        ");
            
// The AD panel is rendered only when a tblADusers row matched. Its inputs and textareas have no
// name attribute, so the browser does not submit them with the form.
if (dtAdData.Rows.Count > 0)
{
            
            __w.Write("\r\n            <div style=\"float: left; margin-left: 5px; padding-left: 5px; border-left: dashed 1px #ccc;\" id=\"addata\">\r\n                <div style=\"font-weight: bold; width: 250px; height: 30px;\">\r\n                    <img alt=\"\" align=\"absbottom\" width=\"16\" height=\"16\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/activedirectory.png\"/>&nbsp;Active directory info\r\n                </div>\r\n                <br/>\r\n                <table id=\"edituseradtable\" cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif; font-size:12px;\">\r\n                    <tr>\r\n                        <td valign=\"top\">Name:</td>\r\n                        <td><input type=\"text\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dtAdData.Rows[0]["Displayname"]));
            __w.Write("\"/></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td valign=\"top\">E-mail:</td>\r\n                        <td><input type=\"text\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dtAdData.Rows[0]["email"]));
            __w.Write("\"/></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td valign=\"top\">Username:</td>\r\n                        <td><input type=\"text\" disabled=\"disabled\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["userdomain"]));
            __w.Write("\\");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["username"]));
            __w.Write("\" /></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td valign=\"top\">Picture:</td>\r\n                        <td>\r\n                            ");
            
                            
                            // Build path to picture and load it
                            if (dtAdData.Rows[0]["picture"].ToString() != "")
                            {
                                
            // The AD picture is shown only when the AD row's picture column is non-empty. This URL
            // always includes adforce=1 and uses the raw username even when it is empty.
            __w.Write("\r\n                                <img width=\"100\" height=\"100\" class=\"avatar\" alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Thumbnail.aspx?adforce=1&amp;user=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["username"].ToString()));
            __w.Write("&amp;domain=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["userdomain"].ToString()));
            __w.Write("&amp;size=100");
            if (Application["UserThumbnailVersions"] != null && ((Dictionary<string, int>)Application["UserThumbnailVersions"]).ContainsKey(dt.Rows[0]["userdomain"] + @"\" + dt.Rows[0]["username"])) { Response.Write("&imageversion=" + ((Dictionary<string, int>)Application["UserThumbnailVersions"])[dt.Rows[0]["userdomain"] + @"\" + dt.Rows[0]["username"]]); }            __w.Write("\"/>\r\n                            ");
            
                            }
                            else
                            {
                                
            // When the AD row has no picture, a fixed-height "None" box keeps the table layout
            // steady.
            __w.Write("\r\n                                <div style=\"height: 105px;\">None</div>\r\n                            ");
            
                            }
                            
            __w.Write("\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td valign=\"top\">Description:</td>\r\n                        <td><textarea rows=\"3\" cols=\"40\">");
            __w.Write(HttpUtility.HtmlEncode(dtAdData.Rows[0]["Description"]));
            __w.Write("</textarea></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td valign=\"top\">Address:</td>\r\n                        <td><textarea rows=\"3\" cols=\"40\">");
            // The address is joined from Street, Zip and City with single spaces. For example,
            // "Main St 1", "1000" and "Town" give "Main St 1 1000 Town". Empty parts still leave
            // their separating spaces.
            __w.Write(HttpUtility.HtmlEncode(dtAdData.Rows[0]["Street"]));
            __w.Write(" ");
            __w.Write(HttpUtility.HtmlEncode(dtAdData.Rows[0]["Zip"]));
            __w.Write(" ");
            __w.Write(HttpUtility.HtmlEncode(dtAdData.Rows[0]["City"]));
            __w.Write("</textarea></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>Telephone:</td>\r\n                        <td><input type=\"text\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dtAdData.Rows[0]["Telephone"]));
            __w.Write("\"/></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>Mobile:</td>\r\n                        <td><input type=\"text\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dtAdData.Rows[0]["Mobile"]));
            __w.Write("\"/></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>Fax:</td>\r\n                        <td><input type=\"text\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dtAdData.Rows[0]["Fax"]));
            __w.Write("\"/></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>Company:</td>\r\n                        <td><input type=\"text\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dtAdData.Rows[0]["Company"]));
            __w.Write("\"/></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td valign=\"top\">Department:</td>\r\n                        <td><textarea rows=\"2\" cols=\"40\">");
            __w.Write(HttpUtility.HtmlEncode(dtAdData.Rows[0]["Department"]));
            __w.Write("</textarea></td>\r\n                    </tr>\r\n                </table>\r\n            </div>\r\n        ");
            
}
            
            // These hidden inputs are rendered after both panels: teams and leaders empty, and
            // delimg set to "0". This method writes no other value into them.
            __w.Write("\r\n        <input type=\"hidden\" id=\"teams\" name=\"teams\"/>\r\n        <input type=\"hidden\" id=\"leaders\" name=\"leaders\"/>\r\n        <input type=\"hidden\" id=\"delimg\" name=\"delimg\" value=\"0\"/>\r\n    ");
        }
        
        /// <summary>
        /// Creates the file input and stores it in the FileText field before configuring it, so the
        /// page can read the field once the form has been built.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.FileUpload __BuildControlFileText() {
            System.Web.UI.WebControls.FileUpload @__ctrl;

            @__ctrl = new System.Web.UI.WebControls.FileUpload();
            this.FileText = @__ctrl;

            // 
            // FileText
            //
            @__ctrl.ApplyStyleSheetSkin(this);

            // The ID is set after the skin is applied. A "size" of 35 and a "name" of FileText are
            // added as plain HTML attributes.
            @__ctrl.ID = "FileText";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("size", "35");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("name", "FileText");
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the "Upload" button and stores it in btnOK2. The "class" value is set as a raw
        /// attribute rather than through CssClass.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnOK2() {
            System.Web.UI.WebControls.Button @__ctrl;

            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnOK2 = @__ctrl;

            // 
            // btnOK2
            //
            @__ctrl.ApplyStyleSheetSkin(this);

            // The ID and the button text are set after the skin is applied.
            @__ctrl.ID = "btnOK2";
            @__ctrl.Text = "Upload";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "btn");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the upload form and is the entry point for its children. It calls the FileText
        /// builder and then the btnOK2 builder, so both fields are set as a side effect.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmUploadImg() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmUploadImg = @__ctrl;

            // 
            // frmUploadImg
            // 
            @__ctrl.ID = "frmUploadImg";
            // The form posts its data back to the server.
            @__ctrl.Method = "post";
            @__ctrl.Name = "frmUploadImg";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // The multipart/form-data encoding is required for the browser to send the chosen
            // file's contents and not only its name.
            @__ctrl.Enctype = "multipart/form-data";
            System.Web.UI.WebControls.FileUpload __ctrl1;
            // Child order matters: the file input is added before the Upload button, which is the
            // order they are parsed into the form.
            __ctrl1 = this.__BuildControlFileText();
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.Button __ctrl2;
            __ctrl2 = this.__BuildControlbtnOK2();
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(__ctrl2);
            // Rendering of the form's contents is handed to __RenderfrmUploadImg instead of
            // default child rendering.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmUploadImg));
            return @__ctrl;
        }
    }
}
