/*
 * Saves and deletes scanning exclusions posted by the scanning targets page. Save either adds an
 * exclusion from the add form or, with changeServers, resets the scanning servers of one
 * exclusion; Delete removes one for every server or for one. Both look up the exclusion type's
 * table and column in ScanningExclusions.Tables and write one row per value and server into it.
 * Windows event exclusions go to tsyseventignore instead, without servers. Value turns the target
 * shown in the list into what is stored, resolving an asset type's name to its AssetType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Enums;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// What the exclusion forms of the scanning targets page post (ScanningServerActions.aspx): a new exclusion
    /// (acteditexclusion: ExclusionType and the excluded computer, domain, asset types or IP address), the scanning
    /// servers of one (changeExclusionServers: server{name}, AssetExclusionReason{name}, comment{name}) and its deletion
    /// (delExclude: for all servers or the one of Servername).
    /// </summary>
    internal static class ExclusionForms
    {
        internal static JsReturnObject Save(bool changeServers)
        {
            HttpRequest request = ConfigActions.Request;
            // The server dialog names the exclusion's type in the query string, while the add form
            // posts it as a field.
            var type = (ExclusionType)Convert.ToInt32(changeServers ? request.QueryString["type"] : request.Form["ExclusionType"]);
            var kind = ScanningExclusions.Tables.FirstOrDefault(t => t.Type == type);
            // Only the add form takes this path; a server change of an event exclusion falls
            // through to the table lookup below.
            if (type == ExclusionType.WindowsEvent && !changeServers)
            {
                // an event of a source that event log scans leave (tsyseventignore), for every scanning server
                int code;
                string source = (request.Form["Sourcename"] ?? "").Trim();
                if (source == "" || !int.TryParse(request.Form["EventID"], out code)) return ConfigActions.Failed("Choose an event or fill in its source and event ID.");
                DB.ExecuteNonQuery("INSERT INTO tsyseventignore (Sourcename, Eventcode, Comment) VALUES (@source, @code, @comment)", DB.NewDBParameter("@source", source),
                    DB.NewDBParameter("@code", code), DB.NewDBParameter("@comment", (request.Form["comment"] ?? "").Trim()));
                return new JsReturnObject();
            }
            // A type without an entry in ScanningExclusions.Tables stops here, before any value is
            // read.
            if (kind.Table == null) return ConfigActions.Failed("Choose what kind of exclusion to add.");
            List<string> values;
            // A server change handles the one listed target; an asset type name that Value can't
            // find becomes null and is refused below.
            if (changeServers) values = new List<string> { Value(type, request.QueryString["target"]) };
            else
            {
                string value = (type == ExclusionType.Asset ? request.Form["excludewindows"] : type == ExclusionType.Domain ? request.Form["domainName"]
                    : type == ExclusionType.Assettype ? request.Form["excludedTypes"] : request.Form["IpAddress"]) ?? "";
                // Asset types come as a comma list and the other kinds one per line. Trimming
                // removes the \r of Windows line ends: "pc1\r\npc2\n" gives pc1 and pc2, and the
                // blank last part is dropped.
                values = value.Split(type == ExclusionType.Assettype ? ',' : '\n').Select(v => v.Trim()).Where(v => v != "").ToList();
            }
            if (values.Count == 0 || values.Contains(null)) return ConfigActions.Failed("Fill in what to exclude.");
            // A dash marks a range, checked from its first and last part; a negative result from
            // IpRange refuses the whole post.
            if (type == ExclusionType.IP && values.Any(v => (v.Contains("-") ? IpRange.Count(v.Split('-')[0], v.Split('-').Last()) : IpRange.Number(v)) < 0))
                return ConfigActions.Failed("Fill in an IPv4 address or a range of them (start-end).");

            List<string> servers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername").Rows.Cast<DataRow>().Select(r => r["Servername"].ToString()).ToList();
            // With one scanning server the exclusion always holds for it. With more, isGlobal
            // keeps all of them, and otherwise only those whose server{name} box was posted stay.
            if (servers.Count > 1 && request.Form["isGlobal"] == null) servers = servers.Where(s => request.Form["server" + s] != null).ToList();
            if (servers.Count == 0) return ConfigActions.Failed("Choose the scanning servers that the exclusion holds for.");
            foreach (string value in values)
            {
                // A server change first clears the value on every server, so servers left
                // unchecked lose it. An add clears it only on the chosen servers, so a repeated
                // add replaces their rows instead of doubling them, and other servers keep theirs.
                DB.ExecuteNonQuery("DELETE FROM " + kind.Table + " WHERE " + kind.Column + " = @value" + (changeServers ? "" : " AND ServerName IN (" + string.Join(", ", servers.Select((s, i) => "@s" + i)) + ")"),
                    new[] { DB.NewDBParameter("@value", value) }.Concat(servers.Select((s, i) => DB.NewDBParameter("@s" + i, s))).ToArray());
                foreach (string server in servers)
                {
                    int reason;
                    // A server's own reason and comment fields win over the add form's common
                    // ones; a reason of 0, below 0 or not a number is stored as NULL.
                    bool hasReason = int.TryParse(request.Form["AssetExclusionReason" + server] ?? request.Form["AssetExclusionReason"], out reason) && reason > 0;
                    DB.ExecuteNonQuery("INSERT INTO " + kind.Table + " (" + kind.Column + ", ServerName, AssetExclusionReasonId, Comment) VALUES (@value, @server, @reason, @comment)",
                        DB.NewDBParameter("@value", value), DB.NewDBParameter("@server", server), DB.NewDBParameter("@reason", hasReason ? (object)reason : null),
                        DB.NewDBParameter("@comment", (request.Form["comment" + server] ?? request.Form["comment"] ?? "").Trim()));
                }
            }
            return new JsReturnObject();
        }

        internal static JsReturnObject Delete()
        {
            HttpRequest request = ConfigActions.Request;
            var type = (ExclusionType)Convert.ToInt32(request.QueryString["type"]);
            if (type == ExclusionType.WindowsEvent)
            {
                // Event exclusions are found by their IgnoreID, not by a target.
                DB.ExecuteNonQuery("DELETE FROM tsyseventignore WHERE IgnoreID = @id", DB.NewDBParameter("@id", Convert.ToInt32(request.QueryString["eventid"])));
                return new JsReturnObject();
            }
            var kind = ScanningExclusions.Tables.FirstOrDefault(t => t.Type == type);
            string value = kind.Table == null ? null : Value(type, request.QueryString["target"]);
            if (value == null) return ConfigActions.Failed("The scanning exclusion was not found.");
            // Without excludeOption, or with all, the value goes for every server; any other
            // option deletes only the row of the current scanning server.
            bool one = request.Form["excludeOption"] != null && request.Form["excludeOption"] != "all";
            DB.ExecuteNonQuery("DELETE FROM " + kind.Table + " WHERE " + kind.Column + " = @value" + (one ? " AND ServerName = @server" : ""),
                DB.NewDBParameter("@value", value), DB.NewDBParameter("@server", ScanningServerActions.Server()));
            return new JsReturnObject();
        }

        /// <summary>The stored value of an exclusion as the list shows it (an asset type by its name); null for an unknown asset type.</summary>
        private static string Value(ExclusionType type, string shown)
        {
            // Other kinds are stored as shown, trimmed, with null read as empty.
            shown = (shown ?? "").Trim();
            if (type != ExclusionType.Assettype) return shown;
            // Null when no asset type has that name, which both callers treat as nothing found.
            return DB.ExecuteScalar("SELECT AssetType FROM tsysAssetTypes WHERE AssetTypename = @name", DB.NewDBParameter("@name", shown))?.ToString();
        }
    }
}
