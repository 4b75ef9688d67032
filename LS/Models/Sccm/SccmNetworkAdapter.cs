namespace LS.Models.Sccm
{
    /// <summary>A network adapter of an SCCM client (tblSccmNetworkAdapter).</summary>
    public class SccmNetworkAdapter
    {
        public int Index;
        public string ServiceName;
        public string IpAddress;
        public string IpSubnet;
        public string MacAddress;
    }
}
