using System;

namespace LS.Models.Citrix
{
    /// <summary>A virtual machine of a XenServer host (tblCitrixGuest).</summary>
    public class CitrixGuest
    {
        public int GuestId;
        public int AssetId;
        public string Name;
        public string Description;
        public long Memory;
        public int CpuCount;
        public string State;
        public bool Live;
        public DateTime? LastUpdated;
        public string Icon;
    }
}
