namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The preferred domain controller of a domain for this server (tsysDomainControllers).
    /// </summary>
    public class TsysDomainControllersCachedRow
    {
        public string DomainNetbios { get; set; }
        public string DomainControllerDns { get; set; }
    }
}
