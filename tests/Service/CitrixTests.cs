/*
 * Checks what ScanXenserver records for a device it can't reach, against pools, hosts and physical
 * interfaces inserted straight into the database. Three calls run in order: an address with no
 * stored pool, a MAC on the master host of pool 1, and a MAC on a non-master host of pool 2. The
 * assertions then read tblCitrixPool.
 */
using System;
using System.Data;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Scanning;
using PrineMex.IBL;
using PrineMex.Utilities.Credentials;
using Xunit;

namespace Tests.Service
{
    public class CitrixTests
    {
        private static object Scalar(string sql)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                return DB.Instance.ExecuteScalar(connection, sql);
            }
        }

        /// <summary>
        /// A XenServer device that can't be reached (the API client's stand-in): with no stored pool
        /// the failure is recorded against the asset; a stored pool that names it master is stamped
        /// as tried; a stored pool that lists its MAC on a host that is not the master is left alone.
        /// </summary>
        [Fact]
        public void ScanXenserverRecordsAnUnreachableDeviceByItsStoredPool()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ServiceStart.ScanConfig = ServiceDatabase.Start(provider);
                var scanning = provider.GetRequiredService<ICitrixScanning>();
                // This is asset 1, the asset that the first call names.
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress) VALUES ('xen1', 'xen1', 0, '127.0.0.1')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblCitrixPool (IPAddress) VALUES ('127.0.0.2')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblCitrixPool (IPAddress) VALUES ('127.0.0.8')");
                // Host 1 is the master of pool 1, and host 2 is a non-master of pool 2.
                DB.Instance.ExecuteNonQuery("INSERT INTO tblCitrixHost (PoolID, IsMaster) VALUES (1, 1)");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblCitrixHost (PoolID, IsMaster) VALUES (2, 0)");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblCitrixPhysicalInterface (HostID, IPAddress, Mac) VALUES (1, '127.0.0.3', '00:16:3E:00:00:01')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblCitrixPhysicalInterface (HostID, IPAddress, Mac) VALUES (2, '127.0.0.9', '00:16:3E:00:00:02')");

                scanning.ScanXenserver(new ScanningAsset { AssetID = "1", IpAddress = "127.0.0.1" }, new KeyRing());
                var master = new ScanningAsset { AssetID = "2", IpAddress = "127.0.0.3" };
                // The MAC is lowercase and has no separators, yet it matches 00:16:3E:00:00:01, so
                // the match ignores format.
                master.MacAddresses.AddLast("00163e000001");
                scanning.ScanXenserver(master, new KeyRing());
                var member = new ScanningAsset { AssetID = "3", IpAddress = "127.0.0.9" };
                member.MacAddresses.AddLast("00:16:3E:00:00:02");
                // The MAC matches host 2, which is not a master, so pool 2 stays untried.
                scanning.ScanXenserver(member, new KeyRing());

                Assert.Equal("127.0.0.1", Scalar("SELECT IPAddress FROM tblCitrixPool WHERE AssetID = 1 AND LastTried IS NOT NULL"));
                Assert.NotEqual(DBNull.Value, Scalar("SELECT LastTried FROM tblCitrixPool WHERE PoolID = 1"));
                Assert.Equal(DBNull.Value, Scalar("SELECT LastTried FROM tblCitrixPool WHERE PoolID = 2"));
                // The two inserted pools plus the one made for the unknown address give 3.
                Assert.Equal(3, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM tblCitrixPool")));
            }
        }
    }
}
