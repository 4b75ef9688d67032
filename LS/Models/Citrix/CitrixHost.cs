namespace LS.Models.Citrix
{
    /// <summary>A host of a Citrix pool; the pool's master is the one pinged and rescanned.</summary>
    public class CitrixHost
    {
        public string Address;
        public bool IsMaster;
    }
}
