/*
 * Holds one guest network adapter's connection state and addresses, with each address list kept as
 * a single string.
 */
using System;

namespace LS.Models.vCenter
{
    /// <summary>A network adapter of a virtual machine (tblVmwareGuestNetwork).</summary>
    public class VmwareGuestNetwork
    {
        public bool IsConnected { get; set; }
        public string Name { get; set; }
        public string Mac { get; set; }
        public string IpAddress { get; set; }
        public string SubnetMask { get; set; }
        public string Ipv6Addresses { get; set; }
        public string DnsAddresses { get; set; }
        public string DomainName { get; set; }
        /// <summary>
        /// Nullable, so an unreported DHCP setting is not mistaken for disabled.
        /// </summary>
        public bool? Ipv4DhcpEnabled { get; set; }
        public bool? Ipv6DhcpEnabled { get; set; }
    }
}
