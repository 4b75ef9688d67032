/*
 * Serves the approval table of programs. Load dispatches on the request's action: it either builds
 * one JSON page of programs through SoftwarePage, or sets one program's Approved value and answers
 * with the HTML of its new approval cell. SoftwarePage queries the programs that match the name
 * and publisher filters, with their Windows and Linux asset counts. It then filters them by
 * approval state in memory, optionally rewrites the approval of each filtered row, and sorts and
 * pages the list. ApprovalCell draws the state links used by both answers, and Write replaces
 * whatever the response held with the answer text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Newtonsoft.Json;

namespace LS.CF
{
    /// <summary>
    /// The actions of the software authorization page (~/Software/Authorization/): getsoftware, a page of the programs
    /// (tblSoftwareUni) for the table's server-side paging, filtered by name, publisher and approval, whose "save"
    /// (approve, unwanted, deny, unrate) first sets the approval of every filtered program; setapproval, the approval
    /// of one program (rowid) set to val, answered with its new cell.
    /// </summary>
    public static class AuthorActions
    {
        /// <summary>tblSoftwareUni.Approved: 0 (or none) neutral, 1 approved, 2 denied, 3 unwanted; with their icons.</summary>
        private static readonly string[] States = { "neutral", "approved", "denied", "unwanted" };
        /// <summary>
        /// Parallel to States: Icons[s] is the picture for the Approved value s, so both arrays are
        /// indexed directly by a value in 0..3.
        /// </summary>
        private static readonly string[] Icons = { "neutral.png", "ok.png", "nok.png", "orange.png" };
        /// <summary>
        /// Maps the "save" parameter to the Approved value written; "unrate" puts a program back to
        /// 0, neutral.
        /// </summary>
        private static readonly Dictionary<string, int> Saves = new Dictionary<string, int> { { "unrate", 0 }, { "approve", 1 }, { "deny", 2 }, { "unwanted", 3 } };
        /// <summary>
        /// Indexed by the table's sort column, but only entries 1 and 2 are used as column names,
        /// because columns 0, 3 and 4 get computed keys in SoftwarePage.
        /// </summary>
        private static readonly string[] SortColumns = { "OSType", "softwareName", "SoftwarePublisher", "total", "Approved" };

        /// <summary>
        /// COALESCE turns a null approval into 0 so it compares as neutral, and a null publisher
        /// into '' so the "%%" pattern of an empty search still matches it; each subquery counts
        /// the distinct assets that have the program on one platform.
        /// </summary>
        private const string Programs = "SELECT tblSoftwareUni.SoftID, tblSoftwareUni.softwareName, tblSoftwareUni.SoftwarePublisher, COALESCE(tblSoftwareUni.Approved, 0) AS Approved,"
            + " (SELECT COUNT(DISTINCT tblSoftware.AssetID) FROM tblSoftware WHERE tblSoftware.softID = tblSoftwareUni.SoftID) AS windows,"
            + " (SELECT COUNT(DISTINCT tblLinuxSoftware.AssetID) FROM tblLinuxSoftware WHERE tblLinuxSoftware.softID = tblSoftwareUni.SoftID) AS linux"
            + " FROM tblSoftwareUni WHERE tblSoftwareUni.softwareName LIKE @name AND COALESCE(tblSoftwareUni.SoftwarePublisher, '') LIKE @publisher";

        public static void Load(object sender, EventArgs e)
        {
            HttpRequest request = ConfigActions.Request;
            switch (ConfigActions.Action)
            {
                case "getsoftware":
                    Write(SoftwarePage(request));
                    break;
                case "setapproval":
                    // Convert.ToInt32 turns a missing field into 0, so a post without val resets
                    // the program to neutral; a non-numeric value throws.
                    int state = Convert.ToInt32(request.Form["val"]);
                    int id = Convert.ToInt32(request.Form["rowid"]);
                    DB.ExecuteNonQuery("UPDATE tblSoftwareUni SET Approved = @state WHERE SoftID = @id", DB.NewDBParameter("@state", state), DB.NewDBParameter("@id", id));
                    // The answer is the cell's HTML serialized as a JSON string, drawn with the
                    // state just written rather than read back.
                    Write(JsonConvert.SerializeObject(ApprovalCell(state)));
                    break;
            }
        }

        private static void Write(string text)
        {
            // Clearing drops any page output buffered so far, so only the answer text is sent.
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write(text);
        }

        private static string SoftwarePage(HttpRequest request)
        {
            // A function, so each call builds fresh parameters; the search terms are wrapped in %
            // for a substring match, so an absent term gives "%%" and matches every row.
            Func<IDbDataParameter[]> filter = () => new[] { DB.NewDBParameter("@name", "%" + request["sSearch_1"] + "%"), DB.NewDBParameter("@publisher", "%" + request["sSearch_2"] + "%") };
            // The index of the state's name is its Approved value, for example "denied" gives 2;
            // an empty or unknown name gives -1, which turns the approval filter off.
            int approval = Array.IndexOf(States, request["sSearch_4"] ?? "");
            List<DataRow> rows = DB.ExecuteDataset(Programs, filter()).Rows.Cast<DataRow>()
                .Where(row => approval < 0 || Convert.ToInt32(row["Approved"]) == approval).ToList();
            // A save applies to every row that passes the filters, not only to the rows of the
            // page shown.
            if (request["save"] != null && Saves.ContainsKey(request["save"]))
            {
                foreach (DataRow row in rows)
                {
                    DB.ExecuteNonQuery("UPDATE tblSoftwareUni SET Approved = @state WHERE SoftID = @id", DB.NewDBParameter("@state", Saves[request["save"]]), DB.NewDBParameter("@id", row["SoftID"]));
                    // The in-memory row is updated as well, so the sorting and paging below see
                    // the new state without querying again.
                    row["Approved"] = Saves[request["save"]];
                }
                // Rows that no longer match the approval filter drop out; for example, filtering
                // on "denied" and saving "approve" leaves an empty list.
                if (approval >= 0) rows = rows.Where(row => Convert.ToInt32(row["Approved"]) == approval).ToList();
            }

            // A missing or non-numeric sort column leaves sort at 0.
            int.TryParse(request["iSortCol_0"], out int sort);
            // Column 0 sorts by platform (0 for programs found on Windows, 1 otherwise, so
            // ascending puts Windows first), 3 by total assets and 4 by approval; any other value
            // is clamped into 1..2 and compared as text, so 7 sorts by publisher and -1 by name.
            Func<DataRow, object> key = row => sort == 0 ? (object)(Convert.ToInt32(row["windows"]) > 0 ? 0 : 1)
                : sort == 3 ? (object)(Convert.ToInt32(row["windows"]) + Convert.ToInt32(row["linux"]))
                : sort == 4 ? row["Approved"] : row[SortColumns[Math.Min(Math.Max(sort, 1), 2)]].ToString();
            // Any direction other than "desc" sorts ascending.
            rows = (request["sSortDir_0"] == "desc" ? rows.OrderByDescending(key) : rows.OrderBy(key)).ToList();

            int.TryParse(request["iDisplayStart"], out int start);
            // A missing, non-numeric, zero or negative length shows every row from start on.
            if (!int.TryParse(request["iDisplayLength"], out int length) || length <= 0) length = rows.Count;
            string prefix = General.PathPrefix();
            // Each row is a dictionary keyed by the column's index as a string, with DT_RowId
            // carrying the program's SoftID; name and publisher are HTML-encoded.
            var page = rows.Skip(start).Take(length).Select(row => new Dictionary<string, object>
            {
                { "DT_RowId", row["SoftID"] },
                { "0", "<img src=\"" + prefix + "images/" + (Convert.ToInt32(row["windows"]) > 0 ? "windows.png" : "linux.png") + "\" width=\"16\" height=\"16\" />" },
                { "1", HttpUtility.HtmlEncode(row["softwareName"]) },
                { "2", HttpUtility.HtmlEncode(row["SoftwarePublisher"]) },
                { "3", Convert.ToInt32(row["windows"]) + Convert.ToInt32(row["linux"]) },
                { "4", ApprovalCell(Convert.ToInt32(row["Approved"])) }
            }).ToList();
            // iTotalRecords counts every program regardless of filters, while iTotalDisplayRecords
            // counts the rows left after them; sEcho is returned as sent, 0 when absent.
            return JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "sEcho", Convert.ToInt32(request["sEcho"] ?? "0") },
                { "iTotalRecords", Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblSoftwareUni")) },
                { "iTotalDisplayRecords", rows.Count },
                { "aaData", page }
            });
        }

        /// <summary>A program's approval: a link per state, the program's own at full strength.</summary>
        private static string ApprovalCell(int state)
        {
            string prefix = General.PathPrefix();
            // Links in the order approved, unwanted, denied, neutral; rel holds the value each
            // link sets. For state 2 the third link is at opacity 1 and the others at 0.25; a
            // state outside 0..3 leaves all four faded.
            return string.Concat(new[] { 1, 3, 2, 0 }.Select(s => "<a class=\"approvedaction\" href=\"" + prefix + "Software/Authorization/AuthorActions.aspx?action=setapproval\" rel=\"" + s
                + "\" title=\"" + States[s] + "\"><img src=\"" + prefix + "images/" + Icons[s] + "\" width=\"10\" height=\"10\" style=\"opacity:" + (s == state ? "1" : "0.25") + "\" /></a>"));
        }
    }
}
