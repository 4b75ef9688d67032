namespace LS.Models.Citrix
{
    /// <summary>A physical block device of a XenServer storage (tblCitrixPhysicalBlockDevice).</summary>
    public class CitrixPhysicalBlockDevice
    {
        public bool CurrentlyAttached;
        public string Location;
        public string Username;
        public string Type;
        public string Version;
    }
}
