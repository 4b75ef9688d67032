using System;

namespace PrineMex.Domain.Echo
{
    /// <summary>
    /// The relay settings of the installation's agents (tsysEchoRelayConfig).
    /// </summary>
    public class EchoRelayConfig
    {
        public string AssetState { get; set; }
        public string Servername { get; set; }
        public bool Enabled { get; set; }
        public bool RequestValidation { get; set; }
        public bool OverrideAvailable { get; set; }
        public bool RequestOverride { get; set; }
        public bool RequestDisable { get; set; }
        /// <summary>The key under which the cloud relay keeps the agents' scans.</summary>
        public Guid? RelayKey { get; set; }
        public DateTime? LastDataSync { get; set; }
    }
}
