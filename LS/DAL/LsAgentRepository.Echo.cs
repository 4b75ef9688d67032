/*
 * Keeps the agent groups, their server URLs, the agents and the relay settings in the database.
 * GetGroups first gives every group lacking an LsAgentGroupID a new one, then returns the groups
 * with their URLs and agent counts. SetGroup finds a group by that id, while the URL and delete
 * methods use the numeric GroupID of a group GetGroups returned. AddUrl takes the new URL's order
 * from the Urls list of that group object, so the group should be freshly read. Agents are read a
 * page at a time by GetAssets and changed by their Id, and SetRelayConfig creates the relay
 * settings row when the table is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Enums;
using LS.Models.LsAgent;
using LS.Models.ViewModels;

namespace LS.DAL
{
    /// <summary>The LsAgent groups (tsysEchoGroups), their scanning servers (tsysEchoGroupUrls), agents (tsysEchoAssets) and relay.</summary>
    public partial class LsAgentRepository
    {
        /// <summary>
        /// Reads all URLs in one query and matches them to groups in memory by GroupID, so each
        /// group's Urls keep that query's UrlOrder then EchoUrlID order. Groups come default first,
        /// then by name.
        /// </summary>
        public List<LsAgentGroup> GetGroups()
        {
            // A group that the scanning service made has no id of the pages yet: it gets one.
            foreach (DataRow row in DB.ExecuteDataset("SELECT GroupID FROM tsysEchoGroups WHERE LsAgentGroupID IS NULL").Rows)
                DB.ExecuteNonQuery("UPDATE tsysEchoGroups SET LsAgentGroupID = @guid WHERE GroupID = @id", DB.NewDBParameter("@guid", Guid.NewGuid().ToString()), DB.NewDBParameter("@id", row["GroupID"]));
            DataTable urls = DB.ExecuteDataset("SELECT EchoUrlID, GroupID, Servername FROM tsysEchoGroupUrls ORDER BY UrlOrder, EchoUrlID");
            // Guid.Parse needs a filled LsAgentGroupID, which the loop above ensures for every
            // row. NumberOfAssets counts the group's rows in tsysEchoAssets, and a NULL ScheduleID
            // becomes null.
            return DB.ExecuteDataset("SELECT g.GroupID, g.LsAgentGroupID, g.GroupName, g.IsDefault, g.Status, g.ScheduleID, g.IsExclusive, g.AutoUpdate, " +
                "(SELECT COUNT(*) FROM tsysEchoAssets a WHERE a.GroupID = g.GroupID) AS NumberOfAssets FROM tsysEchoGroups g ORDER BY g.IsDefault DESC, g.GroupName").Rows.Cast<DataRow>()
                .Select(r => new LsAgentGroup
                {
                    GroupID = Convert.ToInt32(r["GroupID"]), LsAgentGroupID = Guid.Parse(r["LsAgentGroupID"].ToString()), Name = r["GroupName"].ToString(),
                    Default = Convert.ToBoolean(r["IsDefault"]), Status = (LsAgentGroupState)Convert.ToInt32(r["Status"]),
                    ScheduleID = r["ScheduleID"] == DBNull.Value ? (int?)null : Convert.ToInt32(r["ScheduleID"]), IsExclusive = Convert.ToBoolean(r["IsExclusive"]),
                    AutoUpdate = Convert.ToBoolean(r["AutoUpdate"]), NumberOfAssets = Convert.ToInt32(r["NumberOfAssets"]),
                    Urls = urls.Rows.Cast<DataRow>().Where(u => Convert.ToInt32(u["GroupID"]) == Convert.ToInt32(r["GroupID"]))
                        .Select(u => new LsAgentGroupUrl { EchoUrlID = Convert.ToInt32(u["EchoUrlID"]), ServerName = u["Servername"].ToString() }).ToList()
                }).ToList();
        }

        public void AddGroup(string name)
        {
            // The new group is never the default and has an empty server name. It gets a fresh
            // LsAgentGroupID, so GetGroups can parse it without backfilling.
            DB.ExecuteNonQuery("INSERT INTO tsysEchoGroups (GroupName, Servername, IsDefault, LsAgentGroupID) VALUES (@name, @server, 0, @guid)",
                DB.NewDBParameter("@name", name), DB.NewDBParameter("@server", ""), DB.NewDBParameter("@guid", Guid.NewGuid().ToString()));
        }

        /// <summary>Sets a column of the group (its id of the pages).</summary>
        public void SetGroup(Guid group, string column, object value)
        {
            // A null value is written as NULL, and the group is found by its LsAgentGroupID rather
            // than by GroupID.
            DB.ExecuteNonQuery("UPDATE tsysEchoGroups SET " + column + " = @value WHERE LsAgentGroupID = @guid", DB.NewDBParameter("@value", value ?? DBNull.Value), DB.NewDBParameter("@guid", group.ToString()));
        }

        /// <summary>Deletes the group; its agents go to the other group given.</summary>
        public void DeleteGroup(LsAgentGroup group, LsAgentGroup replacement)
        {
            // The agents move to the replacement first, so they are in a group that still exists
            // when this one goes.
            if (replacement != null)
                DB.ExecuteNonQuery("UPDATE tsysEchoAssets SET GroupID = @to WHERE GroupID = @from", DB.NewDBParameter("@to", replacement.GroupID), DB.NewDBParameter("@from", group.GroupID));
            DB.ExecuteNonQuery("DELETE FROM tsysEchoGroupUrls WHERE GroupID = @id", DB.NewDBParameter("@id", group.GroupID));
            // The IsDefault = 0 condition leaves the default group's row in place.
            DB.ExecuteNonQuery("DELETE FROM tsysEchoGroups WHERE GroupID = @id AND IsDefault = 0", DB.NewDBParameter("@id", group.GroupID));
        }

        public void AddUrl(LsAgentGroup group, string server)
        {
            // The new URL's UrlOrder is the count of URLs the group object holds: with two URLs
            // listed, the new one gets 2.
            DB.ExecuteNonQuery("INSERT INTO tsysEchoGroupUrls (GroupID, Servername, UrlOrder) VALUES (@id, @server, @order)",
                DB.NewDBParameter("@id", group.GroupID), DB.NewDBParameter("@server", server), DB.NewDBParameter("@order", group.Urls.Count));
        }

        public void DeleteUrl(LsAgentGroup group, string server)
        {
            // Removes every URL row of the group with that server name, so duplicates of one name
            // go together.
            DB.ExecuteNonQuery("DELETE FROM tsysEchoGroupUrls WHERE GroupID = @id AND Servername = @server", DB.NewDBParameter("@id", group.GroupID), DB.NewDBParameter("@server", server));
        }

        public void SetUrlOrder(LsAgentGroup group, string server, int order)
        {
            // Changes the order of every row of the group with that server name; GetGroups breaks
            // equal orders by EchoUrlID.
            DB.ExecuteNonQuery("UPDATE tsysEchoGroupUrls SET UrlOrder = @order WHERE GroupID = @id AND Servername = @server",
                DB.NewDBParameter("@order", order), DB.NewDBParameter("@id", group.GroupID), DB.NewDBParameter("@server", server));
        }

        public DataTable GetSchedules()
        {
            return DB.ExecuteDataset("SELECT ScheduleID, ScheduleName FROM tsysLsAgentSchedules ORDER BY ScheduleName");
        }

        /// <summary>
        /// A page of 100 agents (of a group, or all), sorted by column 1 state, 2 name, 3 address, 4 last scan, 5 version,
        /// with the asset each became.
        /// </summary>
        public DataTable GetAssets(int? groupId, int sort, bool descending, int page, out int total)
        {
            // Sort keys 1 to 5 map to these columns by position. The key is clamped first, so 0 or
            // less sorts by state and 6 or more by version.
            string[] columns = { "e.Status", "AssetName", "IPAddress", "e.LastChanged", "e.Version" };
            // Through COALESCE, the linked asset's name and address win over the agent's own.
            // Where the agent has no asset, the LEFT JOIN leaves the tblAssets columns NULL and
            // the agent's values show. Without a group the WHERE is left out and the @group value
            // of 0 goes unused.
            DataTable rows = DB.ExecuteDataset("SELECT e.Id AS LsAgentAssetID, e.Status, e.AssetID, COALESCE(a.AssetName, e.AssetName) AS AssetName, COALESCE(a.IPAddress, e.IPAddress) AS IPAddress, " +
                "a.Assettype AS AssetType, e.LastChanged AS LastLsAgent, e.Version AS LsAgentVersion, e.Version FROM tsysEchoAssets e LEFT JOIN tblAssets a ON a.AssetID = e.AssetID" +
                (groupId.HasValue ? " WHERE e.GroupID = @group" : "") + " ORDER BY " + columns[Math.Min(Math.Max(sort, 1), 5) - 1] + (descending ? " DESC" : ""),
                DB.NewDBParameter("@group", groupId ?? 0));
            // total counts every matching agent, not just the page returned.
            total = rows.Rows.Count;
            // Clone copies the columns without rows, so the Status column's type can still be
            // changed to the enum before any row is added.
            DataTable shown = rows.Clone();
            shown.Columns["Status"].DataType = typeof(LsAgentAssetState);
            // Pages start at 1 and hold 100 rows: page 3 skips 200 and takes rows 201 to 300, and
            // a page of 0 or less is read as page 1.
            foreach (DataRow row in rows.Rows.Cast<DataRow>().Skip((Math.Max(page, 1) - 1) * 100).Take(100))
            {
                DataRow copy = shown.NewRow();
                // Status holds an integer in the query, so it is cast to LsAgentAssetState to fit
                // the retyped column; other values copy across unchanged.
                foreach (DataColumn column in rows.Columns) copy[column.ColumnName] = column.ColumnName == "Status" ? (object)(LsAgentAssetState)Convert.ToInt32(row["Status"]) : row[column];
                shown.Rows.Add(copy);
            }
            return shown;
        }

        /// <summary>Sets a column of the agents named by their ids.</summary>
        public void SetAssets(IEnumerable<string> ids, string column, object value)
        {
            // One UPDATE per id; an empty list changes nothing.
            foreach (string id in ids)
                DB.ExecuteNonQuery("UPDATE tsysEchoAssets SET " + column + " = @value WHERE Id = @id", DB.NewDBParameter("@value", value), DB.NewDBParameter("@id", id));
        }

        public void DeleteAssets(IEnumerable<string> ids)
        {
            // One DELETE per id; ids that match no agent are passed over.
            foreach (string id in ids) DB.ExecuteNonQuery("DELETE FROM tsysEchoAssets WHERE Id = @id", DB.NewDBParameter("@id", id));
        }

        public LsAgentRelayConfig GetRelayConfig()
        {
            // Only the first row is read, and an empty table gives null.
            DataRow row = DB.ExecuteDataset("SELECT TOP 1 * FROM tsysEchoRelayConfig").Rows.Cast<DataRow>().FirstOrDefault();
            if (row == null) return null;
            // A NULL RelayKey gives a null AgentKey; the other columns are converted directly.
            return new LsAgentRelayConfig
            {
                Enabled = Convert.ToBoolean(row["Enabled"]), AgentKey = row["RelayKey"] == DBNull.Value ? (Guid?)null : Guid.Parse(row["RelayKey"].ToString()),
                ServerName = row["Servername"].ToString(), OverrideAvailable = Convert.ToBoolean(row["OverrideAvailable"]), RelayErrorMessage = row["RelayErrorMessage"].ToString(),
                RequestValidation = Convert.ToBoolean(row["RequestValidation"]), RequestOverride = Convert.ToBoolean(row["RequestOverride"])
            };
        }

        /// <summary>Sets columns of the relay's row (made for the given server where there is none).</summary>
        public void SetRelayConfig(string server, params Tuple<string, object>[] values)
        {
            // When the table is empty, a row for the given server is inserted first, so the UPDATE
            // below has a row to change. server is unused once a row exists.
            if (DB.ExecuteScalar("SELECT COUNT(*) FROM tsysEchoRelayConfig").ToString() == "0")
                DB.ExecuteNonQuery("INSERT INTO tsysEchoRelayConfig (AssetState, Servername) VALUES (@state, @server)", DB.NewDBParameter("@state", Guid.NewGuid().ToString()), DB.NewDBParameter("@server", server));
            // Each pair becomes a "column = @vN" term, with N its position: ("Enabled", true) and
            // ("Servername", "x") give SET Enabled = @v0, Servername = @v1. A null value is
            // written as NULL. The UPDATE has no WHERE, so it changes every row of the table.
            DB.ExecuteNonQuery("UPDATE tsysEchoRelayConfig SET " + string.Join(", ", values.Select((v, i) => v.Item1 + " = @v" + i)),
                values.Select((v, i) => DB.NewDBParameter("@v" + i, v.Item2 ?? DBNull.Value)).ToArray());
        }
    }
}
