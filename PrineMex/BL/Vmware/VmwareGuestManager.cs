/*
 * UpdateVmMacAddresses changes only the in-memory asset object of the virtual machine and sends no
 * statement to the database itself.
 */
using PrineMex.BL;
using PrineMex.DL;
using PrineMex.Domain.vCenter;
using PrineMex.IDL;

namespace PrineMex.BL.Vmware
{
    /// <summary>
    /// Keeps the assets of VMware guests in line with the guests.
    /// </summary>
    public class VmwareGuestManager
    {
        private readonly IScanConfig scanConfig;
        private readonly IAssetMacAddressRepository assetMacAddressRepository;
        private readonly IAssetRepository assetRepository;
        private readonly IIndirectScanRepository indirectScanRepository;
        private readonly IAssetCustomRepository assetCustomRepository;

        public VmwareGuestManager(IScanConfig scanConfig, IAssetMacAddressRepository assetMacAddressRepository, IAssetRepository assetRepository, IIndirectScanRepository indirectScanRepository, IAssetCustomRepository assetCustomRepository)
        {
            this.scanConfig = scanConfig;
            this.assetMacAddressRepository = assetMacAddressRepository;
            this.assetRepository = assetRepository;
            this.indirectScanRepository = indirectScanRepository;
            this.assetCustomRepository = assetCustomRepository;
        }

        /// <summary>
        /// Gives the guest's asset the guest's MAC address when the user did not set one.
        /// </summary>
        public void UpdateVmMacAddresses(VirtualMachine virtualMachine, DatabaseContext context)
        {
            // Nothing changes when the guest has no asset, when the asset's MAC was set by hand
            // (ManualMAC), or when the guest reports a blank MAC.
            if (virtualMachine.Asset != null && !virtualMachine.Asset.ManualMAC && !string.IsNullOrWhiteSpace(virtualMachine.GetMacAddress))
            {
                // The guest's MAC is upper-cased, so 00:50:56:ab:cd:ef becomes 00:50:56:AB:CD:EF.
                // It replaces the asset's value even when one is already set.
                virtualMachine.Asset.Mac = virtualMachine.GetMacAddress.ToUpperInvariant();
            }
        }
    }
}
