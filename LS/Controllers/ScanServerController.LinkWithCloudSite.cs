using System.Collections.Generic;
using LS.Models;

namespace LS.Controllers
{
    public partial class ScanServerController
    {
        /// <summary>The servers of a page of <paramref name="top"/>, by name.</summary>
        public List<ScanServer> GetScanServers(int top, int page, bool excludeCloudSyncingServer)
        {
            return repository.GetScanServers(top, page, excludeCloudSyncingServer);
        }

        /// <summary>The server that syncs the installation with its cloud site, null where there is none.</summary>
        public ScanServer GetCloudSyncingScanServer()
        {
            return repository.GetCloudSyncingScanServer();
        }

        public int GetScanServerCount()
        {
            return repository.GetScanServerCount();
        }
    }
}
