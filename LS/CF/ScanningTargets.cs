/*
 * Builds the page's list of scanning targets for one server. List gathers the targets of all seven
 * tables into one in-memory DataTable with shared columns, and fills each row's kind, kind name
 * and target text. Load reads the filters, sort and page from the request, filters and sorts that
 * table with DataTable.Select, and returns one page and the total count through its ref
 * parameters. TypeOf maps a kind name shown in the list back to its kind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Enums;
using LS.Extensions;

namespace LS.CF
{
    /// <summary>
    /// The scanning targets list of a scanning server (ScanningTargets.aspx, loaded into Scanning/ScanningMethods): the
    /// targets of every kind in one table, filtered by the list's filter row (f1 enabled, f2 type, f3 target, f4
    /// description), sorted by its column (sort, order) and shown 100 at a time (page).
    /// </summary>
    public static class ScanningTargets
    {
        public const int PageSize = 100;

        /// <summary>The list's sortable columns (sort=1..6): enabled, scan type, target, description, last scan, error.</summary>
        private static readonly string[] SortColumns = { "Enabled", "stnm", "TargetText", "Description", "LastScanned", "ErrorText" };

        public static void Load(object sender, EventArgs e, ref string Scanserver, ref DataTable Targets, ref int enabled, ref int type, ref string target,
            ref string description, ref int selected, ref int page, ref int amount)
        {
            HttpRequest request = HttpContext.Current.Request;
            Scanserver = ScanningMethods.Server(DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername"), request["Server"]);
            // -1 means no filter on enabled.
            enabled = Number(request["f1"], -1);
            // ScanAll means every kind is shown.
            type = Number(request["f2"], (int)ScanningTargetType.ScanAll);
            target = request["f3"] ?? "";
            description = request["f4"] ?? "";
            selected = Number(request["sel"], -1);
            // A negative page number becomes 0.
            page = Math.Max(0, Number(request["page"], 0));

            DataTable all = List(Scanserver);
            // Starts from a condition that is always true, so each filter can be appended with
            // AND.
            string filter = "1 = 1";
            // Only 1 gives "Enabled = True"; any other value, such as 0 or 5, filters on False.
            if (enabled != -1) filter += " AND Enabled = " + (enabled == 1);
            if (type != (int)ScanningTargetType.ScanAll) filter += " AND Targettype = " + type;
            // LIKE with * on both ends matches the text anywhere in the target.
            if (target != "") filter += " AND TargetText LIKE '*" + ScanningExclusions.Like(target) + "*'";
            if (description != "") filter += " AND Description LIKE '*" + ScanningExclusions.Like(description) + "*'";
            int sort = Number(request["sort"], 2);
            // Sort 1..6 picks a column; the default and any out-of-range value pick stnm. For
            // example sort=3 picks TargetText.
            string column = SortColumns[sort >= 1 && sort <= SortColumns.Length ? sort - 1 : 1];
            // The kind name and then the target text break ties, leaving out the primary column;
            // Description with order=desc gives "Description DESC, stnm ASC, TargetText ASC".
            string order = column + (request["order"] == "desc" ? " DESC" : " ASC") + string.Concat(new[] { "stnm", "TargetText" }.Where(c => c != column).Select(c => ", " + c + " ASC"));
            DataRow[] rows = all.Select(filter, order);
            // The count of all filtered rows, taken before paging.
            amount = rows.Length;
            // Clone copies only the columns, so the page starts empty.
            Targets = all.Clone();
            // Page 2 takes filtered rows 200 to 299.
            foreach (DataRow row in rows.Skip(page * PageSize).Take(PageSize)) Targets.ImportRow(row);
        }

        /// <summary>Every scanning target of the server, one row each, in the columns the list reads.</summary>
        internal static DataTable List(string server)
        {
            var table = new DataTable();
            foreach (string name in new[] { "stnm", "ErrorText", "Description", "Domainname", "Netbiosname", "Workgroup", "Ipstart", "Ipend", "color", "scantime",
                "AssetGroup", "AssetTypename", "Icon", "Report", "ReportTitle", "Scantarget", "TargetText" })
                table.Columns.Add(name, typeof(string));
            foreach (string name in new[] { "Targettype", "AsDomainId", "IprangeID", "AssetGroupScanID", "AssetGroupID", "AssetType", "Scantype", "ScheduleID", "TargetId" })
                table.Columns.Add(name, typeof(int));
            foreach (string name in new[] { "Enabled", "ScanNow", "Dynamic" }) table.Columns.Add(name, typeof(bool));
            table.Columns.Add("LastScanned", typeof(DateTime));
            // Add makes new copies of these parameters for each query.
            IDbDataParameter[] parameters = { DB.NewDBParameter("@server", server) };

            Add(table, "SELECT AsDomainId, Domainname, Netbiosname, Description, Enabled, ScanNow, LastScanned, ErrorText FROM tsysASDomains WHERE Servername = @server",
                row => ScanningTargetType.ActiveScanning, row => row["Domainname"] + " (" + row["Netbiosname"] + ")", parameters);
            Add(table, "SELECT Workgroup, Description, Enabled, ScanNow, LastScanned, ErrorText FROM tsysASWorkgroups WHERE Servername = @server",
                row => ScanningTargetType.Workgroup, row => row["Workgroup"].ToString(), parameters);
            // The IP range and asset collection queries have no ErrorText, so Add sets it to "".
            Add(table, "SELECT IprangeID, Ipstart, Ipend, Description, Enabled, ScanNow, LastScanned FROM tsysIPScanRanges WHERE Servername = @server",
                row => ScanningTargetType.IPRange, row => row["Ipstart"] + " - " + row["Ipend"], parameters);
            Add(table, @"SELECT s.AssetGroupScanID, s.AssetGroupID, g.AssetGroup, g.Dynamic, s.AssetType, t.AssetTypename, t.AssetTypeIcon16 AS Icon, s.report AS Report,
                    r.Reporttitle AS ReportTitle, s.Description, s.Enabled, s.ScanNow, s.LastScanned
                FROM tsysAssetGroupScan s LEFT OUTER JOIN tblAssetGroups g ON g.AssetGroupID = s.AssetGroupID
                LEFT OUTER JOIN tsysAssetTypes t ON t.AssetType = s.AssetType LEFT OUTER JOIN tsysreports r ON r.Reportquery = s.report
                WHERE s.Servername = @server",
                row => row["AssetGroupID"] != DBNull.Value ? ScanningTargetType.AssetGroup : row["AssetType"] != DBNull.Value ? ScanningTargetType.AssetType : ScanningTargetType.AssetReport,
                row => (row["AssetGroup"] + "" + row["AssetTypename"] + row["ReportTitle"]), parameters);
            Add(table, "SELECT ScheduleID, ScanType AS Scantype, ScanTarget AS Scantarget, NetbiosDomain AS Netbiosname, Description, Enabled, ScanNow, LastScanned, ErrorText FROM tsysAdsischedule WHERE Servername = @server",
                row => (int)row["Scantype"] == 1 ? ScanningTargetType.WindowsComputer : ScanningTargetType.ADComputerPath, ScheduleTarget, parameters);
            Add(table, "SELECT ScheduleID, ScanType AS Scantype, ScanTarget AS Scantarget, NetbiosDomain AS Netbiosname, Description, Enabled, ScanNow, LastScanned, ErrorText FROM tsysUserschedule WHERE Servername = @server",
                row => ScanningTargetType.ADUserPath, ScheduleTarget, parameters);
            Add(table, "SELECT ScheduleID, ScanType AS Scantype, ScanTarget AS Scantarget, NetbiosDomain AS Netbiosname, Description, Enabled, ScanNow, LastScanned, ErrorText FROM tsyslogschedule WHERE Servername = @server",
                row => (int)row["Scantype"] == 1 ? ScanningTargetType.EventlogComputer : ScanningTargetType.EventlogADPath, ScheduleTarget, parameters);
            return table;
        }

        private static string ScheduleTarget(DataRow row)
        {
            // For example "PC01 (CORP)".
            return row["Scantarget"] + " (" + row["Netbiosname"] + ")";
        }

        private static void Add(DataTable table, string sql, Func<DataRow, ScanningTargetType> type, Func<DataRow, string> text, IDbDataParameter[] parameters)
        {
            // Copies only the columns whose names the list also has; the other columns of each
            // query are dropped.
            foreach (DataRow source in DB.ExecuteDataset(sql, parameters.Select(p => DB.NewDBParameter(p.ParameterName, p.Value)).ToArray()).Rows)
            {
                DataRow row = table.NewRow();
                foreach (DataColumn column in source.Table.Columns)
                    if (table.Columns.Contains(column.ColumnName)) row[column.ColumnName] = source[column];
                ScanningTargetType targetType = type(source);
                row["Targettype"] = (int)targetType;
                // The kind's description is the name shown in the list and the value that TypeOf
                // matches against.
                row["stnm"] = targetType.GetDescription();
                row["TargetText"] = text(source);
                // Null error and description texts become "", so they display as blank and the
                // LIKE filters compare against text.
                if (row["ErrorText"] == DBNull.Value) row["ErrorText"] = "";
                if (row["Description"] == DBNull.Value) row["Description"] = "";
                table.Rows.Add(row);
            }
        }

        /// <summary>The kind of target that the list shows under <paramref name="name"/> (its stnm, the row's TargetName cell).</summary>
        internal static ScanningTargetType TypeOf(string name)
        {
            // The name is HTML-decoded and compared with each kind's description; when nothing
            // matches, the result is the enum's default value.
            return Enum.GetValues(typeof(ScanningTargetType)).Cast<ScanningTargetType>().FirstOrDefault(t => t.GetDescription() == HttpUtility.HtmlDecode(name ?? ""));
        }

        private static int Number(string value, int otherwise)
        {
            int number;
            // Text that does not parse, including null, gives the fallback value.
            return int.TryParse(value, out number) ? number : otherwise;
        }
    }
}
