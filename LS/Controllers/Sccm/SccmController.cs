using LS.DAL;
using LS.Models.Sccm;

namespace LS.Controllers.Sccm
{
    public class SccmController
    {
        private readonly SccmRepository repository;

        public SccmController(SccmRepository repository)
        {
            this.repository = repository;
        }

        public SccmServer GetSccmServerByAssetId(int assetId)
        {
            return repository.GetSccmServerByAssetId(assetId);
        }

        public SccmAsset GetSccmInfoByAssetId(int assetId)
        {
            return repository.GetSccmInfoByAssetId(assetId);
        }
    }
}
