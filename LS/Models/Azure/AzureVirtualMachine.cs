using System.Collections.Generic;
using Newtonsoft.Json;

namespace LS.Models.Azure
{
    /// <summary>An Azure virtual machine stored as an asset (tblAzureVirtualMachine), in its resource group and subnet.</summary>
    public partial class AzureVirtualMachine
    {
        public int Id;
        public int AssetId;
        public int ResourceGroupId;
        public int? SubnetId;
        public string Size;
        public int MaxDataDiskCount;
        public int ResourceDiskSizeInMb;
        public string Region;
        public string Tags;
        public ResourceGroup ResourceGroup;
        public AzureSubnet Subnet;

        public Dictionary<string, object> TagsCollection => string.IsNullOrEmpty(Tags)
            ? new Dictionary<string, object>() : JsonConvert.DeserializeObject<Dictionary<string, object>>(Tags);
    }
}
