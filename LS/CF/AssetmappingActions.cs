/*
 * Serves the asset mapping page's requests. Load reads the action name from ConfigActions.Action
 * and does one of three things: it fills the page, writes a JSON page of the OID lookup table, or
 * runs one change through ConfigActions.Answer. Changes touch two tables: tsysAssetTypes, which
 * holds each type's name and three icon files, and tsysOIDLookup, which maps an SNMP OID to an
 * asset type, a model, a manufacturer and an overwrite flag. Column names come only from fixed
 * choices in the code, while keys and values are passed as separate arguments. The add actions
 * insert only on a postback, and the first adddevice request fills the type list instead.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.WS.Exclude;
using Newtonsoft.Json;

namespace LS.CF
{
    /// <summary>
    /// The actions of the asset mapping page: the asset types (addassettype posted back, edittsysassettypes,
    /// removeassettype) and the SNMP OID lookup that the scanning service types devices by (tsysOIDLookup:
    /// getassetmapping for the table, adddevice posted back, SaveAsset, SelectDevice, AllowOverwrite, removesnmp).
    /// </summary>
    public static class AssetmappingActions
    {
        /// <summary>
        /// The editable type columns. Each key maps to the same column name, so looking a cell up
        /// here lets only these four names reach Update.
        /// </summary>
        private static readonly Dictionary<string, string> TypeCells = new Dictionary<string, string>
        {
            { "AssetTypename", "AssetTypename" }, { "AssetTypeIcon10", "AssetTypeIcon10" }, { "AssetTypeIcon16", "AssetTypeIcon16" }, { "AssetTypeIcon48", "AssetTypeIcon48" }
        };

        /// <summary>
        /// Runs as the page's Load handler, so sender is the page. An action name that matches no
        /// case does nothing and writes nothing.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            var page = (Page)sender;
            HttpRequest request = ConfigActions.Request;
            NameValueCollection form = request.Form;
            switch (ConfigActions.Action)
            {
                case "adddevice":
                    // A first request only fills the form's type list. The form's postback carries
                    // the chosen values and does the insert.
                    if (!page.IsPostBack)
                    {
                        // Each item shows the type name and carries the AssetType number as its
                        // value, which AddDevice converts back to an int.
                        var types = (DropDownList)page.FindControl("assetType");
                        foreach (DataRow row in DB.ExecuteDataset("SELECT AssetType, AssetTypename FROM tsysAssetTypes ORDER BY AssetTypename").Rows)
                            types.Items.Add(new ListItem(row["AssetTypename"].ToString(), row["AssetType"].ToString()));
                    }
                    else ConfigActions.Answer(() => AddDevice(form["OID"], form["assetType"], form["model"], form["manufacturer"], form["allowOverwrite"] != null));
                    break;
                case "getassetmapping":
                    // Clearing the response first leaves the JSON from MappingPage as the only
                    // content written here.
                    HttpContext.Current.Response.Clear();
                    HttpContext.Current.Response.Write(MappingPage(request));
                    break;
                case "SaveAsset":
                    ConfigActions.Answer(() =>
                    {
                        // Maps the edited field onto one of three column names. Any other field
                        // name, or none, yields null and is refused below, so no posted text
                        // becomes a column name.
                        string column = form["changedField"] == "oid" ? "OID" : form["changedField"] == "model" ? "Model" : form["changedField"] == "manufacturer" ? "Manufacturer" : null;
                        string value = (form["value"] ?? "").Trim();
                        if (column == null) return ConfigActions.Failed("Nothing to change.");
                        // The OID can't be emptied, but Model and Manufacturer may be set to an
                        // empty string.
                        if (column == "OID" && value == "") return ConfigActions.Failed("Fill in an SNMP OID.");
                        // row_id holds the row's current OID, so an OID edit changes the key the
                        // row is found by.
                        return ConfigActions.Update("tsysOIDLookup", column, value, "OID", form["row_id"]);
                    });
                    break;
                case "SelectDevice":
                    // Convert.ToInt32 turns a missing val into 0 and throws on text that is not a
                    // number.
                    ConfigActions.Answer(() => ConfigActions.Update("tsysOIDLookup", "AssetType", Convert.ToInt32(request["val"]), "OID", request["id"]));
                    break;
                case "AllowOverwrite":
                    // Convert.ToBoolean reads val as "true" or "false" in any letter case. A
                    // missing val gives false, and other text such as "1" throws.
                    ConfigActions.Answer(() => ConfigActions.Update("tsysOIDLookup", "AllowOverwrite", Convert.ToBoolean(request["val"]), "OID", request["id"]));
                    break;
                case "removesnmp":
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysOIDLookup", "OID", request["id"]));
                    break;
                case "addassettype":
                    if (page.IsPostBack) ConfigActions.Answer(() => AddAssetType(form["name"], form["icon10"], form["icon16"], form["icon48"]));
                    break;
                case "edittsysassettypes":
                    ConfigActions.Answer(() =>
                    {
                        // EditedColumn is offered the four keys of TypeCells, and the column name
                        // handed to Update comes from that dictionary, so only those four columns
                        // can change.
                        string cell = ConfigActions.EditedColumn(TypeCells.Keys.ToArray());
                        string value = (form["value"] ?? "").Trim();
                        if (cell == null) return ConfigActions.Failed("Nothing to change.");
                        // Every cell of a type must stay non-empty, the icon file names included.
                        if (value == "") return ConfigActions.Failed("The value can't be empty.");
                        return ConfigActions.Update("tsysAssetTypes", TypeCells[cell], value, "AssetType", Convert.ToInt32(form["AssetType"]));
                    });
                    break;
                case "removeassettype":
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysAssetTypes", "AssetType", Convert.ToInt32(form["AssetType"])));
                    break;
            }
        }

        /// <summary>
        /// Inserts one OID mapping after refusing an empty OID or one already in tsysOIDLookup. The
        /// OID is trimmed for both the check and the insert, so " 1.2.3" and "1.2.3" count as the
        /// same.
        /// </summary>
        private static JsReturnObject AddDevice(string oid, string assetType, string model, string manufacturer, bool allowOverwrite)
        {
            if (string.IsNullOrWhiteSpace(oid)) return ConfigActions.Failed("Fill in an SNMP OID.");
            // A non-null result means a row with this OID already exists.
            if (DB.ExecuteScalar("SELECT OID FROM tsysOIDLookup WHERE OID = @oid", DB.NewDBParameter("@oid", oid.Trim())) != null)
                return ConfigActions.Failed("This SNMP OID is already mapped.");
            // assetType is the selected list value. Model and Manufacturer are trimmed, and a
            // missing one is stored as an empty string.
            DB.ExecuteNonQuery("INSERT INTO tsysOIDLookup (OID, AssetType, Model, Manufacturer, AllowOverwrite) VALUES (@oid, @type, @model, @manufacturer, @overwrite)",
                DB.NewDBParameter("@oid", oid.Trim()), DB.NewDBParameter("@type", Convert.ToInt32(assetType)), DB.NewDBParameter("@model", (model ?? "").Trim()),
                DB.NewDBParameter("@manufacturer", (manufacturer ?? "").Trim()), DB.NewDBParameter("@overwrite", allowOverwrite));
            // An empty JsReturnObject is the success answer; no table row is sent back for the new
            // mapping.
            return new JsReturnObject();
        }

        /// <summary>A new type takes the number after the highest, 900 at least: the page lets the user remove the types from 900 up.</summary>
        private static JsReturnObject AddAssetType(string name, string icon10, string icon16, string icon48)
        {
            if (string.IsNullOrWhiteSpace(name)) return ConfigActions.Failed("Fill in a name.");
            // A highest type of 12 gives Max(900, 13) = 900, and a highest type of 905 gives 906,
            // so a new type never falls below 900.
            int type = Math.Max(900, Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(AssetType) FROM tsysAssetTypes")) + 1);
            // The name is trimmed, but the icon names are stored as sent, with a missing one
            // stored as an empty string.
            DB.ExecuteNonQuery("INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (@type, @name, @icon10, @icon16, @icon48)",
                DB.NewDBParameter("@type", type), DB.NewDBParameter("@name", name.Trim()), DB.NewDBParameter("@icon10", icon10 ?? ""),
                DB.NewDBParameter("@icon16", icon16 ?? ""), DB.NewDBParameter("@icon48", icon48 ?? ""));
            // the cells in the order of the table's template row: the name before the type
            return ConfigActions.Row("<img src=\"" + General.PathPrefix() + "images/" + HttpUtility.HtmlAttributeEncode(icon16) + "\"/>",
                HttpUtility.HtmlEncode(name.Trim()), type, HttpUtility.HtmlEncode(icon10), HttpUtility.HtmlEncode(icon16), HttpUtility.HtmlEncode(icon48));
        }

        /// <summary>
        /// A page of the OID lookup for the table's server-side paging (DataTables: sEcho, iDisplayStart,
        /// iDisplayLength, a search text per column sSearch_0 to sSearch_4); each row is keyed by its OID (DT_RowId).
        /// </summary>
        private static string MappingPage(HttpRequest request)
        {
            // Each text search is a LIKE on '%text%'. A missing sSearch_0, sSearch_2 or sSearch_3
            // yields '%%', which matches any value, and ISNULL keeps rows with a null Model or
            // Manufacturer in that match. The type is filtered by exact name only when sSearch_1
            // has text, and sSearch_4 filters the overwrite flag only for Enabled or Disabled.
            string where = "WHERE tsysOIDLookup.OID LIKE @oid AND ISNULL(tsysOIDLookup.Model, '') LIKE @model AND ISNULL(tsysOIDLookup.Manufacturer, '') LIKE @manufacturer"
                + (string.IsNullOrEmpty(request["sSearch_1"]) ? "" : " AND tsysAssetTypes.AssetTypename = @type")
                + (request["sSearch_4"] == "Enabled" ? " AND tsysOIDLookup.AllowOverwrite = 1" : request["sSearch_4"] == "Disabled" ? " AND tsysOIDLookup.AllowOverwrite = 0" : "");
            // @type is built even when the type clause is left out of the WHERE text.
            Func<IDbDataParameter[]> filter = () => new[]
            {
                DB.NewDBParameter("@oid", "%" + request["sSearch_0"] + "%"), DB.NewDBParameter("@model", "%" + request["sSearch_2"] + "%"),
                DB.NewDBParameter("@manufacturer", "%" + request["sSearch_3"] + "%"), DB.NewDBParameter("@type", request["sSearch_1"] ?? "")
            };
            const string from = " FROM tsysOIDLookup LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tsysOIDLookup.AssetType ";
            // A missing or unreadable start leaves start at 0, and a missing, unreadable or
            // non-positive length falls back to 40 rows.
            int.TryParse(request["iDisplayStart"], out int start);
            if (!int.TryParse(request["iDisplayLength"], out int length) || length <= 0) length = 40;
            // All matching rows are read in OID order and the page is cut in memory, so
            // rows.Rows.Count is also the filtered total. For example, start 40 with length 40
            // returns the 41st to 80th matching OIDs.
            DataTable rows = DB.ExecuteDataset("SELECT tsysOIDLookup.OID, tsysOIDLookup.AssetType, tsysAssetTypes.AssetTypename, tsysOIDLookup.Model, tsysOIDLookup.Manufacturer, tsysOIDLookup.AllowOverwrite"
                + from + where + " ORDER BY tsysOIDLookup.OID", filter());
            string prefix = General.PathPrefix();
            // Each row becomes a map from column index to cell HTML, with DT_RowId carrying the
            // raw OID. The select holds only the current type as its option, the checkbox mirrors
            // AllowOverwrite, and the last cell links to removesnmp.
            var page = rows.Rows.Cast<DataRow>().Skip(start).Take(length).Select(row => new Dictionary<string, object>
            {
                { "DT_RowId", row["OID"] },
                { "0", HttpUtility.HtmlEncode(row["OID"]) },
                { "1", "<select class=\"SLassetType\"><option value=\"" + row["AssetType"] + "\" selected=\"selected\">" + HttpUtility.HtmlEncode(row["AssetTypename"]) + "</option></select>" },
                { "2", HttpUtility.HtmlEncode(row["Model"]) },
                { "3", HttpUtility.HtmlEncode(row["Manufacturer"]) },
                { "4", "<input type=\"checkbox\"" + (Convert.ToBoolean(row["AllowOverwrite"]) ? " checked=\"checked\"" : "") + " />" },
                { "5", "<a href=\"" + prefix + "Configuration/AssetMapping/AssetMappingActions.aspx?action=removesnmp\" class=\"removesnmp\"><img src=\"" + prefix + "images/delete16.png\" /></a>" }
            }).ToList();
            // iTotalRecords counts the whole table without filters, while iTotalDisplayRecords
            // counts only the rows that passed them. sEcho is sent back as an int, or 0 when it is
            // absent.
            return JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "sEcho", Convert.ToInt32(request["sEcho"] ?? "0") },
                { "iTotalRecords", Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysOIDLookup")) },
                { "iTotalDisplayRecords", rows.Rows.Count },
                { "aaData", page }
            });
        }
    }
}
