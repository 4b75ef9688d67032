/*
 * Serves the ticket list's requests. LastUpdatedTickets refreshes the session filter, rebuilds the
 * page with AllTickets and returns the changed or new rows plus the shown ids that left the page.
 * GetCustomFilter returns a tab's or a saved filter in FilterRows's layout. ExportTickets writes a
 * CSV straight to the response and ends it. NotificationsChecked records the notifications the
 * user has seen, and GetICalendar unfolds and splits an attached .ics file into rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using LS.Controllers.Helpdesk;
using LS.WS.Exclude;

namespace LS.WS
{
    public static partial class HelpdeskActions
    {
        /// <summary>
        /// The ticket list's refresh (lastupdatedtickets): the rows of the page's tickets changed since the list's last load or not
        /// yet shown, each [row, ticketid, the ticket it follows or 0]; the shown tickets that left the page as ErrorType.
        /// </summary>
        private static void LastUpdatedTickets(HttpRequest request, JsReturnObject ret)
        {
            // A missing fid is 0, and a non-numeric one makes int.Parse throw.
            int fid = int.Parse(request["fid"] ?? "0");
            // The session filter is refreshed before the list is built. On its error nothing more
            // runs.
            HelpdeskActions2.RefreshSessionFilter(ref ret, false, fid);
            if (ret.Error) return;
            JsReturnObject list = AllTickets(false, false, fid, false);
            if (list.Error)
            {
                Error(ret, list.Emsg);
                return;
            }
            DateTime since;
            // lastupdated is read in the invariant culture as UTC. When it is absent or unparsable
            // it becomes now, so only tickets the page does not show yet come back.
            if (!DateTime.TryParse(request.Form["lastupdated"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out since)) since = DateTime.UtcNow;
            List<string> shown = (request.Form["currenttickets"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            var ids = new List<string>();
            // Skip(1) leaves out the header row.
            foreach (object[] row in list.AddedRows.Skip(1))
            {
                // The first data-id in a row is the tr's, which holds the ticket id.
                string id = Regex.Match(row[0].ToString(), "data-id=\"(\\d+)\"").Groups[1].Value;
                // COALESCE falls back to the creation date, as AllTickets's last-changed cell
                // does. The result is turned to UTC to compare with since.
                DateTime changed = Convert.ToDateTime(DB.ExecuteScalar("SELECT COALESCE(lastchanged, [date]) FROM htblticket WHERE ticketid = @id", Id(id))).ToUniversalTime();
                // The third item is the ticket before this one on the page, returned or not, so
                // the script can place the row. For example, with page 5, 8, 9 and only 9 changed,
                // the result is [row, "9", "8"].
                if (!shown.Contains(id) || changed >= since) ret.AddedRows.Add(new object[] { row[0], id, ids.Count == 0 ? "0" : ids[ids.Count - 1] });
                ids.Add(id);
            }
            // Ids the page shows that are no longer on it go back comma-separated in ErrorType,
            // while Emsg keeps the count.
            ret.ErrorType = string.Join(",", shown.Except(ids));
            ret.Emsg = list.Emsg;
        }

        /// <summary>The filter of the list's tab (istab 1) or of one of the user's saved filters (istab 0), as the list's form shows it (getcustomfilter).</summary>
        private static void GetCustomFilter(HttpRequest request, User user, JsReturnObject ret)
        {
            int id = int.Parse(request["id"] ?? "0");
            if (request["istab"] == "1")
            {
                JsReturnObject tab = GetCustomFilterInternal(id, false);
                // A missing tab gives an error, and the rows are copied either way.
                if (tab.AddedRows.Count == 0) Error(ret, Tr.Do("This tab no longer exists"));
                ret.AddedRows = tab.AddedRows;
                return;
            }
            // The userid condition limits saved filters to the current user's own.
            DataTable saved = DB.ExecuteDataset("SELECT filters, search FROM htblcustomticketfilters WHERE filterid = @id AND userid = @userId", Id(id),
                DB.NewDBParameter("@userId", user.UserId));
            if (saved.Rows.Count == 0)
            {
                Error(ret, Tr.Do("This filter no longer exists"));
                return;
            }
            // The table gets the tab filters' type and itemid columns so FilterRows can read it.
            var filters = new DataTable();
            filters.Columns.Add("type", typeof(int));
            filters.Columns.Add("itemid", typeof(string));
            HelpdeskActions2.ReadFilters(filters, saved.Rows[0]["filters"].ToString());
            // Saved filters hold no sorting, so ticket number descending at 25 per page is sent.
            FilterRows(ret, filters, saved.Rows[0]["search"].ToString(), "1,desc,25");
        }

        /// <summary>The checked tickets of the list (exporttickets) that the user may see, as a CSV file.</summary>
        private static void ExportTickets(HttpRequest request, User user)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "text/csv";
            response.ContentEncoding = Encoding.UTF8;
            response.AddHeader("Content-Disposition", "attachment; filename=\"Tickets.csv\"");
            // Every value is quoted and inner quotes are doubled, so He said "hi" becomes "He said
            // ""hi""".
            Func<object, string> csv = value => "\"" + Convert.ToString(value).Replace("\"", "\"\"") + "\"";
            response.Write(string.Join(",", new[] { "#", Tr.Do("Subject"), Tr.Do("State"), Tr.Do("Type"), Tr.Do("Priority"), Tr.Do("User name"), Tr.Do("Agent name"),
                Tr.Do("Date"), Tr.Do("Last changed") }.Select(csv)) + "\r\n");
            // Ids that are not numbers, or tickets the user may not access, are skipped without
            // notice. Rows follow the request's order.
            foreach (string id in (request["tickets"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int ticket;
                if (!int.TryParse(id, out ticket) || !TicketController.HasTicketAccess(ticket)) continue;
                // The nine selected columns match the header, and dates use the user's format.
                foreach (DataRow row in DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.subject, htblticketstates.statename, htbltickettypes.typename, htblpriorities.name,
                    fromuser.name AS fromname, agentuser.name AS agentname, htblticket.[date], COALESCE(htblticket.lastchanged, htblticket.[date]) FROM htblticket
                    LEFT JOIN htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid LEFT JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid
                    LEFT JOIN htblpriorities ON htblpriorities.priority = htblticket.priority LEFT JOIN htblusers AS fromuser ON fromuser.userid = htblticket.fromuserid
                    LEFT JOIN htblagents ON htblagents.agentid = htblticket.agentid LEFT JOIN htblusers AS agentuser ON agentuser.userid = htblagents.userid
                    WHERE htblticket.ticketid = @id", Id(ticket)).Rows)
                    response.Write(string.Join(",", row.ItemArray.Select(value => value is DateTime ? ((DateTime)value).ToString(user.DateTimeFormat) : value).Select(csv)) + "\r\n");
            }
            // End stops the request so nothing else follows the file.
            response.End();
        }

        /// <summary>The notifications the user has seen, once he opened their list (notificationschecked).</summary>
        private static void NotificationsChecked(User user)
        {
            List<int> seen;
            // The ids are copied under the lock and written after it, so no query runs while the
            // lock is held.
            lock (user.Cache.Notifications) seen = user.Cache.Notifications.Keys.ToList();
            // The NOT EXISTS insert keeps one row per notification and user however often this
            // runs.
            foreach (int history in seen)
                DB.ExecuteNonQuery(@"INSERT INTO htblnotificationschecked (histid, userid) SELECT @id, @userId
                    WHERE NOT EXISTS (SELECT 1 FROM htblnotificationschecked WHERE histid = @id AND userid = @userId)", Id(history), DB.NewDBParameter("@userId", user.UserId));
        }

        /// <summary>An attached calendar file's (.ics) lines (geticalendar), each [name, its parameters, value], for the ticket page to show.</summary>
        private static void GetICalendar(HttpRequest request, JsReturnObject ret)
        {
            DataTable file = DB.ExecuteDataset(@"SELECT htblfiles.data, htblnotes.ticketid FROM htblfiles INNER JOIN htblattachements ON htblattachements.fileid = htblfiles.fileid
                INNER JOIN htblnotes ON htblnotes.noteid = htblattachements.noteid WHERE htblfiles.fileid = @id", Id(request["fid"]));
            // A file that is not found, has no data, or is attached to a ticket the user may not
            // access gives the same error.
            if (file.Rows.Count == 0 || file.Rows[0]["data"] == DBNull.Value || !TicketController.HasTicketAccess(Convert.ToInt32(file.Rows[0]["ticketid"])))
            {
                Error(ret, Tr.Do("The file was not found"));
                return;
            }
            // a line that starts with a space or tab goes on the one before it
            string text = Regex.Replace(Encoding.UTF8.GetString((byte[])file.Rows[0]["data"]), "\r?\n[ \t]", "");
            foreach (string line in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = line.IndexOf(':');
                // Lines without a colon, or starting with one, are skipped, as are BEGIN and END.
                if (colon <= 0) continue;
                // Only the first ';' splits, so the name comes apart from all its parameters. For
                // example, "SUMMARY;LANGUAGE=en:Team\, weekly" gives SUMMARY, LANGUAGE=en and
                // "Team, weekly".
                string[] name = line.Substring(0, colon).Split(new[] { ';' }, 2);
                if (name[0] == "BEGIN" || name[0] == "END") continue;
                // Escaped newlines become spaces, and escaped commas and semicolons are unescaped.
                string value = line.Substring(colon + 1).Replace("\\n", " ").Replace("\\,", ",").Replace("\\;", ";");
                ret.AddedRows.Add(new object[] { HttpUtility.HtmlEncode(name[0]), HttpUtility.HtmlEncode(name.Length > 1 ? name[1] : ""), HttpUtility.HtmlEncode(value) });
            }
        }
    }
}
