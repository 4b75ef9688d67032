namespace LS.Models.Citrix
{
    /// <summary>A host of a Citrix pool; the pool's master is the one pinged and rescanned (tblCitrixHost).</summary>
    public class CitrixHost
    {
        public string Address;
        public bool IsMaster;
        public int HostId;
        public int AssetId;
        public string Hostname;
        public string Name;
        public string Description;
        public string Edition;
        public bool Enabled;
    }
}
