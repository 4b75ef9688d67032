using System;

namespace LS.Models.HubLink
{
    /// <summary>A discovery hub that asked to send its data to this installation (tsysHubLinks).</summary>
    public class HubLink
    {
        public int HubLinkId { get; set; }
        public string HubName { get; set; }
        public string HubAddress { get; set; }
        public HubLinkStatus Status { get; set; }
        public DateTime Requested { get; set; }
    }
}
