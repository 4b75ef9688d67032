/*
 * Answers the asset group page's requests for a static group's members, chosen by
 * ConfigActions.Action: the assets outside or inside a group, and adding or removing them. Both
 * lists go through Assets. It runs one query over tblAssets joined to its type, custom, OS and
 * directory rows, adds a LIKE clause for each filled filter box and sorts by a column of the fixed
 * list. It then pages the rows in memory, with the total before paging in Emsg. Addassets gives
 * the asset type names that at least one asset has.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// A static asset group's members (tblAssetGroupLink) for the asset groups page: the assets outside the group
    /// (getassets, ?to=) and in it (getassetsingroup, ?id=), filtered by the header boxes (s0..s7), sorted by a column
    /// (orderby, dir) and paged (top, page), as rows of the tables with the total in Emsg; the ticked assets added
    /// (addassets, its dialog posted back) and removed (deletefromgroup: the rows' ids, group_asset).
    /// </summary>
    public static class Assetgroupjson
    {
        /// <summary>The columns that the filter boxes s0..s7 and the sortable headers (from the third on) stand for.</summary>
        private static readonly string[] Columns = { "AssetName", "Domain", "AssetTypename", "OU", "IPAddress", "Model", "Manufacturer", "OSname" };

        /// <summary>
        /// The inner join leaves out types without assets, and DISTINCT gives each name once.
        /// </summary>
        public static DataTable Addassets()
        {
            return DB.ExecuteDataset("SELECT DISTINCT t.AssetTypename FROM tsysAssetTypes t INNER JOIN tblAssets a ON a.Assettype = t.AssetType ORDER BY t.AssetTypename");
        }

        public static void Load()
        {
            HttpRequest request = ConfigActions.Request;
            switch (ConfigActions.Action)
            {
                case "getassets":
                    // The list of assets outside a group takes the group from "to"; the list of
                    // members below takes it from "id".
                    ConfigActions.Answer(() => Assets(Convert.ToInt32(request["to"]), false));
                    break;
                case "getassetsingroup":
                    ConfigActions.Answer(() => Assets(Convert.ToInt32(request["id"]), true));
                    break;
                case "addassets":
                    // Only a postback inserts; a plain request for addassets gets no answer here.
                    if (((Page)HttpContext.Current.Handler).IsPostBack) ConfigActions.Answer(() =>
                    {
                        int group = Convert.ToInt32(request["to"]);
                        // The posted ids are comma-separated, and an absent field gives no
                        // inserts. Each insert selects from tblAssets, so an unknown id adds
                        // nothing. NOT EXISTS skips an asset that is already linked, so ticking it
                        // twice adds no second link.
                        foreach (string id in (request.Form["addingassets"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                            DB.ExecuteNonQuery(@"INSERT INTO tblAssetGroupLink (AssetGroupID, AssetID) SELECT @group, AssetID FROM tblAssets WHERE AssetID = @asset
                                AND NOT EXISTS (SELECT 1 FROM tblAssetGroupLink WHERE AssetGroupID = @group AND AssetID = @asset)",
                                DB.NewDBParameter("@group", group), DB.NewDBParameter("@asset", Convert.ToInt32(id)));
                        return new JsReturnObject();
                    });
                    break;
                case "deletefromgroup":
                    ConfigActions.Answer(() =>
                    {
                        foreach (string id in (request.Form["id"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            // Each id is "group_asset" as Assets builds it for member rows:
                            // "12_345" removes asset 345 from group 12.
                            string[] link = id.Split('_');
                            DB.ExecuteNonQuery("DELETE FROM tblAssetGroupLink WHERE AssetGroupID = @group AND AssetID = @asset",
                                DB.NewDBParameter("@group", Convert.ToInt32(link[0])), DB.NewDBParameter("@asset", Convert.ToInt32(link[1])));
                        }
                        return new JsReturnObject();
                    });
                    break;
            }
        }

        /// <summary>The assets' rows; the dialog's script encodes the cells of those outside the group, the page's doesn't.</summary>
        private static JsReturnObject Assets(int group, bool inGroup)
        {
            HttpRequest request = ConfigActions.Request;
            var filters = new List<string>();
            var parameters = new List<IDbDataParameter> { DB.NewDBParameter("@group", group) };
            // Box s2, for instance, filters AssetTypename. A filled box adds "%value%". ISNULL
            // makes a missing value an empty string, which no filled box matches.
            for (int i = 0; i < Columns.Length; i++)
            {
                if (string.IsNullOrEmpty(request["s" + i])) continue;
                filters.Add(" AND ISNULL(" + Columns[i] + ", '') LIKE @s" + i);
                parameters.Add(DB.NewDBParameter("@s" + i, "%" + request["s" + i] + "%"));
            }
            int orderby;
            int.TryParse(request["orderby"], out orderby);
            // orderby counts the table's columns, where AssetName is the third. 2 or less, or an
            // unparsable value (0), sorts by AssetName, 4 by AssetTypename, and anything above 9
            // by OSname. Only names from the fixed array reach the SQL.
            string order = Columns[Math.Min(Math.Max(orderby - 2, 0), Columns.Length - 1)] + (request["dir"] == "desc" ? " DESC" : "");
            // The inner query picks the assets in the group, or with NOT those outside it. The
            // outer "WHERE 1 = 1" lets each filter be appended as "AND ...". The select order
            // (AssetID first, then Icon and the Columns) is what the row building below relies on.
            DataTable assets = DB.ExecuteDataset(@"SELECT * FROM (SELECT a.AssetID, ISNULL(t.AssetTypeIcon10, '') AS Icon, a.AssetName, a.Domain, t.AssetTypename, ad.OU, a.IPAddress,
                c.Model, c.Manufacturer, o.OSname FROM tblAssets a LEFT JOIN tsysAssetTypes t ON t.AssetType = a.Assettype LEFT JOIN tblAssetCustom c ON c.AssetID = a.AssetID
                LEFT JOIN tsysOS o ON o.OScode = a.OScode LEFT JOIN tblADComputers ad ON ad.AssetID = a.AssetID
                WHERE " + (inGroup ? "" : "NOT ") + "EXISTS (SELECT 1 FROM tblAssetGroupLink l WHERE l.AssetID = a.AssetID AND l.AssetGroupID = @group)) assets WHERE 1 = 1"
                + string.Concat(filters) + " ORDER BY " + order, parameters.ToArray());
            int top, page;
            // A missing or non-positive value gives 100 rows a page and page 1.
            if (!int.TryParse(request["top"], out top) || top <= 0) top = 100;
            if (!int.TryParse(request["page"], out page) || page <= 0) page = 1;
            var answer = new JsReturnObject { Emsg = assets.Rows.Count.ToString() };
            // Page 3 with top 100 skips 200 rows. The first cell is the row's id: "group_asset"
            // for members, which deletefromgroup splits, or the plain AssetID otherwise. AssetID
            // itself is then left out of the cells, which start at Icon.
            foreach (DataRow row in assets.Rows.Cast<DataRow>().Skip((page - 1) * top).Take(top))
                answer.AddedRows.Add(new object[] { inGroup ? group + "_" + row["AssetID"] : row["AssetID"].ToString() }.Concat(row.ItemArray.Skip(1).Select(v => (object)(inGroup ? HttpUtility.HtmlEncode(v.ToString()) : v.ToString()))).ToArray());
            return answer;
        }
    }
}
