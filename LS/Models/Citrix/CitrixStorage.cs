using System.Collections.Generic;

namespace LS.Models.Citrix
{
    /// <summary>A storage repository of a XenServer pool or host (tblCitrixStorage), with its block devices and disk images.</summary>
    public partial class CitrixStorage
    {
        public int StorageId;
        public string Name;
        public string Description;
        public long PhysicalSize;
        public long PhysicalUtilization;
        public long VirtualAllocation;
        public string Type;
        public string ContentType;
        public bool Clustered;
        public bool IsToolsStorage;
        public bool LocalCache;
        public string Tags;
        public List<CitrixPhysicalBlockDevice> CitrixPhysicalBlockDevices = new List<CitrixPhysicalBlockDevice>();
        public List<CitrixVirtualDiskImage> CitrixVirtualDiskImages = new List<CitrixVirtualDiskImage>();
    }
}
