using System;

namespace LS.Models.Office365
{
    /// <summary>A scanned Microsoft 365 organization (tenant).</summary>
    public class Office365Organization
    {
        public Guid TenantId { get; set; }
        public string Displayname { get; set; }
    }
}
