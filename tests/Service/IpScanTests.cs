/*
 * Tests the IP scan path with a freshly started database. It covers the dispatch job that takes
 * addresses off the IP wait queue, the storing of a scanned device through IpScanner.UpdateAsset
 * and SaveMacData, and the web probe against a local HTTP listener. Start registers server scan01
 * in tsysASServers and in its cache; the asset rows read this back as their Scanserver. Without a
 * licence, the tests expect an unknown device to produce no asset row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.IBL;
using PrineMex.Jobs;
using PrineMex.Queue;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.IpScanning;
using PrineMex.Utilities.Jobs;
using Xunit;

namespace Tests.Service
{
    public class IpScanTests
    {
        /// <summary>
        /// The configuration as the start leaves it (ServiceStart.ScanConfig, this server's tsysASServers row) on a new database.
        /// </summary>
        private static ScanConfiguration Start(ServiceProvider provider)
        {
            // The configuration is both stored in ServiceStart.ScanConfig and returned, so code
            // that reads the static sees the same object the test changes.
            ScanConfiguration config = ServiceStart.ScanConfig = ServiceDatabase.Start(provider);
            config.SiteId = "1";
            DB.Instance.ExecuteNonQuery("INSERT INTO tsysASServers (Servername) VALUES ('scan01')");
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                // The cache is refreshed after the insert so that it holds the scan01 row.
                config.TsysAsServersCache.Update(connection);
            }

            return config;
        }

        private static DataRow Row(string sql)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                DataTable rows = DB.Instance.ExecuteDataset(connection, sql);
                // Returns null when nothing matches; the tests below rely on this to assert that
                // no asset or change log row exists.
                return rows.Rows.Count == 0 ? null : rows.Rows[0];
            }
        }

        /// <summary>
        /// The IP scan begins behind the licence check: without a licence the address is taken
        /// from the queue and scanned on its own thread, which stores no asset.
        /// </summary>
        [Fact]
        public void DispatchJobRunsAQueuedAddressOnItsOwnThreadAndStoresNoAssetWithoutALicence()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ScanConfiguration config = Start(provider);
                // With one thread allowed, the single entry of IpThreadList below is the thread
                // that took the queued address.
                config.IpScanThreads = 1;
                provider.GetRequiredService<ISsdpDiscovery>().FirstSsdpRun = false;
                var queue = provider.GetRequiredService<IIpWaitQueue>();
                queue.Enqueue(new IpAddressToScan { IPToPing = "127.0.0.1", PingTimeOut = 1, SavePingedIP = true });

                provider.GetRequiredService<DispatchJob>().Execute(new JobExecutionResultEventArgs());
                var threads = provider.GetRequiredService<IThreadListManager>().IpThreadList.ToArray();
                Assert.Single(threads);
                // Join returns false after 60 seconds, so a scan that never ends fails the
                // assertion instead of hanging the test.
                Assert.True(threads[0].TheThread.Join(60000));

                // Once the thread has ended, the address has left both the queue and the progress
                // list, and tblAssets is still empty.
                Assert.Equal(0, queue.Count);
                Assert.DoesNotContain("127.0.0.1", provider.GetRequiredService<PrineMex.Helper.IScanProgressManager>().IpProcessList);
                Assert.Null(Row("SELECT AssetID FROM tblAssets"));
            }
        }

        /// <summary>
        /// A rescan of a stored device updates its row: a scanned Network type does not replace a
        /// stored Printer, a locked model stays, the rest is written and logged as changed by the scan.
        /// </summary>
        [Fact]
        public void UpdateAssetKeepsAStoredTypeAndLockedModelOfAKnownDeviceAndLogsTheChanges()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                // The stored device has type 16, and tblAssetCustom gives it a locked model and a
                // manufacturer that the scan will differ from.
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress) VALUES ('127.0.0.1\\1', 'printer', 16, '127.0.0.1')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssetCustom (AssetID, Model, Modellock, Manufacturer) SELECT AssetID, 'LaserJet', 1, 'HP' FROM tblAssets");
                var asset = new ScanningAsset
                {
                    AssetUnique = "127.0.0.1\\1",
                    AssetName = "printer",
                    IpAddress = "127.0.0.1",
                    AssetType = AssetTypes.Network,
                    Model = "Generic",
                    Manufacturer = "Acme",
                    SerialNumber = "SN1",
                    SavePingedIP = true,
                    LoggedOn = DateTime.Now
                };

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    DB.Instance.OpenConn(connection);
                    // UpdateAsset is handed an opened connection and, for a known device, returns
                    // the same asset object. An empty change-source dictionary is passed here,
                    // while the licence test passes null.
                    Assert.Same(asset, IpScanner.UpdateAsset(asset, connection, provider.GetRequiredService<IDateTimeService>(), false, false, new Dictionary<AssetField, AssetChangeSource>()));
                }

                DataRow row = Row("SELECT a.Assettype, a.Scanserver, a.LastIPScan, a.ScannedBy, c.Model, c.Manufacturer, c.Serialnumber FROM tblAssets a INNER JOIN tblAssetCustom c ON c.AssetID = a.AssetID");
                Assert.Equal(16, Convert.ToInt32(row["Assettype"]));
                Assert.Equal("LaserJet", row["Model"]);
                Assert.Equal("Acme", row["Manufacturer"]);
                Assert.Equal("SN1", row["Serialnumber"]);
                Assert.Equal("scan01", row["Scanserver"]);
                Assert.NotEqual(DBNull.Value, row["LastIPScan"]);
                // ScannedBy is a bit set, so only the SubnetScan bit is checked and other bits may
                // be set as well.
                Assert.Equal((int)ScannedBy.SubnetScan, Convert.ToInt32(row["ScannedBy"]) & (int)ScannedBy.SubnetScan);
                // The manufacturer change is logged with its old and new value and source Scan;
                // the locked model stays as stored and gets no log row.
                Assert.NotNull(Row("SELECT NewValue FROM tblAssetChangeLog WHERE ColumnName = 'Manufacturer' AND OldValue = 'HP' AND NewValue = 'Acme' AND Source = " + (int)AssetChangeSource.Scan));
                Assert.Null(Row("SELECT NewValue FROM tblAssetChangeLog WHERE ColumnName = 'Model'"));
            }
        }

        /// <summary>
        /// A rescan rewrites the asset's MAC addresses by asset and MAC: a MAC seen again keeps one
        /// row, one no longer seen is removed, a new one is added.
        /// </summary>
        [Fact]
        public void SaveMacDataKeepsOneRowPerMacOnARescanAndRemovesAMacNoLongerSeen()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ScanConfiguration config = Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress) VALUES ('127.0.0.1\\1', 'switch', 6, '127.0.0.1')");
                var asset = new ScanningAsset { AssetIdNumeric = Convert.ToInt32(Row("SELECT AssetID FROM tblAssets")["AssetID"]), IpAddress = "127.0.0.1", ScannedBy = ScannedBy.SubnetScan };
                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    DB.Instance.OpenConn(connection);
                    // Two scans of the same asset follow each other: the first sees the MACs
                    // ending 55 and 66, the second those ending 55 and 77.
                    foreach (string[] scan in new[] { new[] { "00:11:22:33:44:55", "00:11:22:33:44:66" }, new[] { "00:11:22:33:44:55", "00:11:22:33:44:77" } })
                    {
                        // Clear makes each pass hold only the MACs of its own scan, so 66 is
                        // absent from the second save.
                        asset.MacAddresses.Clear();
                        Array.ForEach(scan, mac => asset.MacAddresses.AddLast(mac));
                        IpScanner.SaveMacData(asset, connection, config);
                    }
                }

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    DataTable rows = DB.Instance.ExecuteDataset(connection, "SELECT Mac FROM tblassetMacAddress ORDER BY Mac");
                    // After both saves, 55 has one row, 66 is gone and 77 has been added. ORDER BY
                    // makes the comparison independent of insertion order.
                    Assert.Equal(new[] { "00:11:22:33:44:55", "00:11:22:33:44:77" }, rows.Rows.Cast<DataRow>().Select(row => row["Mac"]));
                }
            }
        }

        /// <summary>
        /// A device that no stored row knows is created only with a licence: without one the save stops.
        /// </summary>
        [Fact]
        public void UpdateAssetCreatesNoNewAssetWithoutALicence()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                var asset = new ScanningAsset { AssetUnique = "127.0.0.2\\1", AssetName = "dev", IpAddress = "127.0.0.2", AssetType = AssetTypes.Network };
                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    DB.Instance.OpenConn(connection);
                    // For a device no stored row knows, UpdateAsset without a licence returns
                    // null, and the check below finds no row written.
                    Assert.Null(IpScanner.UpdateAsset(asset, connection, provider.GetRequiredService<IDateTimeService>(), false, false, null));
                }

                Assert.Null(Row("SELECT AssetID FROM tblAssets"));
            }
        }

        /// <summary>
        /// The web probe of the IP scan reads a device's page: its title and Server header, and an
        /// Apache server that is not a Win32 one makes the device Linux.
        /// </summary>
        [Fact]
        public void WebProbeReadsTitleAndServerOfADevicesPageAndTakesAnApacheOneForLinux()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task.Run(() =>
            {
                // Up to four connections are served with the same page, each closed after the
                // answer, so repeated requests by the probe all see one reply. Only the request
                // line is read; the rest of the request is ignored.
                for (int i = 0; i < 4; i++)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    {
                        new StreamReader(stream).ReadLine();
                        // The title has spaces around it, and the Server header names Apache
                        // without Win32.
                        byte[] page = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nServer: Apache/2.4.57 (Debian)\r\nContent-Type: text/html\r\nConnection: close\r\n\r\n<html><head><title> Lab printer </title></head></html>");
                        stream.Write(page, 0, page.Length);
                    }
                }
            });

            try
            {
                var asset = new ScanningAsset { IpAddress = "127.0.0.1", PortScanner = new PortScanner("127.0.0.1", 2) };
                bool isWindows = false;
                // isWindows goes in false and is passed by ref so the probe can change it; for
                // this Apache server it stays false.
                WebProbe.ProbeHttpEndpoint(port, HttpProtocol.Http, asset, new ScanConfiguration(), ref isWindows);

                HttpInfo http = Assert.Single(asset.HttpData);
                // The title comes back trimmed, and the Server header value is kept as sent.
                Assert.Equal("Lab printer", http.HttpTitle);
                Assert.Equal("Apache/2.4.57 (Debian)", http.HttpServer);
                Assert.Equal(AssetTypes.Linux, asset.AssetType);
                Assert.False(isWindows);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
