namespace PrineMex.Domain.vCenter
{
    /// <summary>
    /// A network card of an ESXi host.
    /// </summary>
    public class EsxiNetworkDevice
    {
        public string Mac { get; set; }
    }
}
