/*
 * Describes a virtual network with its subnets. Tags are JSON text that becomes a dictionary on
 * each read, and the subnet list starts empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LS.Models.Azure
{
    /// <summary>A virtual network of a resource group (tblAzureVirtualNetwork) with its subnets.</summary>
    public class Network
    {
        public int Id;
        public string Name;
        public bool IsDdosProtectionEnabled;
        public bool IsVmProtectionEnabled;
        public string Region;
        public string Tags;
        /// <summary>
        /// Null or empty Tags give an empty dictionary; {"a":"b"} gives one entry, a → b. Malformed
        /// JSON throws.
        /// </summary>
        public Dictionary<string, string> TagsCollection => string.IsNullOrEmpty(Tags)
            ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(Tags);
        /// <summary>
        /// Starts empty, so a network without subnets can still be iterated.
        /// </summary>
        public List<Subnet> Subnets = new List<Subnet>();
    }
}
