using System.Data;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.IBL;
using PrineMex.Jobs;
using PrineMex.Queue;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Jobs;
using Xunit;

namespace Tests.Service
{
    public class IpScanTests
    {
        [Fact]
        public void DispatchJobScansAQueuedAddressOfThisMachineAndStoresItAsAnAsset()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ScanConfiguration config = ServiceDatabase.Start(provider);
                config.SiteId = "1";
                config.IpScanThreads = 1;
                provider.GetRequiredService<ISsdpDiscovery>().FirstSsdpRun = false;
                provider.GetRequiredService<IIpWaitQueue>().Enqueue(new IpAddressToScan { IPToPing = "127.0.0.1", PingTimeOut = 1, SavePingedIP = true, SshPort = 22, SipPort = 5060 });

                provider.GetRequiredService<DispatchJob>().Execute(new JobExecutionResultEventArgs());
                foreach (ScanThread thread in provider.GetRequiredService<IThreadListManager>().IpThreadList.ToArray())
                {
                    Assert.True(thread.TheThread.Join(120000));
                }

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    DataTable assets = DB.Instance.ExecuteDataset(connection, "SELECT a.AssetID, a.Assettype, a.IPAddress, a.Scanserver, a.LastIPScan, c.State FROM tblAssets a INNER JOIN tblAssetCustom c ON c.AssetID = a.AssetID WHERE a.AssetUnique = '127.0.0.1\\1'");
                    Assert.Equal(1, assets.Rows.Count);
                    Assert.Equal("127.0.0.1", assets.Rows[0]["IPAddress"]);
                    Assert.Equal("scan01", assets.Rows[0]["Scanserver"]);
                    Assert.NotEqual(System.DBNull.Value, assets.Rows[0]["LastIPScan"]);
                }
            }
        }
    }
}
