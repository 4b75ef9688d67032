/*
 * Drives the helpdesk users configuration through HelpdeskUsersActions.aspx with an admin client,
 * covering teams, roles and their members, agents, user records, picture uploads, AD user search,
 * CSV import and the agent license limit. Answers are checked by their Emsg text, AddedRows or
 * ReturnValues JSON, or page HTML, and what got stored by direct Sql queries. Records that the
 * tests need as a starting point, such as agents, tickets and AD users, are inserted straight into
 * the database. Most tests tag their rows with a G05 name or domain and delete them in a finally
 * block, link rows before the rows they point at.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>
    /// Shares the Web collection, so these tests never run alongside the e-mail tests on the same
    /// database.
    /// </summary>
    [Collection("Web")]
    public class G05HelpdeskUsersTests
    {
        private const string Actions = "configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=";
        private readonly WebConsole site;

        public G05HelpdeskUsersTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_team_is_added_with_its_ticket_types_listed_on_the_page_and_a_team_without_a_name_is_refused()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                string page = client.GetStringAsync("configuration/HelpdeskUsers/Default.aspx").Result;
                Assert.Contains("<div id=\"navigationLeft\">", page);
                Assert.Contains("<div class=\"configbartop\">Helpdesk teams</div>", page);
                Assert.Contains("name=\"teamname\"", client.GetStringAsync(Actions + "addteam").Result);
                string type = Convert.ToString(Sql.Scalar(site.Database, "SELECT MIN(tickettypeid) FROM htbltickettypes"));
                string typeName = Convert.ToString(Sql.Scalar(site.Database, "SELECT typename FROM htbltickettypes WHERE tickettypeid = @p0", type));

                // The first add must succeed; the same name again then gets the duplicate message,
                // and a name of one space counts as empty.
                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "addteam", "__VIEWSTATE", "", "teamname", "G05 Second line", "color", "#FF0000", "typeids", type));
                Assert.Contains("\"Emsg\":\"Fill in a name.\"", G12Client.Post(client, Actions + "addteam", "__VIEWSTATE", "", "teamname", " "));
                Assert.Contains("\"Emsg\":\"A team with this name already exists.\"", G12Client.Post(client, Actions + "addteam", "__VIEWSTATE", "", "teamname", "G05 Second line"));
                string team = Convert.ToString(Sql.Scalar(site.Database, "SELECT teamid FROM htblteams WHERE teamname = 'G05 Second line'"));
                page = client.GetStringAsync("configuration/HelpdeskUsers/Default.aspx").Result;
                // A team's types show as the type name in the title of its teamtypes cell, and its
                // colour as the background of a colorSelect element tagged with the team id.
                Assert.Contains("<td class=\"lock teamtypes\" title=\"" + typeName + "\">", page);
                Assert.Contains("data-id=\"" + team + "\" class=\"colorSelect stylish\" style=\"background-color: #FF0000;", page);

                G12Client.Post(client, Actions + "teamcolor&id=" + team, "color", "#00FF00");
                // An empty typeids must remove the type link, so that titled cell must be gone
                // from the page.
                G12Client.Post(client, Actions + "alterteamstypes&id=" + team, "__VIEWSTATE", "", "typeids", "");
                page = client.GetStringAsync("configuration/HelpdeskUsers/Default.aspx").Result;
                Assert.Contains("style=\"background-color: #00FF00;", page);
                Assert.DoesNotContain("<td class=\"lock teamtypes\" title=\"" + typeName + "\">", page);
                // tblteams takes the new name as value and the old one as originalvalue, and
                // echoes the new name as a single cell.
                Assert.Contains("[[\"G05 Second line desk\"]]", G12Client.Post(client, Actions + "tblteams", "value", "G05 Second line desk", "teamid", team, "originalvalue", "G05 Second line"));   // renamed in place
                Assert.Equal("G05 Second line desk", Sql.Scalar(site.Database, "SELECT teamname FROM htblteams WHERE teamid = @p0", team));
            }
            finally
            {
                // The pattern ends in % so it also matches the renamed "G05 Second line desk".
                Sql.Execute(site.Database, "DELETE FROM htbltickettypeteams WHERE teamid IN (SELECT teamid FROM htblteams WHERE teamname LIKE 'G05 Second line%')");
                Sql.Execute(site.Database, "DELETE FROM htblteams WHERE teamname LIKE 'G05 Second line%'");
            }
        }

        [Fact]
        public void A_role_keeps_the_permissions_ticked_in_its_form_until_it_is_deleted()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                Assert.Contains("\"Emsg\":\"Fill in a role name.\"", G12Client.Post(client, Actions + "addpermission", "__VIEWSTATE", "", "name", ""));
                // permission_ fields name permissions by id and count as ticked when "on"; the add
                // answer yields five cells.
                Assert.Equal(5, G05TicketContentTests.Cells(G12Client.Post(client, Actions + "addpermission", "__VIEWSTATE", "", "name", "G05 Readers", "permission_145", "on")));
                string role = Convert.ToString(Sql.Scalar(site.Database, "SELECT roleid FROM tsysroles WHERE name = 'G05 Readers'"));
                // The change replaces the stored permissions: 145 is no longer ticked, 143 is, and
                // permission_9999 stores nothing, leaving one row for the role.
                Assert.Contains("[[\"G05 Viewers\"]]", G12Client.Post(client, Actions + "changepermission&id=" + role, "__VIEWSTATE", "", "name", "G05 Viewers", "permission_143", "on", "permission_9999", "on"));
                string form = client.GetStringAsync(Actions + "changepermission&id=" + role).Result, page;
                Assert.Contains("value=\"G05 Viewers\"", form);
                Assert.Contains("name=\"permission_143\" checked", form);
                Assert.DoesNotContain("name=\"permission_145\" checked", form);
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysrolepermissions WHERE roleid = @p0", role)));

                // changemembers adds a member by its typed name; a group is also inserted directly
                // so addrolemembers can add it by GroupId.
                G12Client.Post(client, Actions + "changemembers&id=" + role, "__VIEWSTATE", "", "customgroup", "CORP\\Viewers");
                Sql.Execute(site.Database, "INSERT INTO tsysWebsiteAccessGroups (Name) VALUES ('CORP\\G05 Staff')");
                string group = Convert.ToString(Sql.Scalar(site.Database, "SELECT GroupId FROM tsysWebsiteAccessGroups WHERE Name = 'CORP\\G05 Staff'"));
                Assert.Contains("\"Emsg\":\"Fill in a user or group.\"", G12Client.Post(client, Actions + "addcustomrolemember&roleid=" + role, "__VIEWSTATE", "", "customgroup", " "));
                // Adding the group once returns it in ReturnValues, adding it again returns an
                // empty object, and the role ends with two members: the typed name and the group.
                Assert.Contains("\"ReturnValues\":{\"", G12Client.Post(client, Actions + "addrolemembers&roleid=" + role, "__VIEWSTATE", "", "groups", group));
                Assert.Contains("\"ReturnValues\":{}", G12Client.Post(client, Actions + "addrolemembers&roleid=" + role, "__VIEWSTATE", "", "groups", group));
                page = client.GetStringAsync("configuration/HelpdeskUsers/Default.aspx").Result;
                Assert.Contains("CORP\\Viewers", page);
                Assert.Contains("CORP\\G05 Staff", page);
                Assert.Equal(2, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysRoleMembers WHERE RoleID = @p0", role)));
                G12Client.Post(client, Actions + "clearrolemembers", "roleid", role);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysRoleMembers WHERE RoleID = @p0", role)));
                // A member is added again so that deleting the role is shown to remove its members
                // too.
                G12Client.Post(client, Actions + "changemembers&id=" + role, "__VIEWSTATE", "", "customgroup", "CORP\\Viewers");
                // delpermission takes the role id as permissionid.
                G12Client.Post(client, Actions + "delpermission", "permissionid", role);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysRoleMembers WHERE RoleID = @p0", role)));
                Assert.DoesNotContain("G05 Viewers", client.GetStringAsync("configuration/HelpdeskUsers/Default.aspx").Result);
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysroles WHERE name LIKE 'G05 %'");
                Sql.Execute(site.Database, "DELETE FROM tsysWebsiteAccessGroups WHERE Name = 'CORP\\G05 Staff'");
            }
        }

        [Fact]
        public void An_agent_gets_another_agents_teams_by_a_copy_and_his_tickets_by_a_transfer()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // Two users in domain G05 are made agents directly; Ann gets the team with
                // webroleid 2 and a ticket.
                Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name) VALUES ('g05a', 'G05', 'G05 Ann')");
                Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name) VALUES ('g05b', 'G05', 'G05 Bob')");
                Sql.Execute(site.Database, "INSERT INTO htblagents (userid) SELECT userid FROM htblusers WHERE userdomain = 'G05'");
                Sql.Execute(site.Database, "INSERT INTO htblteams (teamname) VALUES ('G05 Desk')");
                // ann and bob are agent ids, while bobUser is Bob's user id, which the actions
                // take as id.
                string ann = Agent("G05 Ann"), bob = Agent("G05 Bob"), bobUser = Convert.ToString(Sql.Scalar(site.Database, "SELECT userid FROM htblusers WHERE name = 'G05 Bob'"));
                string team = Convert.ToString(Sql.Scalar(site.Database, "SELECT teamid FROM htblteams WHERE teamname = 'G05 Desk'"));
                Sql.Execute(site.Database, "INSERT INTO htblagentteam (agentid, teamid, webroleid) VALUES (@p0, @p1, 2)", ann, team);
                Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, agentid, subject) VALUES (2, @p0, 'G05 ticket')", ann);
                // The copy form for Bob must offer Ann as an agent to copy from.
                Assert.Contains("G05 Ann", client.GetStringAsync(Actions + "copyfromagent&id=" + bobUser).Result);

                // Copying must give Bob Ann's team with the same webroleid 2.
                G12Client.Post(client, Actions + "copyfromagent", "__VIEWSTATE", "", "agentselect", ann, "id", bobUser);
                Assert.Equal("2", Convert.ToString(Sql.Scalar(site.Database, "SELECT webroleid FROM htblagentteam WHERE agentid = @p0 AND teamid = @p1", bob, team)));
                // Bob can't be the source of a transfer to himself.
                Assert.Contains("\"Emsg\":\"Select another agent.\"", G12Client.Post(client, Actions + "transferfromagent", "__VIEWSTATE", "", "agentselect", bob, "id", bobUser));
                // Transferring from Ann must move her ticket to Bob.
                G12Client.Post(client, Actions + "transferfromagent", "__VIEWSTATE", "", "agentselect", ann, "id", bobUser);
                Assert.Equal(bob, Convert.ToString(Sql.Scalar(site.Database, "SELECT agentid FROM htblticket WHERE subject = 'G05 ticket'")));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblticket WHERE subject = 'G05 ticket'");
                Sql.Execute(site.Database, "DELETE FROM htblagentteam WHERE teamid IN (SELECT teamid FROM htblteams WHERE teamname = 'G05 Desk')");
                Sql.Execute(site.Database, "DELETE FROM htblteams WHERE teamname = 'G05 Desk'");
                // Agent config rows go before the agents and the agents before their users, all
                // found through the G05 domain.
                Sql.Execute(site.Database, "DELETE FROM htblagentconfig WHERE agentid IN (SELECT agentid FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE userdomain = 'G05')");
                Sql.Execute(site.Database, "DELETE FROM htblagents WHERE userid IN (SELECT userid FROM htblusers WHERE userdomain = 'G05')");
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE userdomain = 'G05'");
            }
        }

        [Fact]
        public void A_user_deleted_from_the_users_list_is_gone_with_his_agent_row()
        {
            // The user and an inactive agent row are set up directly under domain G05D; the delete
            // under test removes them, so there is no finally.
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name) VALUES ('g05c', 'G05D', 'G05 Cid')");
            string user = Convert.ToString(Sql.Scalar(site.Database, "SELECT userid FROM htblusers WHERE userdomain = 'G05D'"));
            Sql.Execute(site.Database, "INSERT INTO htblagents (userid, active) VALUES (@p0, 0)", user);
            using (HttpClient client = G12Client.Admin(site))
                Assert.Contains("\"Error\":false", G12Client.Post(client, "configuration/HelpdeskUsers/HelpdeskUsersActions.aspx", "userid", user, "action", "deluser"));
            Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblusers WHERE userid = @p0", user)));
            Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblagents WHERE userid = @p0", user)));
        }

        [Fact]
        public void The_locks_of_the_edit_user_dialog_and_a_role_renamed_in_place_are_kept()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // The user starts with emailLock 1; the edit posts only namelock and
                // telephonelock, and an unticked box is absent from a form post, so emailLock must
                // become 0.
                Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name, emailLock) VALUES ('', '', 'G05 Lee', 1)");
                Sql.Execute(site.Database, "INSERT INTO tsysroles (name) VALUES ('G05 Staff')");
                string user = Convert.ToString(Sql.Scalar(site.Database, "SELECT userid FROM htblusers WHERE name = 'G05 Lee'"));
                string role = Convert.ToString(Sql.Scalar(site.Database, "SELECT roleid FROM tsysroles WHERE name = 'G05 Staff'"));
                G12Client.Post(client, Actions + "editclientdata&id=" + user, "__VIEWSTATE", "", "displayname", "G05 Lee", "namelock", "on", "telephonelock", "on");
                Assert.Equal("1|0|1", Sql.Scalar(site.Database, "SELECT nameLock || '|' || emailLock || '|' || telephoneLock FROM htblusers WHERE userid = @p0", user));
                // tblpermissions renames a role in place and refuses an empty value.
                Assert.Contains("\"Emsg\":\"Fill in a role name.\"", G12Client.Post(client, Actions + "tblpermissions", "permissionid", role, "value", ""));
                Assert.Contains("[[\"G05 Staff desk\"]]", G12Client.Post(client, Actions + "tblpermissions", "permissionid", role, "value", "G05 Staff desk", "originalvalue", "G05 Staff"));
                Assert.Equal("G05 Staff desk", Sql.Scalar(site.Database, "SELECT name FROM tsysroles WHERE roleid = @p0", role));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE name = 'G05 Lee'");
                Sql.Execute(site.Database, "DELETE FROM tsysroles WHERE name LIKE 'G05 Staff%'");
            }
        }

        private string Agent(string name)
        {
            // Returns the first agentid whose user has exactly this display name, as a string.
            return Convert.ToString(Sql.Scalar(site.Database, "SELECT agentid FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblusers.name = @p0", name));
        }

        [Fact]
        public void A_user_is_added_edited_given_a_picture_imported_and_found_in_the_users_list_but_not_made_an_agent_without_agent_licenses()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                Assert.Contains("\"Emsg\":\"Fill in a name.\"", G12Client.Post(client, Actions + "addclient", "__VIEWSTATE", "", "name", ""));
                // The name holds <, & and >, which the answer must escape as &lt;&amp;&gt; inside
                // the link, while the JSON also escapes its quotes with backslashes.
                string added = G12Client.Post(client, Actions + "addclient", "__VIEWSTATE", "", "name", "G05 Jane <&>", "email", "jane@example.org");
                string user = Convert.ToString(Sql.Scalar(site.Database, "SELECT userid FROM htblusers WHERE name = 'G05 Jane <&>'"));
                // her row as the users' list draws it, but the icon, a secondlast cell and the delete link that the page's script adds
                Assert.Equal(12, G05TicketContentTests.Cells(added));
                // The row starts with the user id, followed by a link whose rel is hdu|| plus that
                // id.
                Assert.Contains("[[\"" + user + "\",\"<a ", added);
                Assert.Contains("rel=\\\"hdu||" + user + "\\\" href=\\\"#\\\">G05 Jane &lt;&amp;&gt;</a>\",\"jane@example.org\",", added);
                Assert.Contains("value=\"jane@example.org\"", client.GetStringAsync(Actions + "editclientdata&id=" + user).Result);
                // editclientdata answers with the new name and e-mail as one row.
                Assert.Contains("\"AddedRows\":[[\"G05 Jane Doe\",\"jane.doe@example.org\"]]",
                    G12Client.Post(client, Actions + "editclientdata&id=" + user, "__VIEWSTATE", "", "displayname", "G05 Jane Doe", "email", "jane.doe@example.org", "telephone", "555"));
                // the built-in admin's dialog posts no name (its field is disabled)
                object admin = Sql.Scalar(site.Database, "SELECT userid FROM htblusers WHERE username = 'Unauthenticated'");
                // With no displayname posted the answer still names Admin, with the empty e-mail.
                Assert.Contains("\"AddedRows\":[[\"Admin\",\"\"]]", G12Client.Post(client, Actions + "editclientdata&id=" + admin, "__VIEWSTATE", "", "email", ""));
                // A requested e-mail is planted directly; validateemailrequest must make it show
                // in the users list.
                Sql.Execute(site.Database, "UPDATE htblusers SET requestedemail = 'jd@example.org' WHERE userid = @p0", user);
                G12Client.Post(client, Actions + "validateemailrequest", "userid", user);

                // The list filtered by name=G05 must show the edited user and not Admin.
                string list = client.GetStringAsync("configuration/HelpdeskUsers/CurrentUsers.aspx?name=G05").Result;
                Assert.Contains("G05 Jane Doe", list);
                Assert.Contains("jd@example.org", list);
                Assert.DoesNotContain(">Admin<", list);

                // The picture goes as multipart under FileText and is held as a temporary picture,
                // which tempuserpic must return with all seven bytes.
                var upload = new MultipartFormDataContent();
                upload.Add(new StringContent(""), "__VIEWSTATE");
                upload.Add(new ByteArrayContent(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 }), "FileText", "me.jpg");
                Assert.Contains("parent.closeIframex(\"", client.PostAsync(Actions + "uploadhduserimage", upload).Result.Content.ReadAsStringAsync().Result);
                Assert.Equal(7, client.GetByteArrayAsync(Actions + "tempuserpic").Result.Length);
                // Posting picture with an edit stores the temporary picture as the user id plus
                // ".jpg".
                G12Client.Post(client, Actions + "editclientdata&id=" + user, "__VIEWSTATE", "", "displayname", "G05 Jane Doe", "picture", "x");
                Assert.Equal(user + ".jpg", Convert.ToString(Sql.Scalar(site.Database, "SELECT img FROM htblusers WHERE userid = @p0", user)));
                var text = new MultipartFormDataContent();
                text.Add(new StringContent(""), "__VIEWSTATE");
                // A text file is answered through the same closeIframex call, but with an error
                // message.
                text.Add(new StringContent("no picture"), "FileText", "me.txt");
                Assert.Contains("parent.closeIframex(\"Error: during uploading script\")", client.PostAsync(Actions + "uploadhduserimage", text).Result.Content.ReadAsStringAsync().Result);

                Sql.Execute(site.Database, "INSERT INTO tblADusers (ADObjectID, Username, Userdomain, Displayname) VALUES (-505, 'g05jdoe', 'CORP', 'G05 John Doe')");
                // The search by username prefix and domain must find exactly this row: Amount 1 on
                // one page of 250.
                Assert.Contains("\"Amount\":1,\"DisplayNumber\":250,\"PageCount\":1,\"Values\":[[\"-505\",\"g05jdoe\",\"CORP\",\"\",\"G05 John Doe\"]]",
                    client.GetStringAsync(Actions + "showadusers&username=g05j&page=1&display=250&dom=CORP").Result);

                var csv = new MultipartFormDataContent();
                // The CSV is semicolon-separated with a header; its third line has no name and is
                // reported as row 3, so the header counts as row 1.
                csv.Add(new StringContent("Name;Email;Company\nG05 Anna;anna@example.org;ACME\n;nobody@example.org;ACME\n"), "importFile", "users.csv");
                string import = client.PostAsync(Actions + "addcsvusers", csv).Result.Content.ReadAsStringAsync().Result;
                Assert.Contains("\"success\":1,\"failure\":1,\"rowerrors\":[{\"rowNumber\":3,\"message\":\"Fill in a name.\"}]", import);
                // The Company column is stored with the imported user.
                Assert.Equal("ACME", Convert.ToString(Sql.Scalar(site.Database, "SELECT company FROM htblusers WHERE name = 'G05 Anna'")));

                // With no agent license free, changeuserrole with toagent=1 is refused and makes
                // no agent row.
                Assert.Contains("\"Emsg\":\"All your agent licenses are in use.\"", G12Client.Post(client, Actions + "changeuserrole&toagent=1&id=" + user, "teams", ""));
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblagents WHERE userid = @p0", user)));
            }
            finally
            {
                // The G05 prefix covers the renamed Jane and the imported Anna; the AD row is
                // removed by its id.
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE name LIKE 'G05 %'");
                Sql.Execute(site.Database, "DELETE FROM tblADusers WHERE ADObjectID = -505");
            }
        }
    }
}
