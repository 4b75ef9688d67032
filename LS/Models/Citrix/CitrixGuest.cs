using System;

namespace LS.Models.Citrix
{
    /// <summary>A virtual machine of a XenServer host (tblCitrixGuest); its properties are what the guest tab lists.</summary>
    public class CitrixGuest
    {
        public int GuestId { get; set; }
        public int HostId { get; set; }
        public int AssetId { get; set; }
        public int? ApplianceId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public long Memory { get; set; }
        public int CpuCount { get; set; }
        public string State { get; set; }
        public bool Live { get; set; }
        public DateTime? LastUpdated { get; set; }
        public string Icon { get; set; }
    }
}
