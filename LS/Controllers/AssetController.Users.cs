using System.Web;

namespace LS.Controllers
{
    public partial class AssetController
    {
        /// <summary>A link to the asset's page (a popup link named after the asset); empty where no asset has the id.</summary>
        public string GetAssetLink(int assetId)
        {
            object name = DB.ExecuteScalar("SELECT AssetName FROM tblAssets WHERE AssetID = @assetId", DB.NewDBParameter("@assetId", assetId));
            if (name == null || name == System.DBNull.Value) return "";
            return "<a href=\"" + General.PathPrefix() + "asset.aspx?AssetID=" + assetId + "\" class=\"popup\" rel=\"" + assetId + "\">" + HttpUtility.HtmlEncode(name.ToString()) + "</a>";
        }
    }
}
