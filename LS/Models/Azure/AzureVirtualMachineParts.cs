using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LS.Models.Azure
{
    /// <summary>A managed disk of a resource group (tblAzureDisk), its size in GB, its tags as JSON.</summary>
    public class Disk : AzureResource
    {
        public string OsType;
        public int? DiskSizeGb;
        public DateTime? TimeCreated;
        public string CreationMethod;
        public string StorageAccountType;
        public string CreationSourceType;
        public string Region;
        public string Tags;
        public Dictionary<string, object> TagsCollection => string.IsNullOrEmpty(Tags)
            ? new Dictionary<string, object>() : JsonConvert.DeserializeObject<Dictionary<string, object>>(Tags);
    }

    /// <summary>A network interface of a virtual machine (tblAzureNetworkInterface) with its IP configurations.</summary>
    public class NetworkInterface : AzureResource
    {
        public string MacAddress;
        public bool IsAcceleratedNetworkingEnabled;
        public bool IsIpForwardingEnabled;
        public string InternalDnsNameLabel;
        public string InternalDomainNameSuffix;
        public string InternalFqdn;
        public string DnsServers;
        public string AppliedDnsServers;
        public string Region;
        public string Tags;
        public List<NetworkInterfaceIpConfiguration> IpConfigurations = new List<NetworkInterfaceIpConfiguration>();
        public Dictionary<string, string> TagsCollection => string.IsNullOrEmpty(Tags)
            ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(Tags);
    }

    /// <summary>An IP configuration of a network interface (tblAzureNetworkInterfaceIpConfiguration).</summary>
    public class NetworkInterfaceIpConfiguration
    {
        public string Name;
        public string PrivateIpAddress;
        public string PrivateIpAddressVersion;
        public string PrivateIpAllocationMethod;
        public string PublicIpAddress;
        public string PublicIpAddressVersion;
        public string PublicIpAllocationMethod;
        public string Fqdn;
        public string ReverseFqdn;
        public string LeafDomainLabel;
        public int? IdleTimeoutInMinutes;
        public bool HasAssignedLoadBalancer;
    }

    /// <summary>An extension installed on a virtual machine (tblAzureVirtualMachineExtension).</summary>
    public class VirtualMachineExtension : AzureResource
    {
        public string Type;
        public string TypeHandlerVersion;
    }
}
