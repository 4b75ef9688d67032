using System.Collections.Generic;

namespace PrineMex.Domain.HyperV
{
    /// <summary>
    /// A guest machine of a Hyper-V host: its names, states, memory and MAC addresses.
    /// </summary>
    public class HyperVVmInfo
    {
        public string Name { get; set; }
        public string SystemName { get; set; }
        public int Enabledstate { get; set; }
        public int Healthstate { get; set; }
        public string TotalMemory { get; set; }
        public List<string> MacAddresses { get; } = new List<string>();
    }
}
