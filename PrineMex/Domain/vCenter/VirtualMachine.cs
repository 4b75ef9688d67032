using System.Collections.Generic;

namespace PrineMex.Domain.vCenter
{
    /// <summary>
    /// A VMware guest with its network devices and the asset it is.
    /// </summary>
    public class VirtualMachine
    {
        public string MacAddress { get; set; }
        public List<VmwareGuestNetwork> NetworkDevices { get; set; }
        public Asset Asset { get; set; }
        public string GetMacAddress => MacAddress;
    }
}
