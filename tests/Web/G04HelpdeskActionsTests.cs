/*
 * Drives helpdesk/HelpdeskActions.aspx the way the new ticket form and a ticket's pop-up dialogs
 * do, and checks both the answers and the rows the posts leave in the database. Most tests make
 * their ticket through NewTicket, read its id with LastTicket and remove it with deletetickets at
 * the end; some seeded rows, such as type links, teams, users and assets, are removed in finally
 * blocks so that later tests in the shared database do not see them. Many answers are JSON with
 * Error, Emsg, ReturnValues and AddedRows, where Emsg holds either an error text or a result such
 * as a new id or a count.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>helpdesk/HelpdeskActions.aspx (G04): the new ticket form's actions, a ticket's pop-up forms and what they post.</summary>
    [Collection("Web")]
    public class G04HelpdeskActionsTests
    {
        private const string Actions = "helpdesk/HelpdeskActions.aspx?action=";
        private readonly WebConsole site;

        public G04HelpdeskActionsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>Posts the new ticket form (multipart, as its script sends it).</summary>
        private static string NewTicket(HttpClient client, params string[] fields)
        {
            var form = new MultipartFormDataContent();
            // fields alternates names and values, and each value becomes a part under its quoted
            // name: ("tsubject", "Mouse broken") adds a part named "tsubject". An odd count throws
            // IndexOutOfRangeException on the last name.
            for (int i = 0; i < fields.Length; i += 2) form.Add(new StringContent(fields[i + 1]), "\"" + fields[i] + "\"");
            // The body comes back whatever the status code, so the asserts check the JSON rather
            // than the status.
            return client.PostAsync(Actions + "savenewticket", form).Result.Content.ReadAsStringAsync().Result;
        }

        private int LastTicket()
        {
            // The largest id is the ticket made most recently, provided nothing else inserted a
            // ticket in between.
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ticketid) FROM htblticket"));
        }

        [Fact]
        public void A_ticket_made_through_the_new_ticket_form_keeps_its_custom_field_and_shows_in_the_list_and_print_preview()
        {
            // A type 4 custom field with one allowed value, linked to type 1 as required on
            // creation, so the form must draw it and the ticket must keep its value.
            Sql.Execute(site.Database, "INSERT INTO htblcustomfields (name, type) VALUES (@p0, 4)", "Floor");
            int field = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(fieldid) FROM htblcustomfields"));
            Sql.Execute(site.Database, "INSERT INTO htblcustomfieldvalues (fieldid, value) VALUES (@p0, 'Second')", field);
            Sql.Execute(site.Database, "INSERT INTO htbltickettypecustomfield (tickettypeid, fieldid, requiredOnCreation) VALUES (1, @p0, 1)", field);
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    string form = client.GetStringAsync("helpdesk/NewTicket.aspx").Result;
                    // The form draws the field with its id in data-cfid and takes its value in
                    // c_<id>.
                    Assert.Contains("data-cfid=\"" + field + "\"", form);                       // the type's field, drawn by getcustfields
                    Assert.Contains("name=\"c_" + field + "\"", form);

                    // A subject of a single space is refused as missing.
                    Assert.Contains("\"Emsg\":\"A subject is required\"", NewTicket(client, "tsubject", " ", "ttype", "1"));
                    // customfields names the field ids the form sends, and c_<id> carries each
                    // value.
                    string saved = NewTicket(client, "tsubject", "Scanner offline", "ttype", "1", "tpriority", "3", "tdescription", "<b>No light</b>",
                        "clientconcerning", "1", "customfields", field.ToString(), "c_" + field, "Second");
                    int ticket = LastTicket();
                    // On success Emsg holds the new ticket's id.
                    Assert.Contains("\"Error\":false,\"Emsg\":\"" + ticket + "\"", saved);
                    Assert.Equal("Second", Sql.Scalar(site.Database, "SELECT value FROM htblticketcustomfields WHERE ticketid = @p0 AND fieldid = @p1", ticket, field));
                    // The description is stored as a notetype 3 note, with its HTML kept as sent.
                    Assert.Equal("<b>No light</b>", Sql.Scalar(site.Database, "SELECT note FROM htblnotes WHERE ticketid = @p0 AND notetype = 3", ticket));
                    // OpenRequiredFields answers False while the required field has a value, and
                    // True once its row is deleted.
                    Assert.Equal("False", G12Client.Post(client, Actions + "OpenRequiredFields", "ticketids", "{\"" + ticket + "\":\"\"}"));
                    Sql.Execute(site.Database, "DELETE FROM htblticketcustomfields WHERE ticketid = @p0", ticket);
                    Assert.Equal("True", G12Client.Post(client, Actions + "OpenRequiredFields", "ticketids", "{\"" + ticket + "\":\"\"}"));   // the required field is empty

                    // The all-tickets link redirects to a new tab, and the tab's list is fetched
                    // from the Location.
                    HttpResponseMessage tab = client.GetAsync("helpdesk/Tickets.aspx?all=1").Result;
                    Assert.Contains(">Scanner offline</a>", client.GetStringAsync(tab.Headers.Location.ToString()).Result);
                    string print = client.GetStringAsync("helpdesk/PrintPreview.aspx?tid=" + ticket).Result;
                    Assert.Contains("<span>Scanner offline</span>", print);
                    Assert.Contains("<b>No light</b>", print);
                    // SessionHeartbeat answers the bare text "success".
                    Assert.Equal("success", client.GetStringAsync("helpdesk/SessionHeartbeat.ashx").Result);   // the scripts' ping that keeps the session
                }
            }
            finally
            {
                // The type link is removed in finally, so type 1 no longer requires the field if
                // an assert fails.
                Sql.Execute(site.Database, "DELETE FROM htbltickettypecustomfield WHERE fieldid = @p0", field);
            }
        }

        [Fact]
        public void A_tickets_pop_up_forms_assign_change_and_edit_it_and_refuse_what_is_missing()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                NewTicket(client, "tsubject", "Mouse broken", "ttype", "1", "tdescription", "Left button");
                int ticket = LastTicket();
                // The JSON object mapping the ticket id to itself, in the shape the dialogs post
                // their rows.
                string rows = "{\"" + ticket + "\":" + ticket + "}";

                Assert.Contains("id=\"frmAssignTicket\"", client.GetStringAsync(Actions + "assigntickets").Result);
                // Assigns the rows in Assign to agent 1.
                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "assigntickets", "agentid", "1", "Assign", rows));
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT agentid FROM htblticket WHERE ticketid = @p0", ticket)));
                // typeid 0 counts as no type chosen.
                Assert.Contains("\"Emsg\":\"Please select a ticket type\"", G12Client.Post(client, Actions + "changetypes", "typeid", "0", "Alter", rows));
                // Emsg is "1" for the single ticket posted.
                Assert.Contains("\"Emsg\":\"1\"", G12Client.Post(client, Actions + "changepriorities", "priority", "3", "Alter", rows));
                Assert.Equal(3, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT priority FROM htblticket WHERE ticketid = @p0", ticket)));

                // An empty subject is refused, and the form fetched next still shows the old
                // description.
                Assert.Contains("\"Emsg\":\"A subject is required\"", G12Client.Post(client, Actions + "editdescription&id=" + ticket, "id", ticket.ToString(), "subject", ""));
                Assert.Contains("Left button</textarea>", client.GetStringAsync(Actions + "editdescription&id=" + ticket).Result);
                // Subject and description are saved together in one post.
                G12Client.Post(client, Actions + "editdescription&id=" + ticket, "id", ticket.ToString(), "subject", "Mouse fixed", "text", "Both buttons");
                // The subject history still lists the old subject.
                Assert.Contains("Mouse broken", client.GetStringAsync(Actions + "editsubjecthistory&id=" + ticket).Result);
                Assert.Contains("Both buttons", client.GetStringAsync(Actions + "editdescriptionhistory&id=" + ticket).Result);   // the description now, as its copy also reads it

                // Scalar takes the first note of the ticket, which the history check below reads
                // as the description note.
                int note = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT noteid FROM htblnotes WHERE ticketid = @p0", ticket));
                Assert.Contains("[[\"<p>Edited</p>\"]]", G12Client.Post(client, Actions + "editnote&id=" + note, "id", note.ToString(), "text", "<p>Edited</p>"));
                Assert.Contains("Both buttons", client.GetStringAsync(Actions + "editnotehistory&id=" + note).Result);   // the description note, as edited above
                // hours 2 and minutes 15, with no days field, give "0d 2h 15m".
                Assert.Contains("[[\"0d 2h 15m\"]]", G12Client.Post(client, Actions + "settimeworked&id=" + ticket + "&nid=" + note, "hours", "2", "minutes", "15"));
                // The pattern skips five quoted fields between the entry's leading number and the
                // time worked.
                Assert.Matches("\\[47,(\"[^\"]*\",){5}1,\"0d 2h 15m\",0,.*\\[22,", client.GetStringAsync(Actions + "gettickethistory&tid=" + ticket).Result);   // the time worked, then the note edited

                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "unassign&id=" + ticket));
                // unassign leaves agentid NULL, not 0.
                Assert.Equal(DBNull.Value, Sql.Scalar(site.Database, "SELECT agentid FROM htblticket WHERE ticketid = @p0", ticket));
                G12Client.Post(client, Actions + "deletetickets", "ids", ticket.ToString());
                // jumptoticket takes the number with a leading '#' and reports a deleted ticket as
                // not existing.
                Assert.Contains("\"Emsg\":\"This ticket does not exist\"", G12Client.Post(client, Actions + "jumptoticket", "ticknr", "#" + ticket));
            }
        }

        [Fact]
        public void The_ticket_edit_form_saves_the_ticket_its_sla_and_subscribers_and_a_copy_keeps_its_description()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                NewTicket(client, "tsubject", "Screen flickers", "ttype", "1", "tdescription", "Since Monday");
                int ticket = LastTicket();
                // A team is made so the edit form has teams to offer; it is deleted again at the
                // end of the test.
                Sql.Execute(site.Database, "INSERT INTO htblteams (teamname) VALUES ('G04 Desk')");
                int team = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(teamid) FROM htblteams"));
                // The form is fetched once while the ticket has no team and again after
                // changeteams, so both cases are drawn.
                Assert.Contains("id=\"edittickfrm\"", client.GetStringAsync(Actions + "savefrmticket&id=" + ticket).Result);   // a ticket in no team, where teams exist
                G12Client.Post(client, Actions + "changeteams&id=" + ticket, "teamid", team.ToString());
                Assert.Contains("id=\"edittickfrm\"", client.GetStringAsync(Actions + "savefrmticket&id=" + ticket).Result);
                // The SLA posts two times, 0 days 2 hours 0 minutes and 1 day; with nowdate on,
                // slainitial lands about 120 minutes from now, as the InRange check, 10 minutes
                // each way, expects. editfrmsubscribers "1|2" makes agent 1 a subscriber of type
                // 2.
                Assert.Contains("\"ReturnValues\":{}", G12Client.Post(client, Actions + "savefrmticket&id=" + ticket, "tid", ticket.ToString(), "ttype", "1",
                    "state", "1", "priority", "3", "agent", "1", "customticketsla", "on", "slaname", "Fast", "sladay1", "0", "slahour1", "2", "slaminute1", "0",
                    "sladay2", "1", "slahour2", "0", "slaminute2", "0", "nowdate", "on", "editfrmsubscribers", "1|2", "editfrmsubscribersremove", ""));
                // State, priority, agent and SLA name are joined with '|': state 1, priority 3,
                // agent 1 and the name posted.
                Assert.Equal("1|3|1|Fast", Sql.Scalar(site.Database, "SELECT ticketstateid || '|' || priority || '|' || agentid || '|' || slaname FROM htblticket WHERE ticketid = @p0", ticket));
                Assert.Equal(2L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT type FROM htblticketsubscribers WHERE ticketid = @p0 AND agentid = 1", ticket)));
                DateTime initial = Convert.ToDateTime(Sql.Scalar(site.Database, "SELECT slainitial FROM htblticket WHERE ticketid = @p0", ticket));
                Assert.InRange(initial, DateTime.Now.AddMinutes(110), DateTime.Now.AddMinutes(130));

                // One day from now moves slainitial about 24 hours ahead.
                G12Client.Post(client, Actions + "changesla&id=" + ticket, "sladay", "1", "slahour", "0", "slaminute", "0");   // the initial response's time left
                initial = Convert.ToDateTime(Sql.Scalar(site.Database, "SELECT slainitial FROM htblticket WHERE ticketid = @p0", ticket));
                Assert.InRange(initial, DateTime.Now.AddHours(23), DateTime.Now.AddHours(25));
                Func<string> poll = () => client.GetStringAsync(Actions + "pollticket&tid=" + ticket + "&lastnoteid=0&lastfileid=0&lastscheduleid=0").Result;
                // The poll shows the time left as 23 hours and a minute count starting with 5,
                // because the seconds already passed take it just under a day.
                Assert.Contains("\"SLA\":\"<dl><dd>Fast</dd><dd title=\\\"Initial response time\\\" style=\\\"color: #000000;\\\">0 days, 23 hours, 5", poll());
                string page = client.GetStringAsync("helpdesk/ticket.aspx?tid=" + ticket).Result;   // the page opens with it and its buttons
                Assert.Contains("<span><dl><dd>Fast</dd><dd title=\"Initial response time\"", page);
                // The page leaves out the script line that hides the remove button while an SLA is
                // set.
                Assert.DoesNotContain("$('#removesla').hide();", page);
                // removesla takes the ticket ids in ticks, and slaname becomes an empty string
                // rather than NULL.
                G12Client.Post(client, Actions + "removesla", "ticks", ticket.ToString());
                Assert.Equal("", Sql.Scalar(site.Database, "SELECT slaname FROM htblticket WHERE ticketid = @p0", ticket));
                Assert.Contains("\"SLA\":\"\"", poll());
                // agent -1 unassigns, removeticketsla drops the SLA, and editfrmsubscribersremove
                // lists the agents to drop; the check reads "||0" for no agent, an empty name and
                // no subscribers.
                G12Client.Post(client, Actions + "savefrmticket&id=" + ticket, "agent", "-1", "removeticketsla", "on", "editfrmsubscribersremove", "1");
                Assert.Equal("||0", Sql.Scalar(site.Database, "SELECT IFNULL(agentid, '') || '|' || slaname || '|' || (SELECT COUNT(*) FROM htblticketsubscribers WHERE ticketid = @p0) FROM htblticket WHERE ticketid = @p0", ticket));

                // The copy takes the description from the dialog, state 2 and the client data.
                string copy = G12Client.Post(client, Actions + "duplicateticket&id=" + ticket, "duplicatedescription", "<p>Since Tuesday</p>", "state", "2", "clientforcopydata", "1");
                int copied = LastTicket();
                // Emsg holds the copy's id, which is the largest ticketid.
                Assert.Contains("\"Emsg\":\"" + copied + "\"", copy);
                Assert.Equal("Screen flickers", Sql.Scalar(site.Database, "SELECT subject FROM htblticket WHERE ticketid = @p0", copied));
                Assert.Equal("<p>Since Tuesday</p>", Sql.Scalar(site.Database, "SELECT note FROM htblnotes WHERE ticketid = @p0 AND notetype = 3", copied));
                // The filter text matches both tickets; the copy comes first, and Emsg counts the
                // 2 found.
                string mergeable = G12Client.Post(client, Actions + "selectmergeable&page=1", "filter", "Screen flick", "tid", ticket.ToString());
                Assert.Contains("[" + copied + ",\"Screen flickers\"],[" + ticket + ",\"Screen flickers\"]", mergeable);
                Assert.Contains("\"Emsg\":\"2\"", mergeable);
                // With subject posted, the copy takes it instead of the original's subject.
                G12Client.Post(client, Actions + "duplicateticket&id=" + ticket, "subject", "Screen flickers (copy)", "duplicatedescription", "<p>Again</p>", "clientforcopydata", "1");
                Assert.Equal("Screen flickers (copy)", Sql.Scalar(site.Database, "SELECT subject FROM htblticket WHERE ticketid = @p0", LastTicket()));   // the subject edited in the dialog
                // deletetickets takes several ids joined by commas.
                G12Client.Post(client, Actions + "deletetickets", "ids", ticket + "," + copied + "," + LastTicket());
                Sql.Execute(site.Database, "DELETE FROM htblticketteam WHERE teamid = @p0", team);
                Sql.Execute(site.Database, "DELETE FROM htblteams WHERE teamid = @p0", team);
            }
        }

        [Fact]
        public void Pick_up_and_assign_to_me_give_a_ticket_to_the_agent_who_asks()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                NewTicket(client, "tsubject", "Pick me", "ttype", "1", "tdescription", "Up");
                int ticket = LastTicket();
                // assignself takes the ticket id in the form and gives the ticket to agent 1.
                G12Client.Post(client, Actions + "assignself", "id", ticket.ToString());         // the ticket page's Pick up
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT agentid FROM htblticket WHERE ticketid = @p0", ticket)));
                G12Client.Post(client, Actions + "unassign&id=" + ticket);
                // An empty body is the success answer here, and the ticket goes to agent 1 just as
                // with Pick up.
                Assert.Equal("", G12Client.Post(client, Actions + "assignone", "id", ticket.ToString()));   // Assign to me: an answer is shown as an error
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT agentid FROM htblticket WHERE ticketid = @p0", ticket)));
                G12Client.Post(client, Actions + "deletetickets", "ids", ticket.ToString());
            }
        }

        [Fact]
        public void A_type_priority_or_team_changed_on_a_tickets_page_is_answered_as_the_page_shows_it()
        {
            // A team with a colour, set as type 1's team, so that adjustteam can take the ticket
            // into it.
            Sql.Execute(site.Database, "INSERT INTO htblteams (teamname, color) VALUES ('G04 Printers', '#123456')");
            int team = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(teamid) FROM htblteams"));
            Sql.Execute(site.Database, "UPDATE htbltickettypes SET teamid = @p0 WHERE tickettypeid = 1", team);
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    NewTicket(client, "tsubject", "Toner low", "ttype", "1", "tdescription", "Grey prints");
                    int ticket = LastTicket();
                    string row = "{\"" + ticket + "\":\"\"}";
                    // adjustteam on moves the ticket into type 1's team along with the type.
                    string type = G12Client.Post(client, Actions + "changetypes&tid=" + ticket, "adjustteam", "on", "typeid", "1", "Alter", row);
                    Assert.Contains("\"TypeName\":\"Question\"", type);
                    Assert.Contains("\"AdjustTeam\":\"1\",\"TeamName\":\"G04 Printers\",\"TeamColor\":\"#123456\"", type);   // the type's team
                    Assert.Equal(team, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT teamid FROM htblticketteam WHERE ticketid = @p0", ticket)));
                    // With tid in the query, the answers carry the values the ticket page redraws:
                    // the priority's name, and the team's name and colour.
                    Assert.Contains("\"AddedRows\":[[\"High\",", G12Client.Post(client, Actions + "changepriorities&tid=" + ticket, "priority", "3", "Alter", row));
                    Assert.Contains("\"AddedRows\":[[\"G04 Printers\",\"#123456\"]]", G12Client.Post(client, Actions + "changeteams&tid=" + ticket, "teamid", team.ToString(), "Ok", row));
                    G12Client.Post(client, Actions + "deletetickets", "ids", ticket.ToString());
                }
            }
            finally
            {
                // Type 1 and the team links are reset even when an assert fails, since type 1 is
                // shared by other tests.
                Sql.Execute(site.Database, "UPDATE htbltickettypes SET teamid = NULL WHERE tickettypeid = 1");
                Sql.Execute(site.Database, "DELETE FROM htblticketteam WHERE teamid = @p0", team);
                Sql.Execute(site.Database, "DELETE FROM htblteams WHERE teamid = @p0", team);
            }
        }

        [Fact]
        public void The_asset_picker_lists_the_assets_found_and_those_chosen_are_added_to_the_ticket_or_the_tickets_checked_in_the_list()
        {
            // An asset with a name, domain and IP address that the picker's search must find.
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain, IPAddress) VALUES ('g04\\plotter', 'G04-PLOTTER', 16, 'g04', '10.4.0.7')");
            int asset = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetName = 'G04-PLOTTER'"));
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    NewTicket(client, "tsubject", "Plotter jams", "ttype", "1", "tdescription", "A0 paper");
                    int ticket = LastTicket();
                    // getassets searches with s and pages with length and page; Emsg holds the
                    // number found.
                    string found = client.GetStringAsync(Actions + "getassets&tid=" + ticket + "&length=100&page=1&s=plotter").Result;
                    Assert.Contains("\"Emsg\":\"1\"", found);
                    // Each asset row holds id, domain, IP address, type name, name and icon.
                    Assert.Contains("[\"" + asset + "\",\"g04\",\"10.4.0.7\",\"Printer\",\"G04-PLOTTER\",\"printer10.png\"]", found);
                    // The chosen assets go in agentid as a JSON array of ids, and Add holds the
                    // ticket rows.
                    G12Client.Post(client, Actions + "addasset&tid=" + ticket, "agentid", "[\"" + asset + "\"]", "Add", "{\"" + ticket + "\":\"\"}");   // the picker's JSON array
                    Assert.Equal(asset, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT assetid FROM htblticketasset WHERE ticketid = @p0", ticket)));
                    NewTicket(client, "tsubject", "Plotter jams again", "ttype", "1", "tdescription", "A1 paper");
                    int checkedInList = LastTicket();
                    // tid -1 adds the assets to the tickets in Add instead of to one ticket's
                    // page.
                    G12Client.Post(client, Actions + "addasset&tid=-1", "agentid", "[\"" + asset + "\"]", "Add", "{\"" + checkedInList + "\":" + checkedInList + "}");
                    Assert.Equal(asset, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT assetid FROM htblticketasset WHERE ticketid = @p0", checkedInList)));
                    G12Client.Post(client, Actions + "deletetickets", "ids", ticket + "," + checkedInList);
                }
            }
            finally
            {
                // Ticket links go before the asset they point to.
                Sql.Execute(site.Database, "DELETE FROM htblticketasset WHERE assetid = @p0", asset);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID = @p0", asset);
            }
        }

        [Fact]
        public void A_tickets_user_is_edited_and_their_tickets_move_to_another_user_who_replaces_them_on_a_merge()
        {
            // One user with an empty domain and one with a domain; the first is edited and then
            // merged into the second.
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name) VALUES ('g04from', '', 'G04 From')");
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name) VALUES ('g04to', 'g04', 'G04 To')");
            int from = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT userid FROM htblusers WHERE username = 'g04from'"));
            int to = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT userid FROM htblusers WHERE username = 'g04to'"));
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    NewTicket(client, "tsubject", "Keyboard missing", "ttype", "1", "tdescription", "Gone", "clientconcerning", from.ToString());
                    int ticket = LastTicket();
                    // edittickclient saves the display name, company with its lock, and info for
                    // the user in id.
                    G12Client.Post(client, Actions + "edittickclient&tid=" + ticket, "id", from.ToString(), "displayname", "G04 From Renamed", "company", "Acme",
                        "companylock", "on", "info", "Floor 2", "delimg", "0", "picture", "");
                    // companyLock reads 1 after the checkbox was posted as "on".
                    Assert.Equal("G04 From Renamed|Acme|1|Floor 2", Sql.Scalar(site.Database, "SELECT name || '|' || company || '|' || companyLock || '|' || info FROM htblusers WHERE userid = @p0", from));
                    // Reopening the form shows the lock box checked.
                    Assert.Contains("id=\"companylock\" type=\"checkbox\" style=\"float: left;\"  checked=\"checked\"", client.GetStringAsync(Actions + "edittickclient&tid=" + ticket).Result);

                    // addfromoutside adds the user in cctoadd as a related user of the ticket.
                    G12Client.Post(client, Actions + "addfromoutside&id=" + ticket, "cctoadd", to.ToString());
                    Assert.Equal(1L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblticketuserrelation WHERE ticketid = @p0 AND userid = @p1", ticket, to)));
                    // Adding a subscriber answers with [agent id, name].
                    Assert.Contains("\"AddedRows\":[[1,\"Admin\"]]", G12Client.Post(client, Actions + "selectsubscribers&id=" + ticket, "agentid", "1"));
                    Assert.Contains("\"Emsg\":\"Please select an agent\"", G12Client.Post(client, Actions + "selectsubscribers&id=" + ticket, "agentid", ""));
                    Assert.Contains("\"Emsg\":\"Please select an article\"", G12Client.Post(client, Actions + "selectknowledge&new=1", "kbid", "0"));

                    // transferfromuser needs a user in clientid.
                    Assert.Contains("\"Emsg\":\"Please select a user\"", G12Client.Post(client, Actions + "transferfromuser&single=1&id=" + from, "clientid", ""));
                    G12Client.Post(client, Actions + "transferfromuser&single=1&id=" + from, "clientid", to.ToString());
                    // The transfer moves the ticket to the other user and keeps the old user's
                    // row.
                    Assert.Equal(to, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT fromuserid FROM htblticket WHERE ticketid = @p0", ticket)));
                    Assert.NotNull(Sql.Scalar(site.Database, "SELECT userid FROM htblusers WHERE userid = @p0", from));
                    // A merge also removes the source user.
                    G12Client.Post(client, Actions + "mergewithaduser&single=1&id=" + from, "clientid", to.ToString());
                    Assert.Null(Sql.Scalar(site.Database, "SELECT userid FROM htblusers WHERE userid = @p0", from));
                    G12Client.Post(client, Actions + "deletetickets", "ids", ticket.ToString());
                }
            }
            finally
            {
                // Relation rows go before the users they point to.
                Sql.Execute(site.Database, "DELETE FROM htblticketuserrelation WHERE userid = @p0", to);
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE userid IN (@p0, @p1)", from, to);
            }
        }

        [Fact]
        public void A_user_submits_an_address_that_no_other_user_has_and_sees_his_settings()
        {
            // A user already holding an address; the Unauthenticated user's e-mail is kept for the
            // finally block to restore.
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name, email) VALUES ('g04mail', 'g04', 'G04 Mail', 'taken@g04.example')");
            object before = Sql.Scalar(site.Database, "SELECT email FROM htblusers WHERE username = 'Unauthenticated'");
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    Assert.Contains("id=\"submitemailfrm\"", client.GetStringAsync(Actions + "submitemail").Result);
                    // A blank address is refused as not valid.
                    Assert.Contains("\"Emsg\":\"Please fill in a valid e-mail address\"", G12Client.Post(client, Actions + "submitemail", "email", " ", "language", "1"));
                    // An address already held, typed with a capital letter, is answered with "-2"
                    // and the address as stored, so the match ignores case.
                    Assert.Contains("[[\"-2\",\"taken@g04.example\"]]", G12Client.Post(client, Actions + "submitemail", "email", "Taken@g04.example", "language", "1"));
                    // A free address is answered with "1" and lands on the Unauthenticated user's
                    // row.
                    Assert.Contains("[[\"1\",\"admin@g04.example\"]]", G12Client.Post(client, Actions + "submitemail", "email", "admin@g04.example", "language", "1"));
                    Assert.Equal("admin@g04.example", Sql.Scalar(site.Database, "SELECT email FROM htblusers WHERE username = 'Unauthenticated'"));
                    Assert.Contains("Manual", client.GetStringAsync(Actions + "userconfig").Result);   // the helpdesk's assigning, beside the agent's settings
                }
            }
            finally
            {
                Sql.Execute(site.Database, "UPDATE htblusers SET email = @p0 WHERE username = 'Unauthenticated'", before);
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE username = 'g04mail'");
            }
        }

        [Fact]
        public void Closing_asks_whether_a_field_required_on_closing_is_empty_by_the_pages_gets_and_post()
        {
            // A text field required on closing for type 1, left empty on the new ticket.
            Sql.Execute(site.Database, "INSERT INTO htblcustomfields (name, type) VALUES (@p0, 1)", "Cause");
            int field = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(fieldid) FROM htblcustomfields"));
            Sql.Execute(site.Database, "INSERT INTO htbltickettypecustomfield (tickettypeid, fieldid, requiredOnClosing) VALUES (1, @p0, 1)", field);
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    NewTicket(client, "tsubject", "Fan noisy", "ttype", "1", "tdescription", "Loud");
                    int ticket = LastTicket();
                    // The GET and the POST with ticketid both answer True while the field is
                    // empty.
                    Assert.Equal("True", client.GetStringAsync(Actions + "OpenRequiredFields&ticketid=" + ticket).Result);   // the note form and the state menu
                    Assert.Equal("True", G12Client.Post(client, Actions + "OpenRequiredFields&ticketid=" + ticket));   // the Close button
                    Sql.Execute(site.Database, "INSERT INTO htblticketcustomfields (ticketid, fieldid, value) VALUES (@p0, @p1, 'Dust')", ticket, field);
                    // ticketids takes a JSON object, URL-escaped in the query; with the value now
                    // set the answer is False.
                    Assert.Equal("False", client.GetStringAsync(Actions + "OpenRequiredFields&ticketids=" + Uri.EscapeDataString("{\"" + ticket + "\":\"\"}")).Result);   // an event that closes it
                    G12Client.Post(client, Actions + "deletetickets", "ids", ticket.ToString());
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htbltickettypecustomfield WHERE fieldid = @p0", field);
            }
        }

        [Fact]
        public void A_subscribers_notification_type_is_changed_and_the_subscriber_removed_by_the_pages_posts()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // subscribers "1|1" makes agent 1 a subscriber, whose row is then looked up.
                NewTicket(client, "tsubject", "Disk full", "ttype", "1", "tdescription", "C:", "subscribers", "1|1");
                int ticket = LastTicket();
                int subscriber = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT subscriberid FROM htblticketsubscribers WHERE ticketid = @p0", ticket));
                // type=3 changes the subscription's notification type.
                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "altersubscription&id=" + subscriber + "&type=3"));
                Assert.Equal(3L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT type FROM htblticketsubscribers WHERE subscriberid = @p0", subscriber)));
                G12Client.Post(client, Actions + "altersubscription&id=" + subscriber + "&type=0");   // its delete icon
                // type=0 deletes the row, so the lookup finds nothing and gives null.
                Assert.Null(Sql.Scalar(site.Database, "SELECT type FROM htblticketsubscribers WHERE subscriberid = @p0", subscriber));
                G12Client.Post(client, Actions + "deletetickets", "ids", ticket.ToString());
            }
        }

        [Fact]
        public void A_template_is_deleted_by_the_select_template_dialogs_post()
        {
            Sql.Execute(site.Database, "INSERT INTO htbltemplates (name, text, categoryid) VALUES ('G04 Old reply', 'Hello', 0)");
            int template = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(templateid) FROM htbltemplates"));
            using (HttpClient client = G12Client.Admin(site))
                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "deltemplate&tempid=" + template));
            Assert.Null(Sql.Scalar(site.Database, "SELECT name FROM htbltemplates WHERE templateid = @p0", template));
        }

        [Fact]
        public void A_templates_file_inserted_into_a_new_ticket_or_a_note_is_kept_as_its_attachment()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // A template with a 3-byte file, posted as multipart with a file name.
                var form = new MultipartFormDataContent { { new StringContent("G04 Manual"), "\"name\"" }, { new StringContent("<p>See the manual</p>"), "\"text\"" },
                    { new StringContent("0"), "\"category\"" }, { new ByteArrayContent(new byte[] { 1, 2, 3 }), "\"file\"", "manual.pdf" } };
                client.PostAsync(Actions + "addnewtemplate", form).Wait();
                int template = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(templateid) FROM htbltemplates"));
                // The stored file name is the template id, '_' and the uploaded name: template 12
                // gives "12_manual.pdf".
                string file = template + "_manual.pdf";
                // selecttemplate answers the prefix length and the stored name: 3 for "12_" in the
                // example above.
                Assert.Contains("[" + (template + "_").Length + ",\"" + file + "\"]", G12Client.Post(client, Actions + "selecttemplate", "templateid", template.ToString(), "clientid", "1"));
                // templateattachments gives a number, and templateattachment<n> names the stored
                // file.
                NewTicket(client, "tsubject", "Where is the manual", "ttype", "1", "tdescription", "<p>See the manual</p>", "templateattachments", "1", "templateattachment1", file);
                int ticket = LastTicket();
                // The note posts number 2, so the attachment is taken from templateattachment2.
                G12Client.Post(client, "helpdesk/HelpdeskActions2.aspx?action=sendmessage&tid=" + ticket, "txtmail", "Here it is", "templateattachments", "2", "templateattachment2", file);   // the first removed from the form
                // The ticket's notes must have two attachments named manual.pdf, without the
                // prefix, each holding the 3 bytes uploaded.
                Assert.Equal(2L, Convert.ToInt64(Sql.Scalar(site.Database, @"SELECT COUNT(*) FROM htblattachements INNER JOIN htblnotes ON htblnotes.noteid = htblattachements.noteid
                    INNER JOIN htblfiles ON htblfiles.fileid = htblattachements.fileid WHERE htblnotes.ticketid = @p0 AND htblattachements.filename = 'manual.pdf' AND length(htblfiles.data) = 3", ticket)));
                G12Client.Post(client, Actions + "deltemplate&tempid=" + template);
                G12Client.Post(client, Actions + "deletetickets", "ids", ticket.ToString());
            }
        }

        [Fact]
        public void A_copy_gets_the_follow_up_chosen_in_the_duplicate_dialog()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                NewTicket(client, "tsubject", "Badge lost", "ttype", "1", "tdescription", "At lunch");
                int ticket = LastTicket();
                // followuptype -2 takes the days from custfol.
                G12Client.Post(client, Actions + "duplicateticket&id=" + ticket, "duplicatedescription", "<p>Again</p>", "clientforcopydata", "1", "followuptype", "-2", "custfol", "3");
                // The copy gets followup 1 and a date 3 days from today.
                Assert.Equal(DateTime.Today.AddDays(3), Convert.ToDateTime(Sql.Scalar(site.Database, "SELECT followupdate FROM htblticket WHERE ticketid = @p0 AND followup = 1", LastTicket())));
                G12Client.Post(client, Actions + "deletetickets", "ids", ticket + "," + LastTicket());
            }
        }

        [Fact]
        public void The_user_picker_is_told_how_many_users_it_found_for_its_pages()
        {
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name) VALUES ('g04pick1', '', 'G04 Picked One'), ('g04pick2', '', 'G04 Picked Two')");
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    // length 1 and page 2 ask for the second user found, while Emsg still counts
                    // both matches.
                    string found = client.GetStringAsync(Actions + "getclients&length=1&page=2&hdusersonly=0&domonly=0&excluded=&s=G04 Picked").Result;
                    Assert.Contains("\"Emsg\":\"2\"", found);
                    Assert.Contains("\"G04 Picked Two\"", found);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE username IN ('g04pick1', 'g04pick2')");
            }
        }

        [Fact]
        public void The_new_ticket_forms_user_and_cc_user_pickers_answer_the_users_chosen()
        {
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name) VALUES ('g04cc1', '', 'G04 Cc One'), ('g04cc2', '', 'G04 Cc Two')");
            try
            {
                string ids = Sql.Scalar(site.Database, "SELECT MIN(userid) FROM htblusers WHERE username LIKE 'g04cc%'") + "," + Sql.Scalar(site.Database, "SELECT MAX(userid) FROM htblusers WHERE username LIKE 'g04cc%'");
                using (HttpClient client = G12Client.Admin(site))
                {
                    // With single, only the first id is posted, and the answer names that user
                    // alone.
                    string user = G12Client.Post(client, Actions + "selectclient&single=1", "clientid", ids.Split(',')[0], "adclientid", "", "ticketid", "");
                    Assert.Contains("\"Error\":false", user);
                    Assert.DoesNotContain("G04 Cc Two", user);
                    // Without single, every id in the comma list comes back.
                    string cc = G12Client.Post(client, Actions + "selectclient&excluded=", "clientid", ids, "adclientid", "", "ticketid", "");
                    Assert.Contains("\"G04 Cc One\"", cc);
                    Assert.Contains("\"G04 Cc Two\"", cc);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE username LIKE 'g04cc%'");
            }
        }

        [Fact]
        public void A_saved_filter_is_renamed_but_not_to_an_empty_title()
        {
            // A saved filter owned by user 1 with a title to rename.
            Sql.Execute(site.Database, "INSERT INTO htblcustomticketfilters (userid, title) VALUES (1, @p0)", "Printers");
            int filter = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(filterid) FROM htblcustomticketfilters"));
            using (HttpClient client = G12Client.Admin(site))
            {
                // The rename form shows the current title.
                Assert.Contains("Printers", client.GetStringAsync(Actions + "renamefiler&fid=" + filter).Result);
                Assert.Contains("\"Emsg\":\"Please fill in a title\"", G12Client.Post(client, Actions + "renamefiler&fid=" + filter, "newtitle", " "));
                // On success Emsg echoes the new title.
                Assert.Contains("\"Emsg\":\"Laser printers\"", G12Client.Post(client, Actions + "renamefiler&fid=" + filter, "newtitle", "Laser printers"));
            }
            Sql.Execute(site.Database, "DELETE FROM htblcustomticketfilters WHERE filterid = @p0", filter);
        }
    }
}
