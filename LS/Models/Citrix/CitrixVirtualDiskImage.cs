/*
 * Holds one disk image's stored values as public fields, with no logic; CitrixStorage and
 * CitrixVirtualBlockDevice keep lists of these.
 */
namespace LS.Models.Citrix
{
    /// <summary>A virtual disk image on a XenServer storage (tblCitrixVirtualDiskImage).</summary>
    public class CitrixVirtualDiskImage
    {
        public int VdiId;
        public string Name;
        public string Description;
        public bool AllowCaching;
        public bool IsASnapshot;
        public string Location;
        public bool Managed;
        public bool MetadataLatest;
        public bool Missing;
        public string OnBoot;
        /// <summary>
        /// A long, as VirtualSize is, so values past the int range fit.
        /// </summary>
        public long PhysicalUtilisation;
        public bool ReadOnly;
        public bool Sharable;
        public bool StorageLock;
        public string Tags;
        public string Type;
        public long VirtualSize;
    }
}
