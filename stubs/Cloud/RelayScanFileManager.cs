// Stand-in for the cloud relay that keeps the agents' scans (a server that can't be had here):
// it can't be reached, so no relayed scan is fetched and the relay's last sync time stays as it was.
using System;
using System.Net;
using PrineMex.IBL.Echo;

namespace PrineMex.Cloud
{
    public class RelayScanFileManager : IScanFileManager
    {
        public void ProcessScans(Guid relayKey, bool stopAssetCreation)
        {
            throw new WebException("The cloud relay can't be reached.", WebExceptionStatus.ConnectFailure);
        }
    }
}
