using System.Data;
using LS.Controllers.Aws;
using LS.Controllers.Azure;
using LS.Controllers.ChromeOs;
using LS.Controllers.HyperV;
using LS.Controllers.Intune;
using LS.Controllers.Sccm;
using LS.Controllers.VMwareWorkspaceOneUem;
using LS.Controllers.WindowsCluster;
using LS.DAL;

namespace LS.Controllers
{
    /// <summary>
    /// An asset with the data of every source that scans it (VMware, agents, Azure, Intune, AWS, Chrome OS, Windows
    /// clusters, Hyper-V, Workspace One UEM, SCCM, Azure AD, certificates, OT, Mac OS, Linux).
    /// </summary>
    public partial class AssetController
    {
        private readonly AssetRepository _assetRepository;

        public AssetController(AssetRepository assetRepository, VmwareRepository vmwareRepository, LsAgentRepository lsAgentRepository,
            AssetMacAddressRepository assetMacAddressRepository, OidRepository oidRepository, AzureController azureController,
            IntuneController intuneController, AwsController awsController, AssetRelationController assetRelationController,
            ChromeOsController chromeOsController, WindowsClusterNodeController windowsClusterNodeController,
            WindowsClusterLogController windowsClusterLogController, WindowsClusterController windowsClusterController,
            HyperVGuestController hyperVGuestController, HyperVLogController hyperVLogController,
            VMwareWorkspaceOneUemController vmwareWorkspaceOneUemController, SccmController sccmController, AzureAdController azureAdController,
            CertificateController certificateController, OtController otController, MacOsRepository macOsRepository = null,
            LinuxSystemRepository linuxSystemRepository = null)
        {
            _assetRepository = assetRepository;
        }

        public int GetAssetType(int assetId)
        {
            return _assetRepository.GetAssetType(assetId);
        }

        /// <summary>The asset's IP address and MAC addresses with the switch ports they were seen on, for assets without a scanned network adapter list.</summary>
        public DataTable LoadLimitedNetworkInfo(int assetId)
        {
            return _assetRepository.LoadLimitedNetworkInfo(assetId);
        }

        /// <summary>The asset's name (tblAssets.AssetName); empty for an unknown asset.</summary>
        public string GetAssetName(int assetId)
        {
            return DB.ExecuteScalar("SELECT AssetName FROM tblAssets WHERE AssetID = @assetId", DB.NewDBParameter("@assetId", assetId))?.ToString() ?? "";
        }
    }
}
