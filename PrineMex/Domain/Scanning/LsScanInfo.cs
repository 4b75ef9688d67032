using System;
using PrineMex.Domain.Enums;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// Where one scan came from: an agent (its key, version and how the scan reached the server)
    /// or LsPush, and the asset it names.
    /// </summary>
    public class LsScanInfo
    {
        public bool FromLsAgent { get; set; }
        public LsAgentScanSource AgentScanSource { get; set; }
        public Guid AssetId { get; set; }
        public string AssetUnique { get; set; }
        public string LsAgentVersion { get; set; }
    }
}
