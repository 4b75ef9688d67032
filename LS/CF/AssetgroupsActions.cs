/*
 * Dispatches the asset groups page's requests by ConfigActions.Action, answering most through
 * ConfigActions.Answer and filling the page's ref tables for the rest. IP ranges are stored as
 * numbers (StartIP, EndIP). TryParseIP turns a dotted IPv4 address into its number and ToIP turns
 * it back, and IPLocations adds the dotted Realstart and Realend columns by which the page names a
 * row. Adding, editing and both imports all save through SaveIPLocation; the imports first refuse
 * ranges that overlap a stored one. Filter actions go on to Filters with the same ref tables.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.DirectoryServices;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;
using Newtonsoft.Json;

namespace LS.CF
{
    /// <summary>
    /// The asset groups page's actions: a static or dynamic group added (frmAddGroup, addDynamicGroup: the form
    /// posted back), renamed in its table (assetgrouptable, dynAssetGroupTbl) and deleted (delassetgroup, deldynassetgroup), and the IP
    /// locations (tsysIPLocations: their range kept as numbers, shown as addresses) listed (loadiplocations: filtered, sorted, 100 a
    /// page), added (frmaddiprangelocation) or imported (importiplocation: a CSV file; importiplocationAD: the directory's subnets),
    /// edited (editIPLocation, by the range it had), renamed in place (iprangelocations) and deleted (deliplocation), and a dynamic
    /// group's filters (AssetgroupsActions.Filters.cs).
    /// </summary>
    public static partial class AssetgroupsActions
    {
        public static void Load(ref DataRow currentFilter, ref DataRow currentIPLocation, ref Dictionary<int, string> filterTypes, ref Dictionary<int, string> customNames,
            ref DataTable customFields, ref DataTable filters, ref DataTable ipLocations, ref DataTable assetTypes, ref DataTable oss, ref DataTable scanServers,
            ref DataTable states, ref DataTable domainRoles, ref DataTable chassiss, ref int count, ref bool hasherror)
        {
            HttpRequest request = ConfigActions.Request;
            // The request counts as a postback when the handling page says so.
            bool postBack = ((Page)HttpContext.Current.Handler).IsPostBack;
            switch (ConfigActions.Action)
            {
                case "frmAddGroup":
                case "addDynamicGroup":
                    // Both add forms save only on postback, and the action decides whether the new
                    // group is dynamic.
                    if (postBack) ConfigActions.Answer(() => AddGroup(request.Form["groupname"], ConfigActions.Action == "addDynamicGroup"));
                    break;
                case "assetgrouptable":
                case "dynAssetGroupTbl":
                    ConfigActions.Answer(() =>
                    {
                        // An in-place rename posts the new name as "value" and the group as
                        // "groupID".
                        string name = (request.Form["value"] ?? "").Trim();
                        if (name == "") return ConfigActions.Failed("The group name can't be empty.");
                        return ConfigActions.Update("tblAssetGroups", "AssetGroup", name, "AssetGroupID", Convert.ToInt32(request.Form["groupID"]));
                    });
                    break;
                case "delassetgroup":
                case "deldynassetgroup":
                    ConfigActions.Answer(() =>
                    {
                        int id = Convert.ToInt32(request.Form["groupID"]);
                        // Links and filters are removed first. The group row goes only when
                        // Builtin is 0, so a built-in group loses its members and filters but
                        // stays.
                        DB.ExecuteNonQuery("DELETE FROM tblAssetGroupLink WHERE AssetGroupID = @id", DB.NewDBParameter("@id", id));
                        DB.ExecuteNonQuery("DELETE FROM tsysAssetGroupFilter WHERE AssetGroupID = @id", DB.NewDBParameter("@id", id));
                        DB.ExecuteNonQuery("DELETE FROM tblAssetGroups WHERE AssetGroupID = @id AND Builtin = 0", DB.NewDBParameter("@id", id));
                        return new JsReturnObject();
                    });
                    break;
                case "loadiplocations":
                    ipLocations = IPLocations();
                    // A row is dropped when it fails any filled box; each box is a
                    // case-insensitive substring test on the row's text, and an empty box matches
                    // all. A start filter of "10.0." keeps 10.0.5.1. Select() copies the rows into
                    // an array, so removing them from the table during the loop is allowed.
                    foreach (DataRow row in ipLocations.Select().Where(r => !Matches(r["IPLocation"], request["name"]) || !Matches(r["Realstart"], request["start"])
                        || !Matches(r["Realend"], request["end"]) || !Matches(r["PackageShare"], request["share"]) || !Matches(r["ShareUsername"], request["sharename"])))
                        ipLocations.Rows.Remove(row);
                    // count is the total after filtering and before paging.
                    count = ipLocations.Rows.Count;
                    // sorted by the header clicked (s1 to s6: name, start, end, share, share user, password), a page of 100 as the pager asks
                    int column = int.TryParse((request["order"] ?? "").TrimStart('s'), out int c) && c >= 1 && c <= 6 ? c : 1, page = int.TryParse(request["page"], out int p) ? p : 0;
                    // The start and end headers sort by the stored numbers rather than by the
                    // dotted Realstart and Realend text.
                    ipLocations.DefaultView.Sort = new[] { "IPLocation", "StartIP", "EndIP", "PackageShare", "ShareUsername", "SharePassword" }[column - 1] + (request["sort"] == "DESC" ? " DESC" : "");
                    // ToTable copies the sorted view, so the index paging below follows the sort
                    // order.
                    ipLocations = ipLocations.DefaultView.ToTable();
                    // Row i stays only when i / 100 equals the page: page 2 keeps rows 200 to 299,
                    // and a page past the end leaves the table empty.
                    foreach (DataRow row in ipLocations.Select().Where((r, i) => i / 100 != page)) ipLocations.Rows.Remove(row);
                    break;
                case "iprangelocations":
                    ConfigActions.Answer(() =>
                    {
                        string name = (request.Form["value"] ?? "").Trim();
                        long start, end;
                        if (name == "") return ConfigActions.Failed("The location name can't be empty.");
                        if (!TryParseIP(request.Form["Realstart"], out start) || !TryParseIP(request.Form["Realend"], out end)) return ConfigActions.Failed("Invalid IP range.");
                        // The location is found by its current range, posted in dotted form; only
                        // its name changes.
                        DB.ExecuteNonQuery("UPDATE tsysIPLocations SET IPLocation = @name WHERE StartIP = @start AND EndIP = @end", DB.NewDBParameter("@name", name), DB.NewDBParameter("@start", start), DB.NewDBParameter("@end", end));
                        return ConfigActions.Row(HttpUtility.HtmlEncode(name));
                    });
                    break;
                // With no uploaded file the import fails. Otherwise the file is read whole, split
                // into lines with blank ones dropped, and split into cells at commas or
                // semicolons, each cell trimmed of spaces and quotes.
                case "importiplocation":
                    // the CSV file's lines: name, start and end address and, if given, package share, share user and password
                    ConfigActions.Answer(() => request.Files.Count == 0 ? ConfigActions.Failed("Choose a CSV file.") : ImportIPLocations(new System.IO.StreamReader(request.Files[0].InputStream).ReadToEnd()
                        .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(line => line.Split(',', ';').Select(cell => cell.Trim().Trim('"')).ToArray())));
                    break;
                case "loadimportrangesAD":
                case "importiplocationAD":
                    // Both the subnet list and its import are answered inside DirectorySubnets.
                    DirectorySubnets(request);
                    break;
                case "editIPLocation":
                    if (!postBack)
                    {
                        DataRow[] rows = IPLocations().Select();
                        // The form opens on the location whose dotted range matches startIP and
                        // endIP as text.
                        currentIPLocation = rows.FirstOrDefault(r => r["Realstart"].ToString() == request["startIP"] && r["Realend"].ToString() == request["endIP"]);
                        if (currentIPLocation == null) throw new HttpException(404, "The IP location doesn't exist (anymore).");
                    }
                    else ConfigActions.Answer(() => SaveIPLocation(request.Form["OldStartIP"], request.Form["OldEndIP"]));
                    break;
                case "frmaddiprangelocation":
                    // A null old range makes SaveIPLocation insert.
                    if (postBack) ConfigActions.Answer(() => SaveIPLocation(null, null));
                    break;
                case "loadFilters":
                case "addFilter":
                case "editFilter":
                case "delFilter":
                case "getCustomType":
                    Filters(ref currentFilter, ref filterTypes, ref customNames, ref customFields, ref filters, ref ipLocations, ref assetTypes, ref oss,
                        ref scanServers, ref states, ref domainRoles, ref chassiss, postBack);
                    break;
                case "deliplocation":
                    ConfigActions.Answer(() =>
                    {
                        long start, end;
                        if (!TryParseIP(request.Form["Realstart"], out start) || !TryParseIP(request.Form["Realend"], out end)) return ConfigActions.Failed("Invalid IP range.");
                        // Locations are identified by their range; an unknown range deletes
                        // nothing.
                        DB.ExecuteNonQuery("DELETE FROM tsysIPLocations WHERE StartIP = @start AND EndIP = @end", DB.NewDBParameter("@start", start), DB.NewDBParameter("@end", end));
                        return new JsReturnObject();
                    });
                    break;
            }
        }

        private static JsReturnObject AddGroup(string name, bool dynamic)
        {
            name = (name ?? "").Trim();
            if (name == "") return ConfigActions.Failed("The group name can't be empty.");
            // Groups added here are never built-in.
            DB.ExecuteNonQuery("INSERT INTO tblAssetGroups (AssetGroup, Dynamic, Builtin) VALUES (@name, @dynamic, 0)", DB.NewDBParameter("@name", name), DB.NewDBParameter("@dynamic", dynamic));
            // The new id is taken as the highest AssetGroupID. A dynamic group's row gets that id
            // twice, and a static group's row gets 0 followed by the id.
            object id = DB.ExecuteScalar("SELECT MAX(AssetGroupID) FROM tblAssetGroups");
            // ConfigTable.js adds the table's icon and delete link around the cells
            return dynamic ? ConfigActions.Row(HttpUtility.HtmlEncode(name), id, id) : ConfigActions.Row(HttpUtility.HtmlEncode(name), 0, id);
        }

        /// <summary>Adds the posted location (or the one of <paramref name="form"/>), or changes the one of the old range.</summary>
        private static JsReturnObject SaveIPLocation(string oldStart, string oldEnd, NameValueCollection form = null)
        {
            // The import passes its own collection; the page's forms use the posted one.
            form = form ?? ConfigActions.Request.Form;
            string name = (form["IPLocation"] ?? "").Trim();
            long start, end;
            if (name == "") return ConfigActions.Failed("The location name can't be empty.");
            if (!TryParseIP(form["Realstart"], out start) || !TryParseIP(form["Realend"], out end) || start > end) return ConfigActions.Failed("Invalid IP range.");
            var values = new[]
            {
                DB.NewDBParameter("@name", name), DB.NewDBParameter("@start", start), DB.NewDBParameter("@end", end),
                DB.NewDBParameter("@share", form["PackageShare"] ?? ""), DB.NewDBParameter("@user", form["ShareUsername"] ?? ""),
                DB.NewDBParameter("@password", form["SharePassword"] ?? "")
            };
            // The new LocationID is one above the highest, or 1 when the table is empty.
            if (oldStart == null)
                // the add form's password box starts as *****: untouched, it holds no password
                DB.ExecuteNonQuery("INSERT INTO tsysIPLocations (LocationID, IPLocation, StartIP, EndIP, PackageShare, ShareUsername, SharePassword) SELECT ISNULL(MAX(LocationID), 0) + 1, @name, @start, @end, @share, @user, CASE WHEN @password = '*****' THEN '' ELSE @password END FROM tsysIPLocations", values);
            else
            {
                long previousStart, previousEnd;
                // The old range must parse too, because it is what finds the row.
                if (!TryParseIP(oldStart, out previousStart) || !TryParseIP(oldEnd, out previousEnd)) return ConfigActions.Failed("Invalid IP range.");
                // a password left as the form shows it (*****) stays
                DB.ExecuteNonQuery(@"UPDATE tsysIPLocations SET IPLocation = @name, StartIP = @start, EndIP = @end, PackageShare = @share, ShareUsername = @user,
                    SharePassword = CASE WHEN @password = '*****' THEN SharePassword ELSE @password END WHERE StartIP = @oldStart AND EndIP = @oldEnd",
                    values.Concat(new[] { DB.NewDBParameter("@oldStart", previousStart), DB.NewDBParameter("@oldEnd", previousEnd) }).ToArray());
            }
            return new JsReturnObject();
        }

        /// <summary>
        /// Adds each location (name, start and end address and, if given, package share, share user and password) whose range
        /// overlaps no other; the rows added are answered, the others listed in the message with the reason.
        /// </summary>
        private static JsReturnObject ImportIPLocations(IEnumerable<string[]> locations)
        {
            var answer = new JsReturnObject();
            var refused = new List<string>();
            // Each line is padded with six nulls, so short lines can be indexed. A three-cell line
            // gets null share, user and password, which SaveIPLocation turns into empty strings.
            // Cells after the sixth are ignored.
            foreach (string[] location in locations.Select(l => l.Concat(new string[6]).ToArray()))
            {
                long start, end;
                var form = new NameValueCollection { { "IPLocation", location[0] }, { "Realstart", location[1] }, { "Realend", location[2] }, { "PackageShare", location[3] },
                    { "ShareUsername", location[4] }, { "SharePassword", location[5] } };
                JsReturnObject saved = TryParseIP(location[1], out start) && TryParseIP(location[2], out end) && Convert.ToInt32(DB.ExecuteScalar(
                    "SELECT COUNT(*) FROM tsysIPLocations WHERE StartIP <= @end AND EndIP >= @start", DB.NewDBParameter("@start", start), DB.NewDBParameter("@end", end))) > 0
                    ? ConfigActions.Failed("The range overlaps another location's.") : SaveIPLocation(null, null, form);
                // A refusal shows the line's first three cells and the reason. An added row shows
                // the trimmed name and addresses, the share and user, and an empty password cell.
                if (saved.Error) refused.Add(HttpUtility.HtmlEncode(string.Join(" ", location.Take(3))) + ": " + saved.Emsg);
                else answer.AddedRows.Add(new object[] { HttpUtility.HtmlEncode(location[0].Trim()), location[1].Trim(), location[2].Trim(), HttpUtility.HtmlEncode(location[3] ?? ""), HttpUtility.HtmlEncode(location[4] ?? ""), "" });
            }
            // The message gives the count added, followed by each refusal on its own line.
            answer.Emsg = answer.AddedRows.Count + " IP location(s) imported." + string.Concat(refused.Select(r => "<br/>" + r));
            return answer;
        }

        /// <summary>
        /// The subnets of the directory's sites (the web server's domain, its configuration's CN=Subnets,CN=Sites), each named by its
        /// site: a page of them for the import dialog's table (loadimportrangesAD), or those selected there imported (importiplocationAD).
        /// </summary>
        private static void DirectorySubnets(HttpRequest request)
        {
            var subnets = new List<string[]>();
            string error = null;
            try
            {
                // The domain's configuration partition is found through RootDSE.
                string configuration = new DirectoryEntry("LDAP://RootDSE").Properties["configurationNamingContext"].Value.ToString();
                using (var searcher = new DirectorySearcher(new DirectoryEntry("LDAP://CN=Subnets,CN=Sites," + configuration), "(objectClass=subnet)", new[] { "cn", "siteObject" }))
                    foreach (SearchResult subnet in searcher.FindAll())
                    {
                        string[] range = subnet.Properties["cn"][0].ToString().Split('/');
                        // A /16 gives a size of 2 to the power 16, which is 65536 addresses.
                        long first, size = 1L << (32 - Convert.ToInt32(range[1]));
                        // Subnets whose address isn't dotted IPv4 are skipped.
                        if (!TryParseIP(range[0], out first)) continue;
                        // The site is the DN in siteObject; a subnet without one is named by its
                        // own cn.
                        string site = subnet.Properties["siteObject"].Count > 0 ? subnet.Properties["siteObject"][0].ToString() : "CN=" + subnet.Properties["cn"][0];
                        subnets.Add(new[] { site.Substring(3, site.IndexOf(",CN=") > 0 ? site.IndexOf(",CN=") - 3 : site.Length - 3), ToIP(first / size * size), ToIP(first / size * size + size - 1) });
                    }
            }
            catch (Exception ex)
            {
                // A failed search is kept as the answer's error instead of being thrown, and the
                // subnets already read stay in the list.
                error = ex.Message;
            }
            if (ConfigActions.Action == "importiplocationAD")
            {
                // the dialog's selection: each row's id (subnet and its number) with its text
                Dictionary<string, string> selected = JsonConvert.DeserializeObject<Dictionary<string, string>>(request.Form["tempSelectedOptions"] ?? "") ?? new Dictionary<string, string>();
                // The selection's keys are "subnet" plus the list index, matching the DT_RowId the
                // listing gives each row.
                ConfigActions.Answer(() => error != null ? ConfigActions.Failed(error) : ImportIPLocations(subnets.Where((s, i) => selected.ContainsKey("subnet" + i))));
                return;
            }
            // DataTables' paging values default to the first row and 80 rows.
            int from = int.TryParse(request["iDisplayStart"], out from) ? from : 0, length = int.TryParse(request["iDisplayLength"], out length) && length > 0 ? length : 80;
            HttpContext.Current.Response.Clear();
            // Both totals are the full count and sEcho is sent back as it came. Skip and Take come
            // after numbering, so each row id keeps its index in the whole list.
            HttpContext.Current.Response.Write(JsonConvert.SerializeObject(new
            {
                sEcho = request["sEcho"], iTotalRecords = subnets.Count, iTotalDisplayRecords = subnets.Count, sError = error,
                aaData = subnets.Select((s, i) => new Dictionary<string, object> { { "DT_RowId", "subnet" + i }, { "0", "<input type=\"checkbox\" class=\"chksoft\"/>" },
                    { "1", HttpUtility.HtmlEncode(s[0] + ": " + s[1] + " - " + s[2]) } }).Skip(from).Take(length)
            }));
        }

        /// <summary>The IP locations with their range as addresses (Realstart, Realend), by name.</summary>
        internal static DataTable IPLocations()
        {
            // LocationID, share, user and password have null replaced with 0 or an empty string.
            // The rows are ordered by name and then by start.
            DataTable table = DB.ExecuteDataset(@"SELECT ISNULL(LocationID, 0) AS LocationID, IPLocation, StartIP, EndIP, ISNULL(PackageShare, '') AS PackageShare,
                ISNULL(ShareUsername, '') AS ShareUsername, ISNULL(SharePassword, '') AS SharePassword FROM tsysIPLocations ORDER BY IPLocation, StartIP");
            table.Columns.Add("Realstart");
            table.Columns.Add("Realend");
            foreach (DataRow row in table.Rows)
            {
                row["Realstart"] = ToIP(Convert.ToInt64(row["StartIP"]));
                row["Realend"] = ToIP(Convert.ToInt64(row["EndIP"]));
            }
            return table;
        }

        private static bool Matches(object value, string filter)
        {
            // An empty filter matches every value.
            return string.IsNullOrEmpty(filter) || value.ToString().IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static bool TryParseIP(string text, out long number)
        {
            IPAddress address;
            number = 0;
            // IPAddress.TryParse also accepts short forms such as "10.1", so exactly three dots
            // are required. IPv6 addresses are refused by their 16-byte length.
            if (!IPAddress.TryParse((text ?? "").Trim(), out address) || address.GetAddressBytes().Length != 4 || text.Trim().Count(c => c == '.') != 3) return false;
            number = address.GetAddressBytes().Aggregate(0L, (n, b) => n * 256 + b);
            return true;
        }

        private static string ToIP(long number)
        {
            return string.Join(".", new[] { 24, 16, 8, 0 }.Select(shift => (number >> shift) & 255));
        }

        public static string GetAssetTypeByID(int id)
        {
            // Convert.ToString turns a missing row's null into an empty string; the three lookups
            // below do the same.
            return Convert.ToString(DB.ExecuteScalar("SELECT AssetTypename FROM tsysAssetTypes WHERE AssetType = @id", DB.NewDBParameter("@id", id)));
        }

        public static string GetStateByID(int id)
        {
            return Convert.ToString(DB.ExecuteScalar("SELECT Statename FROM tblState WHERE State = @id", DB.NewDBParameter("@id", id)));
        }

        public static string GetDomainRoleByID(int id)
        {
            return Convert.ToString(DB.ExecuteScalar("SELECT Domainrolename FROM tsysDomainroles WHERE Domainrole = @id", DB.NewDBParameter("@id", id)));
        }

        public static string GetChassisByID(int id)
        {
            return Convert.ToString(DB.ExecuteScalar("SELECT ChassisName FROM tsysChassisTypes WHERE ChassisTypes = @id", DB.NewDBParameter("@id", id)));
        }

        /// <summary>The type of the custom field that a filter's compare code above 18 stands for (Custom1 is 19).</summary>
        public static int GetCustomType(int compare)
        {
            // Compare 19 reads Custom1's type, and with no such field the type is 0.
            return Convert.ToInt32(DB.ExecuteScalar("SELECT Type FROM tsysCustomNames WHERE Custom = @name", DB.NewDBParameter("@name", "Custom" + (compare - 18))) ?? 0);
        }
    }
}
