using System;

namespace LS.Models.ChromeOs
{
    /// <summary>A disk volume of a Chrome OS device (tblChromeOsVolumes), its sizes in bytes.</summary>
    public class ChromeOsVolume
    {
        public string VolumeId { get; set; }
        public long StorageFree { get; set; }
        public long StorageTotal { get; set; }
    }

    /// <summary>The trusted platform module of a Chrome OS device (tblChromeOsTpms).</summary>
    public class ChromeOsTpm
    {
        public string Family { get; set; }
        public string FirmwareVersion { get; set; }
        public string ManufacturerCode { get; set; }
        public string SpecLevel { get; set; }
        public string ModelNumber { get; set; }
        public string VendorSpecific { get; set; }
    }

    /// <summary>How long a Chrome OS device was in use on a day (tblChromeOsActiveTimeRanges).</summary>
    public class ChromeOsActiveTimeRange
    {
        public DateTime Date { get; set; }
        public string ActiveTime { get; set; }
    }
}
