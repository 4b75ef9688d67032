using System.Data;
using LS.Models.Sccm;

namespace LS.DAL
{
    /// <summary>The SCCM data of the assets: the SCCM servers scanned (tblSccmServer) and the assets of their clients
    /// (tblSccmAsset).</summary>
    public class SccmRepository
    {
        /// <summary>The SCCM server that the asset is, null where it is none.</summary>
        public SccmServer GetSccmServerByAssetId(int assetId)
        {
            DataTable rows = DB.ExecuteDataset("SELECT AssetId FROM tblSccmServer WHERE AssetId = @assetId", DB.NewDBParameter("@assetId", assetId));
            return rows.Rows.Count == 0 ? null : new SccmServer { AssetId = assetId };
        }

        /// <summary>The asset's client data in SCCM, null where SCCM holds none.</summary>
        public SccmAsset GetSccmInfoByAssetId(int assetId)
        {
            DataTable rows = DB.ExecuteDataset("SELECT AssetId FROM tblSccmAsset WHERE AssetId = @assetId", DB.NewDBParameter("@assetId", assetId));
            return rows.Rows.Count == 0 ? null : new SccmAsset { AssetId = assetId };
        }
    }
}
