namespace LS.Models.Citrix
{
    /// <summary>A network of a XenServer pool (tblCitrixNetwork).</summary>
    public class CitrixNetwork
    {
        public int NetworkId;
        public string Name;
        public string Description;
        public string Bridge;
        public int Mtu;
        public string Tags;
    }
}
