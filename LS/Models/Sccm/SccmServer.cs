using System.Collections.Generic;

namespace LS.Models.Sccm
{
    /// <summary>An SCCM server that is scanned (tblSccmServer), with its sites.</summary>
    public class SccmServer
    {
        public int SccmServerId;
        public int AssetId;
        public List<SccmSite> SccmSites = new List<SccmSite>();
    }
}
