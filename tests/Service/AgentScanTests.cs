/*
 * Drives the agent scan import against a database that each test starts afresh. Files in the
 * import folder go through the two jobs, or through the queue and a processor, while parsed scans
 * go straight to the non-public SaveWindowsScan by reflection, past the licence check. Start
 * prepares every test the same way, and Save builds the ScanningAsset from the header elements
 * under /RALVORIX. Save returns that asset, so tests read the ID the save wrote into it. The
 * assertions then query the tables directly through Scalar.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.BL.Echo;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.Interfaces;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Jobs;
using Service.Jobs;
using Xunit;

namespace Tests.Service
{
    /// <summary>
    /// The import of agent scan files (tests/Service/Data/agent-scan.xml, made from what
    /// ProcessScanXml reads): through the jobs and the queue, and the save behind the licence check.
    /// </summary>
    public class AgentScanTests
    {
        /// <summary>
        /// The data file is found one folder up from the test output's base directory.
        /// </summary>
        private static readonly string ScanFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Service", "Data", "agent-scan.xml");

        private static ScanConfiguration Start(ServiceProvider provider)
        {
            // The same configuration is stored in ServiceStart.ScanConfig and returned to the
            // caller.
            ScanConfiguration config = ServiceStart.ScanConfig = ServiceDatabase.Start(provider);
            config.InitLastScannedEvents(null, DB.Instance);
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                ConfigInitializer.SyncAsServerSettings(config, connection);
                // Server settings are synced before the refresh, so the refresh reads the synced
                // values.
                config.Refresh(connection, DB.Instance, provider.GetRequiredService<PrineMex.Utilities.IDateTimeService>());
            }

            // The import folder is created ahead of the tests that drop files into it.
            Directory.CreateDirectory(AgentScanQueueManager.ImportFolder);
            return config;
        }

        private static object Scalar(string sql)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                return DB.Instance.ExecuteScalar(connection, sql);
            }
        }

        /// <summary>
        /// SaveWindowsScan, the save that ProcessScanXml hands a parsed scan to once the licence
        /// check has passed, with the scan's header read as ProcessScanXml reads it.
        /// </summary>
        private static ScanningAsset Save(ServiceProvider provider, string xml)
        {
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            // Each header is the first attribute of its element; a missing element gives null,
            // which the OScode test relies on.
            string Header(string tag) => xmlDoc.SelectSingleNode("/RALVORIX/" + tag)?.Attributes[0].InnerText;
            var asset = new ScanningAsset
            {
                AssetUnique = Header("ASSETUNIQUE"), AssetName = Header("ASSETNAME"), Domain = Header("DOMAIN"), UserDomain = Header("USERDOMAIN"), UserName = Header("USER"),
                IpAddress = Header("IP"), OScode = Header("OScode"), LoggedOn = DateTime.Now, ScanMethod = ScanMethod.LsAgent, AssetType = AssetTypes.Windows,
                LsAgentVersion = Header("LSAGENT_VERSION")
            };
            var pushScanning = provider.GetRequiredService<IPushScanning>();
            // The method is looked up on the runtime type of the registered IPushScanning, and
            // called with the asset, a file-sourced agent scan info, the document, a file name and
            // true.
            pushScanning.GetType().GetMethod("SaveWindowsScan", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(pushScanning, new object[] { asset, new LsScanInfo { FromLsAgent = true, AgentScanSource = LsAgentScanSource.File }, xmlDoc, "agent-scan.xml", true });
            // The asset is returned because the save writes its AssetIdNumeric into it.
            return asset;
        }

        /// <summary>
        /// A scan file left in the import folder is queued by QueueAgentScansFromDiskJob and taken by
        /// ProcessAgentScanningQueueJob; the import begins behind the licence check, so without a
        /// licence it stores no asset.
        /// </summary>
        [Fact]
        public void JobsTakeTheScanFileFromTheImportFolderAndStoreNoAssetWithoutALicence()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                string file = Path.Combine(AgentScanQueueManager.ImportFolder, "ws-0042.xml");
                // Overwrite is set, so a file left by an earlier run doesn't stop the copy.
                File.Copy(ScanFile, file, true);

                provider.GetRequiredService<QueueAgentScansFromDiskJob>().Execute(new JobExecutionResultEventArgs());
                // The disk job queues the file first; only then has the processing job something
                // to take.
                provider.GetRequiredService<ProcessAgentScanningQueueJob>().Execute(new JobExecutionResultEventArgs());

                Assert.False(File.Exists(file));
                // The file is absent both from the folder and, under its name, from the failed
                // folder, so the import ran without failing.
                Assert.False(Directory.Exists(Path.Combine(AgentScanQueueManager.ImportFolder, "failed")) && Directory.GetFiles(Path.Combine(AgentScanQueueManager.ImportFolder, "failed"), "ws-0042*").Length > 0);
                // The licence check stopped the import before any asset was written.
                Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM tblAssets")));
            }
        }

        /// <summary>
        /// The saved scan becomes a Windows asset with its sections' rows; a second scan of the same
        /// machine updates that asset and replaces its rows.
        /// </summary>
        [Fact]
        public void SavedScanBecomesAnAssetWithItsSectionsAndASecondScanUpdatesIt()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                string xml = File.ReadAllText(ScanFile);

                ScanningAsset first = Save(provider, xml);

                Assert.True(first.AssetIdNumeric > 0);
                Assert.Equal("WS-0042", Scalar("SELECT AssetName FROM tblAssets WHERE AssetID = " + first.AssetIdNumeric));
                Assert.Equal("CORP", Scalar("SELECT Domain FROM tblAssets WHERE AssetID = " + first.AssetIdNumeric));
                Assert.Equal("Microsoft Windows 10 Pro", Scalar("SELECT Caption FROM tblOperatingsystem WHERE AssetID = " + first.AssetIdNumeric));
                Assert.Equal("5CD1234XYZ", Scalar("SELECT Serialnumber FROM tblAssetCustom WHERE AssetID = " + first.AssetIdNumeric));
                Assert.Equal("Intel Core i7-11700 CPU @ 2.50GHz", Scalar("SELECT Processor FROM tblAssets WHERE AssetID = " + first.AssetIdNumeric));
                Assert.Equal(16384, Convert.ToInt32(Scalar("SELECT Memory FROM tblAssets WHERE AssetID = " + first.AssetIdNumeric)));
                Assert.Equal(2, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE AssetID = " + first.AssetIdNumeric)));
                Assert.Equal("Administrator", Scalar("SELECT Name FROM tblUSERS WHERE BuildInAdmin = 1 AND AssetID = " + first.AssetIdNumeric));
                Assert.Equal("jdoe", Scalar("SELECT Username FROM tblCPlogoninfo WHERE AssetID = " + first.AssetIdNumeric));
                Assert.True(Convert.ToBoolean(Scalar("SELECT onAccessScanningEnabled FROM tblAntivirus WHERE DisplayName = 'Windows Defender' AND AssetID = " + first.AssetIdNumeric)));
                Assert.Equal("XXXXX-XXXXX-XXXXX-XXXXX-7QKJ4", Scalar("SELECT Productkey FROM tblSerialnumber WHERE Product = 'Microsoft Office Professional Plus 2021' AND ProductID = '00414-50000-00000-AA987' AND AssetID = " + first.AssetIdNumeric));
                // The file-sourced scan is recorded as direct, with the version from the
                // LSAGENT_VERSION header and no relay time.
                Assert.Equal("10.2.1.0", Scalar("SELECT LsAgentVersionDirect FROM tblAssets WHERE LastLsAgentDirect IS NOT NULL AND LastLsAgentThroughRelay IS NULL"));

                // The second scan differs only in a software name, the model and a disk's free
                // space, so each change shows up in its own table.
                ScanningAsset second = Save(provider, xml.Replace("7-Zip 23.01 (x64)", "7-Zip 24.08 (x64)").Replace("OptiPlex 7090", "OptiPlex 7010").Replace("120034123776", "98034123776"));

                // The same machine is matched to its existing asset and no second asset is made.
                Assert.Equal(first.AssetIdNumeric, second.AssetIdNumeric);
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM tblAssets")));
                // Still two software rows, so the old rows were replaced, not added to.
                Assert.Equal(2, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM tblSoftware WHERE AssetID = " + first.AssetIdNumeric)));
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE softwareName = '7-Zip 24.08 (x64)'")));
                Assert.Equal("OptiPlex 7010", Scalar("SELECT Model FROM tblAssetCustom WHERE AssetID = " + first.AssetIdNumeric));
                Assert.Equal(2, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM tblUSERS WHERE AssetID = " + first.AssetIdNumeric)));
                // The sum equals the new value, so the old free space of 120034123776 is gone.
                Assert.Equal(98034123776, Convert.ToInt64(Scalar("SELECT SUM(Freespace) FROM tblDiskdrives WHERE AssetID = " + first.AssetIdNumeric)));
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM tblNetwork WHERE AssetID = " + first.AssetIdNumeric)));
            }
        }

        /// <summary>
        /// A Hyper-V host's scan: its guest becomes an asset of its own, and the sections saved
        /// after the guests (here the Windows cluster, with the FQDN and address its page shows) are stored too.
        /// </summary>
        [Fact]
        public void HyperVGuestsOfAScanBecomeAssetsAndTheLaterSectionsAreSaved()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                // Hyper-V guest, guest memory and Windows cluster sections go in just before the
                // closing Details tag; the memory row's InstanceID carries the guest's Name after
                // the Microsoft: prefix.
                string xml = File.ReadAllText(ScanFile).Replace("</Details>", "<HYPERV><l1><Name value=\"3F2504E0-4F89-11D3-9A0C-0305E82C3301\"/><ElementName value=\"GUEST-VM1\"/>" +
                    "<EnabledState value=\"2\"/><HealthState value=\"5\"/></l1></HYPERV><HYPERVMEMORY><l1><InstanceID value=\"Microsoft:3F2504E0-4F89-11D3-9A0C-0305E82C3301\"/>" +
                    "<VirtualQuantity value=\"4096\"/></l1></HYPERVMEMORY><WINDOWSCLUSTER><CLUSTER Name=\"CLU01\" Fqdn=\"clu01.corp.example\" IpAddress=\"10.0.0.50\"/></WINDOWSCLUSTER></Details>");

                Save(provider, xml);

                // The guest is joined to an asset row of its own, named after its ElementName.
                Assert.Equal("GUEST-VM1", Scalar("SELECT tblAssets.AssetName FROM tblHyperVGuest INNER JOIN tblAssets ON tblAssets.AssetID = tblHyperVGuest.GuestAssetID"));
                Assert.Equal("CLU01 clu01.corp.example 10.0.0.50", Scalar("SELECT Name + ' ' + Fqdn + ' ' + IpAddress FROM tblWindowsCluster"));
            }
        }

        /// <summary>
        /// A document that holds no scan (no OScode) is answered by the save's error path: the asset
        /// is stored with its logon and a corrupt-file error, and no section.
        /// </summary>
        [Fact]
        public void DocumentWithoutScanStoresTheAssetWithACorruptFileErrorAndNoSections()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                var doc = new XmlDocument();
                doc.Load(ScanFile);
                // Without OScode the header read gives null, which sends the save down its error
                // path.
                doc.DocumentElement.RemoveChild(doc.SelectSingleNode("/RALVORIX/OScode"));

                ScanningAsset asset = Save(provider, doc.OuterXml);

                Assert.True(asset.AssetIdNumeric > 0);
                // The error row names the error type by its enum name.
                Assert.Equal(AssetErrorType.CorruptEmptyLsFile.ToString(), Scalar("SELECT CFGname FROM tblerrors WHERE AssetID = " + asset.AssetIdNumeric));
                Assert.Equal("jdoe", Scalar("SELECT Username FROM tblCPlogoninfo WHERE AssetID = " + asset.AssetIdNumeric));
                // No operating system row exists at all, so no section was saved for any asset.
                Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM tblOperatingsystem")));
            }
        }

        /// <summary>
        /// A scan file whose import fails (as a text that is no XML makes ProcessScanXml throw) is
        /// kept aside in the import folder's failed folder; the queue takes it once.
        /// </summary>
        [Fact]
        public void QueueKeepsAFileWhoseImportFailsAside()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                string file = Path.Combine(AgentScanQueueManager.ImportFolder, "broken.xml");
                // The text is not XML, so the import below throws on it.
                File.WriteAllText(file, "this is no scan");
                var queue = provider.GetRequiredService<IAgentScanQueueManager>();
                // The processor gets FailingImport in place of the registered import, so the
                // failure comes from LoadXml.
                var processor = new ProcessAgentQueue(queue, new FailingImport());

                queue.QueueItemsFromDisk();
                // The second queue pass finds the file already queued, and the single call below
                // shows it was not queued twice.
                queue.QueueItemsFromDisk();
                processor.ProcessQueue().Wait();

                Assert.False(File.Exists(file));
                string[] kept = Directory.GetFiles(Path.Combine(AgentScanQueueManager.ImportFolder, "failed"), "broken.*.xml");
                Assert.Single(kept);
                Assert.Equal(1, FailingImport.Calls);
                // The kept file is deleted, so Assert.Single holds on a later run.
                File.Delete(kept[0]);
            }
        }

        private sealed class FailingImport : IPushScanning
        {
            /// <summary>
            /// Static, so calls from any instance are counted; only the failing-file test uses this
            /// class.
            /// </summary>
            public static int Calls;

            public void ProcessScanXml(string xml, LsScanInfo scanInfo, string xmlTimestampString = "")
            {
                Calls++;
                // LoadXml throws XmlException on non-XML text, which is the failure the queue must
                // handle.
                new XmlDocument().LoadXml(xml);
            }

            public void GetScanFallBackFile()
            {
            }

            public void ScanFallBack()
            {
            }
        }
    }
}
