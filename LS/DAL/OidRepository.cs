namespace LS.DAL
{
    /// <summary>The SNMP OIDs scanned on the assets.</summary>
    public class OidRepository
    {
    }
}
