/*
 * Reads an asset's SCCM data through the repository given at construction: the server and SCCM
 * record for an asset, and a site's details and assets by site id. Each method is a single
 * repository call with no further shaping.
 */
using LS.Models.Sccm;

namespace LS.Controllers.Sccm
{
    /// <summary>The SCCM data of the assets.</summary>
    public class SccmController
    {
        private readonly LS.DAL.SccmRepository _repository;

        public SccmController(LS.DAL.SccmRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// All four lookups take ids as given and return whatever the repository returns for them.
        /// </summary>
        public SccmServer GetSccmServerByAssetId(int assetId)
        {
            return _repository.GetSccmServerByAssetId(assetId);
        }

        public SccmAsset GetSccmInfoByAssetId(int assetId)
        {
            return _repository.GetSccmInfoByAssetId(assetId);
        }

        public SccmSite GetSccmSiteInfoBySccmSiteId(int sccmSiteId)
        {
            return _repository.GetSccmSiteInfoBySccmSiteId(sccmSiteId);
        }

        public System.Data.DataTable GetAssetsForSccmSiteId(int sccmSiteId)
        {
            return _repository.GetAssetsForSccmSiteId(sccmSiteId);
        }
    }
}
