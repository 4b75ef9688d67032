using System;
using System.Data;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.Helper;
using PrineMex.IBL;
using PrineMex.Jobs;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.IpScanning;
using PrineMex.Utilities.Jobs;
using Xunit;

namespace Tests.Service
{
    /// <summary>
    /// The computer (WMI) scan of a queued computer, which WMI can't reach here (Mono).
    /// </summary>
    public class ComputerScanTests
    {
        private static ScanConfiguration Start(ServiceProvider provider)
        {
            ScanConfiguration config = ServiceStart.ScanConfig = ServiceDatabase.Start(provider);
            config.SiteId = "1";
            DB.Instance.ExecuteNonQuery("INSERT INTO tsysASServers (Servername) VALUES ('scan01')");
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                config.TsysAsServersCache.Update(connection);
            }

            return config;
        }

        private static DataRow Row(string sql)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                DataTable rows = DB.Instance.ExecuteDataset(connection, sql);
                return rows.Rows.Count == 0 ? null : rows.Rows[0];
            }
        }

        /// <summary>Scans the computer (or, for null, the one already queued) on a computer thread.</summary>
        private static void Dispatch(ServiceProvider provider, ScanningAsset asset)
        {
            provider.GetRequiredService<ScanConfiguration>().ComputerThreads = 1;
            provider.GetRequiredService<ISsdpDiscovery>().FirstSsdpRun = false;
            if (asset != null) provider.GetRequiredService<IScanProgressManager>().AddComputerToQueue(asset, false);
            provider.GetRequiredService<DispatchJob>().Execute(new JobExecutionResultEventArgs());
            var threads = provider.GetRequiredService<IThreadListManager>().MyThreadList.ToArray();
            Assert.Single(threads);
            Assert.True(threads[0].TheThread.Join(60000));
        }

        /// <summary>
        /// A stored computer queued for a scan runs on its own computer thread through
        /// ComputerScanning.ScanOneComputer: WMI can't be connected, so the asset is stamped as
        /// tried, not seen, and keeps the connection's error in place of its old ones.
        /// </summary>
        [Fact]
        public void AQueuedComputerIsTriedAndKeepsItsWmiError()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain, IPAddress) VALUES ('WORKGROUP\\PC1\\1', 'PC1', -1, 'WORKGROUP', '127.0.0.1')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblerrors (AssetID, CFGname, Errortext) SELECT AssetID, 'OLD', 'old error' FROM tblAssets");

                Dispatch(provider, new ScanningAsset { AssetUnique = "WORKGROUP\\PC1\\1", AssetName = "PC1", Domain = "WORKGROUP", IpAddress = "127.0.0.1", AssetType = AssetTypes.Windows });

                DataRow asset = Row("SELECT Lasttried, Lastseen FROM tblAssets");
                Assert.NotEqual(DBNull.Value, asset["Lasttried"]);
                Assert.Equal(DBNull.Value, asset["Lastseen"]);
                DataRow error = Row("SELECT CFGname, Errortext FROM tblerrors");
                Assert.Equal("WMI", error["CFGname"]);
                Assert.Equal(new NotImplementedException().Message, error["Errortext"]);
                Assert.Null(Row("SELECT ErrorID FROM tblerrors WHERE CFGname = 'OLD'"));
            }
        }

        /// <summary>
        /// A queued computer is shown in the scanning queue (tsysCurrentScans) until its scan ends,
        /// here at the licence check.
        /// </summary>
        [Fact]
        public void AScannedComputerLeavesTheScanningQueue()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                var queue = provider.GetRequiredService<ScanProgressJob>();
                provider.GetRequiredService<IScanProgressManager>().AddComputerToQueue(new ScanningAsset { AssetUnique = "WORKGROUP\\PC4\\1", AssetName = "PC4", Domain = "WORKGROUP" }, false);
                queue.Execute(new JobExecutionResultEventArgs());
                Assert.NotNull(Row("SELECT ScanID FROM tsysCurrentScans WHERE target LIKE '%PC4%'"));

                Dispatch(provider, null);
                queue.Execute(new JobExecutionResultEventArgs());

                Assert.Null(Row("SELECT ScanID FROM tsysCurrentScans WHERE target LIKE '%PC4%'"));
            }
        }

        /// <summary>
        /// A computer that is not stored yet is stored only behind the licence check: without a
        /// licence its scan stores nothing; an excluded computer is never tried.
        /// </summary>
        [Fact]
        public void ANewComputerIsNotStoredWithoutALicenceAndAnExcludedOneIsNotTried()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain) VALUES ('WORKGROUP\\PC2\\1', 'PC2', -1, 'WORKGROUP')");
                DB.Instance.ExecuteNonQuery("INSERT INTO TsysDonotscan (AssetName, ServerName) VALUES ('pc2', 'scan01')");
                var scanning = provider.GetRequiredService<PrineMex.Interfaces.IComputerScanning>();

                scanning.ScanOneComputer(new PrineMex.Threading.ThreadInfo { ScanningAsset = new ScanningAsset { AssetUnique = "WORKGROUP\\PC3\\1", AssetName = "PC3", Domain = "WORKGROUP", IpAddress = "127.0.0.1" } });
                scanning.ScanOneComputer(new PrineMex.Threading.ThreadInfo { ScanningAsset = new ScanningAsset { AssetUnique = "WORKGROUP\\PC2\\1", AssetName = "PC2", Domain = "WORKGROUP", IpAddress = "127.0.0.1" } });

                Assert.Null(Row("SELECT AssetID FROM tblAssets WHERE AssetName = 'PC3'"));
                Assert.Equal(DBNull.Value, Row("SELECT Lasttried FROM tblAssets WHERE AssetName = 'PC2'")["Lasttried"]);
                Assert.Null(Row("SELECT ErrorID FROM tblerrors"));
            }
        }
    

        /// <summary>
        /// The workgroup scan begins behind the licence check: without a licence a due workgroup
        /// is neither listed nor stamped.
        /// </summary>
        [Fact]
        public void WorkgroupScanningJobLeavesADueWorkgroupWithoutALicence()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysASWorkgroups (Servername, Workgroup, ScanNow) VALUES ('scan01', 'WORKGROUP', 1)");

                provider.GetRequiredService<WorkgroupScanningJob>().Execute(new JobExecutionResultEventArgs());

                DataRow workgroup = Row("SELECT ScanNow, LastScanned FROM tsysASWorkgroups");
                Assert.True(Convert.ToBoolean(workgroup["ScanNow"]));
                Assert.Equal(DBNull.Value, workgroup["LastScanned"]);
                Assert.Equal(0, provider.GetRequiredService<PrineMex.Queue.IComputerWaitQueue>().Count);
            }
        }

        /// <summary>
        /// What the workgroup scan stores, a computer or a device, is stamped with its workgroup
        /// scan time (the asset's scan time page reads it); another scan leaves that time alone.
        /// </summary>
        [Fact]
        public void AWorkgroupScanStampsTheComputerAndDeviceItStores()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain) VALUES ('WORKGROUP\\PC1\\1', 'PC1', -1, 'WORKGROUP')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress) VALUES ('127.0.0.2\\1', 'ssh', 2, '127.0.0.2')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain) VALUES ('WORKGROUP\\PC2\\1', 'PC2', -1, 'WORKGROUP')");
                var scanning = provider.GetRequiredService<PrineMex.Interfaces.IComputerScanning>();
                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    scanning.InitAsset(new ScanningAsset { AssetUnique = "WORKGROUP\\PC1\\1", AssetName = "PC1", Domain = "WORKGROUP", AssetIdNumeric = 1, ScanMethod = ScanMethod.WorkgroupScan }, connection);
                    scanning.InitAsset(new ScanningAsset { AssetUnique = "WORKGROUP\\PC2\\1", AssetName = "PC2", Domain = "WORKGROUP", AssetIdNumeric = 3, ScanMethod = ScanMethod.ActiveDirectory }, connection);
                    var device = new ScanningAsset { AssetUnique = "127.0.0.2\\1", AssetName = "ssh", IpAddress = "127.0.0.2", AssetType = AssetTypes.Linux, SavePingedIP = true, LoggedOn = DateTime.Now, ScanMethod = ScanMethod.WorkgroupScan };
                    IpScanner.UpdateAsset(device, connection, provider.GetRequiredService<IDateTimeService>(), false, false, new System.Collections.Generic.Dictionary<AssetField, AssetChangeSource>());
                }

                Assert.NotEqual(DBNull.Value, Row("SELECT LastWorkgroupScan FROM tblAssets WHERE AssetName = 'PC1'")["LastWorkgroupScan"]);
                Assert.NotEqual(DBNull.Value, Row("SELECT LastWorkgroupScan FROM tblAssets WHERE AssetName = 'ssh'")["LastWorkgroupScan"]);
                Assert.Equal(DBNull.Value, Row("SELECT LastWorkgroupScan FROM tblAssets WHERE AssetName = 'PC2'")["LastWorkgroupScan"]);
            }
        }

        /// <summary>
        /// A due user-path schedule is run: the directory's users can't be imported here, so the
        /// row is stamped with the error and no longer asked for now; a schedule not due is left.
        /// </summary>
        [Fact]
        public void UserScanningJobRunsTheDueUserScheduleAndStampsItsRow()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysUserschedule (Servername, ScanType, ScanTarget, NetbiosDomain, ScanNow) VALUES ('scan01', 2, 'OU=Staff,DC=corp,DC=local', 'corp', 1)");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysUserschedule (Servername, ScanType, ScanTarget, NetbiosDomain, ScanNow, LastScanned, IntervalMinutes) VALUES ('scan01', 2, 'OU=Other,DC=corp,DC=local', 'corp', 0, GETDATE(), 60)");

                provider.GetRequiredService<UserScanningJob>().Execute(new JobExecutionResultEventArgs());

                DataRow due = Row("SELECT ScanNow, LastScanned, ErrorText FROM tsysUserschedule WHERE ScanTarget LIKE 'OU=Staff%'");
                Assert.False(Convert.ToBoolean(due["ScanNow"]));
                Assert.NotEqual(DBNull.Value, due["LastScanned"]);
                Assert.Equal("Could not retrieve NetBIOS domain from DNS corp.local", due["ErrorText"]);
                Assert.Equal(DBNull.Value, Row("SELECT ErrorText FROM tsysUserschedule WHERE ScanTarget LIKE 'OU=Other%'")["ErrorText"]);
            }
        }
    

        /// <summary>
        /// The file scan's paths name the machine's folders: the 32-bit program folder is the
        /// x86 one on a 64-bit machine and the only one otherwise; spaced spellings are the same.
        /// </summary>
        [Fact]
        public void FileScanPathsNameTheMachinesFolders()
        {
            var asset = new ScanningAsset { Programfiles = @"c:\program files", ProgramfilesX86 = @"c:\program files (x86)", Windir = @"c:\windows", Is64Bit = true };

            Assert.Equal(@"c:\program files (x86)\app\app.exe", FileVersionScanner.ExpandPath(@"%Program Files (x86)%\App\app.exe", asset));
            Assert.Equal(@"c:\windows\notepad.exe", FileVersionScanner.ExpandPath(@"%Win Dir%\notepad.exe", asset));
            asset.Is64Bit = false;
            Assert.Equal(@"c:\program files\app\app.exe", FileVersionScanner.ExpandPath(@"%ProgramFiles(x86)%\App\app.exe", asset));
        }

        /// <summary>
        /// A scan's monitors are stored on the computer (tblMonitor, one row a port, "Not Found" for
        /// what the screen doesn't tell); a screen with a serial is an asset of its own only behind
        /// the licence, so none is made here. A monitor's EDID gives the serial and model of its
        /// tagged descriptor blocks; short, zero and filler serials count as none.
        /// </summary>
        [Fact]
        public void MonitorsAreStoredOnTheComputerAndTheirEdidIsDecoded()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain) VALUES ('WORKGROUP\\PC4\\1', 'PC4', -1, 'WORKGROUP')");
                var asset = new ScanningAsset { AssetName = "PC4", AssetID = Row("SELECT AssetID FROM tblAssets")["AssetID"].ToString(), AssetType = AssetTypes.Windows };
                var scanner = provider.GetRequiredService<IMonitorScanner>();
                var monitors = new System.Collections.Generic.List<PrineMex.Utilities.BaseClasses.Monitor>
                {
                    new PrineMex.Utilities.BaseClasses.Monitor { Model = "S24E310", SerialNumber = "H4ZK100001", VesaManufacturer = "Samsung", KeyManufacturer = "SAM", PNPDEviceID = "DISPLAY\\SAM0B71\\1" },
                    new PrineMex.Utilities.BaseClasses.Monitor { VesaManufacturer = "Generic", PNPDEviceID = "DISPLAY\\GEN0001\\2" }
                };

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    scanner.ScanWithMonitors(monitors, asset, connection, false, false);
                }

                Assert.Equal("H4ZK100001", Row("SELECT serialnumber FROM tblMonitor WHERE monitormodel = 'S24E310'")["serialnumber"]);
                Assert.Equal("Not Found", Row("SELECT serialnumber FROM tblMonitor WHERE monitormanufacturer = 'Generic'")["serialnumber"]);
                Assert.Null(Row("SELECT AssetID FROM tblAssets WHERE AssetUnique LIKE 'Mon:%'"));

                byte[] edid = new byte[128];
                void Block(int offset, byte tag, string text)
                {
                    edid[offset + 3] = tag;
                    System.Text.Encoding.ASCII.GetBytes(text.PadRight(14)).CopyTo(edid, offset + 4);
                }
                Block(54, 0xFF, "H4ZK100001\n");
                Block(72, 0xFE, "ALT MODEL\n");
                Block(90, 0xFC, "S24E310\n");
                var decode = scanner.GetType().GetMethod("GetSerialAndModelNumberFromByteArrays", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var (serial, model, alternative) = ((string, string, string))decode.Invoke(scanner, new object[] { edid });
                Assert.StartsWith("H4ZK100001\n", serial);
                Assert.StartsWith("S24E310\n", model);
                Assert.StartsWith("ALT MODEL", alternative);

                Assert.True(MonitorScanner.IsPlaceholderValue("0000"));
                Assert.True(MonitorScanner.IsPlaceholderValue("abc"));
                Assert.True(MonitorScanner.IsPlaceholderValue("Reserved"));
                Assert.False(MonitorScanner.IsPlaceholderValue("H4ZK100001"));
                Assert.Equal("S24E310I_ADF..", MonitorScanner.StripModelSuffix("S24E310I_ADF..(S24E310I)"));
                Assert.Equal("(S24E310I)", MonitorScanner.StripModelSuffix("(S24E310I)"));
            }
        }
    }
}
