using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The asset groups page's actions: a static or dynamic group added (frmAddGroup, addDynamicGroup: the form
    /// posted back), renamed in its table (assetgrouptable, dynAssetGroupTbl) and deleted (delassetgroup, deldynassetgroup), and the IP
    /// locations (tsysIPLocations: their range kept as numbers, shown as addresses) listed (loadiplocations), added
    /// (frmaddiprangelocation), edited (editIPLocation, by the range it had) and deleted (deliplocation), and a dynamic
    /// group's filters (AssetgroupsActions.Filters.cs).
    /// </summary>
    public static partial class AssetgroupsActions
    {
        public static void Load(ref DataRow currentFilter, ref DataRow currentIPLocation, ref Dictionary<int, string> filterTypes, ref Dictionary<int, string> customNames,
            ref DataTable customFields, ref DataTable filters, ref DataTable ipLocations, ref DataTable assetTypes, ref DataTable oss, ref DataTable scanServers,
            ref DataTable states, ref DataTable domainRoles, ref DataTable chassiss, ref int count, ref bool hasherror)
        {
            HttpRequest request = ConfigActions.Request;
            bool postBack = ((Page)HttpContext.Current.Handler).IsPostBack;
            switch (ConfigActions.Action)
            {
                case "frmAddGroup":
                case "addDynamicGroup":
                    if (postBack) ConfigActions.Answer(() => AddGroup(request.Form["groupname"], ConfigActions.Action == "addDynamicGroup"));
                    break;
                case "assetgrouptable":
                case "dynAssetGroupTbl":
                    ConfigActions.Answer(() =>
                    {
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
                        DB.ExecuteNonQuery("DELETE FROM tblAssetGroupLink WHERE AssetGroupID = @id", DB.NewDBParameter("@id", id));
                        DB.ExecuteNonQuery("DELETE FROM tsysAssetGroupFilter WHERE AssetGroupID = @id", DB.NewDBParameter("@id", id));
                        DB.ExecuteNonQuery("DELETE FROM tblAssetGroups WHERE AssetGroupID = @id AND Builtin = 0", DB.NewDBParameter("@id", id));
                        return new JsReturnObject();
                    });
                    break;
                case "loadiplocations":
                    ipLocations = IPLocations();
                    foreach (DataRow row in ipLocations.Select().Where(r => !Matches(r["IPLocation"], request["name"]) || !Matches(r["Realstart"], request["start"])
                        || !Matches(r["Realend"], request["end"]) || !Matches(r["PackageShare"], request["share"]) || !Matches(r["ShareUsername"], request["sharename"])))
                        ipLocations.Rows.Remove(row);
                    count = ipLocations.Rows.Count;
                    break;
                case "editIPLocation":
                    if (!postBack)
                    {
                        DataRow[] rows = IPLocations().Select();
                        currentIPLocation = rows.FirstOrDefault(r => r["Realstart"].ToString() == request["startIP"] && r["Realend"].ToString() == request["endIP"]);
                        if (currentIPLocation == null) throw new HttpException(404, "The IP location doesn't exist (anymore).");
                    }
                    else ConfigActions.Answer(() => SaveIPLocation(request.Form["OldStartIP"], request.Form["OldEndIP"]));
                    break;
                case "frmaddiprangelocation":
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
            DB.ExecuteNonQuery("INSERT INTO tblAssetGroups (AssetGroup, Dynamic, Builtin) VALUES (@name, @dynamic, 0)", DB.NewDBParameter("@name", name), DB.NewDBParameter("@dynamic", dynamic));
            object id = DB.ExecuteScalar("SELECT MAX(AssetGroupID) FROM tblAssetGroups");
            // ConfigTable.js adds the table's icon and delete link around the cells
            return dynamic ? ConfigActions.Row(HttpUtility.HtmlEncode(name), id, id) : ConfigActions.Row(HttpUtility.HtmlEncode(name), 0, id);
        }

        /// <summary>Adds the posted location, or changes the one of the old range.</summary>
        private static JsReturnObject SaveIPLocation(string oldStart, string oldEnd)
        {
            HttpRequest request = ConfigActions.Request;
            string name = (request.Form["IPLocation"] ?? "").Trim();
            long start, end;
            if (name == "") return ConfigActions.Failed("The location name can't be empty.");
            if (!TryParseIP(request.Form["Realstart"], out start) || !TryParseIP(request.Form["Realend"], out end) || start > end) return ConfigActions.Failed("Invalid IP range.");
            var values = new[]
            {
                DB.NewDBParameter("@name", name), DB.NewDBParameter("@start", start), DB.NewDBParameter("@end", end),
                DB.NewDBParameter("@share", request.Form["PackageShare"] ?? ""), DB.NewDBParameter("@user", request.Form["ShareUsername"] ?? ""),
                DB.NewDBParameter("@password", request.Form["SharePassword"] ?? "")
            };
            if (oldStart == null)
                DB.ExecuteNonQuery("INSERT INTO tsysIPLocations (LocationID, IPLocation, StartIP, EndIP, PackageShare, ShareUsername, SharePassword) SELECT ISNULL(MAX(LocationID), 0) + 1, @name, @start, @end, @share, @user, @password FROM tsysIPLocations", values);
            else
            {
                long previousStart, previousEnd;
                if (!TryParseIP(oldStart, out previousStart) || !TryParseIP(oldEnd, out previousEnd)) return ConfigActions.Failed("Invalid IP range.");
                // a password left as the form shows it (*****) stays
                DB.ExecuteNonQuery(@"UPDATE tsysIPLocations SET IPLocation = @name, StartIP = @start, EndIP = @end, PackageShare = @share, ShareUsername = @user,
                    SharePassword = CASE WHEN @password = '*****' THEN SharePassword ELSE @password END WHERE StartIP = @oldStart AND EndIP = @oldEnd",
                    values.Concat(new[] { DB.NewDBParameter("@oldStart", previousStart), DB.NewDBParameter("@oldEnd", previousEnd) }).ToArray());
            }
            return new JsReturnObject();
        }

        /// <summary>The IP locations with their range as addresses (Realstart, Realend), by name.</summary>
        internal static DataTable IPLocations()
        {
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
            return string.IsNullOrEmpty(filter) || value.ToString().IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static bool TryParseIP(string text, out long number)
        {
            IPAddress address;
            number = 0;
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
            return Convert.ToInt32(DB.ExecuteScalar("SELECT Type FROM tsysCustomNames WHERE Custom = @name", DB.NewDBParameter("@name", "Custom" + (compare - 18))) ?? 0);
        }
    }
}
