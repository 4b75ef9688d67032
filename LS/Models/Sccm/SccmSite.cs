namespace LS.Models.Sccm
{
    /// <summary>A site of an SCCM server (tblSccmSite).</summary>
    public class SccmSite
    {
        public int SccmSiteId;
        public int SccmServerId;
        public string Name;
        public string Code;
        public string Version;
        public int BuildNumber;
        public string Status;
    }
}
