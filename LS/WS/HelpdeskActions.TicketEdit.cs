using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Web;
using LS.Enums;

namespace LS.WS
{
    public static partial class HelpdeskActions
    {
        /// <summary>
        /// The ticket edit form (savefrmticket): the type, state, priority and team that it posts, the agent (-2 leaves
        /// it, -1 unassigns), the SLA's time changed, removed or a custom SLA set, the subscribers added ("agent|type,...")
        /// and removed, and the custom fields changed (c_ and the field id) or emptied.
        /// </summary>
        private static void SaveTicket(int ticket, HttpRequest request)
        {
            var form = new NameValueCollectionReader(request);
            foreach (var field in new[] { new[] { "ttype", "tickettypeid" }, new[] { "state", "ticketstateid" }, new[] { "priority", "priority" } })
                if (form.Int(field[0], 0) > 0) Change(ticket, field[1], form.Int(field[0], 0));
            if (request.Form["team"] != null && form.Int("team", -1) != Convert.ToInt32(DB.ExecuteScalar("SELECT teamid FROM htblticketteam WHERE ticketid = @id", Id(ticket)) ?? 0))
            {
                DB.ExecuteNonQuery("DELETE FROM htblticketteam WHERE ticketid = @id", Id(ticket));
                if (form.Int("team", 0) > 0) DB.ExecuteNonQuery("INSERT INTO htblticketteam (ticketid, teamid) VALUES (@id, @team)", Id(ticket), DB.NewDBParameter("@team", form.Int("team", 0)));
            }
            int agent = form.Int("agent", -2);
            if (agent != -2) Assign(ticket, agent);
            if (form["removeticketsla"] == "on")
                DB.ExecuteNonQuery("UPDATE htblticket SET slaname = '', slainitial = NULL, slaresolved = NULL WHERE ticketid = @id", Id(ticket));
            else if (form["customticketsla"] == "on") CustomSla(ticket, request.Unvalidated.Form);
            else if (form["changeslatime"] == "on") ChangeSlaTime(ticket, request.Form, "");
            foreach (string sub in form["editfrmsubscribers"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                Subscribe(ticket, int.Parse(sub.Split('|')[0]), int.Parse(sub.Split('|').Length > 1 ? sub.Split('|')[1] : "1"));
            foreach (string sub in form["editfrmsubscribersremove"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                if (!form["editfrmsubscribers"].Split(',').Any(s => s.Split('|')[0] == sub))
                    Unsubscribe(ticket, int.Parse(sub));
            SaveCustomFields(ticket, form["customfields"] + "|" + form["customfieldsIndependant"], form);
            foreach (string field in form["deletedCustomFields"].Split(new[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries))
                DB.ExecuteNonQuery("DELETE FROM htblticketcustomfields WHERE ticketid = @id AND fieldid = @fieldId", Id(ticket), DB.NewDBParameter("@fieldId", int.Parse(field)));
            Change(ticket, "lastchanged", DateTime.Now);
        }

        /// <summary>The SLA's new time left (sladay, slahour, slaminute and the suffix): the deadline that runs now, the initial response's until it is met.</summary>
        private static void ChangeSlaTime(int ticket, NameValueCollection form, string suffix)
        {
            string column = Convert.ToBoolean(DB.ExecuteScalar("SELECT resolvecalc FROM htblticket WHERE ticketid = @id", Id(ticket)) ?? false) ? "slaresolved" : "slainitial";
            Change(ticket, column, DateTime.Now.Add(SlaTime(form, suffix)));
        }

        /// <summary>A custom SLA (customsla, or the edit form's custom SLA): its initial response and resolve times from now, or from the ticket's date.</summary>
        private static void CustomSla(int ticket, NameValueCollection form)
        {
            DateTime start = form["nowdate"] == "on" ? DateTime.Now : Convert.ToDateTime(DB.ExecuteScalar("SELECT [date] FROM htblticket WHERE ticketid = @id", Id(ticket)));
            DB.ExecuteNonQuery("UPDATE htblticket SET slaname = @name, slainitial = @initial, slaresolved = @resolved, resolvecalc = 0, lastchanged = @now WHERE ticketid = @id",
                DB.NewDBParameter("@name", (form["slaname"] ?? "").Trim() == "" ? Tr.Do("Custom SLA") : form["slaname"].Trim()),
                DB.NewDBParameter("@initial", start.Add(SlaTime(form, "1"))), DB.NewDBParameter("@resolved", start.Add(SlaTime(form, "2"))), Now(), Id(ticket));
        }

        private static TimeSpan SlaTime(NameValueCollection form, string suffix)
        {
            Func<string, int> part = name => { int value; return int.TryParse(form[name + suffix], out value) ? value : 0; };
            return new TimeSpan(part("sladay"), part("slahour"), part("slaminute"), 0);
        }

        /// <summary>
        /// A copy of a ticket (duplicateticket) for the user chosen (clientforcopydata): the subject edited (its own where none is posted), the description edited in the
        /// form as its first note with the attachments chosen (dupattach), the type, state, priority, team and agent chosen, the CC
        /// users chosen (dupccusers), its custom fields and the follow up chosen. Answers the copy's id.
        /// </summary>
        private static int DuplicateTicket(int ticket, HttpRequest request, User user)
        {
            var form = new NameValueCollectionReader(request);
            DataRow source = DB.ExecuteDataset("SELECT * FROM htblticket WHERE ticketid = @id", Id(ticket)).Rows[0];
            int from = form.Int("clientforcopydata", Convert.ToInt32(source["fromuserid"])), agent = form.Int("agentforcopy", 0);
            DB.ExecuteNonQuery(@"INSERT INTO htblticket (ticketstateid, subject, description, [date], lastchanged, fromuserid, agentid, tickettypeid, priority, sourceid)
                VALUES (@state, @subject, @description, @now, @now, @from, @agent, @type, @priority, @source)",
                DB.NewDBParameter("@state", form.Int("state", Convert.ToInt32(source["ticketstateid"]))), DB.NewDBParameter("@subject", request.Form["subject"] ?? source["subject"]),
                DB.NewDBParameter("@description", form["duplicatedescription"]), Now(), DB.NewDBParameter("@from", from),
                DB.NewDBParameter("@agent", agent > 0 ? (object)agent : DBNull.Value), DB.NewDBParameter("@type", form.Int("type", Convert.ToInt32(source["tickettypeid"]))),
                DB.NewDBParameter("@priority", form.Int("priority", Convert.ToInt32(source["priority"]))), DB.NewDBParameter("@source", source["sourceid"]));
            int copy = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(ticketid) FROM htblticket WHERE fromuserid = @from", DB.NewDBParameter("@from", from)));
            if (form.Int("team", 0) > 0) DB.ExecuteNonQuery("INSERT INTO htblticketteam (ticketid, teamid) VALUES (@id, @team)", Id(copy), DB.NewDBParameter("@team", form.Int("team", 0)));
            foreach (string cc in form["dupccusers"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                DB.ExecuteNonQuery("INSERT INTO htblticketuserrelation (ticketid, userid) VALUES (@id, @userId)", Id(copy), DB.NewDBParameter("@userId", int.Parse(cc)));
            DB.ExecuteNonQuery("INSERT INTO htblticketcustomfields (ticketid, fieldid, value) SELECT @id, fieldid, value FROM htblticketcustomfields WHERE ticketid = @source",
                Id(copy), DB.NewDBParameter("@source", ticket));
            int note = HelpdeskActions2.AddNote(copy, user.UserId, form["duplicatedescription"], 3);
            foreach (string attachment in form["dupattach"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                DB.ExecuteNonQuery("INSERT INTO htblattachements (noteid, fileid, filename, contentid) SELECT @note, fileid, filename, contentid FROM htblattachements WHERE attachmentid = @attachment",
                    DB.NewDBParameter("@note", note), DB.NewDBParameter("@attachment", int.Parse(attachment)));
            HelpdeskActions2.AddHistory(ticket, HistoryType.CreatedDuplicate, "", "", copy.ToString());
            HelpdeskActions2.AddHistory(copy, HistoryType.DuplicatedFrom, "", "", ticket.ToString());
            // the follow up chosen (followuptype: the days, -1 no date, -2 the custom days of custfol, -3 none), as the follow up menu sets one
            int days = form.Int("followuptype", -3) == -2 ? form.Int("custfol", -3) : form.Int("followuptype", -3);
            if (days >= -1)
            {
                DB.ExecuteNonQuery("UPDATE htblticket SET followup = 1, followupdate = @date WHERE ticketid = @id", DB.NewDBParameter("@date", days >= 0 ? (object)DateTime.Today.AddDays(days) : DBNull.Value), Id(copy));
                HelpdeskActions2.AddHistory(copy, HistoryType.Flagged, "", days < 0 ? "blue" : days == 0 ? "red" : days <= 7 ? "orange" : "yellow", "1", false, days);
            }
            return copy;
        }
    }
}
