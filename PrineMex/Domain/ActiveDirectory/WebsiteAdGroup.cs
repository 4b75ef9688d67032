using System;

namespace PrineMex.Domain.ActiveDirectory
{
    /// <summary>
    /// An Active Directory group and whether its members may use the web console.
    /// </summary>
    public class WebsiteAdGroup
    {
        public string GroupName { get; set; }
        public bool UacIssues { get; set; }
        public bool WebsiteAccess { get; set; }
        public bool FoundDuringLastScan { get; set; }
        public DateTime LastChanged { get; set; }
    }
}
