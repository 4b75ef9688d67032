using System.Data;
using LS.Models.Sccm;

namespace LS.DAL
{
    /// <summary>The SCCM data of the assets: the SCCM servers scanned (tblSccmServer) with their sites (tblSccmSite), and the
    /// assets of their clients (tblSccmAsset) with their network adapters and software.</summary>
    public class SccmRepository
    {
        /// <summary>The SCCM server that the asset is, with its sites; null where it is none.</summary>
        public SccmServer GetSccmServerByAssetId(int assetId)
        {
            SccmServer server = RowMapper.MapFirst<SccmServer>(DB.ExecuteDataset("SELECT SccmServerId, AssetId FROM tblSccmServer WHERE AssetId = @assetId",
                DB.NewDBParameter("@assetId", assetId)));
            if (server != null)
                server.SccmSites = RowMapper.MapAll<SccmSite>(DB.ExecuteDataset("SELECT * FROM tblSccmSite WHERE SccmServerId = @server ORDER BY Name",
                    DB.NewDBParameter("@server", server.SccmServerId)));
            return server;
        }

        /// <summary>The asset's client data in SCCM with its network adapters and software, null where SCCM holds none.</summary>
        public SccmAsset GetSccmInfoByAssetId(int assetId)
        {
            SccmAsset asset = RowMapper.MapFirst<SccmAsset>(DB.ExecuteDataset("SELECT * FROM tblSccmAsset WHERE AssetId = @assetId", DB.NewDBParameter("@assetId", assetId)));
            if (asset == null) return null;
            IDbDataParameter id = DB.NewDBParameter("@id", asset.SccmAssetId);
            asset.SccmNetworkAdapters = RowMapper.MapAll<SccmNetworkAdapter>(DB.ExecuteDataset("SELECT * FROM tblSccmNetworkAdapter WHERE SccmAssetId = @id ORDER BY [Index]", id));
            asset.SccmSoftwares = RowMapper.MapAll<SccmSoftware>(DB.ExecuteDataset("SELECT * FROM tblSccmSoftware WHERE SccmAssetId = @id ORDER BY DisplayName",
                DB.NewDBParameter("@id", asset.SccmAssetId)));
            return asset;
        }

        public SccmSite GetSccmSiteInfoBySccmSiteId(int sccmSiteId)
        {
            return RowMapper.MapFirst<SccmSite>(DB.ExecuteDataset("SELECT * FROM tblSccmSite WHERE SccmSiteId = @site", DB.NewDBParameter("@site", sccmSiteId)));
        }

        /// <summary>The clients of the site: the asset, its name, OS and model.</summary>
        public DataTable GetAssetsForSccmSiteId(int sccmSiteId)
        {
            return DB.ExecuteDataset("SELECT AssetId, Name, OperatingSystemNameandVersion, PcModel FROM tblSccmAsset WHERE SccmSiteId = @site ORDER BY Name",
                DB.NewDBParameter("@site", sccmSiteId));
        }
    }
}
