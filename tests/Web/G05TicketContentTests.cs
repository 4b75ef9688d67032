/*
 * Drives the ticket-content configuration screen over HTTP as an admin and checks each change in
 * two places: in the answer the actions page returns (an Emsg refusal, AddedRows table rows or
 * ReturnValues) and in the database rows read back through Sql. Each test opens a client from the
 * WebConsole fixture, posts alternating field names and values, and builds later URLs from ids
 * that the Id helper looks up by name. Every row a test creates has a name starting with "G05 ",
 * so the finally blocks can delete by that prefix. Tests that change built-in rows (the Open
 * state, the default priority, priority order) first read the old values or reset them afterwards.
 * Row posts a whole table row with the action name in the form body, and Cells counts the cells of
 * the first row in an answer.
 */
using System;
using System.Linq;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>
    /// xUnit injects the WebConsole through the "Web" collection, and tests in one collection never
    /// run in parallel, so these database edits do not interleave with other tests in the
    /// collection.
    /// </summary>
    [Collection("Web")]
    public class G05TicketContentTests
    {
        /// <summary>
        /// Ends in "action=", so appending an action name, plus any "&amp;key=value" pairs, gives
        /// the full URL. The path is relative and resolves against the client's base address.
        /// </summary>
        private const string Actions = "configuration/TicketContent/TicketContentActions.aspx?action=";
        /// <summary>
        /// Provides the Database that every Sql call and the Id helper run against.
        /// </summary>
        private readonly WebConsole site;

        public G05TicketContentTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Adds one item of each kind through its add action, refuses an empty or duplicate name,
        /// then reloads the page to check that everything is listed and edits two cells in place.
        /// </summary>
        [Fact]
        public void A_ticket_type_state_priority_and_source_are_added_and_listed_on_the_page_and_an_empty_name_is_refused()
        {
            // The try/finally is the body of the using, so cleanup runs even when an assertion
            // throws, and it runs before the client is disposed.
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // .Result blocks until the GET completes. The two markers show that the full
                // configuration page loaded, not an error page.
                string page = client.GetStringAsync("configuration/TicketContent/Default.aspx").Result;
                Assert.Contains("<div id=\"navigationLeft\">", page);
                Assert.Contains("<title>Ticket Content | Configuration</title>", page);
                // A GET of an add action, with nothing posted, returns the form, which must
                // include the statename input.
                Assert.Contains("name=\"statename\"", client.GetStringAsync(Actions + "addticketstate").Result);

                // The names and values alternate, so "__VIEWSTATE" is posted with an empty value
                // and "typename" with an empty name. This triggers the refusal.
                Assert.Contains("\"Emsg\":\"Fill in a name.\"", G12Client.Post(client, Actions + "addtickettype", "__VIEWSTATE", "", "typename", ""));
                // The team is inserted directly because the test only needs it as the default team
                // of the new type.
                Sql.Execute(site.Database, "INSERT INTO htblteams (teamname) VALUES ('G05 Desk')");
                string desk = Id("teamid", "htblteams", "G05 Desk", "teamname");
                G12Client.Post(client, Actions + "addtickettype", "__VIEWSTATE", "", "typename", "G05 Hardware", "defnotetype", "2", "timeworked", "on", "defteam", desk);
                Assert.Equal(desk, Convert.ToString(Sql.Scalar(site.Database, "SELECT teamid FROM htbltickettypeteams WHERE tickettypeid = @p0", Id("tickettypeid", "htbltickettypes", "G05 Hardware", "typename"))));   // the teams' table lists it
                G12Client.Post(client, Actions + "addticketstate", "__VIEWSTATE", "", "statename", "G05 Waiting", "color", "#123456", "description", "G05 waits for the user");
                Assert.Contains("\"Emsg\":\"This name is already in use.\"", G12Client.Post(client, Actions + "addticketstate", "__VIEWSTATE", "", "statename", "G05 Waiting"));
                G12Client.Post(client, Actions + "addpriority", "__VIEWSTATE", "", "priority", "G05 Urgent", "color", "#FF0000");
                G12Client.Post(client, Actions + "addticketsource", "__VIEWSTATE", "", "name", "G05 Chat", "icon", "chat.png", "description", "G05 the chat");

                Sql.Execute(site.Database, "INSERT INTO htblcustomfields (name, type) VALUES ('G05 Colour', 5)");
                // MAX(fieldid) takes the highest field id, so the value attaches to the field
                // inserted on the line before.
                Sql.Execute(site.Database, "INSERT INTO htblcustomfieldvalues (fieldid, value) SELECT MAX(fieldid), 'G05 Blue' FROM htblcustomfields");

                // Re-read after all the adds, so each assertion below proves that the page renders
                // rows from the database.
                page = client.GetStringAsync("configuration/TicketContent/Default.aspx").Result;
                Assert.Contains("G05 Colour", page);
                Assert.Contains("<td axis=\"typename\">G05 Hardware", page);
                // The new state's name cell carries class "lock".
                Assert.Contains("<td axis=\"statename\" class=\"lock\">G05 Waiting</td>", page);
                Assert.Contains("G05 waits for the user", page);
                // The priority is listed as a select option whose value is its database id and
                // whose text takes the posted colour.
                Assert.Contains("<option value=\"" + Id("priority", "htblpriorities", "G05 Urgent") + "\" style=\"color: #FF0000\" >G05 Urgent", page);
                Assert.Contains("<td axis=\"name\">G05 Chat", page);
                Assert.Contains("G05 the chat", page);
                Assert.Equal(2, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT notetype FROM htbltickettypes WHERE typename = 'G05 Hardware'")));
                Assert.True(Convert.ToBoolean(Sql.Scalar(site.Database, "SELECT timeworked FROM htbltickettypes WHERE typename = 'G05 Hardware'")));

                // Both ids are fetched before the edits because the edits change the type's name.
                string type = Id("tickettypeid", "htbltickettypes", "G05 Hardware", "typename"), source = Id("sourceid", "htblsource", "G05 Chat");   // cells edited in place, as ConfigTable.js posts them
                // The answer echoes the new name HTML-encoded, so "&" comes back as "&amp;" inside
                // AddedRows.
                Assert.Contains("\"AddedRows\":[[\"G05 Hardware &amp; cables\"]]", G12Client.Post(client, Actions + "tbltickettypes", "value", "G05 Hardware & cables", "tickettypeid", type, "originalvalue", "G05 Hardware"));
                // A single space counts as empty and is refused like an empty name.
                Assert.Contains("\"Emsg\":\"Fill in a name.\"", G12Client.Post(client, Actions + "tbltickettypes", "value", " ", "tickettypeid", type));
                G12Client.Post(client, Actions + "tblticketsources", "value", "G05 the live chat", "sourceid", source, "name", "G05 Chat");
                // A single query joins the type name and the source description with "|", so one
                // Equal checks both edits.
                Assert.Equal("G05 Hardware & cables|G05 the live chat", Sql.Scalar(site.Database, "SELECT typename || '|' || (SELECT description FROM htblsource WHERE sourceid = @p1) FROM htbltickettypes WHERE tickettypeid = @p0", type, source));
            }
            finally
            {
                // Values are removed before their field. All deletes match the "G05 " prefix, so
                // they also catch rows left by a failed earlier run.
                Sql.Execute(site.Database, "DELETE FROM htblcustomfieldvalues WHERE value = 'G05 Blue'");
                Sql.Execute(site.Database, "DELETE FROM htblcustomfields WHERE name = 'G05 Colour'");
                Sql.Execute(site.Database, "DELETE FROM htbltickettypes WHERE typename LIKE 'G05 %'");
                Sql.Execute(site.Database, "DELETE FROM htblticketstates WHERE statename LIKE 'G05 %'");
                Sql.Execute(site.Database, "DELETE FROM htblpriorities WHERE name LIKE 'G05 %'");
                Sql.Execute(site.Database, "DELETE FROM htblsource WHERE name LIKE 'G05 %'");
                // Link rows are removed before the team itself because the subquery finds them
                // through the team's name.
                Sql.Execute(site.Database, "DELETE FROM htbltickettypeteams WHERE teamid IN (SELECT teamid FROM htblteams WHERE teamname = 'G05 Desk')");
                Sql.Execute(site.Database, "DELETE FROM htblteams WHERE teamname = 'G05 Desk'");
            }
        }

        /// <summary>
        /// Builds a state that is used by a ticket and by an auto-close rule, then deletes it three
        /// ways: with no replacement, with itself as the replacement, and with Open.
        /// </summary>
        [Fact]
        public void A_deleted_state_hands_its_tickets_and_closing_rules_to_the_replacement_chosen_and_none_chosen_is_refused()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                G12Client.Post(client, Actions + "addticketstate", "__VIEWSTATE", "", "statename", "G05 On hold", "color", "#123456");
                string state = Id("ticketstateid", "htblticketstates", "G05 On hold", "statename");
                string open = Id("ticketstateid", "htblticketstates", "Open", "statename");
                Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject) VALUES (@p0, 'G05 ticket')", state);
                Sql.Execute(site.Database, "INSERT INTO htblautomaticclose (name) VALUES ('G05 rule')");
                string rule = Id("autocloseid", "htblautomaticclose", "G05 rule");
                // Links the rule to the new state, so the delete dialog must list the rule as a
                // conflict.
                Sql.Execute(site.Database, "INSERT INTO htblautomaticcloseticketstates (autocloseid, ticketstateid) VALUES (@p0, @p1)", rule, state);

                // The delete dialog lists the rule as an li keyed by its id. Its table of possible
                // replacements must leave out the state being deleted.
                string dialog = client.GetStringAsync(Actions + "delticketstate&id=" + state).Result;
                Assert.Contains("<li data-id=\"" + rule + "\">", dialog);
                Assert.DoesNotContain("<tr data-id=\"" + state + "\"", dialog);
                // An empty newid is refused.
                Assert.Contains("\"Emsg\":\"Select a replacement.\"", G12Client.Post(client, Actions + "delticketstate&id=" + state, "__VIEWSTATE", "", "newid", ""));
                // Naming the state as its own replacement returns empty conflict lists, unlike the
                // oldid/newid pair that the completed delete returns below.
                Assert.Contains("\"ReturnValues\":{\"templateConflicts\":[],\"autoCloseConflicts\":[]}", G12Client.Post(client, Actions + "delticketstate&id=" + state, "__VIEWSTATE", "", "newid", state));
                // The completed delete returns both ids as bare JSON numbers.
                Assert.Contains("\"ReturnValues\":{\"oldid\":" + state + ",\"newid\":" + open + "}",
                    G12Client.Post(client, Actions + "delticketstate&id=" + state, "__VIEWSTATE", "", "newid", open));
                Assert.Equal(open, Convert.ToString(Sql.Scalar(site.Database, "SELECT ticketstateid FROM htblticket WHERE subject = 'G05 ticket'")));
                Assert.Equal(open, Convert.ToString(Sql.Scalar(site.Database, "SELECT ticketstateid FROM htblautomaticcloseticketstates WHERE autocloseid = @p0", rule)));
                // A null scalar means no row is left with that name.
                Assert.Null(Sql.Scalar(site.Database, "SELECT ticketstateid FROM htblticketstates WHERE statename = 'G05 On hold'"));
            }
            finally
            {
                // The rule's state links are removed before the rule itself, while the subquery
                // can still find the rule by name.
                Sql.Execute(site.Database, "DELETE FROM htblautomaticcloseticketstates WHERE autocloseid IN (SELECT autocloseid FROM htblautomaticclose WHERE name = 'G05 rule')");
                Sql.Execute(site.Database, "DELETE FROM htblautomaticclose WHERE name = 'G05 rule'");
                Sql.Execute(site.Database, "DELETE FROM htblticket WHERE subject = 'G05 ticket'");
                Sql.Execute(site.Database, "DELETE FROM htblticketstates WHERE statename LIKE 'G05 %'");
            }
        }

        /// <summary>
        /// The client is opened before try here because the default priority and the two priority
        /// ids are read first and used by the finally block.
        /// </summary>
        [Fact]
        public void The_default_priority_the_order_of_the_priorities_and_a_states_colour_are_kept_and_only_a_default_select_is_set()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // Saved so that the finally block can put the setup row back.
                string before = Convert.ToString(Sql.Scalar(site.Database, "SELECT defaultpriority FROM htblhdsetup"));
                string low = Id("priority", "htblpriorities", "Low"), high = Id("priority", "htblpriorities", "High");
                try
                {
                    // selectchange takes its type and value from the query string and posts no
                    // form fields.
                    G12Client.Post(client, Actions + "selectchange&type=defaultpriority&val=" + high);
                    Assert.Equal(high, Convert.ToString(Sql.Scalar(site.Database, "SELECT defaultpriority FROM htblhdsetup")));
                    // A select type other than the default priority is refused with "Nothing to
                    // change."
                    Assert.Contains("\"Emsg\":\"Nothing to change.\"", G12Client.Post(client, Actions + "selectchange&type=disablehelpdesk&val=1"));

                    G12Client.Post(client, Actions + "prioritysortchange&id=" + high + "&oid=" + low);
                    G12Client.Post(client, Actions + "statecolor&id=" + Id("ticketstateid", "htblticketstates", "Open", "statename"), "color", "#00AA00");
                    string page = client.GetStringAsync("configuration/TicketContent/Default.aspx").Result;
                    Assert.True(page.IndexOf("<td axis=\"name\">High") < page.IndexOf("<td axis=\"name\">Low"));
                    Assert.Contains("class=\"colorSelect stylish\" style=\"background-color: #00AA00", page);
                }
                finally
                {
                    Sql.Execute(site.Database, "UPDATE htblhdsetup SET defaultpriority = @p0", before);
                    // Resets the sort order of every priority to 0, not just the two that moved.
                    Sql.Execute(site.Database, "UPDATE htblpriorities SET sortorder = 0");
                    // Open's colour is set back to a fixed value rather than one read before the
                    // test.
                    Sql.Execute(site.Database, "UPDATE htblticketstates SET color = '#0084B4' WHERE statename = 'Open'");
                }
            }
        }

        /// <summary>
        /// Builds a list field with values and a plain field, nests the plain field under one value
        /// on a ticket type, then deletes both fields and checks what goes with them.
        /// </summary>
        [Fact]
        public void A_list_custom_field_is_added_with_its_values_placed_on_a_ticket_type_with_a_field_under_a_value_and_deleted_and_an_unknown_type_is_refused()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // A type the page does not know (99) is refused before any field is created.
                Assert.Contains("\"Emsg\":\"Select a type.\"", G12Client.Post(client, Actions + "addcustomfield", "__VIEWSTATE", "", "name", "G05 Size", "type", "99"));
                G12Client.Post(client, Actions + "addcustomfield", "__VIEWSTATE", "", "name", "G05 Size", "type", "5", "nroffields", "2", "val1", "G05 Small", "color1", "#FF0000", "val2", "");
                string field = Id("fieldid", "htblcustomfields", "G05 Size");
                // delimitedfieldinput is split on commas into one value per item.
                G12Client.Post(client, Actions + "addvalues&id=" + field, "__VIEWSTATE", "", "delimitedfieldinput", "G05 Medium,G05 Large");
                string list = client.GetStringAsync(Actions + "getCustomFields").Result;
                Assert.Contains("G05 Size", list);
                Assert.Contains("G05 Large", list);
                Assert.Equal(3, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblcustomfieldvalues WHERE fieldid = @p0", field)));

                G12Client.Post(client, Actions + "addcustomfield", "__VIEWSTATE", "", "name", "G05 Serial", "type", "1");
                string serial = Id("fieldid", "htblcustomfields", "G05 Serial");
                string small = Convert.ToString(Sql.Scalar(site.Database, "SELECT fieldvalueid FROM htblcustomfieldvalues WHERE value = 'G05 Small'"));
                // MIN(tickettypeid) picks an existing type, so the test needs no type of its own.
                string type = Convert.ToString(Sql.Scalar(site.Database, "SELECT MIN(tickettypeid) FROM htbltickettypes"));
                // Each key is "custom_" plus the field id. Size is selected, required and first.
                // Serial is second, and its parentid and parentvalueid place it under Size's value
                // Small ("fieldvalue_" plus that value's id).
                G12Client.Post(client, Actions + "altertypecustomfields&id=" + type, "__VIEWSTATE", "", "fieldsJSON",
                    "{\"custom_" + field + "\":{\"id\":" + field + ",\"selected\":true,\"required\":true,\"order\":0},\"custom_" + serial + "\":{\"id\":" + serial
                    + ",\"selected\":true,\"order\":1,\"parentid\":\"custom_" + field + "\",\"parentvalueid\":\"fieldvalue_" + small + "\"}}");
                // A GET of the same action returns the tree as a JSON string inside the JSON
                // answer, which is why the expected text has escaped quotes.
                string tree = client.GetStringAsync(Actions + "altertypecustomfields&id=" + type).Result;
                Assert.Contains("\\\"name\\\":\\\"G05 Serial\\\",\\\"type\\\":1,\\\"values\\\":[],\\\"selected\\\":true", tree);
                Assert.Contains("\\\"parentid\\\":\\\"custom_" + field + "\\\",\\\"parentvalueid\\\":\\\"fieldvalue_" + small + "\\\"", tree);
                // "required" from fieldsJSON is stored as requiredOnCreation = 1 on exactly one
                // link row.
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htbltickettypecustomfield WHERE fieldid = @p0 AND requiredOnCreation = 1", field)));

                Sql.Execute(site.Database, "INSERT INTO htblticketcustomfields (ticketid, fieldid, value) VALUES (1, @p0, 'SN-1')", serial);
                // Serial, the child, is deleted before its parent field Size.
                G12Client.Post(client, Actions + "delcustomfield&fieldid=" + serial);
                G12Client.Post(client, Actions + "delcustomfield&fieldid=" + field);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htbltickettypecustomfield WHERE fieldid IN (@p0, @p1)", field, serial)));
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblcustomfieldvalues WHERE fieldid = @p0", field)));
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblticketcustomfields WHERE fieldid = @p0", serial)));   // as its confirm says
                Assert.DoesNotContain("G05 Size", client.GetStringAsync(Actions + "getCustomFields").Result);
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblcustomfieldvalues WHERE value LIKE 'G05 %'");
                Sql.Execute(site.Database, "DELETE FROM htblcustomfields WHERE name LIKE 'G05 %'");
            }
        }

        /// <summary>
        /// Moves a ticket type from one team to another by deleting the old team, then adds, edits
        /// and reads back a template in its category.
        /// </summary>
        [Fact]
        public void A_deleted_team_hands_its_ticket_types_to_the_replacement_and_a_ticket_template_is_kept_in_its_category()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                Sql.Execute(site.Database, "INSERT INTO htblteams (teamname) VALUES ('G05 Old team')");
                Sql.Execute(site.Database, "INSERT INTO htblteams (teamname) VALUES ('G05 New team')");
                string old = Id("teamid", "htblteams", "G05 Old team", "teamname"), replacement = Id("teamid", "htblteams", "G05 New team", "teamname");
                // The first existing ticket type is linked to the old team, so the delete has
                // something to hand over.
                string type = Convert.ToString(Sql.Scalar(site.Database, "SELECT MIN(tickettypeid) FROM htbltickettypes"));
                Sql.Execute(site.Database, "INSERT INTO htbltickettypeteams (tickettypeid, teamid) VALUES (@p0, @p1)", type, old);
                // The delete dialog offers the other team as a replacement.
                Assert.Contains("G05 New team", client.GetStringAsync(Actions + "delteam&id=" + old).Result);
                G12Client.Post(client, Actions + "delteam&id=" + old, "__VIEWSTATE", "", "newid", replacement);
                // Only links to the two test teams are read, so the type's other teams do not
                // affect the result.
                Assert.Equal(replacement, Convert.ToString(Sql.Scalar(site.Database, "SELECT teamid FROM htbltickettypeteams WHERE tickettypeid = @p0 AND teamid IN (@p1, @p2)", type, old, replacement)));
                // The old team is gone from the helpdesk users page as well.
                Assert.DoesNotContain("G05 Old team", client.GetStringAsync("configuration/HelpdeskUsers/Default.aspx").Result);

                G12Client.Post(client, Actions + "addtemplatecategory", "__VIEWSTATE", "", "name", "G05 Replies");
                string category = Id("categoryid", "htbltemplatecategories", "G05 Replies");
                // A template with an empty name is refused, as the other add actions do.
                Assert.Contains("\"Emsg\":\"Fill in a name.\"", G12Client.Post(client, Actions + "addtemplate&cid=" + category, "__VIEWSTATE", "", "name", ""));
                G12Client.Post(client, Actions + "addtemplate&cid=" + category, "__VIEWSTATE", "", "name", "G05 Thanks", "templatetext", "Thank you");
                string template = Id("templateid", "htbltemplates", "G05 Thanks");
                G12Client.Post(client, Actions + "changetemplatetext&id=" + template, "__VIEWSTATE", "", "name", "G05 Thanks", "templatetext", "Thanks a lot", "templatecategory", category);
                Assert.Contains("G05 Thanks", client.GetStringAsync(Actions + "getcategory&id=" + category).Result);
                // A GET of changetemplatetext returns the edit form filled with the saved text.
                Assert.Contains("Thanks a lot", client.GetStringAsync(Actions + "changetemplatetext&id=" + template).Result);
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htbltickettypeteams WHERE teamid IN (SELECT teamid FROM htblteams WHERE teamname LIKE 'G05 %')");
                Sql.Execute(site.Database, "DELETE FROM htblteams WHERE teamname LIKE 'G05 %'");
                Sql.Execute(site.Database, "DELETE FROM htbltemplates WHERE name LIKE 'G05 %'");
                Sql.Execute(site.Database, "DELETE FROM htbltemplatecategories WHERE name LIKE 'G05 %'");
            }
        }

        /// <summary>
        /// Each add action answers with the new row, and the expected counts are the cells of that
        /// row.
        /// </summary>
        [Fact]
        public void Items_added_are_answered_as_the_rows_of_their_tables_and_an_edited_template_and_added_values_as_the_page_reads_them()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // the cells of a table's row but those its script adds (the icon where the table draws one, the delete link)
                Assert.Equal(18, Cells(G12Client.Post(client, Actions + "addtickettype", "__VIEWSTATE", "", "typename", "G05 Row type")));
                // Kept as a string because, besides its count, the answer must contain the escaped
                // markup of the state's language link.
                string state = G12Client.Post(client, Actions + "addticketstate", "__VIEWSTATE", "", "statename", "G05 Row state");
                Assert.Equal(12, Cells(state));
                Assert.Contains("class=\\\"alteritemlanguages\\\" data-type=\\\"ticketstate\\\"", state);
                Assert.Equal(7, Cells(G12Client.Post(client, Actions + "addpriority", "__VIEWSTATE", "", "priority", "G05 Row priority")));
                Assert.Equal(6, Cells(G12Client.Post(client, Actions + "addticketsource", "__VIEWSTATE", "", "name", "G05 Row source")));
                Assert.Equal(8, Cells(G12Client.Post(client, Actions + "addcustomfield", "__VIEWSTATE", "", "name", "G05 Row field", "type", "5")));
                Assert.Equal(2, Cells(G12Client.Post(client, Actions + "addtemplatecategory", "__VIEWSTATE", "", "name", "G05 Row category")));
                // The team is added through the helpdesk users actions page, but the answer has
                // the same AddedRows shape.
                Assert.Equal(5, Cells(G12Client.Post(client, "configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addteam", "__VIEWSTATE", "", "teamname", "G05 Row team")));

                // One value slot is posted with two colours, color1 and color21.
                string values = G12Client.Post(client, Actions + "addvalues&id=" + Id("fieldid", "htblcustomfields", "G05 Row field"), "__VIEWSTATE", "", "nroffields", "1",
                    "val1", "G05 Green", "color1", "#00FF00", "color21", "#00AA00");
                // The row ends with the value, then color1, then color21.
                Assert.Contains(",\"G05 Green\",\"#00FF00\",\"#00AA00\"]", values);   // the swatch is the second colour
                string category = Id("categoryid", "htbltemplatecategories", "G05 Row category");
                Assert.Equal(5, Cells(G12Client.Post(client, Actions + "addtemplate&cid=" + category, "__VIEWSTATE", "", "name", "G05 Row thanks")));
                // The answer row holds the new name, the category id as a bare number, and "False"
                // as a string.
                Assert.Contains("[[\"G05 Row thanks!\"," + category + ",\"False\"]]", G12Client.Post(client, Actions + "changetemplatetext&id=" + Id("templateid", "htbltemplates", "G05 Row thanks"),
                    "__VIEWSTATE", "", "name", "G05 Row thanks!", "templatecategory", category));
            }
            finally
            {
                // Values are removed first. The loop then clears each table by its own name column
                // and the "G05 Row " prefix, from fixed table and column pairs.
                Sql.Execute(site.Database, "DELETE FROM htblcustomfieldvalues WHERE value LIKE 'G05 %'");
                foreach (string[] item in new[] { new[] { "htbltickettypes", "typename" }, new[] { "htblticketstates", "statename" }, new[] { "htblpriorities", "name" },
                    new[] { "htblsource", "name" }, new[] { "htblcustomfields", "name" }, new[] { "htbltemplates", "name" }, new[] { "htbltemplatecategories", "name" }, new[] { "htblteams", "teamname" } })
                    Sql.Execute(site.Database, "DELETE FROM " + item[0] + " WHERE " + item[1] + " LIKE 'G05 Row %'");
            }
        }

        /// <summary>
        /// Changes one checkbox and three selects on a ticket type's row and reads the columns each
        /// one writes.
        /// </summary>
        [Fact]
        public void A_ticket_types_boxes_and_lists_are_saved_to_their_columns_and_no_default_agent_is_none()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                G12Client.Post(client, Actions + "addtickettype", "__VIEWSTATE", "", "typename", "G05 Switches");
                string type = Id("tickettypeid", "htbltickettypes", "G05 Switches", "typename");
                Sql.Execute(site.Database, "UPDATE htbltickettypes SET agentid = 1 WHERE tickettypeid = @p0", type);
                // the row as ConfigTable.js posts it: its cells by their axis, the box or list changed by its title
                Assert.Contains("\"AddedRows\":[[\"False\"]]", Row(client, "CHKtbltickettypes", "typename", "G05 Switches", "tickettypeid", type, "enabled", "0"));
                Row(client, "SELECTtbltickettypes", "typename", "G05 Switches", "tickettypeid", type, "defnotetype", "2");
                Row(client, "SELECTtbltickettypes", "typename", "G05 Switches", "tickettypeid", type, "defagent", "0");
                Row(client, "SELECTtbltickettypes", "typename", "G05 Switches", "tickettypeid", type, "agentteam", "-48");
                // Traced: enabled 0, notetype 2, no agent, team -48 gives "0|2||-48".
                Assert.Equal("0|2||-48", Sql.Scalar(site.Database, "SELECT enabled || '|' || notetype || '|' || COALESCE(agentid, '') || '|' || teamid FROM htbltickettypes WHERE tickettypeid = @p0", type));
                Assert.Equal(type, Convert.ToString(Sql.Scalar(site.Database, "SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = -48")));
                Assert.Contains("<td axis=\"typename\">G05 Switches", client.GetStringAsync("configuration/TicketContent/Default.aspx").Result);
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htbltickettypeteams WHERE teamid = -48");
                Sql.Execute(site.Database, "DELETE FROM htbltickettypes WHERE typename LIKE 'G05 %'");
            }
        }

        [Fact]
        public void A_states_different_state_and_track_as_work_and_a_sources_icon_are_saved()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // the page's own Open state (a state added would take an id that another test counts on)
                string open = Id("ticketstateid", "htblticketstates", "Open", "statename"), closed = Id("ticketstateid", "htblticketstates", "Closed", "statename");
                // Both values are read before the test, so the finally block can write them back
                // onto Open.
                object replacement = Sql.Scalar(site.Database, "SELECT replacementid FROM htblticketstates WHERE ticketstateid = @p0", open);
                object work = Sql.Scalar(site.Database, "SELECT trackaswork FROM htblticketstates WHERE ticketstateid = @p0", open);
                try
                {
                    G12Client.Post(client, Actions + "addticketsource", "__VIEWSTATE", "", "name", "G05 Phone", "icon", "chat.png");
                    string source = Id("sourceid", "htblsource", "G05 Phone");
                    // The state's differentstate select writes replacementid.
                    Row(client, "SELECTtblticketstates", "ticketstateid", open, "statename", "Open", "differentstate", closed);
                    // The statework checkbox writes trackaswork.
                    Row(client, "CHKtblticketstates", "ticketstateid", open, "statename", "Open", "statework", "1");
                    Row(client, "SELECTtblticketsources", "sourceid", source, "name", "G05 Phone", "sourceicon", "phone.png");
                    // Traced: Closed's id, trackaswork 1 and the icon give closed +
                    // "|1|phone.png".
                    Assert.Equal(closed + "|1|phone.png", Sql.Scalar(site.Database, "SELECT replacementid || '|' || trackaswork || '|' || (SELECT icon FROM htblsource WHERE sourceid = @p1) FROM htblticketstates WHERE ticketstateid = @p0", open, source));
                }
                finally
                {
                    Sql.Execute(site.Database, "UPDATE htblticketstates SET replacementid = @p0, trackaswork = @p1 WHERE statename = 'Open'", replacement, work);
                    Sql.Execute(site.Database, "DELETE FROM htblsource WHERE name LIKE 'G05 %'");
                }
            }
        }

        /// <summary>
        /// Edits a plain field's name, label and type through row posts, then asks how it is used
        /// before any delete.
        /// </summary>
        [Fact]
        public void A_custom_fields_name_label_and_type_are_edited_in_its_table_and_its_uses_are_answered_before_a_delete()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                G12Client.Post(client, Actions + "addcustomfield", "__VIEWSTATE", "", "name", "G05 Model", "type", "1");
                string field = Id("fieldid", "htblcustomfields", "G05 Model");
                // As with other in-place edits, the new text of the edited cell travels as "value"
                // and the row's other cells travel by their axis.
                Row(client, "tblcustomfields", "fieldid", field, "labeltext", "", "value", "G05 Model number");
                Row(client, "tblcustomfields", "fieldid", field, "name", "G05 Model number", "value", "The model");
                // Changing to an unknown type through the select is refused just as at creation.
                Assert.Contains("\"Emsg\":\"Select a type.\"", Row(client, "SELECTtblcustomfields", "fieldid", field, "name", "G05 Model number", "type", "99"));
                Row(client, "SELECTtblcustomfields", "fieldid", field, "name", "G05 Model number", "labeltext", "The model", "type", "5");
                // Traced: the name, label and list type 5 give "G05 Model number|The model|5".
                Assert.Equal("G05 Model number|The model|5", Sql.Scalar(site.Database, "SELECT name || '|' || labeltext || '|' || type FROM htblcustomfields WHERE fieldid = @p0", field));

                // Ticket id -48 holds one value for the field, so the usage check counts one
                // ticket, and the finally block can delete by that id.
                Sql.Execute(site.Database, "INSERT INTO htblticketcustomfields (ticketid, fieldid, value) VALUES (-48, @p0, 'X1')", field);
                // The field has no children, so relatedFieldsCount is 0, and the one ticket value
                // gives relatedTicketCount 1.
                Assert.Contains("\"ReturnValues\":{\"relatedFieldsCount\":0,\"relatedTicketCount\":1}", G12Client.Post(client, Actions + "testcustomfieldusage&cfid=" + field));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblticketcustomfields WHERE ticketid = -48");
                Sql.Execute(site.Database, "DELETE FROM htblcustomfields WHERE name LIKE 'G05 %'");
            }
        }

        /// <summary>
        /// Renames and deletes a template through row posts, then deletes its category with the
        /// template still in it.
        /// </summary>
        [Fact]
        public void A_ticket_template_is_renamed_and_deleted_in_its_table_and_a_deleted_category_takes_its_templates()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                G12Client.Post(client, Actions + "addtemplatecategory", "__VIEWSTATE", "", "name", "G05 Answers");
                string category = Id("categoryid", "htbltemplatecategories", "G05 Answers");
                G12Client.Post(client, Actions + "addtemplate&cid=" + category, "__VIEWSTATE", "", "name", "G05 Hello");
                G12Client.Post(client, Actions + "addtemplate&cid=" + category, "__VIEWSTATE", "", "name", "G05 Bye");
                string hello = Id("templateid", "htbltemplates", "G05 Hello");
                // Renaming through the table answers with the new name as the row's cell.
                Assert.Contains("\"AddedRows\":[[\"G05 Hi\"]]", Row(client, "tbltemplates", "templateid", hello, "attachments", "", "value", "G05 Hi"));
                Assert.Contains("G05 Hi", client.GetStringAsync(Actions + "getcategory&id=" + category).Result);
                Row(client, "deltemplate", "templateid", hello, "name", "G05 Hi", "attachments", "");
                // Of the two templates, only "G05 Bye" is left after deleting "G05 Hi".
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htbltemplates WHERE categoryid = @p0", category)));
                Row(client, "delCat", "name", "G05 Answers", "categoryid", category);
                // Both counts add up to 0, so deleting the category also removed the template it
                // still held.
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT (SELECT COUNT(*) FROM htbltemplates WHERE categoryid = @p0) + (SELECT COUNT(*) FROM htbltemplatecategories WHERE categoryid = @p0)", category)));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htbltemplates WHERE name LIKE 'G05 %'");
                Sql.Execute(site.Database, "DELETE FROM htbltemplatecategories WHERE name LIKE 'G05 %'");
            }
        }

        /// <summary>Posts a table's row to the actions page as ConfigTable.js does (the action among the row's fields).</summary>
        private static string Row(HttpClient client, string action, params string[] fields)
        {
            // The URL has no query string, so the action name is appended as the last name/value
            // pair and travels in the form body.
            return G12Client.Post(client, "configuration/TicketContent/TicketContentActions.aspx", fields.Concat(new[] { "action", action }).ToArray());
        }

        /// <summary>The cells of an answer's first row.</summary>
        internal static int Cells(string answer)
        {
            // AddedRows[0] is the first added row, an array of its cells. An answer that is not a
            // JSON object with that array throws, which fails the test.
            return ((Newtonsoft.Json.Linq.JArray)Newtonsoft.Json.Linq.JObject.Parse(answer)["AddedRows"][0]).Count;
        }

        private string Id(string key, string table, string name, string column = "name")
        {
            // Key, table and column are spliced into the SQL and only the name is a parameter. The
            // result is returned as text so it can go straight into URLs and be compared with
            // other Convert.ToString results.
            return Convert.ToString(Sql.Scalar(site.Database, "SELECT " + key + " FROM " + table + " WHERE " + column + " = @p0", name));
        }
    }
}
