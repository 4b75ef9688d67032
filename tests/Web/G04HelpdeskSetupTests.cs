/*
 * Exercises the helpdesk setup actions handler and its settings page with one client per test,
 * checking both the HTTP answers and the rows they leave in the database through Sql. Post
 * prefixes each action with the handler path and passes name/value pairs on to G12Client.Post.
 * Tests that change shared data restore or delete it in a finally block, so a failed assertion
 * still removes their rows from the database the Web collection shares. Ids of new rows are read
 * back with MAX or by a unique name right after they are made.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>configuration/HelpdeskSetup/ (G04): the general settings page, its actions handler's forms and what they post, ShowDays.aspx.</summary>
    [Collection("Web")]
    public class G04HelpdeskSetupTests
    {
        private const string Actions = "configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=";
        private readonly WebConsole site;

        public G04HelpdeskSetupTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// action may carry its own query parameters after the action name, e.g.
        /// "editsetting&amp;field=maxkbarticles&amp;type=3".
        /// </summary>
        private static string Post(HttpClient client, string action, params string[] fields)
        {
            return G12Client.Post(client, Actions + action, fields);
        }

        [Fact]
        public void Each_form_opens_and_a_setting_changes_from_the_knowledge_base_options()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // Each entry is the text that must follow action= in the form's action attribute.
                // The part before the first quote, with &amp; turned back into &, is the action to
                // GET, and the whole entry, including enctype and id, must appear in the page. For
                // example, "deletescheduletype&amp;id=1\"..." is fetched as
                // deletescheduletype&id=1.
                foreach (string form in new[] { "addagentexclusion\" id=\"Form1", "addexclusion\" id=\"frmaddexclusion", "addscheduletype\" enctype=\"multipart/form-data\" id=\"frmaddscheduletype",
                    "addshownrelations\" enctype=\"multipart/form-data\" id=\"addshownrelationfrm", "adddeadline\" enctype=\"multipart/form-data\" id=\"Form3",
                    "addsla\" enctype=\"multipart/form-data\" id=\"addslafrm", "deletescheduletype&amp;id=1\" enctype=\"multipart/form-data\" id=\"delctypefrm" })
                    Assert.Contains("action=\"HelpdeskSetupActions.aspx?action=" + form + "\"", client.GetStringAsync(Actions + form.Substring(0, form.IndexOf('"')).Replace("&amp;", "&")).Result);
                // ShowDays.aspx for zone 1 must render the Monday checkbox.
                Assert.Contains("id=\"chMon\"", client.GetStringAsync("configuration/HelpdeskSetup/ShowDays.aspx?zoneid=1").Result);

                // The value is a JSON object keyed by the same name as the field parameter; the
                // number is sent with type=3, and the checkbox with type=2 and "on".
                Post(client, "editsetting&field=maxkbarticles&type=3", "value", "{\"maxkbarticles\":\"7\"}");
                Post(client, "editsetting&field=kbattachmentstop&type=2", "value", "{\"kbattachmentstop\":\"on\"}");
                try
                {
                    // Convert.ToInt64 lets the check hold whether the driver returns the column as
                    // an int or a long.
                    Assert.Equal(7L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT maxkbarticles FROM htblhdsetup")));
                    string page = client.GetStringAsync("configuration/HelpdeskSetup/Default.aspx").Result;
                    Assert.Contains("id=\"maxkbarticles\" value=\"7\"", page);
                    // A checked setting is written as checked='checked' in single quotes, unlike
                    // the double-quoted value attributes.
                    Assert.Contains("id=\"kbattachmentstop\" checked='checked'", page);
                    // a field that is no setting changes nothing
                    Assert.Equal("", Post(client, "editsetting&field=kbsort%3D1--&type=3", "value", "{}"));
                }
                finally
                {
                    // maxkbarticles goes back to 5 and the checkbox to unchecked whether or not
                    // the assertions above pass.
                    Post(client, "editsetting&field=maxkbarticles&type=3", "value", "{\"maxkbarticles\":\"5\"}");
                    Post(client, "editsetting&field=kbattachmentstop&type=2", "value", "{\"kbattachmentstop\":\"\"}");
                }
            }
        }

        [Fact]
        public void An_sla_keeps_its_times_and_targets_and_the_setup_page_lists_it()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // A name made of a single space counts as missing.
                Assert.Contains("\"Emsg\":\"A name is required\"", Post(client, "addsla", "name", " "));
                // Times are sent as days, hours and minutes: 0 d 1 h 30 min is stored as 90
                // minutes in initialresponse, and 1 d 0 h 0 min as 1440 in resolvetime.
                // Multi-valued targets are comma lists, and each company or department name sits
                // in a field suffixed with its id, e.g. slacompanies2 = Beta.
                string saved = Post(client, "addsla", "name", "G04 Gold", "hours", "1", "days1", "0", "hours1", "1", "minutes1", "30", "days2", "1", "hours2", "0",
                    "minutes2", "0", "enabled", "on", "selectedslatypes", "1", "selectedslapriorities", "3", "selectedslaclients", "1",
                    "selectedslacompanies", "1,2", "slacompanies1", "Acme", "slacompanies2", "Beta", "selectedsladeps", "1", "sladeps1", "IT");
                // The new SLA's id is taken as MAX(slaid), which holds while no other insert runs
                // in between; the response's ReturnValue must equal it.
                int sla = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(slaid) FROM htblsla"));
                try
                {
                    Assert.Contains("\"ReturnValue\":\"" + sla + "\"", saved);
                    Assert.Equal(90L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT initialresponse FROM htblsla WHERE slaid = @p0", sla)));
                    Assert.Equal(1440L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT resolvetime FROM htblsla WHERE slaid = @p0", sla)));
                    string targets = client.GetStringAsync(Actions + "getslatargets&id=" + sla).Result;
                    Assert.Contains("id=\"slatype1" + sla + "\" class=\"slatype\" data-id=\"1\" checked=\"checked\"", targets);
                    Assert.Contains("id=\"allslasources" + sla + "\" checked=\"checked\"", targets);   // no source chosen: all of them
                    Assert.Contains("value=\"Beta\"", targets);
                    Assert.Contains("value=\"IT\"", targets);
                    Assert.Contains(">G04 Gold</li>", client.GetStringAsync("configuration/HelpdeskSetup/Default.aspx").Result);
                }
                finally
                {
                    // The SLA and its rows in every target table are deleted by slaid, even when
                    // an assertion fails.
                    foreach (string table in new[] { "htblsla", "htblslatickettypes", "htblslapriorities", "htblslausers", "htblslacompanies", "htblsladepartments" })
                        Sql.Execute(site.Database, "DELETE FROM " + table + " WHERE slaid = @p0", sla);
                }
            }
        }

        [Fact]
        public void Exclusions_event_types_deadlines_and_shown_relations_are_added_and_an_event_types_events_move_on_its_deletion()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // A new priority and a new relation type give the test items no other test uses,
                // and their ids are read back with MAX.
                Sql.Execute(site.Database, "INSERT INTO htblpriorities (name, color) VALUES ('G04 Urgent', '#FF0000')");
                int priority = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(priority) FROM htblpriorities"));
                Sql.Execute(site.Database, "INSERT INTO tsysAssetRelationTypes (Name, ReverseName, RelationTypeIcon16) VALUES ('G04 powers', 'G04 powered by', 'link.png')");
                int relation = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(RelationTypeID) FROM tsysAssetRelationTypes"));
                // type and shown start as 0 and "", so the finally block has values to work with
                // even when the test stops before they are set; an empty shown splits into no ids.
                int type = 0;
                string shown = "";
                try
                {
                    // An empty itemid for exclusion type 5 is refused with a message.
                    Assert.Contains("\"Emsg\":\"Select an item to exclude\"", Post(client, "addexclusion", "selectedtype", "5", "itemid", ""));
                    Post(client, "addexclusion", "selectedtype", "5", "itemid", priority.ToString());
                    Assert.DoesNotContain("G04 Urgent", client.GetStringAsync(Actions + "addexclusion").Result);   // an excluded item is offered no more
                    // The excluded priority is listed on the setup page with its type and id as
                    // data attributes.
                    Assert.Contains("data-type=\"5\" data-id=\"" + priority + "\">G04 Urgent</li>", client.GetStringAsync("configuration/HelpdeskSetup/Default.aspx").Result);

                    // every relation type not shown yet, as other tests' types stand in the shared database too
                    shown = Convert.ToString(Sql.Scalar(site.Database, "SELECT group_concat(RelationTypeID, ';') FROM tsysAssetRelationTypes WHERE RelationTypeID NOT IN (SELECT RelationTypeID FROM htblshownclientrelations)"));
                    // shown is a ;-separated id list and is posted with a trailing ;. Once every
                    // type is shown, the form says there is nothing left to add.
                    Post(client, "addshownrelations", "showthese", shown + ";");
                    Assert.Contains("All relations have been added.", client.GetStringAsync(Actions + "addshownrelations").Result);

                    // A time that is not a number is refused.
                    Assert.Contains("\"Emsg\":\"The time must be a number above 0\"", Post(client, "adddeadline", "description", "G04 soon", "time", "x"));
                    // time 2 with deadlinetype 60 is stored as 2 × 60 = 120 minutes.
                    Post(client, "adddeadline", "description", "G04 soon", "time", "2", "deadlinetype", "60", "image", "world.png");
                    Assert.Equal(120L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT minutes FROM htbldeadlines WHERE description = 'G04 soon'")));

                    Assert.Contains("\"Emsg\":\"A name is required\"", Post(client, "addscheduletype", "name", ""));
                    Post(client, "addscheduletype", "name", "G04 Holiday", "color", "#FF0000");
                    type = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT typeid FROM htbleventtypes WHERE name = 'G04 Holiday'"));
                    // An event of the new type is inserted straight into the table so that
                    // deleting the type has something to move.
                    Sql.Execute(site.Database, "INSERT INTO htblschedule (typeid, title, [date], enddate) VALUES (@p0, 'G04 day off', GETDATE(), GETDATE())", type);
                    int schedule = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT scheduleid FROM htblschedule WHERE title = 'G04 day off'"));
                    G12Client.Post(client, "helpdesk/HelpdeskActions.aspx?action=schedulestate&schedid=" + schedule + "&state=1");   // as the event reminders send it
                    // After the state=1 call, the event's status reads back as 1.
                    Assert.Equal(1L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT status FROM htblschedule WHERE scheduleid = @p0", schedule)));
                    // The delete form offers the other types as targets for the events, not the
                    // type being deleted.
                    Assert.DoesNotContain("G04 Holiday", client.GetStringAsync(Actions + "deletescheduletype&id=" + type).Result);
                    // With an empty newid the delete is refused; with newid 1 the event moves to
                    // type 1 and the type's row is gone.
                    Assert.Contains("\"Error\":true", Post(client, "deletescheduletype&id=" + type, "newid", ""));
                    Post(client, "deletescheduletype&id=" + type, "newid", "1");
                    Assert.Equal(1L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT typeid FROM htblschedule WHERE title = 'G04 day off'")));
                    Assert.Null(Sql.Scalar(site.Database, "SELECT typeid FROM htbleventtypes WHERE typeid = @p0", type));
                }
                finally
                {
                    Sql.Execute(site.Database, "DELETE FROM htblassignexclusions WHERE type = 5 AND typeid = @p0", priority);
                    Sql.Execute(site.Database, "DELETE FROM htblpriorities WHERE priority = @p0", priority);
                    // Only the relation ids this test added to htblshownclientrelations are
                    // deleted, taken from the list saved in shown, so types that were shown before
                    // stay shown.
                    foreach (string id in shown.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        Sql.Execute(site.Database, "DELETE FROM htblshownclientrelations WHERE RelationTypeID = @p0", Convert.ToInt32(id));
                    Sql.Execute(site.Database, "DELETE FROM tsysAssetRelationTypes WHERE RelationTypeID = @p0", relation);
                    Sql.Execute(site.Database, "DELETE FROM htbldeadlines WHERE description = 'G04 soon'");
                    Sql.Execute(site.Database, "DELETE FROM htblschedule WHERE title = 'G04 day off'");
                    Sql.Execute(site.Database, "DELETE FROM htbleventtypes WHERE typeid = @p0", type);
                }
            }
        }

        [Fact]
        public void Removing_the_demo_data_deletes_the_demo_users_and_their_tickets()
        {
            // The user's name contains "(DEMO)" and the user owns one ticket; deletedemotickets
            // must remove both rows.
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name) VALUES ('g04demo', 'g04', 'Demo user (DEMO)')");
            int user = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT userid FROM htblusers WHERE username = 'g04demo'"));
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, fromuserid) VALUES (2, 'G04 demo ticket', @p0)", user);
            using (HttpClient client = G12Client.Admin(site))
            {
                // The display action's page must offer the deletedemotickets action.
                Assert.Contains("action=deletedemotickets", client.GetStringAsync(Actions + "deletedemodatadisplay").Result);
                Assert.Contains("\"Error\":false", Post(client, "deletedemotickets"));
            }
            // Both checks go straight to the database after the client is disposed.
            Assert.Null(Sql.Scalar(site.Database, "SELECT ticketid FROM htblticket WHERE subject = 'G04 demo ticket'"));
            Assert.Null(Sql.Scalar(site.Database, "SELECT userid FROM htblusers WHERE userid = @p0", user));
        }
    }
}
