using PrineMex.DL;
using PrineMex.Domain.Echo;
using PrineMex.Domain.Scanning;

namespace PrineMex.BL.Echo
{
    /// <summary>
    /// Links agents to the assets their scans became (tsysEchoAssets).
    /// </summary>
    public class EchoManager : IEchoManager
    {
        private readonly EchoAssetRepository echoAssetRepository;

        public EchoManager(EchoAssetRepository echoAssetRepository)
        {
            this.echoAssetRepository = echoAssetRepository;
        }

        /// <summary>
        /// The agent of the scan, now linked to the asset; an agent not known yet is added with the
        /// scan's agent version.
        /// </summary>
        public EchoAsset LinkLsAgentAsset(LsScanInfo scanInfo, int assetId, DatabaseContext dbContext)
        {
            var echoAsset = echoAssetRepository.FindById(scanInfo.AssetId, dbContext) ?? new EchoAsset { Id = scanInfo.AssetId, Version = scanInfo.LsAgentVersion };
            echoAssetRepository.UpdateAssetId(echoAsset, assetId, dbContext);
            return echoAsset;
        }

        public void UpdateLsAgentAsset(EchoAsset echoAsset, DatabaseContext dbContext)
        {
            echoAssetRepository.Save(echoAsset, dbContext);
        }
    }
}
