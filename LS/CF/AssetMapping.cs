using System.Data;
using System.Linq;

namespace LS.CF
{
    /// <summary>The asset types as the asset mapping page's type selects ask for them (getJson.aspx?action=getassettypes).</summary>
    public static class AssetMapping
    {
        public static void Load()
        {
            if (ConfigActions.Action != "getassettypes") return;
            ConfigActions.Answer(() =>
            {
                var answer = new WS.Exclude.JsReturnObject();
                foreach (DataRow row in DB.ExecuteDataset("SELECT AssetTypename, AssetType FROM tsysAssetTypes ORDER BY AssetTypename").Rows)
                    answer.AddedRows.Add(new[] { row["AssetTypename"], row["AssetType"] });
                return answer;
            });
        }
    }
}
