using System.Collections.Generic;

namespace LS.Models.Citrix
{
    /// <summary>What the Citrix overview widget shows of a pool: its asset, hosts with their guests, networks, storages, disk images and templates.</summary>
    public partial class CitrixPool
    {
        public int AssetId;
        public string Name;
        public List<CitrixHost> Hosts = new List<CitrixHost>();
        public List<CitrixNetwork> Networks = new List<CitrixNetwork>();
        public List<CitrixStorage> Storages = new List<CitrixStorage>();
        public List<CitrixVirtualDiskImage> VirtualDiskImages = new List<CitrixVirtualDiskImage>();
        public List<CitrixTemplate> Templates = new List<CitrixTemplate>();

        /// <summary>A host of the pool as the widget shows it, with its guests.</summary>
        public class CitrixHost
        {
            public int HostId;
            public int AssetId;
            public string Name;
            public List<CitrixGuest> Guests = new List<CitrixGuest>();
        }
    }
}
