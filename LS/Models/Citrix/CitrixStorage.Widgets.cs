namespace LS.Models.Citrix
{
    /// <summary>A storage as the Citrix overview widget shows it: a host's own, or shared by the pool's hosts (no host).</summary>
    public partial class CitrixStorage
    {
        public int? HostId;
        public bool Shared
        {
            get { return HostId == null; }
        }
    }
}
