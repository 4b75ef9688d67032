using System.Collections.Generic;

namespace LS.Models.vCenter
{
    /// <summary>A vCenter (tblVmwareVcenters) as the vCenter overview widget shows it: its hosts with their guests, its datastores and networks.</summary>
    public class VCenter
    {
        public int VCenterId;
        public int AssetId;
        public string Name;
        public List<Esxi> Hosts = new List<Esxi>();
        /// <summary>The guests of each host, by its VmwareId.</summary>
        public Dictionary<int, List<VirtualMachine>> Guests = new Dictionary<int, List<VirtualMachine>>();
        public List<Datastore> Datastores = new List<Datastore>();
        public List<string> Networks = new List<string>();
    }
}
