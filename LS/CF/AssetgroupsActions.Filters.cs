/*
 * Handles the dynamic group filter actions that AssetgroupsActions.Load passes on. Filters first
 * builds the fixed filter types and gives each custom field a compare code. Then, by action, it
 * loads a group's filters, deletes one, or writes a custom field's type and values as JSON
 * straight to the response. It can also save a posted form through SaveFilter, or fill the lookup
 * tables for the form's dropdowns together with the filter being edited. SaveFilter checks the
 * type and operator, then either updates the edited row or inserts a new one and answers its
 * display row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.WS.Exclude;
using Newtonsoft.Json;

namespace LS.CF
{
    /// <summary>
    /// A dynamic group's filters (tsysAssetGroupFilter, which LS.DynamicGroup selects the group's assets by): listed
    /// (loadFilters), added (addFilter) and edited (editFilter) through the filter form, the form posted back, and deleted
    /// (delFilter); getCustomType answers the kind and values of a custom field that the form draws its input for.
    /// </summary>
    public static partial class AssetgroupsActions
    {
        /// <summary>The filter types of the form, in its order (a new filter opens as 11), whose column DynamicGroup knows.</summary>
        private static readonly Dictionary<int, string> FilterTypeNames = new Dictionary<int, string>
        {
            { 11, "System type" }, { 3, "Software" }, { 5, "IP location" }, { 7, "Asset type" }, { 8, "OS" }, { 10, "Scanning server" },
            { 12, "State" }, { 14, "Domain role" }, { 18, "Chassis type" }
        };

        /// <summary>
        /// The index is the stored Operator code; index 0 is empty and SaveFilter refuses it, so
        /// valid codes run from 1 to 6.
        /// </summary>
        private static readonly string[] OperatorNames = { "", "Equal To", "Not Equal To", "Like", "Not Like", ">=", "<=" };

        private static void Filters(ref DataRow currentFilter, ref Dictionary<int, string> filterTypes, ref Dictionary<int, string> customNames,
            ref DataTable customFields, ref DataTable filters, ref DataTable ipLocations, ref DataTable assetTypes, ref DataTable oss, ref DataTable scanServers,
            ref DataTable states, ref DataTable domainRoles, ref DataTable chassiss, bool postBack)
        {
            HttpRequest request = ConfigActions.Request;
            // The caller gets its own copy of the fixed dictionary.
            filterTypes = new Dictionary<int, string>(FilterTypeNames);
            customFields = DB.ExecuteDataset("SELECT Custom AS Customname, Displayname, [Values] FROM tsysCustomNames ORDER BY CustomID");
            // Custom field names are "Custom" followed by a number, and Substring(6) takes that
            // number. Custom1 becomes 19 and Custom5 becomes 23, above the highest fixed code of
            // 18.
            customNames = customFields.Rows.Cast<DataRow>().ToDictionary(r => 18 + Convert.ToInt32(r["Customname"].ToString().Substring(6)), r => r["Customname"].ToString());
            // A lambda can't capture ref parameters, so SaveFilter's arguments are copied into
            // locals first.
            Dictionary<int, string> types = filterTypes, names = customNames;
            DataTable fields = customFields;
            switch (ConfigActions.Action)
            {
                case "loadFilters":
                    filters = DB.ExecuteDataset("SELECT FilterID, Compare, Operator, Comparevalue, VersionCompareValue FROM tsysAssetGroupFilter WHERE AssetGroupID = @id ORDER BY FilterID",
                        DB.NewDBParameter("@id", Convert.ToInt32(request["assetGroupID"])));
                    break;
                case "delFilter":
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysAssetGroupFilter", "FilterID", Convert.ToInt32(request.Form["filterID"])));
                    break;
                case "getCustomType":
                    int compare = Convert.ToInt32(request["compare"]);
                    // The response is cleared so that only the JSON is sent. Compare 20, for
                    // example, reads Custom2's values.
                    HttpContext.Current.Response.Clear();
                    HttpContext.Current.Response.Write(JsonConvert.SerializeObject(new
                    {
                        type = GetCustomType(compare).ToString(),
                        values = Convert.ToString(DB.ExecuteScalar("SELECT [Values] FROM tsysCustomNames WHERE Custom = @name", DB.NewDBParameter("@name", "Custom" + (compare - 18))))
                    }));
                    break;
                default:
                    // Of the routed actions only addFilter and editFilter reach here; a postback
                    // saves, otherwise the form's lookup tables are loaded.
                    if (postBack)
                    {
                        ConfigActions.Answer(() => SaveFilter(types, names, fields));
                        break;
                    }
                    ipLocations = IPLocations();
                    assetTypes = DB.ExecuteDataset("SELECT AssetType, AssetTypename FROM tsysAssetTypes ORDER BY AssetTypename");
                    oss = DB.ExecuteDataset("SELECT DISTINCT OSname FROM tsysOS ORDER BY OSname");
                    scanServers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
                    states = DB.ExecuteDataset("SELECT State, Statename FROM tblState ORDER BY State");
                    domainRoles = DB.ExecuteDataset("SELECT Domainrole, Domainrolename FROM tsysDomainroles ORDER BY Domainrole");
                    chassiss = DB.ExecuteDataset("SELECT ChassisTypes AS ChassisType, ChassisName FROM tsysChassisTypes ORDER BY ChassisName");
                    if (ConfigActions.Action == "editFilter")
                    {
                        // Editing also loads the filter, and one that no longer exists gives a 404
                        // instead of an empty form.
                        currentFilter = Filter(request["filterID"]);
                        if (currentFilter == null) throw new HttpException(404, "The filter doesn't exist (anymore).");
                    }
                    break;
            }
        }

        private static DataRow Filter(string filterId)
        {
            int id;
            // An unparsable id becomes 0, and no matching row gives null.
            int.TryParse(filterId, out id);
            return DB.ExecuteDataset("SELECT FilterID, Compare, Operator, Comparevalue, VersionCompareValue FROM tsysAssetGroupFilter WHERE FilterID = @id",
                DB.NewDBParameter("@id", id)).Rows.Cast<DataRow>().FirstOrDefault();
        }

        /// <summary>Adds the posted filter to the group, or changes the edited one; answers the list's row of an added one.</summary>
        private static JsReturnObject SaveFilter(Dictionary<int, string> filterTypes, Dictionary<int, string> customNames, DataTable customFields)
        {
            HttpRequest request = ConfigActions.Request;
            int compare, op;
            // && binds tighter than ||, so the type is refused when it doesn't parse, or when it
            // is neither a fixed code nor a custom field's code.
            if (!int.TryParse(request.Form["filterType"], out compare) || !filterTypes.ContainsKey(compare) && !customNames.ContainsKey(compare))
                return ConfigActions.Failed("Unknown filter type.");
            if (!int.TryParse(request.Form["operator"], out op) || op < 1 || op >= OperatorNames.Length) return ConfigActions.Failed("Unknown operator.");
            // Only Software filters (3) carry a version; for every other type null goes in, stored
            // as DBNull.
            string value = request.Form["filter"] ?? "", version = compare == 3 ? request.Form["version"] ?? "" : null;
            var values = new[]
            {
                DB.NewDBParameter("@compare", compare), DB.NewDBParameter("@operator", op), DB.NewDBParameter("@value", value),
                DB.NewDBParameter("@version", (object)version ?? DBNull.Value)
            };
            if (ConfigActions.Action == "editFilter")
            {
                // The filter is checked again because it may have been deleted between opening the
                // form and posting it.
                if (Filter(request["filterID"]) == null) return ConfigActions.Failed("The filter doesn't exist (anymore).");
                DB.ExecuteNonQuery("UPDATE tsysAssetGroupFilter SET Compare = @compare, Operator = @operator, Comparevalue = @value, VersionCompareValue = @version WHERE FilterID = @id",
                    values.Concat(new[] { DB.NewDBParameter("@id", Convert.ToInt32(request["filterID"])) }).ToArray());
                return new JsReturnObject();
            }
            // Codes below 19 take their name from the fixed list, and the others take the custom
            // field's Displayname, found by its Customname.
            string name = compare < 19 ? filterTypes[compare] : customFields.Select("Customname = '" + customNames[compare] + "'")[0]["Displayname"].ToString();
            // Asset type, state, domain role and chassis filters store an id, and the row shows
            // the name looked up for it. Software shows its value and version, such as "Office
            // 16.0". Every other type shows the value as it is.
            string shown = compare == 3 ? value + " " + version : compare == 7 ? GetAssetTypeByID(int.Parse(value)) : compare == 12 ? GetStateByID(int.Parse(value))
                : compare == 14 ? GetDomainRoleByID(int.Parse(value)) : compare == 18 ? GetChassisByID(int.Parse(value)) : value;
            DB.ExecuteNonQuery("INSERT INTO tsysAssetGroupFilter (AssetGroupID, Compare, Operator, Comparevalue, VersionCompareValue) VALUES (@group, @compare, @operator, @value, @version)",
                values.Concat(new[] { DB.NewDBParameter("@group", Convert.ToInt32(request["assetGroupID"])) }).ToArray());
            // The new filter's id is taken as the highest FilterID.
            object id = DB.ExecuteScalar("SELECT MAX(FilterID) FROM tsysAssetGroupFilter");
            // The row's cells are the id, the compare code, the encoded type name, the operator
            // text, the encoded value and an empty last cell.
            return ConfigActions.Row(id, compare, HttpUtility.HtmlEncode(name), OperatorNames[op], HttpUtility.HtmlEncode(shown), "");
        }
    }
}
