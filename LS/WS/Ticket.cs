/*
 * Fills the ticket page's ref parameters. Load first checks the tid and the user's access, then
 * reads the undeleted ticket row. The sender's id and the ticket's team from that row drive the
 * later queries. Notes and Files share the attachment query: Notes hangs each note's own
 * attachments on it. Flag rewrites 0/1 columns as booleans in place, and TicketNotes reuses Notes
 * and Flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Controllers.Helpdesk;
using LS.Enums;
using LS.Models.Helpdesk;

namespace LS.WS
{
    /// <summary>
    /// Loads a ticket's page (helpdesk/ticket.aspx?tid=): the ticket with its sender, agent, team, priority and source,
    /// its notes and attachments, events, assets, CC users, subscribers and the sender's other tickets. A ticket the user
    /// may not see sends him to the ticket list.
    /// </summary>
    public static class Ticket
    {
        public static void Load(object sender, EventArgs e, ref DataTable userdetails, ref DataTable ticketdetails, ref DataTable customfields, ref int independantCFCount,
            ref List<Event> events, ref DataTable users, ref List<string[]> assets, ref DataTable files, ref DataTable notes, ref int lastnoteid, ref int lastfile,
            ref int lastschedule, ref int historycnt, ref DataTable asset, ref DataTable ticketsFromUser, ref bool spam, ref int sendstatus, ref string deadlineimg,
            ref List<Client> ccusers, ref bool interfacelinks, ref bool isleader, ref DataTable subscribed, ref int subtype, ref bool showpriority, ref DataTable agents,
            ref bool requiredFields, ref bool rendercustomheader, ref bool systemnotes, ref bool descriptionaltered, ref string timeworkedon, ref bool HasEditRights,
            ref string descriptionedit, ref string agentimg, ref bool ticketDeleted, ref bool mayChangeState, ref string editingUsers, ref int editRestriction)
        {
            HttpContext context = HttpContext.Current;
            User user = User.Current();
            int ticketId;
            // The one-argument Redirect ends the response, so nothing below runs for a missing,
            // non-numeric or inaccessible tid.
            if (!int.TryParse(context.Request["tid"], out ticketId) || !TicketController.HasTicketAccess(ticketId))
                context.Response.Redirect(General.PathPrefix() + "helpdesk/Tickets.aspx?notAllowed=true");
            var id = DB.NewDBParameter("@ticketId", ticketId);

            // The LEFT JOINs keep the ticket when its sender, agent, priority, source, team or
            // type is missing, leaving DBNull there. updated falls back to the creation date when
            // lastchanged is NULL. Only the first row is read below.
            ticketdetails = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.subject, htblticket.description, htblticket.[date],
                COALESCE(htblticket.lastchanged, htblticket.[date]) AS updated, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticket.spam,
                htblticket.fromuserid, htblticket.fromuserid AS creatoruserid, htblticket.fromuserid AS userid_hist, htblticket.agentid, htblticket.sourceid,
                fromuser.username AS fromusername, fromuser.userdomain AS fromuserdomain, fromuser.name AS fromname, fromuser.name AS creatorname, fromuser.email AS fromemail,
                agentuser.name AS agentname, htblpriorities.color AS prioritycolor, htblsource.icon AS sourceicon, htblticketteam.teamid, htblteams.color AS teamcolor,
                htblticket.agentinitiated, htblticket.ispersonal, htbltickettypes.ignoredefaultstate, htbltickettypes.timeworked, htbltickettypes.notetype AS defnotetype, htblticket.slaname, '' AS calendar, '' AS extradata,
                '' AS emailaccount, '' AS aliasemail, '' AS emailaddress FROM htblticket
                LEFT JOIN htblusers AS fromuser ON fromuser.userid = htblticket.fromuserid LEFT JOIN htblagents ON htblagents.agentid = htblticket.agentid
                LEFT JOIN htblusers AS agentuser ON agentuser.userid = htblagents.userid LEFT JOIN htblpriorities ON htblpriorities.priority = htblticket.priority
                LEFT JOIN htblsource ON htblsource.sourceid = htblticket.sourceid LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                LEFT JOIN htblteams ON htblteams.teamid = htblticketteam.teamid LEFT JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid
                WHERE htblticket.ticketid = @ticketId AND htblticket.deleted = 0", id);
            // Flag only reshapes columns, so it also works on the empty table returned for a
            // deleted or unknown ticket.
            foreach (string flag in new[] { "agentinitiated", "ispersonal", "ignoredefaultstate", "timeworked" })
                Flag(ticketdetails, flag);
            // With no undeleted ticket, every later ref parameter is left as the caller passed it.
            if (ticketdetails.Rows.Count == 0) return;
            DataRow ticket = ticketdetails.Rows[0];
            // The sender's id feeds the user details, his other tickets and mayChangeState.
            int fromUser = Convert.ToInt32(ticket["fromuserid"]);

            users = DB.ExecuteDataset(@"SELECT userid, name, username, userdomain, username AS adusername, userdomain AS aduserdomain, email, telephone, mobile,
                fax, company, department, address, description, info FROM htblusers WHERE userid = @userId", DB.NewDBParameter("@userId", fromUser));
            // Both refs point to the same DataTable object, so a change through one shows through
            // the other.
            userdetails = users;
            customfields = DB.ExecuteDataset("SELECT fieldid, value FROM htblticketcustomfields WHERE ticketid = @ticketId", DB.NewDBParameter("@ticketId", ticketId));
            independantCFCount = 0;
            // Events come from the event cache by scheduleid, in date order, without deleted ones.
            events = DB.ExecuteDataset("SELECT scheduleid FROM htblschedule WHERE ticketid = @ticketId AND deleted = 0 ORDER BY [date]", DB.NewDBParameter("@ticketId", ticketId))
                .Rows.Cast<DataRow>().Select(row => EventController.GetCachedEvent(Convert.ToInt32(row["scheduleid"]))).ToList();
            // Highest event id, or 0 when the ticket has no events.
            lastschedule = events.Count == 0 ? 0 : events.Max(ev => ev.EventID);
            // Each asset is a string array [id, name, domain, 16px type icon]. The inner join
            // drops links to assets that no longer exist, and a missing type gives an empty icon.
            assets = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tsysAssetTypes.AssetTypeIcon16 FROM htblticketasset
                INNER JOIN tblAssets ON tblAssets.AssetID = htblticketasset.assetid LEFT JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
                WHERE htblticketasset.ticketid = @ticketId", DB.NewDBParameter("@ticketId", ticketId)).Rows.Cast<DataRow>()
                .Select(row => new[] { row["AssetID"].ToString(), row["AssetName"].ToString(), row["Domain"].ToString(), row["AssetTypeIcon16"].ToString() }).ToList();
            // WHERE 1 = 0 returns no rows but keeps the column layout the page expects.
            asset = DB.ExecuteDataset("SELECT AssetID, AssetName, Domain, '' AS AssetTypeIcon16 FROM tblAssets WHERE 1 = 0");
            notes = Notes(ticketId);
            // NULL time worked counts as 0 in the total; for example, notes with 30, NULL and 90
            // give 120 minutes, written "2&nbsp;hours&nbsp;".
            timeworkedon = TimeWorked(notes.Rows.Cast<DataRow>().Sum(row => row["timeworked"] == DBNull.Value ? 0 : Convert.ToInt32(row["timeworked"])));
            files = Files(ticketId);
            // The highest note and file ids, or 0 when there are none.
            lastnoteid = notes.Rows.Count == 0 ? 0 : notes.Rows.Cast<DataRow>().Max(row => Convert.ToInt32(row["noteid"]));
            lastfile = files.Rows.Count == 0 ? 0 : files.Rows.Cast<DataRow>().Max(row => Convert.ToInt32(row["fileid"]));
            historycnt = HelpdeskActions.HistoryCount(ticketId, user.IsAgent());
            // The sender's other undeleted tickets, newest first.
            ticketsFromUser = DB.ExecuteDataset(@"SELECT ticketid, subject, ticketstateid, [date] FROM htblticket WHERE fromuserid = @userId AND ticketid <> @ticketId
                AND deleted = 0 ORDER BY [date] DESC", DB.NewDBParameter("@userId", fromUser), DB.NewDBParameter("@ticketId", ticketId));
            spam = Convert.ToBoolean(ticket["spam"]);
            // CC users missing from the client cache are dropped.
            ccusers = DB.ExecuteDataset("SELECT userid FROM htblticketuserrelation WHERE ticketid = @ticketId", DB.NewDBParameter("@ticketId", ticketId)).Rows.Cast<DataRow>()
                .Select(row => ClientController.GetCachedClient(Convert.ToInt32(row["userid"]))).Where(client => client != null).ToList();
            // Leader means the current user's agent has webroleid 2 in the ticket's team. Without
            // a team the && skips the query and the result is false.
            isleader = ticket["teamid"] != DBNull.Value && Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblagentteam WHERE agentid = @agentId AND teamid = @teamId AND webroleid = 2",
                DB.NewDBParameter("@agentId", user.AgentId), DB.NewDBParameter("@teamId", ticket["teamid"]))) > 0;
            subscribed = DB.ExecuteDataset(@"SELECT htblticketsubscribers.subscriberid, htblticketsubscribers.type, htblusers.userid, htblusers.name, htblusers.username,
                htblusers.userdomain FROM htblticketsubscribers INNER JOIN htblagents ON htblagents.agentid = htblticketsubscribers.agentid
                INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblticketsubscribers.ticketid = @ticketId", DB.NewDBParameter("@ticketId", ticketId));
            // Finds the current user's own subscription row; without one subtype is 0.
            DataRow own = subscribed.Rows.Cast<DataRow>().FirstOrDefault(row => Convert.ToInt32(row["userid"]) == user.UserId);
            subtype = own == null ? 0 : Convert.ToInt32(own["type"]);
            // Agents always see the priority; others follow showpriority in the first row of the
            // hdsetup table kept in application state, which must be loaded by then.
            showpriority = user.IsAgent() || (bool)((DataTable)context.Application["hdsetup"]).Rows[0]["showpriority"];
            agents = DB.ExecuteDataset(@"SELECT htblagents.agentid, htblusers.name FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid
                WHERE htblagents.active = 1 ORDER BY htblusers.name");
            HasEditRights = TicketController.HasEditRights(ticketId);
            // && binds tighter than ||: edit rights suffice, otherwise clientclose must be on and
            // the current user must be the sender.
            mayChangeState = HasEditRights || (bool)((DataTable)context.Application["hdsetup"]).Rows[0]["clientclose"] && fromUser == user.UserId;
            agentimg = "images/agent.png";
        }

        /// <summary>
        /// A ticket's notes with their writers, oldest or newest first as the user reads them; for a note with time worked, who set it and when
        /// (the last history row of time worked that holds the note, as settimeworked writes it).
        /// </summary>
        internal static DataTable Notes(int ticketId)
        {
            // worked is the newest history row (highest histid) of type TimeWorkedEdited on this
            // ticket whose value is the note id as text, e.g. '42' for note 42. It supplies the
            // date and the name of whoever set the time; notes without such a row get NULLs.
            // noteid breaks ties between equal dates.
            DataTable notes = DB.ExecuteDataset(@"SELECT htblnotes.noteid, htblnotes.ticketid, htblnotes.userid, htblnotes.note, htblnotes.[date], htblnotes.notetype,
                htblnotes.notetype AS dtype, htblusers.name, htblusers.username, htblusers.userdomain, htblagents.agentid, 0 AS status, 0 AS edited, '' AS appendage,
                '' AS calendar, htblnotes.timeworked, worked.[date] AS timeworkeddate, worker.name AS timeworkedname FROM htblnotes
                LEFT JOIN htblusers ON htblusers.userid = htblnotes.userid LEFT JOIN htblagents ON htblagents.userid = htblnotes.userid
                LEFT JOIN htblhistory AS worked ON worked.histid = (SELECT MAX(histid) FROM htblhistory WHERE ticketid = htblnotes.ticketid AND historytypeid = @worked
                    AND value = CAST(htblnotes.noteid AS nvarchar(20))) LEFT JOIN htblusers AS worker ON worker.userid = worked.userid
                WHERE htblnotes.ticketid = @ticketId ORDER BY htblnotes.[date] " + (User.Current().SortAscending ? "ASC" : "DESC") + ", htblnotes.noteid",
                DB.NewDBParameter("@ticketId", ticketId), DB.NewDBParameter("@worked", (int)HistoryType.TimeWorkedEdited));
            Flag(notes, "edited");
            // each note's own attachments
            DataTable files = Files(ticketId);
            // The files column holds a DataTable of that note's attachments.
            notes.Columns.Add("files", typeof(DataTable));
            foreach (DataRow note in notes.Rows)
            {
                // Clone copies the schema without rows, so a note with no attachments gets an
                // empty table with the same columns.
                DataTable own = files.Clone();
                foreach (DataRow file in files.Select("noteid = " + note["noteid"])) own.ImportRow(file);
                note["files"] = own;
            }
            return notes;
        }

        /// <summary>The attachments of a ticket's notes.</summary>
        internal static DataTable Files(int ticketId)
        {
            // The inner joins keep only attachments whose note and stored file both exist. deleted
            // is constant 0, so it becomes false.
            DataTable files = DB.ExecuteDataset(@"SELECT htblattachements.attachmentid, htblattachements.noteid, htblattachements.filename, htblfiles.fileid, htblfiles.uid,
                htblfiles.bithash, 0 AS deleted FROM htblattachements INNER JOIN htblnotes ON htblnotes.noteid = htblattachements.noteid
                INNER JOIN htblfiles ON htblfiles.fileid = htblattachements.fileid WHERE htblnotes.ticketid = @ticketId", DB.NewDBParameter("@ticketId", ticketId));
            Flag(files, "deleted");
            return files;
        }

        /// <summary>Minutes worked as the ticket page writes them: the days, hours and minutes that aren't 0.</summary>
        internal static string TimeWorked(int minutes)
        {
            // Example: 1500 minutes gives 1 day (1500/1440), 1 hour (25 % 24) and 0 minutes, and
            // the "0&" part is dropped, giving "1&nbsp;days&nbsp;1&nbsp;hours&nbsp;". A part such
            // as "10&" stays, and 0 minutes gives "".
            return string.Concat(new[] { minutes / 1440 + "&nbsp;" + Tr.Do("days"), minutes / 60 % 24 + "&nbsp;" + Tr.Do("hours"), minutes % 60 + "&nbsp;" + Tr.Do("minutes") }
                .Where(part => !part.StartsWith("0&")).Select(part => part + "&nbsp;"));
        }

        /// <summary>Makes a 0/1 column of the query a boolean one, as the pages read it ((bool)row[...]).</summary>
        internal static void Flag(DataTable table, string column)
        {
            // The new column gets a temporary name because a DataTable cannot hold two columns
            // with the same name.
            var flag = new DataColumn(column + "_flag", typeof(bool));
            table.Columns.Add(flag);
            // Every value must convert to a number; Convert.ToInt32 throws on DBNull.
            foreach (DataRow row in table.Rows) row[flag] = Convert.ToInt32(row[column]) != 0;
            int ordinal = table.Columns[column].Ordinal;
            table.Columns.Remove(column);
            flag.ColumnName = column;
            // Renaming after the removal and moving back to the old ordinal keeps the column's
            // name and position, so readers by name or by index are unaffected.
            flag.SetOrdinal(ordinal);
        }
    }
}
