/*
 * Loads the Azure resource group tied to the asset in the request and fills public lists of its
 * virtual machines, disks, network interfaces, networks and security groups, plus the cached
 * license, for the page markup to read. Page_Load first enforces the asset view permission, then
 * makes every query through one AzureController.
 */
using System;
using LS.Controllers.Azure;
using LS.DAL;
using LS.Models.Azure;
using System.Collections.Generic;
using NetworkInterface = LS.Models.Azure.NetworkInterface;
using LS.Controllers;
using LS.Enums;

namespace AssetSections
{
    public partial class Assets_AssetSections_AzureResourceGroup : LS.NoViewStatePage
    {
        /// <summary>
        /// Each list starts empty, so when no resource group matches the asset, the markup still
        /// sees empty lists rather than null.
        /// </summary>
        public List<AzureVirtualMachine> AzureVMs = new List<AzureVirtualMachine>();
        public List<Disk> Disks = new List<Disk>();
        public List<NetworkInterface> NetworkInterfaces = new List<NetworkInterface>();
        public List<Network> Networks = new List<Network>();
        public List<NetworkSecurityGroup> NetworkSecurityGroups = new List<NetworkSecurityGroup>();
        public LS.License License;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            LS.User.Current().CheckRoleRedirect(Permission.AssetsView);
            // The request must carry a numeric assetId value, or int.Parse throws before any data
            // is loaded.
            var assetId = int.Parse(Request["assetId"]);
            var controller = new AzureController(new AzureRepository());
            var resourceGroup = controller.GetResourceGroupByAssetId(assetId);
            if (resourceGroup != null)
            {
                // A null result from the controller is replaced with an empty list, which keeps
                // every list non-null.
                AzureVMs = controller.GetAzureVMsByResourceGroup(resourceGroup.Id) ?? new List<AzureVirtualMachine>(0);
                Disks = controller.GetDisksByResourceGroup(resourceGroup.Id) ?? new List<Disk>(0);
                NetworkInterfaces = controller.GetNetworkInterfacesByResourceGroup(resourceGroup.Id) ?? new List<NetworkInterface>(0);
                Networks = controller.GetNetworksByResourceGroup(resourceGroup.Id) ?? new List<Network>(0);
                NetworkSecurityGroups = controller.GetNetworkSecurityGroupsByResourceGroup(resourceGroup.Id) ?? new List<NetworkSecurityGroup>(0);
            }
            License = (LS.License)CacheController.GetFromCache(CacheItem.License);
        }
    }
}
