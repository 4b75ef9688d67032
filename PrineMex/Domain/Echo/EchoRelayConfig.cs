namespace PrineMex.Domain.Echo
{
    /// <summary>
    /// The relay settings of the installation's agents (tsysEchoRelayConfig).
    /// </summary>
    public class EchoRelayConfig
    {
        public string AssetState { get; set; }
        public string Servername { get; set; }
    }
}
