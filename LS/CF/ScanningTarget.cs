/*
 * Finds one scanning target from the UniqueInfo string of a list row and the server's name, then
 * reads, updates or deletes it. The constructor picks the target's table from its kind and builds
 * a WHERE clause whose parameter values it keeps in a dictionary. Delete, Set and Information each
 * append that clause to their statement and turn the stored values into new parameters on every
 * call. UniqueInfo makes the strings that the constructor parses. TableOf also throws for kinds
 * that have no table, so callers use it as a check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Enums;
using LS.Exceptions;
using LS.Extensions;

namespace LS.CF
{
    /// <summary>
    /// One scanning target of a server in the table of its kind, as a row of the targets list names it (its UniqueInfo:
    /// an id, a workgroup's name, an IP range's start-end or a domain's dns|||netbios|||id).
    /// </summary>
    internal class ScanningTarget
    {
        /// <summary>The tables of the scanning targets.</summary>
        internal static readonly string[] Tables = { "tsysASDomains", "tsysASWorkgroups", "tsysIPScanRanges", "tsysAssetGroupScan", "tsysAdsischedule", "tsysUserschedule", "tsyslogschedule" };

        /// <summary>The fields of the edit form (ScanningServerActions.aspx, actEditScanTarget), each a column of <see cref="Information"/>.</summary>
        private static readonly string[] FormFields =
        {
            "AssetGroupID", "AssetGroupScanID", "AssetType", "CredId", "Credname", "DNS", "Description", "Domainname", "DontPing", "Enabled", "EveryX", "EveryXValue",
            "IPIgnoreKnownWindows", "IPIgnoreWindows", "IntervalInSeconds", "IpEnd", "IpStart", "MaxRescanTimeInSeconds", "MinRescanTimeInSeconds", "Minutes", "Name",
            "Netbiosdomain", "Netbiosname", "NoSSH", "PingTimeout", "Recurring", "RegionId", "Report", "SIPport", "SSHport", "SavePingedIP", "Scantarget", "ScheduleID",
            "WaitTime", "Workgroup", "AsDomainId", "OUFilters", "SiteFilters", "Day1", "Day2", "Day3", "Day4", "Day5", "Day6", "Day7", "Day1Time", "Day2Time", "Day3Time", "Day4Time", "Day5Time", "Day6Time", "Day7Time"
        };

        internal readonly ScanningTargetType Type;
        internal readonly string Table;
        private readonly string where;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal ScanningTarget(ScanningTargetType type, string uniqueInfo, string server)
        {
            Type = type;
            Table = TableOf(type);
            // For a domain cell such as "corp.local|||CORP|||4" the last part is the id 4; a plain
            // id such as "12" gives the single part "12".
            string[] parts = uniqueInfo.Split(new[] { "|||" }, StringSplitOptions.None);
            string[] range = uniqueInfo.Split('-');
            // A workgroup is found by its server and its name, because the list carries no id for
            // it.
            if (type == ScanningTargetType.Workgroup)
            {
                where = "Servername = @server AND Workgroup = @key";
                values["@server"] = server;
                values["@key"] = uniqueInfo;
            }
            else if (type == ScanningTargetType.IPRange && range.Length == 2)
            {
                where = "Servername = @server AND Ipstart = @start AND Ipend = @end";
                values["@server"] = server;
                values["@start"] = range[0].Trim();
                values["@end"] = range[1].Trim();
            }
            else
            {
                int id;
                // The last part must be a whole number, or the target counts as not found.
                if (!int.TryParse(parts[parts.Length - 1], out id)) throw new CustomException("The scanning target was not found.");
                where = KeyOf(type) + " = @key";
                values["@key"] = id;
            }
        }

        /// <summary>
        /// Several kinds share one table (the three asset collection kinds, computer and path
        /// schedules, and the two event log kinds); any other kind throws, naming the kind by its
        /// description.
        /// </summary>
        internal static string TableOf(ScanningTargetType type)
        {
            switch (type)
            {
                case ScanningTargetType.ActiveScanning: return "tsysASDomains";
                case ScanningTargetType.Workgroup: return "tsysASWorkgroups";
                case ScanningTargetType.IPRange: return "tsysIPScanRanges";
                case ScanningTargetType.AssetGroup:
                case ScanningTargetType.AssetType:
                case ScanningTargetType.AssetReport: return "tsysAssetGroupScan";
                case ScanningTargetType.WindowsComputer:
                case ScanningTargetType.ADComputerPath: return "tsysAdsischedule";
                case ScanningTargetType.ADUserPath: return "tsysUserschedule";
                case ScanningTargetType.EventlogComputer:
                case ScanningTargetType.EventlogADPath: return "tsyslogschedule";
                default: throw new CustomException(type.GetDescription() + " targets are not kept by this installation.");
            }
        }

        /// <summary>
        /// ScheduleID serves the three schedule tables. Workgroup is never looked up here, because
        /// the constructor handles it first.
        /// </summary>
        private static string KeyOf(ScanningTargetType type)
        {
            switch (type)
            {
                case ScanningTargetType.ActiveScanning: return "AsDomainId";
                case ScanningTargetType.IPRange: return "IprangeID";
                case ScanningTargetType.AssetGroup:
                case ScanningTargetType.AssetType:
                case ScanningTargetType.AssetReport: return "AssetGroupScanID";
                default: return "ScheduleID";
            }
        }

        /// <summary>
        /// True for the three kinds kept in tsysAssetGroupScan.
        /// </summary>
        internal static bool IsAssetCollection(ScanningTargetType type)
        {
            return type == ScanningTargetType.AssetGroup || type == ScanningTargetType.AssetType || type == ScanningTargetType.AssetReport;
        }

        /// <summary>
        /// A row of the targets list (<see cref="ScanningTargets.List"/>) as its UniqueInfo cell shows it, or as its
        /// scan-now link names it (<paramref name="cell"/> false).
        /// </summary>
        internal static string UniqueInfo(DataRow row, bool cell)
        {
            switch ((ScanningTargetType)(int)row["Targettype"])
            {
                case ScanningTargetType.ActiveScanning:
                    // The cell form URL-encodes the DNS and NetBIOS names and ends with the id;
                    // the link form is the id alone. The constructor reads the id from the last
                    // part of either form.
                    return cell ? HttpUtility.UrlEncode(row["Domainname"].ToString()) + "|||" + HttpUtility.UrlEncode(row["Netbiosname"].ToString()) + "|||" + row["AsDomainId"] : row["AsDomainId"].ToString();
                case ScanningTargetType.Workgroup: return row["Workgroup"].ToString();
                // The cell "start-end" is matched by the range branch and the link's IprangeID by
                // the id branch; the constructor trims the spaces around each address.
                case ScanningTargetType.IPRange: return cell ? row["Ipstart"] + "-" + row["Ipend"] : row["IprangeID"].ToString();
                case ScanningTargetType.AssetGroup:
                case ScanningTargetType.AssetType:
                case ScanningTargetType.AssetReport: return row["AssetGroupScanID"].ToString();
                default: return row["ScheduleID"].ToString();
            }
        }

        private IDbDataParameter[] Parameters(params IDbDataParameter[] more)
        {
            // The WHERE clause's parameters come first and any extra ones follow.
            return values.Select(v => DB.NewDBParameter(v.Key, v.Value)).Concat(more).ToArray();
        }

        internal int Delete()
        {
            // Returns the number of rows deleted; zero does not throw, unlike Set.
            return DB.ExecuteNonQuery("DELETE FROM " + Table + " WHERE " + where, Parameters());
        }

        /// <summary>Sets the target's columns (name and value in turn).</summary>
        internal int Set(params object[] columns)
        {
            var set = new List<string>();
            var parameters = new List<IDbDataParameter>();
            // Takes name/value pairs. Parameters are named by the index of the name, so
            // Set("Enabled", true, "Description", "x") gives "Enabled = @v0, Description = @v2";
            // these names do not clash with the WHERE clause's parameters.
            for (int i = 0; i < columns.Length; i += 2)
            {
                set.Add(columns[i] + " = @v" + i);
                parameters.Add(DB.NewDBParameter("@v" + i, columns[i + 1]));
            }
            int changed = DB.ExecuteNonQuery("UPDATE " + Table + " SET " + string.Join(", ", set) + " WHERE " + where, Parameters(parameters.ToArray()));
            // An update that touches no row is reported as a missing target.
            if (changed == 0) throw new CustomException("The scanning target was not found.");
            return changed;
        }

        /// <summary>The target as the edit form shows it: each of its fields, its schedule as a recurrence of its interval.</summary>
        internal DataRow Information()
        {
            // Only the first matching row is used.
            DataRow source = DB.ExecuteDataset("SELECT * FROM " + Table + " WHERE " + where, Parameters()).Rows.Cast<DataRow>().FirstOrDefault();
            if (source == null) throw new CustomException("The scanning target was not found.");
            var table = new DataTable();
            // Every form field becomes a column, so fields missing from this target's table stay
            // DBNull.
            foreach (string field in FormFields) table.Columns.Add(field, typeof(object));
            DataRow row = table.NewRow();
            foreach (DataColumn column in source.Table.Columns)
                if (table.Columns.Contains(column.ColumnName)) row[column.ColumnName] = source[column];
            for (int day = 1; day <= 7; day++)
                if (row["Day" + day + "Time"] == DBNull.Value) row["Day" + day + "Time"] = DateTime.Today;
            // Only the schedule tables have ScanTarget; their recurrence is kept as
            // IntervalMinutes and turned back into the form's fields here.
            if (source.Table.Columns.Contains("ScanTarget"))
            {
                row["Scantarget"] = source["ScanTarget"];
                row["Netbiosdomain"] = source["NetbiosDomain"];
                int? interval = Utils.FixDbNull<int?>(source["IntervalMinutes"]);
                // Whole hours are shown in hours: 120 gives WaitTime 2 with EveryX "H" and Minutes
                // false, while 90 stays 90 with "M". A null interval gives Recurring false, an
                // empty WaitTime and "M".
                bool hours = interval.HasValue && interval % 60 == 0;
                row["Recurring"] = interval.HasValue;
                row["WaitTime"] = row["EveryXValue"] = interval.HasValue ? (object)(hours ? interval / 60 : interval) : "";
                row["Minutes"] = !hours;
                row["EveryX"] = hours ? "H" : "M";
            }
            // The row is added to its table before it is returned.
            table.Rows.Add(row);
            return row;
        }
    }
}
