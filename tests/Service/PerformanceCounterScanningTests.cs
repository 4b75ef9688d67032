using System.Data;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.DL.Infrastructure;
using PrineMex.Interfaces;
using PrineMex.Queue;
using Xunit;

namespace Tests.Service
{
    public class PerformanceCounterScanningTests
    {
        [Fact]
        public void ADueTargetQueuesItsAssetsOfThisServerOnceAndRecordsItsRun()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ServiceDatabase.Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Scanserver) VALUES ('pc1', 'pc1', -1, 'scan01')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Scanserver) VALUES ('pc2', 'pc2', -1, 'scan02')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblPerformanceCounterTargets (Name, TargetGroupType) VALUES ('all', 3)");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblPerformanceCounterTargetAssets (PerformanceCounterTargetId, AssetID) SELECT 1, AssetID FROM tblAssets");
                var scanning = provider.GetRequiredService<IPerformanceCounterScanning>();
                var queue = provider.GetRequiredService<IComputerWaitQueue>();

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    scanning.Scan(connection);
                    scanning.Scan(connection);

                    Assert.Equal(1, queue.Count);
                    Assert.Equal("pc1", queue.Dequeue().AssetName);
                    Assert.Equal(string.Empty, DB.Instance.ExecuteScalar(connection, "SELECT ErrorText FROM tblPerformanceCounterTargetScans WHERE PerformanceCounterTargetId = 1 AND ScanServer = 'scan01'"));
                }
            }
        }

        [Fact]
        public void ADynamicGroupTargetQueuesTheAssetsThatMatchItsFilters()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ServiceDatabase.Start(provider);
                foreach (string name in new[] { "pc1", "pc3" })
                    DB.Instance.ExecuteNonQuery($"INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Scanserver) VALUES ('{name}', '{name}', -1, 'scan01')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssetCustom (AssetID, Custom1) SELECT AssetID, CASE AssetName WHEN 'pc1' THEN 'perf lab' ELSE 'office' END FROM tblAssets");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssetGroups (AssetGroup, Dynamic) VALUES ('lab', 1)");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysAssetGroupFilter (AssetGroupID, Compare, Operator, Comparevalue) SELECT MAX(AssetGroupID), 19, 3, 'lab' FROM tblAssetGroups");
                // as the web console stores an asset group target (TargetGroupType 1)
                DB.Instance.ExecuteNonQuery("INSERT INTO tblPerformanceCounterTargets (Name, TargetGroupType, AssetGroupId) SELECT 'lab', 1, MAX(AssetGroupID) FROM tblAssetGroups");
                var queue = provider.GetRequiredService<IComputerWaitQueue>();

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    provider.GetRequiredService<IPerformanceCounterScanning>().Scan(connection);

                    Assert.Equal(1, queue.Count);
                    Assert.Equal("pc1", queue.Dequeue().AssetName);
                }
            }
        }
    }
}
