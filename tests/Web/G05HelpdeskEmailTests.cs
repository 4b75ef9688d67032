/*
 * Exercises the helpdesk e-mail configuration end to end through an admin HttpClient from
 * G12Client.Admin, posting form fields to HelpdeskEmailActions.aspx and checking both the JSON or
 * HTML it answers with and the rows it leaves, read back through Sql. Tests tag the records they
 * create with a G05 name and remove them by that prefix in a finally block, link rows before the
 * rows they point at, so a failed assertion still leaves the shared database as it was. Settings
 * that can't be deleted are read first and written back. The connection test starts a local SMTP
 * process on a port from FreePort and polls Listening until it accepts connections.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Diagnostics;
using System.Threading;
using Xunit;

namespace Tests.Web
{
    /// <summary>
    /// xUnit runs the classes of one collection one at a time and hands each the shared WebConsole
    /// fixture, which matters because every test here writes to the same site database.
    /// </summary>
    [Collection("Web")]
    public class G05HelpdeskEmailTests
    {
        /// <summary>
        /// Each action URL already ends in its query value, so further parameters are appended with
        /// '&amp;', as in Actions + "editemailaccount&amp;id=" + account.
        /// </summary>
        private const string Actions = "configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=";
        /// <summary>
        /// Supplies Database for the direct SQL checks and is passed to G12Client.Admin to build
        /// each client.
        /// </summary>
        private readonly WebConsole site;

        public G05HelpdeskEmailTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void An_email_account_is_added_with_its_alias_changed_keeping_its_password_and_deleted_and_one_without_an_address_is_refused()
        {
            // The using covers the whole try/finally, so the client is disposed only after the
            // cleanup SQL has run.
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                string page = client.GetStringAsync("configuration/HelpdeskEmail/Default.aspx").Result;
                Assert.Contains("<div id=\"navigationLeft\">", page);
                Assert.Contains("<title>Helpdesk E-mail Settings | Configuration</title>", page);
                // The add form fetched by GET must offer the mailserver field that the later POST
                // fills.
                Assert.Contains("name=\"mailserver\"", client.GetStringAsync(Actions + "addemailaccount").Result);

                // An empty address must be refused with this Emsg text in the JSON answer.
                Assert.Contains("\"Emsg\":\"Fill in an e-mail address.\"", G12Client.Post(client, Actions + "addemailaccount", "__VIEWSTATE", "", "displayname", "G05 Desk", "address", ""));
                // aliasteller 0 together with aliasemail0 and aliasemailname0 posts one alias
                // under index 0; the edit form must show its address afterwards.
                G12Client.Post(client, Actions + "addemailaccount", "__VIEWSTATE", "", "displayname", "G05 Desk", "address", "desk@example.org", "mailserver", "pop.example.org",
                    "username", "desk", "password", "secret", "aliasteller", "0", "aliasemail0", "support@example.org", "aliasemailname0", "Support");
                // The add answer is not parsed, so the new account id is read back by its display
                // name.
                string account = Convert.ToString(Sql.Scalar(site.Database, "SELECT accountid FROM htblemailaccounts WHERE displayname = 'G05 Desk'"));
                Assert.Contains("value=\"support@example.org\"", client.GetStringAsync(Actions + "editemailaccount&id=" + account).Result);

                // The edit form uses suffixed field names; posting password3 as five asterisks
                // must keep the stored password, which is checked below to still be "secret".
                G12Client.Post(client, Actions + "editemailaccount&id=" + account, "__VIEWSTATE", "", "displayname2", "G05 Service desk", "address2", "desk@example.org",
                    "mailserver2", "imap.example.org", "protocol3", "1", "password3", "*****");
                string form = client.GetStringAsync(Actions + "editemailaccount&id=" + account).Result;
                Assert.Contains("value=\"G05 Service desk\"", form);
                Assert.Contains("value=\"imap.example.org\"", form);
                // protocol3 posted as 1 must come back as the selected POP3 option.
                Assert.Contains("<option value=\"1\" selected=\"selected\">POP3", form);
                Assert.Equal("secret", Convert.ToString(Sql.Scalar(site.Database, "SELECT passwordincoming FROM htblemailaccounts WHERE accountid = @p0", account)));
                Assert.Contains("G05 Service desk", client.GetStringAsync("configuration/HelpdeskEmail/Default.aspx").Result);

                // Deleting the account must also remove its aliases, counted by account id
                // afterwards.
                G12Client.Post(client, Actions + "deleteemailaccount", "accountid", account);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblemailaccountaliases WHERE accountid = @p0", account)));
                Assert.DoesNotContain("G05 Service desk", client.GetStringAsync("configuration/HelpdeskEmail/Default.aspx").Result);
            }
            finally
            {
                // Aliases go first because the subquery finds them through the account rows, which
                // must still exist at that point.
                Sql.Execute(site.Database, "DELETE FROM htblemailaccountaliases WHERE accountid IN (SELECT accountid FROM htblemailaccounts WHERE displayname LIKE 'G05 %')");
                Sql.Execute(site.Database, "DELETE FROM htblemailaccounts WHERE displayname LIKE 'G05 %'");
            }
        }

        [Fact]
        public void A_setting_and_a_filter_are_kept_and_shown_again_and_a_field_that_is_no_setting_is_refused()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // emailprefix is the only setting read before the test; the finally restores it
                // and resets the other changed columns to fixed values.
                string prefix = Convert.ToString(Sql.Scalar(site.Database, "SELECT emailprefix FROM htblhdsetup"));
                try
                {
                    // editsetting names the column in field; most values are posted as a JSON
                    // object keyed by that field, with "on" for a ticked box.
                    G12Client.Post(client, Actions + "editsetting&field=emailprefix&type=1", "value", "{\"emailprefix\":\"G05\"}");
                    G12Client.Post(client, Actions + "editsetting&field=rejectunknownid&type=2", "value", "{\"rejectunknownid\":\"on\"}");
                    // The footer is sent percent-encoded instead and must be stored decoded, with
                    // its HTML tags intact.
                    G12Client.Post(client, Actions + "editsetting&field=footer&type=1", "value", Uri.EscapeDataString("G05 <b>Regards</b>"));
                    // The disableemails field is stored in the disablenoteemails column, which is
                    // what the check below reads.
                    G12Client.Post(client, Actions + "editsetting&field=disableemails&type=2", "value", "{\"disableemails\":\"on\"}");
                    Assert.True(Convert.ToBoolean(Sql.Scalar(site.Database, "SELECT rejectunknownid FROM htblhdsetup")));
                    Assert.True(Convert.ToBoolean(Sql.Scalar(site.Database, "SELECT disablenoteemails FROM htblhdsetup")));
                    Assert.Equal("G05 <b>Regards</b>", Convert.ToString(Sql.Scalar(site.Database, "SELECT footer FROM htblhdsetup")));
                    // disablehelpdesk is not accepted by this action and gets "Nothing to
                    // change.".
                    Assert.Contains("\"Emsg\":\"Nothing to change.\"", G12Client.Post(client, Actions + "editsetting&field=disablehelpdesk", "value", "true"));
                    // A timeout that is not a number is refused.
                    Assert.Contains("\"Emsg\":\"Fill in a number.\"", G12Client.Post(client, Actions + "editsetting&field=timeout", "value", "soon"));
                    // addfilter posts no fields and returns the new row in AddedRows; the highest
                    // filterid is taken as that row, which holds while no other filter is added in
                    // between.
                    string filter = Convert.ToString(G12Client.Post(client, Actions + "addfilter&type=1"));
                    string id = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(filterid) FROM htblemailfilters"));
                    Assert.Contains("\"AddedRows\":[[" + id + "]]", filter);
                    G12Client.Post(client, Actions + "editfilter&id=" + id, "filter", "{\"filter\":\"G05 Out of office\"}");

                    string page = client.GetStringAsync("configuration/HelpdeskEmail/Default.aspx").Result;
                    Assert.Contains("value=\"G05\"", page);
                    Assert.Contains("G05 Out of office", page);
                    G12Client.Post(client, Actions + "deletefilter&id=" + id);
                    Assert.DoesNotContain("G05 Out of office", client.GetStringAsync("configuration/HelpdeskEmail/Default.aspx").Result);
                }
                finally
                {
                    // rejectunknownid, disablenoteemails and footer go back to 0, 0 and empty
                    // rather than to earlier values, since only the prefix was read.
                    Sql.Execute(site.Database, "UPDATE htblhdsetup SET emailprefix = @p0, rejectunknownid = 0, disablenoteemails = 0, footer = ''", prefix);
                    Sql.Execute(site.Database, "DELETE FROM htblemailfilters WHERE filter LIKE 'G05 %' OR filter = ''");
                }
            }
        }

        [Fact]
        public void An_email_template_with_its_inline_image_and_a_closing_rule_are_listed_with_the_ticket_types_states_and_priorities_they_are_for()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // The lowest ticket type id and the state named Open serve as the type and state
                // that the template and the closing rule are for.
                string type = Convert.ToString(Sql.Scalar(site.Database, "SELECT MIN(tickettypeid) FROM htbltickettypes"));
                string typeName = Convert.ToString(Sql.Scalar(site.Database, "SELECT typename FROM htbltickettypes WHERE tickettypeid = @p0", type));
                string state = Convert.ToString(Sql.Scalar(site.Database, "SELECT ticketstateid FROM htblticketstates WHERE statename = 'Open'"));
                Assert.Contains("\"Emsg\":\"Fill in a name.\"", G12Client.Post(client, Actions + "addtemplate", "__VIEWSTATE", "", "name", ""));
                // The add answer is checked only by the count of cells that
                // G05TicketContentTests.Cells reports: 10 for this template and 12 for the closing
                // rule below.
                Assert.Equal(10, G05TicketContentTests.Cells(G12Client.Post(client, Actions + "addtemplate", "__VIEWSTATE", "", "name", "G05 Welcome", "subject", "Hi",
                    "templatetext", "Hello", "enabled", "on", "autoreplyoptions", "1", "showntypes", type, "shownstates", state)));
                // A time1a that is not a number is refused with this message.
                Assert.Contains("\"Emsg\":\"Fill in a number.\"", G12Client.Post(client, Actions + "addautomaticclose", "__VIEWSTATE", "", "autoclosename", "G05 Stale", "time1a", "x"));
                // Each of the three times is posted as an amount in timeNa with a unit code in
                // timeNb; the third amount, 36, is looked for later in the rule's page row.
                Assert.Equal(12, G05TicketContentTests.Cells(G12Client.Post(client, Actions + "addautomaticclose", "__VIEWSTATE", "", "autoclosename", "G05 Stale", "time1a", "3",
                    "time1b", "1", "time2a", "5", "time2b", "1", "time3a", "36", "time3b", "0", "selectedactypes", type)));
                // The rule's id is read back by its name so alterautoclosetypes can address it.
                string rule = Convert.ToString(Sql.Scalar(site.Database, "SELECT autocloseid FROM htblautomaticclose WHERE name = 'G05 Stale'"));
                // the names that the page's script writes into the rule's cells
                Assert.Contains("\"ReturnValues\":{\"states\":\"Open\",\"types\":\"" + typeName + "\"}",
                    G12Client.Post(client, Actions + "alterautoclosetypes&id=" + rule, "__VIEWSTATE", "", "showntypes", type, "shownstates", state));

                string welcome = Convert.ToString(Sql.Scalar(site.Database, "SELECT templateid FROM htblemailtemplates WHERE name = 'G05 Welcome'"));
                // The template text and its attachment are set directly in the database: the text
                // refers to cid:logo, and the link row ties the file to the template under content
                // id logo.
                Sql.Execute(site.Database, "UPDATE htblemailtemplates SET text = 'Hello <img src=\"cid:logo\"/>' WHERE templateid = @p0", welcome);
                Sql.Execute(site.Database, "INSERT INTO htblfiles (uid, data) VALUES ('g05-logo', @p0)", new byte[] { 1, 2, 3 });
                Sql.Execute(site.Database, "INSERT INTO htblemailtemplatesattachements (templateid, fileid, contentid) SELECT @p0, fileid, 'logo' FROM htblfiles WHERE uid = 'g05-logo'", welcome);
                // Loading the text form must turn that cid reference into a
                // getemailtemplateattachment link built from the file uid and the template id,
                // with its ampersands written as &amp;.
                Assert.Contains("action=getemailtemplateattachment&amp;fileuid=g05-logo&amp;templateid=" + welcome, client.GetStringAsync(Actions + "changetemplatetext&id=" + welcome).Result);
                string edited = G12Client.Post(client, Actions + "changetemplatetext&id=" + welcome, "__VIEWSTATE", "", "name", "G05 Welcome", "subject", "Hi", "templatetext", "Hello <img src=\"cid:logo\"/>",
                    "enabled", "on", "autoreplyoptions", "1", "showntypes", type, "shownstates", state);
                Assert.Equal(7, G05TicketContentTests.Cells(edited));   // the name, reply type, states, types and priorities the page's edit writes, and its two boxes
                // The answer must end a row with the two box values "0" and "1".
                Assert.Contains("\"0\",\"1\"]]", edited);
                // The attachment action must return the stored file bytes unchanged, here the
                // three bytes inserted above.
                Assert.Equal(new byte[] { 1, 2, 3 }, client.GetByteArrayAsync(Actions + "getemailtemplateattachment&fileuid=g05-logo&templateid=" + welcome).Result);

                string page = client.GetStringAsync("configuration/HelpdeskEmail/Default.aspx").Result;
                // Each check is limited to the text from the record's name up to the next </tr>,
                // so it can only match that record's own table row.
                string template = page.Substring(page.IndexOf("G05 Welcome"));
                Assert.Contains("Public reply", template.Substring(0, template.IndexOf("</tr>")));
                Assert.Contains(">Open<", template.Substring(0, template.IndexOf("</tr>")));
                string closing = page.Substring(page.IndexOf("G05 Stale"));
                Assert.Contains(">" + typeName + "<", closing.Substring(0, closing.IndexOf("</tr>")));
                // value="36" is the third amount entered, shown in an input of the closing rule's
                // row.
                Assert.Contains("value=\"36\"", closing.Substring(0, closing.IndexOf("</tr>")));
            }
            finally
            {
                // Type and state links go before the templates and closing rules they point at,
                // found by the G05 prefix; the attachment link goes before its file row.
                Sql.Execute(site.Database, "DELETE FROM htblemailtemplatestickettypes WHERE templateid IN (SELECT templateid FROM htblemailtemplates WHERE name LIKE 'G05 %')");
                Sql.Execute(site.Database, "DELETE FROM htblemailtemplatesticketstates WHERE templateid IN (SELECT templateid FROM htblemailtemplates WHERE name LIKE 'G05 %')");
                Sql.Execute(site.Database, "DELETE FROM htblemailtemplatesattachements WHERE contentid = 'logo'");
                Sql.Execute(site.Database, "DELETE FROM htblfiles WHERE uid = 'g05-logo'");
                Sql.Execute(site.Database, "DELETE FROM htblemailtemplates WHERE name LIKE 'G05 %'");
                Sql.Execute(site.Database, "DELETE FROM htblautomaticclosetickettypes WHERE autocloseid IN (SELECT autocloseid FROM htblautomaticclose WHERE name LIKE 'G05 %')");
                Sql.Execute(site.Database, "DELETE FROM htblautomaticcloseticketstates WHERE autocloseid IN (SELECT autocloseid FROM htblautomaticclose WHERE name LIKE 'G05 %')");
                Sql.Execute(site.Database, "DELETE FROM htblautomaticclose WHERE name LIKE 'G05 %'");
            }
        }

        [Fact]
        public void A_dispatching_rule_keeps_its_conditions_actions_and_events_until_it_is_changed_or_deleted()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                Assert.Contains("\"Emsg\":\"Fill in a name.\"", G12Client.Post(client, Actions + "addrule", "__VIEWSTATE", "", "name", ""));
                // Conditions and actions are numbered fields: nrofconditions and nrofactions give
                // the counts, and each field name ends in its index, starting at 1.
                string added = G12Client.Post(client, Actions + "addrule", "__VIEWSTATE", "", "name", "G05 Printers", "description", "G05 printer mail", "nrofconditions", "1",
                    "conditiontype1", "1", "conditioncondition1", "2", "conditiontext1", "printer", "nrofactions", "2", "actiontype1", "3", "actionaction1", "2",
                    "actiontype2", "6", "tasktitle2", "G05 Check the printer", "teams2", "");
                Assert.Equal(7, G05TicketContentTests.Cells(added));   // the table's row but its icon and delete link
                string rule = Convert.ToString(Sql.Scalar(site.Database, "SELECT ruleid FROM htblspecialrules WHERE name = 'G05 Printers'"));
                string form = client.GetStringAsync(Actions + "editrule&id=" + rule).Result;
                Assert.Contains("value=\"printer\"", form);
                Assert.Contains("G05 Check the printer", form);
                Assert.Contains("G05 printer mail", client.GetStringAsync("configuration/HelpdeskEmail/Default.aspx").Result);

                // The edit form repeats unnumbered conditiontype, conditioncondition and
                // conditiontext fields, one set per condition in order; nrofactions 0 must drop
                // the task that the second action added.
                Assert.Contains("\"AddedRows\":[[\"G05 Printers\"],[\"G05 printer mails\"],[\"1\"]]", G12Client.Post(client, Actions + "editrule&id=" + rule, "__VIEWSTATE", "",
                    "name", "G05 Printers", "description", "G05 printer mails", "stopdispatching", "on", "nrofconditions", "2", "conditiontype", "1", "conditioncondition", "2",
                    "conditiontext", "printer", "conditiontype", "3", "conditioncondition", "1", "conditiontext", "toner", "nrofactions", "0"));   // what the page's edit writes
                // The two posted conditions replace the single one stored at add time.
                Assert.Equal(2, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblspecialrulesconditions WHERE ruleid = @p0", rule)));
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblspecialrulestasks WHERE ruleid = @p0", rule)));
                // Deleting the rule must take its conditions with it.
                G12Client.Post(client, Actions + "deleterule", "ruleid", rule);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblspecialrulesconditions WHERE ruleid = @p0", rule)));
                Assert.DoesNotContain("G05 printer mail", client.GetStringAsync("configuration/HelpdeskEmail/Default.aspx").Result);
            }
            finally
            {
                // Conditions, actions and tasks go before their rule, found through its G05 name.
                Sql.Execute(site.Database, "DELETE FROM htblspecialrulesconditions WHERE ruleid IN (SELECT ruleid FROM htblspecialrules WHERE name LIKE 'G05 %')");
                Sql.Execute(site.Database, "DELETE FROM htblspecialrulesactions WHERE ruleid IN (SELECT ruleid FROM htblspecialrules WHERE name LIKE 'G05 %')");
                Sql.Execute(site.Database, "DELETE FROM htblspecialrulestasks WHERE ruleid IN (SELECT ruleid FROM htblspecialrules WHERE name LIKE 'G05 %')");
                Sql.Execute(site.Database, "DELETE FROM htblspecialrules WHERE name LIKE 'G05 %'");
            }
        }

        [Fact]
        public void The_names_edited_in_the_tables_and_their_boxes_are_kept_and_a_template_is_deleted_with_its_links()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // Each record gets only its name fields, enough for the table edits below.
                G12Client.Post(client, Actions + "addemailaccount", "__VIEWSTATE", "", "displayname", "G05 Box", "address", "box@example.org");
                G12Client.Post(client, Actions + "addrule", "__VIEWSTATE", "", "name", "G05 Route");
                // showntypes links the template to ticket type id 1, giving the link row that
                // deltemplate must remove.
                G12Client.Post(client, Actions + "addtemplate", "__VIEWSTATE", "", "name", "G05 Note", "showntypes", "1");
                string account = Convert.ToString(Sql.Scalar(site.Database, "SELECT accountid FROM htblemailaccounts WHERE displayname = 'G05 Box'"));
                string rule = Convert.ToString(Sql.Scalar(site.Database, "SELECT ruleid FROM htblspecialrules WHERE name = 'G05 Route'"));
                string template = Convert.ToString(Sql.Scalar(site.Database, "SELECT templateid FROM htblemailtemplates WHERE name = 'G05 Note'"));
                // as ConfigTable.js posts them: the edited cell as value, the row's other cells by their axis, a box by its title
                Assert.Contains("[[\"G05 Inbox\"]]", G12Client.Post(client, Actions + "emailaccounts", "accountid", account, "value", "G05 Inbox"));
                // The edited cell is the one the post leaves out: with description posted, value
                // is the name, and a blank name is refused; the next post gives name, so value
                // becomes the description.
                Assert.Contains("\"Emsg\":\"Fill in a name.\"", G12Client.Post(client, Actions + "tbldispatching", "ruleid", rule, "description", "", "value", " "));
                G12Client.Post(client, Actions + "tbldispatching", "ruleid", rule, "name", "G05 Route", "value", "G05 printers");
                // The CHK actions save a row's checkbox: enabled 0 must be stored while the names
                // stay as posted.
                G12Client.Post(client, Actions + "CHKtbldispatching", "ruleid", rule, "name", "G05 Route", "description", "G05 printers", "enabled", "0");
                G12Client.Post(client, Actions + "tbltemplates", "templateid", template, "value", "G05 Notice");
                G12Client.Post(client, Actions + "CHKtbltemplates", "templateid", template, "name", "G05 Notice", "addnotehistory", "1");
                Assert.Equal("G05 Inbox", Sql.Scalar(site.Database, "SELECT displayname FROM htblemailaccounts WHERE accountid = @p0", account));
                // || joins strings in this database's SQL, so one scalar checks two columns at
                // once.
                Assert.Equal("G05 printers|0", Sql.Scalar(site.Database, "SELECT description || '|' || enabled FROM htblspecialrules WHERE ruleid = @p0", rule));
                Assert.Equal("G05 Notice|1", Sql.Scalar(site.Database, "SELECT name || '|' || addnotehistory FROM htblemailtemplates WHERE templateid = @p0", template));

                // deltemplate must also remove the template's ticket type links.
                G12Client.Post(client, Actions + "deltemplate", "templateid", template, "name", "G05 Notice");
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblemailtemplatestickettypes WHERE templateid = @p0", template)));
                Assert.DoesNotContain("G05 Notice", client.GetStringAsync("configuration/HelpdeskEmail/Default.aspx").Result);
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblemailaccounts WHERE displayname LIKE 'G05 %'");
                Sql.Execute(site.Database, "DELETE FROM htblspecialrules WHERE name LIKE 'G05 %'");
                Sql.Execute(site.Database, "DELETE FROM htblemailtemplatestickettypes WHERE templateid IN (SELECT templateid FROM htblemailtemplates WHERE name LIKE 'G05 %')");
                Sql.Execute(site.Database, "DELETE FROM htblemailtemplates WHERE name LIKE 'G05 %'");
            }
        }

        [Fact]
        public void The_default_account_the_rules_order_and_a_closing_rules_times_are_kept_and_a_time_that_is_no_number_is_refused()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // Both accounts share one address, so only their display names tell them apart in
                // the lookups.
                foreach (string name in new[] { "G05 First", "G05 Second" })
                    G12Client.Post(client, Actions + "addemailaccount", "__VIEWSTATE", "", "displayname", name, "address", "desk@example.org");
                string second = Convert.ToString(Sql.Scalar(site.Database, "SELECT accountid FROM htblemailaccounts WHERE displayname = 'G05 Second'"));
                G12Client.Post(client, Actions + "changedefaultaccount&accountid=" + second);
                // The brackets quote default, a reserved word in SQL; an account flagged 1 must be
                // the second one.
                Assert.Equal(second, Convert.ToString(Sql.Scalar(site.Database, "SELECT accountid FROM htblemailaccounts WHERE [default] = 1")));

                foreach (string name in new[] { "G05 Rule A", "G05 Rule B" })
                    G12Client.Post(client, Actions + "addrule", "__VIEWSTATE", "", "name", name);
                string a = Convert.ToString(Sql.Scalar(site.Database, "SELECT ruleid FROM htblspecialrules WHERE name = 'G05 Rule A'"));
                string b = Convert.ToString(Sql.Scalar(site.Database, "SELECT ruleid FROM htblspecialrules WHERE name = 'G05 Rule B'"));
                // ids lists rule ids in the wanted order, comma-separated; B before A reverses the
                // order they were added in, and the page must then show B first.
                G12Client.Post(client, Actions + "dispatchingsort", "ids", b + "," + a);
                string page = client.GetStringAsync("configuration/HelpdeskEmail/Default.aspx").Result;
                Assert.True(page.IndexOf("G05 Rule B") < page.IndexOf("G05 Rule A"));

                // Only the three amounts are posted, without their unit fields.
                G12Client.Post(client, Actions + "addautomaticclose", "__VIEWSTATE", "", "autoclosename", "G05 Idle", "time1a", "1", "time2a", "2", "time3a", "3");
                string rule = Convert.ToString(Sql.Scalar(site.Database, "SELECT autocloseid FROM htblautomaticclose WHERE name = 'G05 Idle'"));
                // autoclosechange takes each amount as timeN, its unit as dayN and a mail flag as
                // mailN; a time1 that is not a number is refused.
                Assert.Contains("\"Emsg\":\"Fill in a number.\"", G12Client.Post(client, Actions + "autoclosechange", "id", rule, "time1", "x"));
                G12Client.Post(client, Actions + "autoclosechange", "id", rule, "time1", "4", "day1", "0", "time2", "5", "day2", "1", "time3", "6", "day3", "1", "mail1", "true");
                // mail1 posted as "true" is stored as 1, the third part of the joined value.
                Assert.Equal("4|0|1", Convert.ToString(Sql.Scalar(site.Database, "SELECT time1 || '|' || day1 || '|' || mail1 FROM htblautomaticclose WHERE autocloseid = @p0", rule)));
                G12Client.Post(client, Actions + "deleteautomaticclose", "autocloseid", rule);
                // After deleteautomaticclose the rule's name must be gone from the page.
                Assert.DoesNotContain("G05 Idle", client.GetStringAsync("configuration/HelpdeskEmail/Default.aspx").Result);
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblemailaccounts WHERE displayname LIKE 'G05 %'");
                Sql.Execute(site.Database, "DELETE FROM htblspecialrules WHERE name LIKE 'G05 %'");
                Sql.Execute(site.Database, "DELETE FROM htblautomaticclose WHERE name LIKE 'G05 %'");
            }
        }

        [Fact]
        public void The_connection_test_keeps_what_each_mail_server_answered_or_why_none_did()
        {
            // closed is a port that FreePort has already released, so nothing listens there and
            // the incoming connection must be refused; smtp goes to the SMTP server.
            int closed = FreePort(), smtp = FreePort();
            // an SMTP server from Debian's python3 (its smtpd module) stands for the outgoing server
            var start = new ProcessStartInfo("python3", "-W ignore -m smtpd -n -c DebuggingServer 127.0.0.1:" + smtp) { UseShellExecute = false, RedirectStandardOutput = true };
            // The process and the client are disposed after the finally, which kills the server
            // first.
            using (Process server = Process.Start(start))
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // Waits for the server to accept connections, up to 50 tries 100 ms apart, about
                // five seconds; the test goes on even if it never does.
                for (int i = 0; i < 50 && !Listening(smtp); i++) Thread.Sleep(100);
                G12Client.Post(client, Actions + "addemailaccount", "__VIEWSTATE", "", "displayname", "G05 Test", "address", "test@example.org", "mailserver", "127.0.0.1",
                    "serverport", closed.ToString(), "SMTPserver", "127.0.0.1", "SMTPport", smtp.ToString());
                // testEmailSettings is posted first, then testemailaccounts returns one array per
                // account.
                G12Client.Post(client, Actions + "testEmailSettings");
                string answer = G12Client.Post(client, Actions + "testemailaccounts");
                string account = Convert.ToString(Sql.Scalar(site.Database, "SELECT accountid FROM htblemailaccounts WHERE displayname = 'G05 Test'"));
                // as the page's script reads it: tried (or no mail server chosen), the incoming error, no outgoing error
                Assert.Matches("\\[" + account + ",\"[12]\",\"G05 Test\",\"\",\"Connection refused\",\"\",\"20", answer);
            }
            finally
            {
                // Kill is in the finally so the python3 process is stopped also when an assertion
                // fails.
                server.Kill();
                Sql.Execute(site.Database, "DELETE FROM htblemailaccounts WHERE displayname LIKE 'G05 %'");
            }
        }

        /// <summary>
        /// Binding to port 0 lets the system pick a free loopback port; the listener is stopped at
        /// once so the port is handed back unused.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A completed TCP connect means something listens on the port; a refusal surfaces as
        /// SocketException and gives false.
        /// </summary>
        private static bool Listening(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }
    }
}
