/*
 * WMI-based inventory for one asset, with one method per hardware, software or configuration area,
 * plus local OS queries and string helpers. Nearly every area method takes the asset, a section
 * name and the caller's database connection, and returns void. Any result therefore has to travel
 * through the asset object or the connection. GetWindowsVersion and UpdateTsysOsList take optional
 * parameters, and a few update methods change the usual parameter order.
 */
using System;
using System.Data;
using PrineMex.Logging;
using PrineMex.Domain.Scanning;

namespace PrineMex.Interfaces
{
    public interface IWmiScanningManager
    {
        /// <summary>
        /// Both local queries take no asset or connection, so they describe the machine running the
        /// code, and they return plain strings.
        /// </summary>
        string GetLocalOSandSPVersionAsString();
        string GetLocalOsVersion();
        /// <summary>
        /// deployment defaults to false, so existing callers that omit it take the non-deployment
        /// path. The LogSection is chosen by the caller.
        /// </summary>
        void GetWindowsVersion(ScanningAsset myScanningAsset, IDbConnection sqlconLSWIndowsversion, LogSection logSection, bool deployment = false);
        /// <summary>
        /// asset defaults to null, so the OS list can be updated from an OS code alone.
        /// </summary>
        void UpdateTsysOsList(string osCode, IDbConnection sqlConnection, IScanningAsset asset = null);
        /// <summary>
        /// The methods from here down share the (asset, section, connection) shape of ScanSection,
        /// so a section name can be routed to any of them the same way.
        /// </summary>
        void LSProcess(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSDCOMApplication(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSMemory(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSMemoryArray(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSSystemEnclosure(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSServices(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSCodec(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSDesktopMonitor(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSDesktop(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSBaseboard(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSBattery(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSCDrom(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSCOMApplication(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSComponentcat(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSCompsysprod(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSBios(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSBootconfiguration(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSBus(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSNetwork(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSNetworkAdapter(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSCompSystem(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        /// <summary>
        /// Groups and their members are read by separate calls; see LSUsersInGroup further down.
        /// </summary>
        void LSGroups(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSOperatingSystem(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSUsers(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSProxy(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSFloppy(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSShares(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSAutorun(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSHarddisk(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSPrinters(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSVideoController(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSUSBController(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSTapeDrive(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSSoundDevice(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSSerialPort(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSSCSIController(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSQuickFixEngineering(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSPOTSModem(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSProcessor(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSPortConnector(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSPortableBattery(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSPointingDevice(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSPCMCIAController(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSParallelPort(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSPageFile(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSOSRecoveryConfiguration(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSOnBoardDevice(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSNetworkClient(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSKeyboard(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSInfraredDevice(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSIDEController(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSEnvironment(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSDisplaycontrconf(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSDisplayconf(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSDiskPartition(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSUsersInGroup(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSVolume(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        /// <summary>
        /// The connection comes first here, unlike the section methods. dbDateTime is supplied by
        /// the caller instead of being read inside.
        /// </summary>
        void UpdateAssetCustomFromCSP(IDbConnection sqlConnection, ScanningAsset myScanningAsset, DateTime dbDateTime);
        /// <summary>
        /// Takes model, manufacturer and asset id as plain strings, so it needs no ScanningAsset
        /// object.
        /// </summary>
        void UpdateAssetCustomFromCS(IDbConnection sqlConnection, string model, string manufacturer, string assetId);
        /// <summary>
        /// This method has no section parameter, so it cannot be dispatched with the same three
        /// arguments as the section methods.
        /// </summary>
        void LSUptime(ScanningAsset myScanningAsset, IDbConnection sqlConnection);
        /// <summary>
        /// The GetWmi methods keep the usual (asset, section, connection) shape despite their
        /// different prefix.
        /// </summary>
        void GetWmiEncryptableVolume(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void GetWmiTpm(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void GetWmiAntivirus(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void GetWmiWinSat(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        /// <summary>
        /// String in and string out, so callers receive formatted text, not a DateTime.
        /// </summary>
        string GetDateFromFileTime(string date);
        /// <summary>
        /// Also string to string; the caller stores whatever text comes back.
        /// </summary>
        string FixHexadecimalSerial(string serial);
        void GetWmiMsSystemInformation(ScanningAsset scanningAsset, string section, IDbConnection sqlConnection);
        /// <summary>
        /// The last methods return to the standard section shape.
        /// </summary>
        void LSFeature(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSUSBDevices(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSSQLServer(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
        void LSWindowsCluster(ScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
    }
}
