/*
 * The computer (WMI) scan of a queued Windows computer (ScanOneComputer) and the steps it is made
 * of: the exclusions, the WMI connection and each section's check, the asset's last tried, seen
 * and scan times. Mono's System.Management answers every WMI connection with
 * NotImplementedException, so here a scan ends at the connection: its error is stored on the
 * asset (tblerrors). The steps that an agent's scan takes are in ComputerScanning.PushScanning.cs.
 */
using System;
using System.Data;
using System.Linq;
using System.Management;
using System.Net;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Deployment;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.Interfaces;
using PrineMex.Logging;
using PrineMex.Threading;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.IpAddresses;
using Ralvorix.Scanning.Extensions;

namespace PrineMex.BL
{
    public partial class ComputerScanning : IComputerScanning
    {
        private const string NotInBuild = "Called by no file of this build";

        private readonly IScanConfig scanConfig;
        private readonly IScanningBase scanningBase;
        private readonly IWmiScanningManager wmi;
        private readonly IDateTimeService dateTimeService;

        public ComputerScanning(IScanConfig scanConfig, IScanningBase scanningBase, IWmiScanningManager wmi, IDateTimeService dateTimeService)
        {
            this.scanConfig = scanConfig;
            this.scanningBase = scanningBase;
            this.wmi = wmi;
            this.dateTimeService = dateTimeService;
        }

        /// <summary>
        /// Scans the queued computer: skipped when excluded, and a computer not stored yet is stored
        /// only behind the licence check. Its old errors are removed and its last try stamped; a
        /// computer whose WMI can't be connected keeps that error. A connected one is stored with
        /// what WMI tells of it, section by section (each section's error kept), and stamped seen;
        /// a performance counter scan reads only the counters instead.
        /// Scanned or not, it then leaves the scanning queue (tsysCurrentScans), as an IP scan does.
        /// </summary>
        public void ScanOneComputer(ThreadInfo myThreadInfo)
        {
            ScanningAsset asset = myThreadInfo.ScanningAsset;
            // taken before the scan: a scan that a stopping service aborts still leaves the queue
            PrineMex.Helper.IScanProgressManager scanProgress = null;
            try
            {
                scanProgress = DiContainer.GetInstance<PrineMex.Helper.IScanProgressManager>();
                using (IDbConnection conn = DB.Instance.NewDbConnection())
                {
                    DB.Instance.OpenConn(conn);
                    if (AssetIsExcluded(asset.AssetName, asset.Domain, asset.IpAddress))
                    {
                        Logger.LogSection(LogSection.Scanning, LogLevel.Info, asset, "Excluded from scanning");
                        return;
                    }

                    GetAssetIDFromAssetUnique(asset, conn);
                    if (asset.AssetIdNumeric <= 0)
                    {
                        if (scanConfig.ShouldStopAssetCreation(conn))
                        {
                            Logger.LogSection(LogSection.Scanning, LogLevel.Info, asset, "No valid licence: new computer not stored");
                            return;
                        }

                        asset.AssetType = AssetTypes.Windows;
                        asset = InitAsset(asset, conn);
                        InsertCompCustomTable(asset, conn);
                    }

                    if (string.IsNullOrWhiteSpace(asset.IpAddress))
                    {
                        GetIpAddress(asset);
                    }

                    DeleteOldScanErrors(asset, conn);
                    WriteLastTried(asset, conn);
                    if (!CheckWMI("WMI", asset, conn, ConnectWmi))
                    {
                        Logger.LogSection(LogSection.Scanning, LogLevel.Info, asset, "WMI could not be reached: not scanned");
                        return;
                    }

                    if (asset.ScanMethod == ScanMethod.PerformanceCounters)
                    {
                        CheckWMI("PERFORMANCECOUNTERS", asset, conn, target => { ScanPerformanceCounters(asset, conn); return true; });
                        return;
                    }

                    DateTime start = dateTimeService.GetDatabaseDateTime();
                    asset.WmiInfo.OpenRegistry();
                    wmi.GetWindowsVersion(asset, conn, LogSection.Scanning);
                    asset = InitAsset(asset, conn);
                    foreach (var section in Sections())
                    {
                        if (asset.OkToScan(section.Key) && CheckWMI(section.Key, asset, conn, target => { section.Value(asset, section.Key, conn); return true; }))
                        {
                            UpdateLastScan(asset, section.Key, start, conn);
                        }
                    }

                    DiContainer.GetInstance<IHypervScanning>().ScanHyperV(asset, conn);
                    WriteLastSeen(asset, conn);
                    WriteScannedBy(asset, conn);
                }
            }
            catch (Exception ex)
            {
                Logger.Info(asset, ex, "Error during computer scan");
            }
            finally
            {
                scanProgress?.DeleteScan(asset.AssetUnique);
            }
        }

        /// <summary>
        /// The sections of a computer scan by their name (the scan's section names, as an agent's
        /// file names them).
        /// </summary>
        private System.Collections.Generic.Dictionary<string, Action<ScanningAsset, string, IDbConnection>> Sections()
        {
            var registry = DiContainer.GetInstance<IRegistryScanning>();
            return new System.Collections.Generic.Dictionary<string, Action<ScanningAsset, string, IDbConnection>>
            {
            ["OS"] = wmi.LSOperatingSystem, ["COMPSYSTEM"] = wmi.LSCompSystem, ["COMPSYSPROD"] = wmi.LSCompsysprod, ["BIOS"] = wmi.LSBios,
            ["BASEBOARD"] = wmi.LSBaseboard, ["PROCESSOR"] = wmi.LSProcessor, ["MEMORY"] = wmi.LSMemory, ["MEMORYARRAY"] = wmi.LSMemoryArray,
            ["SYSTEMENCLOSURE"] = wmi.LSSystemEnclosure, ["HARDDISK"] = wmi.LSHarddisk, ["DISKPARTITION"] = wmi.LSDiskPartition, ["VOLUME"] = wmi.LSVolume,
            ["NETWORK"] = wmi.LSNetwork, ["NETWORKADAPTER"] = wmi.LSNetworkAdapter, ["NETWORKCLIENT"] = wmi.LSNetworkClient, ["SERVICES"] = wmi.LSServices,
            ["PROCESS"] = wmi.LSProcess, ["USERS"] = wmi.LSUsers, ["GROUPS"] = wmi.LSGroups, ["USERSINGROUP"] = wmi.LSUsersInGroup,
            ["SHARES"] = wmi.LSShares, ["AUTORUN"] = wmi.LSAutorun, ["PRINTERS"] = wmi.LSPrinters, ["VIDEOCONTROLLER"] = wmi.LSVideoController,
            ["DESKTOPMON"] = wmi.LSDesktopMonitor, ["DESKTOP"] = wmi.LSDesktop, ["BATTERY"] = wmi.LSBattery, ["PORTABLEBATTERY"] = wmi.LSPortableBattery,
            ["CDROM"] = wmi.LSCDrom, ["FLOPPY"] = wmi.LSFloppy, ["TAPE"] = wmi.LSTapeDrive, ["SOUND"] = wmi.LSSoundDevice,
            ["USBCONTROLLER"] = wmi.LSUSBController, ["SCSI"] = wmi.LSSCSIController, ["IDECONTROLLER"] = wmi.LSIDEController, ["PCMCIA"] = wmi.LSPCMCIAController,
            ["SERIALPORT"] = wmi.LSSerialPort, ["PARALLELPORT"] = wmi.LSParallelPort, ["PORTCONNECTOR"] = wmi.LSPortConnector, ["POTSMODEM"] = wmi.LSPOTSModem,
            ["POINTING"] = wmi.LSPointingDevice, ["KEYBOARD"] = wmi.LSKeyboard, ["INFRARED"] = wmi.LSInfraredDevice, ["ONBOARDDEVICE"] = wmi.LSOnBoardDevice,
            ["BUS"] = wmi.LSBus, ["PAGEFILE"] = wmi.LSPageFile, ["OSRECOVERY"] = wmi.LSOSRecoveryConfiguration, ["BOOTCONFIG"] = wmi.LSBootconfiguration,
            ["QUICKFIX"] = wmi.LSQuickFixEngineering, ["ENVIRONMENT"] = wmi.LSEnvironment, ["DISPLAYCONF"] = wmi.LSDisplayconf, ["DISPLAYCONTRCONF"] = wmi.LSDisplaycontrconf,
            ["ENCRYPTABLEVOLUME"] = wmi.GetWmiEncryptableVolume, ["TPM"] = wmi.GetWmiTpm, ["ANTIVIRUS"] = wmi.GetWmiAntivirus, ["WINSAT"] = wmi.GetWmiWinSat,
            ["REGISTRY"] = registry.LSRegistry, ["MAPPEDDRIVES"] = registry.LSMappeddrives, ["IEACTIVEX"] = registry.LSIEActiveX, ["IEEXT"] = registry.LSIEExtensions,
            ["IEBARS"] = registry.LSIEBars, ["IEBHO"] = registry.LSIEBHO, ["FILES"] = DiContainer.GetInstance<ISectionScanner>().ScanSection,
            ["FIREWALLRULES"] = DiContainer.GetInstance<IFirewallScanning>().LsFirewallRules, ["MONITOR"] = DiContainer.GetInstance<IMonitorScanner>().ScanSection
            };
        }

        /// <summary>
        /// Connects root\cimv2 of the asset (its address, else its name); the connected scope is
        /// kept on the asset. Throws what the connection throws.
        /// </summary>
        private static bool ConnectWmi(IScanningAsset target)
        {
            var asset = (ScanningAsset)target;
            asset.ScanDestination = string.IsNullOrWhiteSpace(asset.IpAddress) ? asset.AssetName : asset.IpAddress;
            var scope = new ManagementScope(@"\\" + asset.ScanDestination + @"\root\cimv2", asset.WmiInfo.Options);
            scope.Connect();
            asset.WmiInfo.OmsWMI = scope;
            return scope.IsConnected;
        }

        /// <summary>
        /// Runs the check of a section; what it throws is the section's error, stored on the asset
        /// (IScanningBase.HandleConnectionError), and the check fails. An asset that must stop
        /// scanning (its machine shuts down) fails every check.
        /// </summary>
        public bool CheckWMI(string wmisection, IScanningAsset myScanningAsset, IDbConnection sqlcon, Func<IScanningAsset, bool> checkFunction)
        {
            if (myScanningAsset.StopScanning)
            {
                return false;
            }

            try
            {
                return checkFunction(myScanningAsset);
            }
            catch (Exception ex)
            {
                Logger.LogSection(LogSection.Scanning, LogLevel.Info, myScanningAsset, wmisection + " failed: " + ex.Message);
                scanningBase.HandleConnectionError(ex, myScanningAsset, wmisection, sqlcon);
                return false;
            }
        }

        /// <summary>
        /// Whether the check passes for the asset (the caller's WMI check).
        /// </summary>
        public bool CheckWMIAccessIP(IScanningAsset myScanningAsset, Func<IScanningAsset, bool> checkFunction)
        {
            return checkFunction(myScanningAsset);
        }

        /// <summary>
        /// Whether root\cimv2 of the asset's address can be connected to; the connected scope is kept on the asset.
        /// </summary>
        public bool CheckWMIInitialAccessOK(IScanningAsset myScanningAsset)
        {
            if (!(myScanningAsset is ScanningAsset asset))
            {
                return false;
            }

            try
            {
                var scope = new ManagementScope(@"\\" + asset.IpAddress + @"\root\cimv2", asset.WmiInfo.Options);
                scope.Connect();
                asset.WmiInfo.OmsWMI = scope;
                return scope.IsConnected;
            }
            catch (Exception ex) when (ex is ManagementException || ex is UnauthorizedAccessException || ex is System.Runtime.InteropServices.COMException || ex is NotImplementedException)
            {
                Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, myScanningAsset, "WMI access failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Removes the errors that earlier scans of the asset left (tblerrors).
        /// </summary>
        public void DeleteOldScanErrors(IScanningAsset myScanningAsset, IDbConnection sqlCon)
        {
            DB.Instance.OpenConn(sqlCon);
            DB.Instance.ExecuteNonQuery(sqlCon, "DELETE FROM tblerrors WHERE AssetID = @assetid", DB.Instance.NewDBParameter("@assetid", myScanningAsset.AssetIdNumeric));
        }

        /// <summary>
        /// Whether this server must not scan the computer: its name (TsysDonotscan), its domain
        /// (tsysDomainExclude) or its address (tsysIPExclude) is excluded.
        /// </summary>
        public bool AssetIsExcluded(string assetName, string domain, string ipAddress)
        {
            return scanConfig.TsysDoNotScan.GetData().Any(row => row.IsMatch(assetName))
                || scanConfig.TsysDomainExclude.GetData(domain) != null
                || (!string.IsNullOrWhiteSpace(ipAddress) && scanConfig.TsysIPExclude.GetData().Any(row => row.InRange(ipAddress)));
        }

        public void WriteLastSeen(IScanningAsset myScanningAsset, IDbConnection sqlcon) => SetNow(myScanningAsset, sqlcon, "Lastseen");

        public void WriteLastTried(IScanningAsset myScanningAsset, IDbConnection sqlcon) => SetNow(myScanningAsset, sqlcon, "Lasttried");

        public void UpdateLastScan(IScanningAsset myScanningAsset, string section, DateTime startdate, IDbConnection sqlcon) => ((ScanningAsset)myScanningAsset).UpdateLastScan(section, startdate, sqlcon, DB.Instance);

        public void WriteScannedBy(IScanningAsset myScanningAsset, IDbConnection sqlcon)
        {
            DB.Instance.ExecuteNonQuery(sqlcon, "UPDATE tblAssets SET ScannedBy = @scannedby WHERE AssetID = @assetid",
                DB.Instance.NewDBParameter("@scannedby", (int)myScanningAsset.ScannedBy), DB.Instance.NewDBParameter("@assetid", myScanningAsset.AssetIdNumeric));
        }

        /// <summary>
        /// The asset's address, looked up by its name where it has none.
        /// </summary>
        public void GetIpAddress(ScanningAsset myScanningAsset)
        {
            myScanningAsset.IpAddress = IpTools.GetIpAddress(myScanningAsset.AssetName);
        }

        private void SetNow(IScanningAsset asset, IDbConnection conn, string column)
        {
            DB.Instance.ExecuteNonQuery(conn, $"UPDATE tblAssets SET {column} = @now WHERE AssetID = @assetid",
                DB.Instance.NewDBParameter("@now", dateTimeService.GetDatabaseDateTime()), DB.Instance.NewDBParameter("@assetid", asset.AssetIdNumeric));
        }

        public void DeleteUnknownDevice(ScanningAsset myScanningAsset, IDbConnection SQLcon) => throw new NotSupportedException(NotInBuild);

        /// <summary>
        /// Stamps the asset's performance counter scan (tblScanHistory, as the performance counter scan reads it).
        /// </summary>
        public void WriteLastPerformanceScan(IScanningAsset myScanningAsset, IDbConnection sqlcon)
        {
            DB.Instance.ExecuteNonQuery(sqlcon, "INSERT INTO tblScanHistory (AssetID, ScanMethod, ScanTime, Scanserver) VALUES (@assetid, @method, @now, @server)",
                DB.Instance.NewDBParameter("@assetid", myScanningAsset.AssetIdNumeric), DB.Instance.NewDBParameter("@method", (int)ScanMethod.PerformanceCounters),
                DB.Instance.NewDBParameter("@now", dateTimeService.GetDatabaseDateTime()), DB.Instance.NewDBParameter("@server", scanConfig.ThisServer));
        }

        public bool IsAssetValidForEventLogOnly(IScanningAsset myScanningAsset, IDbConnection sqlcon) => throw new NotSupportedException(NotInBuild);

        public bool GetComputernameForLsTrigger(IScanningAsset myScanningAsset, IDbConnection sqlcon) => throw new NotSupportedException(NotInBuild);

        public void WriteLastTriedForLsTrigger(IScanningAsset myScanningAsset, IDbConnection sqlcon) => throw new NotSupportedException(NotInBuild);

        /// <summary>
        /// This machine's address that a packet to the remote address leaves from.
        /// </summary>
        public object GetClosestLocalIP(IPAddress remoteIP)
        {
            using (var socket = new System.Net.Sockets.Socket(remoteIP.AddressFamily, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp))
            {
                socket.Connect(remoteIP, 9);
                return ((IPEndPoint)socket.LocalEndPoint).Address;
            }
        }

        /// <summary>
        /// The destination itself where it stands in the subnet of one of this machine's interfaces,
        /// else the gateway of the interface it leaves from; null where there is none.
        /// </summary>
        public IPAddress GetNextHop(IPAddress destination)
        {
            var local = (IPAddress)GetClosestLocalIP(destination);
            foreach (var nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                var properties = nic.GetIPProperties();
                var unicast = properties.UnicastAddresses.FirstOrDefault(a => a.Address.Equals(local));
                if (unicast == null)
                {
                    continue;
                }

                byte[] mask = unicast.IPv4Mask?.GetAddressBytes(), to = destination.GetAddressBytes(), from = local.GetAddressBytes();
                if (mask != null && to.Length == mask.Length && Enumerable.Range(0, mask.Length).All(i => (to[i] & mask[i]) == (from[i] & mask[i])))
                {
                    return destination;
                }

                return properties.GatewayAddresses.Select(g => g.Address).FirstOrDefault(g => g.AddressFamily == destination.AddressFamily);
            }

            return null;
        }

        /// <summary>
        /// Whether the host name resolves to the address.
        /// </summary>
        public bool NameResolvesToCorrectIP(string hostname, string ipaddress)
        {
            try
            {
                return Dns.GetHostAddresses(hostname).Any(a => a.ToString() == ipaddress);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public DeploymentAccess DeploymentCheckWmi(string wmisection, ScanningAsset myScanningAsset, IDbConnection sqlcon, Func<ScanningAsset, bool> checkFunction, DeploymentPackage deploymentPackage, DeploymentLogging deploymentLogging) => throw new NotSupportedException(NotInBuild);

        /// <summary>
        /// Forgets the asset's sections' last scans (TsysLastscan), so its next scan takes every section.
        /// </summary>
        public void DeleteLastScanned(IScanningAsset myScanningAsset, IDbConnection sqlcon)
        {
            DB.Instance.ExecuteNonQuery(sqlcon, "DELETE FROM TsysLastscan WHERE AssetID = @assetid", DB.Instance.NewDBParameter("@assetid", myScanningAsset.AssetIdNumeric));
            myScanningAsset.SectionLastScannedTimes?.Clear();
        }

        public void WritePremiumOnly(IScanningAsset myScanningAsset, IDbConnection sqlcon) => throw new NotSupportedException(NotInBuild);

        /// <summary>
        /// Whether the full name and the short name resolve to one address, and the full name's address.
        /// </summary>
        public (bool, string) CompareIpAddressFromFQDNAndName(string fqdn, string name)
        {
            string address = IpTools.GetIpAddress(fqdn);
            return (address.Length > 0 && address == IpTools.GetIpAddress(name), address);
        }

        /// <summary>
        /// The asset's address looked up again by its name; kept on the asset where one is found.
        /// </summary>
        public string RefreshIpAddress(ScanningAsset myScanningAsset)
        {
            string address = IpTools.GetIpAddress(myScanningAsset.AssetName);
            if (address.Length > 0)
            {
                myScanningAsset.IpAddress = address;
            }

            return myScanningAsset.IpAddress;
        }
    }
}
