using System;

namespace PrineMex.Domain.Echo
{
    /// <summary>
    /// An agent (LsAgent) known to this installation by its key, the agent version it runs and the
    /// asset its scans became.
    /// </summary>
    public class EchoAsset
    {
        public Guid Id { get; set; }
        public string Version { get; set; }
        public int? AssetID { get; set; }
    }
}
