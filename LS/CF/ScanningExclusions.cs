/*
 * Builds the whole scanning exclusions list in memory and hands the page one page of it. List
 * reads each exclusion table named in Tables and groups its rows by the shown value, so a value
 * excluded on several scanning servers becomes one row naming all of them; ignored events from
 * tsyseventignore are added as Scanmethod rows. Load then reads the filter, sort and page values
 * of the request, narrows and orders that table with DataTable.Select, and copies only the asked
 * page into Exclusions. Amount keeps the count of all matching rows for paging.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using LS.Enums;

namespace LS.CF
{
    /// <summary>
    /// The scanning exclusions list (ScanningExclusions.aspx, loaded into Scanning/ScanningMethods): each excluded asset
    /// name, domain, asset type and IP address or range once, with the scanning servers it holds for, filtered by the
    /// list's filter row (type, exclude, reason, comments), sorted (sort, order) and shown 100 at a time (page).
    /// </summary>
    public static class ScanningExclusions
    {
        /// <summary>
        /// Indexed by the request's sort value minus one: 1 TypeName, 2 Exclude, 3 Reason, 4
        /// Comment.
        /// </summary>
        private static readonly string[] SortColumns = { "TypeName", "Exclude", "Reason", "Comment" };

        /// <summary>The exclusion tables of each kind: the table, its excluded value's column and how it is shown.</summary>
        internal static readonly (ExclusionType Type, string Table, string Column, string Shown)[] Tables =
        {
            (ExclusionType.Asset, "TsysDonotscan", "Assetname", "e.Assetname"),
            (ExclusionType.Domain, "tsysDomainExclude", "DomainName", "e.DomainName"),
            (ExclusionType.Assettype, "tsysAssetTypeExclude", "AssetType", "t.AssetTypename"),
            (ExclusionType.IP, "tsysIPExclude", "IPAddress", "e.IPAddress")
        };

        public static void Load(object sender, EventArgs e, ref string Scanserver, ref DataTable Exclusions, ref int Type, ref string Exclude, ref string Comments,
            ref int Page, ref int Amount, ref string Reason, ref int Selected, ref bool AnyUserMadeExclusionExists)
        {
            HttpRequest request = HttpContext.Current.Request;
            Scanserver = ScanningMethods.Server(DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername"), request["Server"]);
            // Type -1 means no type filter; page is zero-based, and a missing, negative or
            // unparsable value gives 0.
            Type = int.TryParse(request["type"], out int type) ? type : -1;
            Exclude = request["exclude"] ?? "";
            Reason = request["reason"] ?? "";
            Comments = request["comments"] ?? "";
            Selected = int.TryParse(request["sel"], out int selected) ? selected : -1;
            Page = int.TryParse(request["page"], out int page) && page > 0 ? page : 0;

            DataTable all = List();
            // Set from the unfiltered list, so it is true even when the filters leave no row.
            AnyUserMadeExclusionExists = all.Rows.Count > 0;
            string filter = "1 = 1";
            // IP ranges are stored with the IP address type and told apart by a dash in the value,
            // so IPRange selects IP address rows containing '-' and IPAddress those without one; *
            // is the LIKE wildcard of the DataTable filter syntax.
            if (Type == (int)ScanningExclusionType.IPRange) filter += " AND Type = " + (int)ScanningExclusionType.IPAddress + " AND Exclude LIKE '*-*'";
            else if (Type == (int)ScanningExclusionType.IPAddress) filter += " AND Type = " + Type + " AND NOT Exclude LIKE '*-*'";
            else if (Type != -1) filter += " AND Type = " + Type;
            // Each non-empty text is matched as a substring, e.g. Reason "old" adds AND Reason
            // LIKE '*old*'.
            foreach ((string column, string text) in new[] { ("Exclude", Exclude), ("Reason", Reason), ("Comment", Comments) })
                if (text != "") filter += " AND " + column + " LIKE '*" + Like(text) + "*'";
            // A missing sort or one outside 1 to 4 gives 2, and any order but desc sorts
            // ascending; e.g. sort=3 with order=desc gives "Reason DESC, Exclude ASC", ties
            // ordered by Exclude.
            int sort = int.TryParse(request["sort"], out sort) && sort >= 1 && sort <= SortColumns.Length ? sort : 2;
            DataRow[] rows = all.Select(filter, SortColumns[sort - 1] + (request["order"] == "desc" ? " DESC" : " ASC") + (sort == 2 ? "" : ", Exclude ASC"));
            Amount = rows.Length;
            // Clone copies only the columns; Page 2 then skips 2 × PageSize matching rows and
            // imports the next PageSize.
            Exclusions = all.Clone();
            foreach (DataRow row in rows.Skip(Page * ScanningTargets.PageSize).Take(ScanningTargets.PageSize)) Exclusions.ImportRow(row);
        }

        /// <summary>
        /// The columns are in the order the Rows.Add calls below fill them; IgnoreID is -1 for
        /// exclusions and the tsyseventignore id for ignored events.
        /// </summary>
        private static DataTable List()
        {
            var list = new DataTable();
            list.Columns.Add("Type", typeof(int));
            foreach (string name in new[] { "TypeName", "Icon", "Exclude", "Reason", "Comment", "Scanservers" }) list.Columns.Add(name, typeof(string));
            list.Columns.Add("IgnoreID", typeof(int));
            foreach (var kind in Tables)
            {
                // The LEFT OUTER JOIN keeps exclusions without a reason, the asset type join
                // replaces the type number by its name (a type absent from tsysAssetTypes drops
                // out), and ordering by server lists each group's servers in name order.
                DataTable rows = DB.ExecuteDataset("SELECT " + kind.Shown + " AS Exclude, e.ServerName, r.AssetExclusionReasonText, e.Comment FROM " + kind.Table + " e" +
                    " LEFT OUTER JOIN tsysAssetExclusionReasons r ON r.AssetExclusionReasonId = e.AssetExclusionReasonId" +
                    (kind.Type == ExclusionType.Assettype ? " INNER JOIN tsysAssetTypes t ON t.AssetType = e.AssetType" : "") +
                    " ORDER BY e.ServerName");
                // The reason and comment shown are those of the first row in server order, while
                // Scanservers joins every server of the group, e.g. "SRV1, SRV2".
                foreach (var exclusion in rows.Rows.Cast<DataRow>().GroupBy(r => r["Exclude"].ToString()))
                {
                    // The cast expects ExclusionType and ScanningExclusionType to share their
                    // numbers for these four kinds.
                    var type = (ScanningExclusionType)(int)kind.Type;
                    DataRow first = exclusion.First();
                    // The Type column keeps IPAddress for a range so the filter in Load can tell
                    // ranges by their dash, while TypeName shows IPRange.
                    list.Rows.Add((int)type, (type == ScanningExclusionType.IPAddress && exclusion.Key.Contains("-") ? ScanningExclusionType.IPRange : type).ToString(),
                        ScanningExclusionTypeMethods.GetIcon(type), exclusion.Key, first["AssetExclusionReasonText"].ToString(), first["Comment"].ToString(),
                        string.Join(", ", exclusion.Select(r => r["ServerName"].ToString())), -1);
                }
            }
            // Ignored events show as "source (event code)" with no reason and no servers.
            foreach (DataRow ignored in DB.ExecuteDataset("SELECT IgnoreID, Sourcename, Eventcode, Comment FROM tsyseventignore").Rows)
                list.Rows.Add((int)ScanningExclusionType.Scanmethod, ScanningExclusionType.Scanmethod.ToString(), ScanningExclusionTypeMethods.GetIcon(ScanningExclusionType.Scanmethod),
                    ignored["Sourcename"] + " (" + ignored["Eventcode"] + ")", "", ignored["Comment"].ToString(), "", ignored["IgnoreID"]);
            return list;
        }

        /// <summary>A text as a literal of a DataTable filter's LIKE.</summary>
        internal static string Like(string text)
        {
            // Quotes are doubled for the string literal, and *, %, [ and ] are put in brackets so
            // they match themselves; e.g. 10.0.*'a becomes 10.0.[*]''a.
            return string.Concat(text.Select(c => c == '\'' ? "''" : c == '*' || c == '%' || c == '[' || c == ']' ? "[" + c + "]" : c.ToString()));
        }
    }
}
