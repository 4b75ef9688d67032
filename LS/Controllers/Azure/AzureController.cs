using LS.DAL;
using LS.Models.Azure;

namespace LS.Controllers.Azure
{
    /// <summary>The Azure resources of the assets.</summary>
    public partial class AzureController
    {
        private readonly AzureRepository _repository;

        public AzureController(AzureRepository repository)
        {
            _repository = repository;
        }

        public ResourceGroup GetResourceGroupByAssetId(int assetId)
        {
            return RowMapper.MapFirst<ResourceGroup>(_repository.GetResourceGroup("AssetId", assetId));
        }

        /// <summary>The virtual machine that is the asset, with its resource group and its subnet's network; null where the asset is none.</summary>
        public AzureVirtualMachine GetVmByAssetId(int assetId)
        {
            AzureVirtualMachine vm = RowMapper.MapFirst<AzureVirtualMachine>(_repository.GetVmByAssetId(assetId));
            if (vm == null) return null;
            vm.ResourceGroup = RowMapper.MapFirst<ResourceGroup>(_repository.GetResourceGroup("Id", vm.ResourceGroupId)) ?? new ResourceGroup();
            if (vm.SubnetId != null)
            {
                vm.Subnet = RowMapper.MapFirst<Subnet>(_repository.GetSubnet(vm.SubnetId.Value));
                if (vm.Subnet != null) vm.Subnet.Network = RowMapper.MapFirst<AzureVirtualNetwork>(_repository.GetVirtualNetwork(vm.Subnet.NetworkId));
            }
            return vm;
        }
    }
}
