/*
 * Ties a stored virtual machine to its resource group and, when it has one, its subnet. The widget
 * half of this partial class adds the name, network interfaces, data disks and extensions.
 */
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
        /// <summary>
        /// Nullable, since a machine may carry no subnet id.
        /// </summary>
        public int? SubnetId;
        public string Size;
        public int MaxDataDiskCount;
        public int ResourceDiskSizeInMb;
        public string Region;
        public string OsName;
        public int MemoryInMb;
        public int NumberOfCores;
        public string Tags;
        public ResourceGroup ResourceGroup;
        public Subnet Subnet;

        /// <summary>
        /// Parses Tags on every read, so a caller that reads it often should keep the result. Null
        /// or empty Tags give an empty dictionary; {"env":"prod"} gives one entry, env → prod.
        /// Malformed JSON throws from JsonConvert.
        /// </summary>
        public Dictionary<string, string> TagsCollection => string.IsNullOrEmpty(Tags)
            ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(Tags);
    }
}
