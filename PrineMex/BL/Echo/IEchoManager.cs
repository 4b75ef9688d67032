using PrineMex.DL;
using PrineMex.Domain.Echo;
using PrineMex.Domain.Scanning;

namespace PrineMex.BL.Echo
{
    /// <summary>
    /// Links the agents (LsAgent) that send scans to the assets the scans became.
    /// </summary>
    public interface IEchoManager
    {
        EchoAsset LinkLsAgentAsset(LsScanInfo scanInfo, int assetId, DatabaseContext dbContext);
        void UpdateLsAgentAsset(EchoAsset echoAsset, DatabaseContext dbContext);
    }
}
