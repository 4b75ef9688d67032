/*
 * Gathers what the helpdesk e-mail settings page shows and hands it back through out parameters.
 * Accounts, settings, filters, dispatching rules and scanning servers are read straight from their
 * tables. E-mail templates and automatic closing rules start from the dictionaries the
 * controllers' GetCloned methods return, and are then filled in from their own tables. Links adds
 * the ids from one link table to one list on each template, and it runs once each for ticket
 * types, states and priorities.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LS.Controllers;
using LS.Controllers.Helpdesk;
using LS.Models.Helpdesk;

namespace LS.WS
{
    /// <summary>
    /// The helpdesk e-mail page (configuration/HelpdeskEmail/Default.aspx): the e-mail accounts, the e-mail settings
    /// (htblhdsetup), the filters, the e-mail templates with the ticket types, states and priorities they are sent for, the
    /// dispatching rules, the automatic closing rules and the scanning servers (which of them sends mail).
    /// </summary>
    public static class HelpdeskEmail
    {
        public static void Load(out DataTable DsEmailAccounts, out DataRow DsSetup, out DataTable DsFilters, out Dictionary<int, EmailTemplate> DsTemplates, out DataTable DsRules,
            out Dictionary<int, AutomaticClosingRule> DsAutomaticClose, out DataTable scanservers, out bool hasherror, out bool BasicAuthenticationConfigured)
        {
            DsEmailAccounts = DB.ExecuteDataset(@"SELECT accountid, displayname, address, [default], passwordincoming AS password, protocol, protocoloutgoing, noincoming, nooutgoing,
                authenticationincoming, authenticationoutgoing, laststatus, lasttried FROM htblemailaccounts ORDER BY displayname");
            // Only the first row of the settings table is used, and the indexer throws if the
            // table has no rows.
            DsSetup = DB.ExecuteDataset(@"SELECT emailprefix, footer, footertype, addnewclient, cannotaddclient, cannotaddclienttext, accepteddomains, disablenoteemails, rejectunknownid,
                threshold, timeout FROM htblhdsetup").Rows[0];
            DsFilters = DB.ExecuteDataset("SELECT filterid, type, filter FROM htblemailfilters ORDER BY type, filter");
            DsTemplates = EmailTemplateController.GetClonedCachedEmailTemplates();
            // This overwrites the reply type and the note history flag on the templates fetched
            // just above. A row whose templateid isn't among them is skipped, so no entries are
            // added to the dictionary here.
            foreach (DataRow row in DB.ExecuteDataset("SELECT templateid, replytype, addnotehistory FROM htblemailtemplates").Rows)
            {
                EmailTemplate template;
                if (!DsTemplates.TryGetValue(Convert.ToInt32(row["templateid"]), out template)) continue;
                template.ReplyType = (Enums.ReplyType)Convert.ToInt32(row["replytype"]);
                template.AddNoteHistory = Convert.ToBoolean(row["addnotehistory"]);
            }
            // Each call appends to the list that its selector picks on every known template, so
            // those lists must already exist on the fetched templates.
            Links(DsTemplates, "htblemailtemplatestickettypes", "tickettypeid", t => t.TicketTypes);
            Links(DsTemplates, "htblemailtemplatesticketstates", "ticketstateid", t => t.TicketStates);
            Links(DsTemplates, "htblemailtemplatespriorities", "priority", t => t.Priorities);
            DsRules = DB.ExecuteDataset("SELECT ruleid, name, description, enabled, stopdispatching FROM htblspecialrules ORDER BY sortorder, ruleid");
            DsAutomaticClose = AutomaticClosingRuleController.GetClonedCachedAutomaticClosingRules();
            // This copies the steps of each closing rule onto the matching fetched rule, and rows
            // for unknown ids are skipped. The first two steps each take a time, a day flag and a
            // mail flag, while the third reads only a time and a day flag.
            foreach (DataRow row in DB.ExecuteDataset("SELECT autocloseid, time1, day1, mail1, time2, day2, mail2, time3, day3 FROM htblautomaticclose").Rows)
            {
                AutomaticClosingRule rule;
                if (!DsAutomaticClose.TryGetValue(Convert.ToInt32(row["autocloseid"]), out rule)) continue;
                rule.Time1 = Convert.ToInt32(row["time1"]);
                rule.Day1 = Convert.ToBoolean(row["day1"]);
                rule.Mail1 = Convert.ToBoolean(row["mail1"]);
                rule.Time2 = Convert.ToInt32(row["time2"]);
                rule.Day2 = Convert.ToBoolean(row["day2"]);
                rule.Mail2 = Convert.ToBoolean(row["mail2"]);
                rule.Time3 = Convert.ToInt32(row["time3"]);
                rule.Day3 = Convert.ToBoolean(row["day3"]);
            }
            scanservers = DB.ExecuteDataset("SELECT Servername, Mailserver AS mailserver FROM tsysASServers ORDER BY Servername");
            // This value is always false when the page loads.
            hasherror = false;
            // an account that logs in to its mail server with a user and password rather than through Microsoft Graph
            BasicAuthenticationConfigured = Convert.ToInt32(DB.ExecuteScalar(@"SELECT COUNT(*) FROM htblemailaccounts
                WHERE (noincoming = 0 AND protocol <> 4 AND passwordincoming <> '') OR (nooutgoing = 0 AND protocoloutgoing <> 3 AND passwordoutgoing <> '')")) > 0;
        }

        /// <summary>
        /// Reads each row of a link table, meaning a templateid plus one id column, and adds that
        /// id to the list the selector returns for the matching template. Rows for templates not in
        /// the dictionary are dropped. For example, a row (7, 3) in htblemailtemplatestickettypes
        /// adds 3 to template 7's TicketTypes.
        /// </summary>
        private static void Links(Dictionary<int, EmailTemplate> templates, string table, string column, Func<EmailTemplate, List<int>> list)
        {
            foreach (DataRow row in DB.ExecuteDataset("SELECT templateid, " + column + " FROM " + table).Rows)
            {
                EmailTemplate template;
                if (templates.TryGetValue(Convert.ToInt32(row["templateid"]), out template)) list(template).Add(Convert.ToInt32(row[column]));
            }
        }
    }
}
