/*
 * Reads one ticket for printing: tid selects it, and every later query is keyed either by that
 * ticket's id or by the sender found in its first row. Results leave only through the ref
 * parameters, so any that a step does not reach keep the caller's values. The helpdesk look and
 * logo are read before the ticket, so they are filled even for a missing ticket, which then ends
 * the load early.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using LS.Controllers.Helpdesk;

namespace LS.WS
{
    /// <summary>
    /// Loads a ticket's print preview (helpdesk/PrintPreview.aspx?tid=): the helpdesk's header and logo, the ticket with
    /// its sender and the sender's ticket count, CC users, assets, events with their agents, custom fields, notes and
    /// files. A ticket the user may not see is shown as access denied.
    /// </summary>
    public static class PrintPreview
    {
        public static void Load(object sender, EventArgs e, ref bool hasaccess, ref string hdlogo, ref DataTable hdheader, ref DataTable user, ref DataTable notes,
            ref DataTable ticketdetails, ref DataRow hdSettings, ref int subtype, ref int nroftickets, ref DateTime firstticket, ref DateTime lastticket,
            ref DataTable ccusers, ref DateTime updated, ref DataTable lastupdater, ref DataTable assets, ref DataTable schedule, ref DataTable agents,
            ref DataTable customfields, ref DataTable files)
        {
            HttpContext context = HttpContext.Current;
            int ticketId;
            // A missing or non-numeric tid leaves ticketId at 0, and the queries below run with
            // that value.
            int.TryParse(context.Request["tid"], out ticketId);
            // One parameter object serves every ticket-keyed query below.
            var id = DB.NewDBParameter("@ticketId", ticketId);
            hdheader = DB.ExecuteDataset("SELECT * FROM htblhdlook");
            hdSettings = ((DataTable)context.Application["hdsetup"]).Rows[0];
            var logo = new DirectoryInfo(Enums.FolderMethods.GetPath(Enums.LSFolder.HelpdeskLogo));
            // The logo is the name of the first file that the folder listing returns; a missing or
            // empty folder gives an empty name.
            hdlogo = logo.Exists ? logo.GetFiles().Select(file => file.Name).FirstOrDefault() ?? "" : "";
            // Deleted tickets are excluded; the left joins keep a ticket whose sender, agent,
            // source or team is absent, with nulls in those columns. A ticket linked to several
            // teams yields one row per team, and only the first row is read below.
            ticketdetails = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.subject, htblticket.description, htblticket.[date], htblticket.ticketstateid,
                htblticket.tickettypeid, htblticket.agentid, htblticket.fromuserid, htblticket.agentinitiated, fromuser.username AS fromusername, fromuser.email AS fromemail,
                agentuser.name AS agentname, agentuser.email AS agentemail, htblsource.name AS sourcename, htblsource.icon AS sourceicon, htblticketteam.teamid,
                htblteams.color AS teamcolor FROM htblticket LEFT JOIN htblusers AS fromuser ON fromuser.userid = htblticket.fromuserid
                LEFT JOIN htblagents ON htblagents.agentid = htblticket.agentid LEFT JOIN htblusers AS agentuser ON agentuser.userid = htblagents.userid
                LEFT JOIN htblsource ON htblsource.sourceid = htblticket.sourceid LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                LEFT JOIN htblteams ON htblteams.teamid = htblticketteam.teamid WHERE htblticket.ticketid = @ticketId AND htblticket.deleted = 0", id);
            hasaccess = ticketdetails.Rows.Count > 0 && TicketController.HasTicketAccess(ticketId);
            // Only a missing ticket ends the load here; when the ticket exists but hasaccess is
            // false, the rest still loads.
            if (ticketdetails.Rows.Count == 0) return;
            Ticket.Flag(ticketdetails, "agentinitiated");
            DataRow ticket = ticketdetails.Rows[0];
            var fromUser = DB.NewDBParameter("@userId", ticket["fromuserid"]);
            user = DB.ExecuteDataset(@"SELECT userid, name, username, userdomain, email, telephone, mobile, company, department, address, info FROM htblusers
                WHERE userid = @userId", fromUser);
            // Counts the sender's tickets that are not deleted, this one included. A ticket
            // without a sender passes a null id, which matches no row, so nr is 0 and the dates
            // are null.
            DataTable count = DB.ExecuteDataset("SELECT COUNT(*) AS nr, MIN([date]) AS firstdate, MAX([date]) AS lastdate FROM htblticket WHERE fromuserid = @userId AND deleted = 0", fromUser);
            nroftickets = Convert.ToInt32(count.Rows[0]["nr"]);
            // MIN and MAX are null over zero rows, so the dates are read only when a ticket was
            // counted; otherwise firstticket and lastticket keep the caller's values.
            if (nroftickets > 0)
            {
                firstticket = Convert.ToDateTime(count.Rows[0]["firstdate"]);
                lastticket = Convert.ToDateTime(count.Rows[0]["lastdate"]);
            }
            ccusers = DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.name, htblusers.username, htblusers.userdomain FROM htblticketuserrelation
                INNER JOIN htblusers ON htblusers.userid = htblticketuserrelation.userid WHERE htblticketuserrelation.ticketid = @ticketId", id);
            notes = Ticket.Notes(ticketId);
            files = Ticket.Files(ticketId);
            lastupdater = DB.ExecuteDataset(@"SELECT htblnotes.[date], htblusers.name FROM htblnotes INNER JOIN htblusers ON htblusers.userid = htblnotes.userid
                WHERE htblnotes.ticketid = @ticketId ORDER BY htblnotes.[date] DESC", id);
            // The newest note sets the update time: notes at 10:00 and 14:00 give 14:00 because of
            // the descending order; with no notes the ticket's own date is used.
            updated = lastupdater.Rows.Count > 0 ? (DateTime)lastupdater.Rows[0]["date"] : (DateTime)ticket["date"];
            assets = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain FROM htblticketasset
                INNER JOIN tblAssets ON tblAssets.AssetID = htblticketasset.assetid WHERE htblticketasset.ticketid = @ticketId", id);
            schedule = DB.ExecuteDataset(@"SELECT htblschedule.scheduleid, htblschedule.title, htblschedule.description, htblschedule.[date], htbleventtypes.color
                FROM htblschedule LEFT JOIN htbleventtypes ON htbleventtypes.typeid = htblschedule.typeid WHERE htblschedule.ticketid = @ticketId AND htblschedule.deleted = 0
                ORDER BY htblschedule.[date]", id);
            // Agents of the ticket's events, keyed by scheduleid so each can be paired with its
            // schedule row.
            agents = DB.ExecuteDataset(@"SELECT htblscheduleagents.scheduleid, htblusers.name AS agentname FROM htblscheduleagents
                INNER JOIN htblschedule ON htblschedule.scheduleid = htblscheduleagents.scheduleid INNER JOIN htblagents ON htblagents.agentid = htblscheduleagents.agentid
                INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblschedule.ticketid = @ticketId", id);
            customfields = DB.ExecuteDataset("SELECT fieldid, value FROM htblticketcustomfields WHERE ticketid = @ticketId", id);
            // COALESCE turns the null MAX of an agent with no subscription row on this ticket into
            // 0.
            subtype = Convert.ToInt32(DB.ExecuteScalar("SELECT COALESCE(MAX(type), 0) FROM htblticketsubscribers WHERE ticketid = @ticketId AND agentid = @agentId",
                id, DB.NewDBParameter("@agentId", User.Current().AgentId)));
        }
    }
}
