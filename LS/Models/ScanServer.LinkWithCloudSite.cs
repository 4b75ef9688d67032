using System;

namespace LS.Models
{
    public partial class ScanServer
    {
        public string Version { get; set; }
        /// <summary>When the server's service last polled the database.</summary>
        public DateTime? ServiceLastPolled { get; set; }
        /// <summary>The server that syncs the installation with its cloud site.</summary>
        public bool IsCloudSyncingServer { get; set; }
    }
}
