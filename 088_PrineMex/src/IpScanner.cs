/*
 * Scans one IP address from start to finish. ScanIpAddress gathers ARP, port, RPC, NetBIOS/SMB,
 * SNMP, FTP/SMTP/HTTP, SSH, telnet, mDNS, UPnP/SSDP and Esxi/VCenter data onto one shared
 * ScanningAsset, and passes each reply to the recognition manager as it arrives. A local isWindows
 * flag travels through the helpers as a parameter and return value. It decides which probes run
 * and, at the end, whether the device goes to the Windows computer queue (UpdateWindows) or is
 * saved directly (UpdateAsset). UpdateAsset and SaveDevice write tblAssets and tblAssetCustom
 * through DataTable adapters, then store the data that depends on the AssetID fixed by that save.
 * All services are static container singletons shared by every scan.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Net;
using Ralvorix.EF.Toolkit;
using Ralvorix.FeatureToggles;
using Ralvorix.PassiveScanning.Domain;
using PrineMex.BL;
using PrineMex.BL.Jobs;
using PrineMex.DL;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Recognition;
using PrineMex.Domain.Scanning;
using PrineMex.Domain.vCenter;
using PrineMex.Domain.Wmi;
using PrineMex.IBL;
using PrineMex.IBL.AssetChangeLog;
using PrineMex.IBL.CatalogSoftware;
using PrineMex.IBL.Credentials;
using PrineMex.IBL.DuplicateMerging;
using PrineMex.IBL.Echo;
using PrineMex.IBL.Linux;
using PrineMex.IBL.NetworkDiscovery.OT;
using PrineMex.IBL.Recognition;
using PrineMex.IBL.SNMP;
using PrineMex.IBL.Softwares;
using PrineMex.IBL.Vmware;
using PrineMex.IDL;
using PrineMex.IDL.Lec;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.ELinq;
using PrineMex.Utilities.Exceptions;
using PrineMex.Utilities.IpAddresses;
using PrineMex.Utilities.IpScanning;
using PrineMex.Utilities.Strings;
using PrineMex;
using PrineMex.Helper;
using PrineMex.Interfaces;
using PrineMex.Linux;
using PrineMex.Mac;
using PrineMex.Nbtstat;
using PrineMex.Recognition;
using Newtonsoft.Json;
using MyLifetime = PrineMex.Utilities.PrineMexLifetime.PrineMexLifetime;

/// <summary>
/// All members except the constructor and AssetTypeIsExcluded are static. Per-scan state therefore
/// lives only in the ScanningAsset passed along and in locals, and the static fields below are
/// shared by every scan running in the process.
/// </summary>
internal sealed class IpScanner : PrineMex.IBL.IIpScan
{
    public IpScanner() { }

    /// <summary>
    /// Resolved once from the DI container when the type is initialized. Because the fields are
    /// static, the same instances serve all scans, including scans that run at the same time on
    /// different threads.
    /// </summary>
    private static readonly IScanProgressManager scanProgressManager = DiContainer.GetInstance<IScanProgressManager>();
    private static readonly ISsdpDiscovery ssdpDiscovery = DiContainer.GetInstance<ISsdpDiscovery>();
    private static readonly IWarrantyScanning warrantyScanning = DiContainer.GetInstance<IWarrantyScanning>();
    private static readonly IVCenterManager vCenterManager = DiContainer.GetInstance<IVCenterManager>();
    private static readonly IEsxiManager esxiManager = DiContainer.GetInstance<IEsxiManager>();
    private static readonly ICitrixScanning citrixScanning = DiContainer.GetInstance<ICitrixScanning>();
    private static readonly ICredentialScanner credentialScanner = DiContainer.GetInstance<ICredentialScanner>();
    private static readonly IDbContextFactory dbContextFactory = DiContainer.GetInstance<IDbContextFactory>();
    private static readonly IComputerScanning computerScanning = DiContainer.GetInstance<IComputerScanning>();
    private static readonly IRecognitionManager recognitionManager = DiContainer.GetInstance<IRecognitionManager>();
    private static readonly IScannedAssetRecognitionManager scannedAssetRecognitionManager = DiContainer.GetInstance<IScannedAssetRecognitionManager>();
    private static readonly IAssetChangeTracker assetChangeTracker = DiContainer.GetInstance<IAssetChangeTracker>();
    private static readonly IScannedCredentialsManager scannedCredentialsManager = DiContainer.GetInstance<IScannedCredentialsManager>();
    private static readonly IDuplicateChecker duplicateChecker = DiContainer.GetInstance<IDuplicateChecker>();
    private static readonly ISnmpInterfaceManager snmpInterfaceManager = DiContainer.GetInstance<ISnmpInterfaceManager>();
    private static readonly IAsServerManager asServerManager = DiContainer.GetInstance<IAsServerManager>();
    private static readonly IAssetMacAddressManager assetMacAddressManager = DiContainer.GetInstance<IAssetMacAddressManager>();
    private static readonly IAssetNetworkManager assetNetworkManager = DiContainer.GetInstance<IAssetNetworkManager>();
    private static readonly ISystemScanQueueRepository systemScanQueueRepository = DiContainer.GetInstance<ISystemScanQueueRepository>();
    private static readonly IAssetRepository assetRepository = DiContainer.GetInstance<IAssetRepository>();
    private static readonly IScanningQueueStatusRepository scanningQueueStatusRepository = DiContainer.GetInstance<IScanningQueueStatusRepository>();
    private static readonly IEchoGroupManager echoGroupManager = DiContainer.GetInstance<IEchoGroupManager>();
    private static readonly IDeduplicationManagerOT deduplicationManagerOT = DiContainer.GetInstance<IDeduplicationManagerOT>();
    private static readonly ICatalogSoftwareManager catalogSoftwareManager = DiContainer.GetInstance<ICatalogSoftwareManager>();
    private static readonly IMacRepository macRepository = DiContainer.GetInstance<IMacRepository>();
    /// <summary>
    /// Static locks that make SaveVCenterInfo and SaveEsxiInfo run one at a time across all
    /// scanning threads that save through this class.
    /// </summary>
    private static readonly object vCenterLock = new object();
    private static readonly object esxiLock = new object();
    /// <summary>
    /// SNMP object IDs matched by IsAGNetSNMPLinuxOID before it consults the OID lookup cache. Each
    /// trimmed value is compared as a whole string, so an OID that only starts or ends with one of
    /// these does not match.
    /// </summary>
    private static readonly string[] linuxSnmpOids = { "1.3.6.1.4.1.8072.3.2.1", "1.3.6.1.4.1.8072.3.2.2", "1.3.6.1.4.1.8072.3.2.3", "1.3.6.1.4.1.8072.3.2.4", "1.3.6.1.4.1.8072.3.2.5", "1.3.6.1.4.1.8072.3.2.6", "1.3.6.1.4.1.8072.3.2.7", "1.3.6.1.4.1.8072.3.2.8", "1.3.6.1.4.1.8072.3.2.9", "1.3.6.1.4.1.8072.3.2.10", "1.3.6.1.4.1.8072.3.2.11", "1.3.6.1.4.1.8072.3.2.12", "1.3.6.1.4.1.8072.3.2.14", "1.3.6.1.4.1.8072.3.2.15", "1.3.6.1.4.1.8072.3.2.16", "1.3.6.1.4.1.11.2.3.2.1", "1.3.6.1.4.1.11.2.3.2.2", "1.3.6.1.4.1.11.2.3.2.3", "1.3.6.1.4.1.11.2.3.2.4", "1.3.6.1.4.1.11.2.3.2.5", "1.3.6.1.4.1.11.2.3.2.6", "1.3.6.1.4.1.2.3.1.2.1", "1.3.6.1.4.1.2.3.1.2.1.1.2", "1.3.6.1.4.1.2.3.1.2.1.1.3" };

    [Flags]
    private enum DuplicateFlags
    {
        None = 0,
        Ftp = 1,
        Smtp = 2
    }

    public static void ScanIpAddress(ScanningAsset asset, IScanConfig config, IDateTimeService dateTimeService)
    {
        // A null asset is ignored. The connection opened here only serves ShouldStopAssetCreation.
        // When creation must stop, the progress entry for this IP is deleted and nothing is saved.
        if (asset == null) { return; }
        // ThrowIfServiceIsStopping is repeated between stages, so a service shutdown aborts the
        // scan with an exception at the next checkpoint instead of letting every remaining probe
        // run.
        MyLifetime.ThrowIfServiceIsStopping();
        using (var dbconn = DB.Instance.NewDbConnection())
        {
            DB.Instance.OpenConn(dbconn);
            if (config.ShouldStopAssetCreation(dbconn)) { scanProgressManager.DeleteScan(asset.IpAddress); return; }
        }
        // Exclusive echo groups are checked three times, each time with the key known at that
        // point: the IP now, the MAC after ARP, and the AssetUnique after CheckWindowsPorts has
        // derived one.
        if (IpScanIsExcludedWithIpAddress(asset)) { return; }
        MyLifetime.ThrowIfServiceIsStopping();
        Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Starting IP scan");
        Logger.LogSection(LogSection.Scanning, LogLevel.Trace, asset, "Starting IP scan");
        // changedFields records which scan source changed a field: the serial number through
        // RunTrackingSerialNumber, plus whatever recognition adds. It is handed to UpdateAsset so
        // the change log can attribute each change.
        var changedFields = new Dictionary<AssetField, AssetChangeSource>();
        // Starting from Blank matters, because the hardware scan, FinalChecks, the final Windows
        // heuristic and the save decision all test for a type that is still Blank.
        asset.AssetType = AssetTypes.Blank;
        // A SipPort of zero or less falls back to 5060. The value is included in the wide port
        // scans and is tested by CheckForSip.
        if (asset.SipPort <= 0) { asset.SipPort = 5060; }
        // The PortScanner is kept on the asset so every helper queries the same scanner through
        // CheckOpenPortTcp. Ports 135, 139 and 445 are the ones CheckWindowsPorts tests next.
        asset.PortScanner = new PortScanner(asset.IpAddress, asset.PingTimeoutSeconds);
        asset.PortScanner.ScanOpenPortTCP(new[] { 135, 139, 445 });
        MyLifetime.ThrowIfServiceIsStopping();
        // The ARP lookup only runs when no MAC came in with the asset. AddFirst puts the ARP MAC
        // ahead of MACs added later by NetBIOS or from ESXi NICs, which are appended with AddLast.
        if (string.IsNullOrWhiteSpace(asset.Mac))
        {
            var macFromArp = HardwareScanners.GetRemoteArpMac(IPAddress.Parse(asset.IpAddress), out bool nbt, 3, false);
            asset.MacAddresses.AddFirst(macFromArp);
            Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Set Mac Addr to " + macFromArp);
            // When the lookup reports nbt but still produced no MAC, the full probe port list is
            // scanned and the lookup is repeated with its last argument set to true.
            if (nbt && string.IsNullOrWhiteSpace(asset.Mac))
            {
                var p = asset.PortScanner;
                p.ScanOpenPortTCP(new[] { 135, 139, 445, 21, asset.SshPort <= 0 ? 22 : asset.SshPort, 23, 25, 80, 443, 8080, 8443, 8008, 62078, asset.SipPort, 9100 });
                HardwareScanners.GetRemoteArpMac(IPAddress.Parse(asset.IpAddress), out nbt, 3, true);
            }
            // SameSubnet is true exactly when a MAC is known after ARP. CheckLoginVMware uses it
            // to store a working credential under the MAC instead of under the IP.
            asset.SameSubnet = !string.IsNullOrWhiteSpace(asset.Mac);
            Logger.LogSection(LogSection.IPScanMacAddress, LogLevel.Trace, asset, "ARP result: " + asset.Mac);
        }
        Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, $"Asset on same subnet as scan server: {asset.SameSubnet}");
        MyLifetime.ThrowIfServiceIsStopping();
        if (!string.IsNullOrWhiteSpace(asset.Mac))
        {
            // This block only runs with a MAC, because the exclusion check and the manufacturer
            // lookup are both keyed on it. The asset is sent to recognition right away with that
            // MAC and manufacturer.
            if (MacAddressIsExcludedForLsAgentOnly(asset)) { return; }
            MyLifetime.ThrowIfServiceIsStopping();
            asset.Manufacturer = HardwareScanners.GetManufacturerFromMac(asset.Mac, config);
            Logger.LogSection(LogSection.IPScanMacAddress, LogLevel.Trace, asset, "MAC manufacturer: " + asset.Manufacturer);
            scannedAssetRecognitionManager.SendToRecognition(asset);
        }
        MyLifetime.ThrowIfServiceIsStopping();
        // Credentials are gathered once for this IP and MAC. Later stages pick them by family:
        // Snmp for SNMP, and Device for the Esxi/VCenter logins.
        asset.Credentials.AddAll(config.CredentialManager.GetAllCredentialsForIp(asset.IpAddress, LogSection.IPScanMacAddress, asset.Mac));
        // Besides deciding isWindows, CheckWindowsPorts fills in the NetBIOS names, domain, MAC
        // and AssetUnique. The exclusion check just below depends on that AssetUnique.
        var isWindows = CheckWindowsPorts(asset);
        MyLifetime.ThrowIfServiceIsStopping();
        if (IpScanIsExcludedWithAssetUnique(asset)) { return; }
        MyLifetime.ThrowIfServiceIsStopping();
        using (var conn = DB.Instance.NewDbConnection())
        using (var dbContext = dbContextFactory.Create(conn))
        {
            DB.Instance.OpenConn(conn);
            // NetBIOS names found by CheckWindowsPorts are stored as recognition data before SNMP
            // runs.
            if (!string.IsNullOrWhiteSpace(asset.NetbiosName))
            {
                var netbiosData = new NetbiosData { HostName = asset.Hostname, NameInDomain = asset.NetbiosName };
                var nbJson = JsonConvert.SerializeObject(netbiosData);
                recognitionManager.UpdateDeviceData(asset, CaptureProtocol.NetbiosReply, nbJson, dbContext);
            }
            MyLifetime.ThrowIfServiceIsStopping();
            // snmpScanned records that the first SNMP pass ran, so the second pass after the save
            // is passed alreadyScanned = true.
            var snmpScanned = false;
            if (!isWindows)
            {
                // The first SNMP pass runs only for devices the port checks did not mark as
                // Windows. The lambda assigns isWindows because ScanSnmp ORs in IsWindowsSnmp. Any
                // serial number change during the pass is attributed to Snmp.
                RunTrackingSerialNumber(asset, changedFields, AssetChangeSource.Snmp, () => isWindows = ScanSnmp(asset, conn, dbContext, false, false, false));
                snmpScanned = true;
                if (asset.SnmpInfo != null)
                {
                    var snmpJson = JsonConvert.SerializeObject(asset.SnmpInfo);
                    recognitionManager.UpdateDeviceData(asset, CaptureProtocol.Snmp, snmpJson, dbContext);
                }
            }
            MyLifetime.ThrowIfServiceIsStopping();
            // Runs the FTP, SMTP and HTTP probes. Each one may set isWindows from a banner, and
            // the HTTP probes are skipped once isWindows is true.
            isWindows = RunVariousScans(asset, isWindows, conn, config, dbContext);
            bool virtManagSoftware = false;
            // If the type is already Esxi or VCenter, the credentialed scan runs now.
            // virtManagSoftware stops it from running a second time when the same type is checked
            // further down.
            if (asset.AssetType == AssetTypes.Esxi || asset.AssetType == AssetTypes.VCenter)
            {
                virtManagSoftware = true;
                IpScanVirtManagementSoftware(asset, config, asset, dbContext);
            }
            MyLifetime.ThrowIfServiceIsStopping();
            // ObjectID comes from SNMP. Generic values accepted by IsAGNetSNMPWindowsOID are not
            // fingerprinted, but any non-empty OID still marks the asset as SNMP-capable.
            if (asset.ObjectID != string.Empty)
            {
                if (!IsAGNetSNMPWindowsOID(asset.ObjectID)) { HardwareScanners.FingerprintObjectId(asset.ObjectID, asset); }
                asset.SNMP = true;
            }
            MyLifetime.ThrowIfServiceIsStopping();
            // ScanSsh decides from isWindows, SNMP, IsCisco and the type whether to read the
            // banner and log in. A non-blank SSHServer banner is then stored for recognition.
            ScanSsh(asset, isWindows, conn);
            if (!string.IsNullOrWhiteSpace(asset.SSHServer))
            {
                recognitionManager.UpdateDeviceData(asset, CaptureProtocol.SshReply, asset.SSHServer, dbContext);
            }
            MyLifetime.ThrowIfServiceIsStopping();
            // A telnet banner is stored only when port 23 is open and the banner is non-blank, and
            // only its first 2000 characters are kept.
            if (asset.PortScanner.CheckOpenPortTcp(23))
            {
                var telBanner = PrineMex.IpScanning.Protocols.Telnet.GetTelnetBanner(asset.IpAddress, 23, LogSection.IPScan);
                if (!string.IsNullOrWhiteSpace(telBanner))
                {
                    recognitionManager.UpdateDeviceData(asset, CaptureProtocol.TelnetReply, MyStrings.Left(telBanner, 2000), dbContext);
                }
            }
            Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Starting manufacturer scan");
            MyLifetime.ThrowIfServiceIsStopping();
            // A second manufacturer lookup covers MACs found after the first lookup, for example
            // by Nbtstat. A manufacturer that is already set is kept.
            if (!string.IsNullOrWhiteSpace(asset.Mac) && string.IsNullOrWhiteSpace(asset.Manufacturer))
            {
                asset.Manufacturer = HardwareScanners.GetManufacturerFromMac(asset.Mac, config);
            }
            MyLifetime.ThrowIfServiceIsStopping();
            // && binds tighter than ||. DetectWindows therefore runs for Windows devices still
            // missing a domain, or for non-Windows devices that are still Blank. It can only turn
            // isWindows on, never off.
            if (isWindows && string.IsNullOrWhiteSpace(asset.Domain) || !isWindows && asset.AssetType == AssetTypes.Blank)
            {
                if (HardwareScanners.DetectWindows(asset, conn, config, DB.Instance)) { isWindows = true; }
            }
            MyLifetime.ThrowIfServiceIsStopping();
            // The mDNS, UPnP, SSDP and hardware stages run only for non-Windows devices, and each
            // one may set the type. Serial number changes from these stages are attributed to
            // DnsSd and Upnp respectively.
            if (!isWindows)
            {
                Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Starting DnsSd scan");
                RunTrackingSerialNumber(asset, changedFields, AssetChangeSource.DnsSd, () => MdnsAssetEnricher.EnrichFromMdns(asset, config));
                Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Asset type is now " + asset.AssetType);
                if (!asset.DnsSdServices.IsNullOrEmpty())
                {
                    recognitionManager.UpdateDeviceData(asset, CaptureProtocol.DnsSd, JsonConvert.SerializeObject(asset.DnsSdServices), dbContext);
                }
            }
            MyLifetime.ThrowIfServiceIsStopping();
            var upnpFound = false;
            if (!isWindows)
            {
                Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Starting UPNP scan");
                // upnpFound is passed by ref so ScanUpnp can report a hit. The SSDP stage below is
                // tried only when UPnP found nothing.
                RunTrackingSerialNumber(asset, changedFields, AssetChangeSource.Upnp, () => UpnpScanner.ScanUpnp(asset, config, ssdpDiscovery, ref upnpFound));
                Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Asset type is now " + asset.AssetType);
                if (upnpFound && asset.UpnpInfo != null)
                {
                    recognitionManager.UpdateDeviceData(asset, CaptureProtocol.Upnp, JsonConvert.SerializeObject(asset.UpnpInfo), dbContext);
                }
            }
            MyLifetime.ThrowIfServiceIsStopping();
            if (!isWindows && !upnpFound)
            {
                Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Starting SSDP scan");
                RunTrackingSerialNumber(asset, changedFields, AssetChangeSource.Upnp, () => ssdpDiscovery.CheckSsdp(asset));
                Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Asset type is now " + asset.AssetType);
                if (asset.UpnpInfo != null)
                {
                    recognitionManager.UpdateDeviceData(asset, CaptureProtocol.Upnp, JsonConvert.SerializeObject(asset.UpnpInfo), dbContext);
                }
            }
            MyLifetime.ThrowIfServiceIsStopping();
            if (!isWindows)
            {
                // The special-hardware check is skipped for SNMP devices that already have a type,
                // and runs for everything else that is not Windows.
                if (!asset.SNMP || asset.AssetType == AssetTypes.Blank)
                {
                    Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Starting hardware scan");
                    PrineMex.IpScanning.Hardware.Hardware.CheckSpecialHardware(asset, config, dateTimeService);
                    Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Asset type is now " + asset.AssetType);
                }
                Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Starting final checks");
                // A device that is still Blank gets a type from FinalChecks. After that, the HTTP
                // Server header serves as the model for devices without one, except for IsCisco
                // devices.
                if (asset.AssetType == AssetTypes.Chromecast) { ChromecastDetector.TryIdentifyChromecast(asset); }
                if (asset.AssetType == AssetTypes.Blank) { FinalChecks(asset, config, dateTimeService); }
                if (string.IsNullOrWhiteSpace(asset.Model) && !asset.IsCisco && !string.IsNullOrWhiteSpace(asset.HttpServer)) { asset.Model = asset.HttpServer; }
            }
            // Covers devices whose type became Esxi or VCenter only during the stages above, after
            // the early check at the top had already passed them by.
            if (!virtManagSoftware && (asset.AssetType == AssetTypes.Esxi || asset.AssetType == AssetTypes.VCenter))
            {
                IpScanVirtManagementSoftware(asset, config, asset, dbContext);
            }
            MyLifetime.ThrowIfServiceIsStopping();
            // Strips a trailing ".local." (7 characters) from the name, so "printer.local."
            // becomes "printer".
            if (!string.IsNullOrEmpty(asset.AssetName) && asset.AssetName.EndsWith(".local."))
            {
                asset.AssetName = MyStrings.Mid(asset.AssetName, 0, asset.AssetName.Length - 7);
            }
            // This is the last Windows heuristic. A Blank device that has both a domain and a
            // name, with a ping TTL from 64 to 128 or 0, is treated as Windows, but only when the
            // app setting DoFinalWindowsCheck is "1". Example: TTL 128 with the setting "1" gives
            // Windows; TTL 255 never does.
            if (!isWindows && asset.AssetType == AssetTypes.Blank && !string.IsNullOrEmpty(asset.Domain) && !string.IsNullOrEmpty(asset.AssetName))
            {
                if (asset.PingTTL >= 64 && asset.PingTTL <= 128 || asset.PingTTL == 0)
                {
                    if (ConfigurationManager.AppSettings["DoFinalWindowsCheck"] == "1") { isWindows = true; }
                }
            }
            MyLifetime.ThrowIfServiceIsStopping();
            if (!isWindows)
            {
                asset.AssetName = GetAssetDisplayName(asset);
                if (asset.IsCisco && string.IsNullOrWhiteSpace(asset.ObjectID))
                {
                    asset.AssetErrors.Add(new AssetError { Errortype = AssetErrorType.SNMPCisco, ErrorText = Constants.SnmpCiscoErrorMessage });
                }
                asset.AssetUnique = asset.IpAddress + "\\" + config.SiteId;
                Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Starting update");
                asset.DNSName = AssetDnsNameResolver.GetDnsName(asset);
                // Recognition failures are logged and ignored so they cannot stop the save.
                // ApplyRecognition also catches exceptions on its own.
                try
                {
                    ApplyRecognition(asset, changedFields);
                }
                catch (Exception ex)
                {
                    Logger.LogSection(LogSection.Recognition, LogLevel.Warn, ex.GetInnermostException(), null);
                }
                // A device is saved if anything identifies it: a type, MAC, DNS name, manufacturer
                // or model. It is also saved when pinged IPs are to be kept and pinging is
                // allowed, or when the scan method is Device. Otherwise only a log line is
                // written, plus a DB entry when ping was used.
                if (asset.AssetType != AssetTypes.Blank || !string.IsNullOrWhiteSpace(asset.Mac) || !string.IsNullOrWhiteSpace(asset.DNSName) || !string.IsNullOrWhiteSpace(asset.Manufacturer) || !string.IsNullOrWhiteSpace(asset.Model) || (asset.SavePingedIP && !asset.DontPing || asset.ScanMethod == ScanMethod.Device))
                {
                    // A Blank type is promoted to Network, so a device saved here always has a
                    // type.
                    if (asset.AssetType == AssetTypes.Blank) { asset.AssetType = AssetTypes.Network; }
                    UpdateAsset(asset, conn, dateTimeService, false, false, changedFields);
                    // Second SNMP pass after the save, with windowsCheck set to true and
                    // alreadyScanned taken from the first pass. It is skipped when an error with
                    // the standard SNMP message was already recorded.
                    if (asset.AssetErrors.All(error => error.ErrorText != Constants.SnmpErrorMessage))
                    {
                        RunTrackingSerialNumber(asset, changedFields, AssetChangeSource.Snmp, () => ScanSnmp(asset, conn, dbContext, isWindows, true, snmpScanned));
                        if (asset.SnmpInfo != null)
                        {
                            recognitionManager.UpdateDeviceData(asset, CaptureProtocol.Snmp, JsonConvert.SerializeObject(asset.SnmpInfo), dbContext);
                        }
                    }
                }
                else if (!asset.DontPing)
                {
                    Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Trace, asset, "Skipping: ping ok, no open ports");
                    DbLogging.LogToDB(ScanningErrorType.IPScanPingOnlyNoOpenPorts, asset.IpAddress + " Ping OK, no open ports", config.ThisServer);
                }
                else
                {
                    Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Trace, asset, "Skipping unknown device");
                }
            }
            else
            {
                // For Windows devices, an AssetUnique that still starts with "IP" is replaced by
                // Domain\Name\SiteId when a name is known. Recognition then runs, and
                // UpdateWindows either queues the device for Windows scanning or saves it as
                // unknown.
                if (asset.AssetUnique.StartsWith("IP") && !string.IsNullOrWhiteSpace(asset.AssetName))
                {
                    asset.AssetUnique = asset.Domain + "\\" + asset.AssetName + "\\" + ServiceStart.ScanConfig.SiteId;
                }
                Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Handing off to Windows scanning");
                ApplyRecognition(asset, changedFields);
                UpdateWindows(asset, config, conn, dateTimeService, changedFields);
            }
            MyLifetime.ThrowIfServiceIsStopping();
            // Port139Open is set by CheckWindowsPorts. From the SMB reply, NativeOs and NativeLm
            // are stored only when the reply contains them.
            if (asset.Port139Open)
            {
                var osInfo = SmbOsDetector.GetOsInfo(IPAddress.Parse(asset.IpAddress), asset.NetbiosName ?? asset.DNSName);
                if (osInfo != null && osInfo.Count > 0)
                {
                    var smbData = new SmbData();
                    if (osInfo.TryGetValue("NativeOs", out var nativeOs)) { smbData.NativeOs = nativeOs; }
                    if (osInfo.TryGetValue("NativeLm", out var nativeLm)) { smbData.NativeLM = nativeLm; }
                    recognitionManager.UpdateDeviceData(asset, CaptureProtocol.SmbReply, JsonConvert.SerializeObject(smbData), dbContext);
                }
            }
            MyLifetime.ThrowIfServiceIsStopping();
            // XenServer devices get the management API scan. For Blank devices, the pool
            // last-tried time is updated instead.
            if (asset.AssetType == AssetTypes.XenServer)
            {
                ScanXenServer(asset, config);
            }
            else if (asset.AssetType == AssetTypes.Blank)
            {
                citrixScanning.SetPoolLastTried(asset.IpAddress, dbContext);
            }
            MyLifetime.ThrowIfServiceIsStopping();
            // The open ports checked during this scan are stored whichever branch ran above.
            recognitionManager.UpdateDeviceData(asset, CaptureProtocol.OpenPortsNmapInfo, JsonConvert.SerializeObject(asset.PortScanner.GetCheckedOpenPorts()), dbContext);
            MyLifetime.ThrowIfServiceIsStopping();
            // Saves the credentials recorded during the scan. For SSH devices, credential
            // fingerprints follow; they look up data by AssetIdNumeric, which the save above
            // provides.
            scannedCredentialsManager.SaveScannedCredentials(asset, conn);
            MyLifetime.ThrowIfServiceIsStopping();
            if (asset.SSH)
            {
                ScanCredentialFingerprint(asset, conn, CaptureProtocol.Selenium);
                ScanCredentialFingerprint(asset, conn, CaptureProtocol.SshAndPublicKeys);
            }
            // Software is marked for catalog rescan only when all of these hold: the asset has an
            // ID, its type is Windows, Linux or Mac, it was scanned by the Device method, and the
            // catalog job will normalize marked software.
            var softwareRescanTypes = new List<AssetTypes> { AssetTypes.Windows, AssetTypes.Linux, AssetTypes.Mac };
            if (!string.IsNullOrWhiteSpace(asset.AssetID) && UpdateCatalogSoftwareDataJob.CatalogSoftwareJobWillNormalizeSoftwareMarkedForRescan && asset.ScanMethod == ScanMethod.Device && softwareRescanTypes.Contains(asset.AssetType))
            {
                catalogSoftwareManager.MarkAssetSoftwareForRescan(asset.AssetID, asset.AssetType);
            }
            DB.Instance.CloseConn(conn);
        }
        Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Ending IP scan");
        Logger.LogSection(LogSection.Scanning, LogLevel.Trace, asset, "Ending IP scan");
        // Printer info and the disk list are released once the scan no longer needs them.
        asset.MyPrinterInfo = null;
        asset.HardDisks = null;
    }

    /// <summary>
    /// Asks the echo group manager whether the asset's AssetUnique belongs to an exclusive group,
    /// and skips the IP scan if it does. The three exclusion helpers differ only in which of the
    /// three key arguments they fill; the other two are left empty.
    /// </summary>
    private static bool IpScanIsExcludedWithAssetUnique(IScanningAsset asset)
    {
        using (var conn = DB.Instance.NewDbConnection())
        using (var dbContext = dbContextFactory.Create(conn))
        {
            if (echoGroupManager.GetIsExclusive(asset.AssetUnique, string.Empty, string.Empty, dbContext))
            {
                Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "IP scan skipped (LsAgent only: assetunique " + asset.AssetUnique + ")");
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same check as above, keyed on the IP address alone.
    /// </summary>
    private static bool IpScanIsExcludedWithIpAddress(IScanningAsset asset)
    {
        using (var conn = DB.Instance.NewDbConnection())
        using (var dbContext = dbContextFactory.Create(conn))
        {
            if (echoGroupManager.GetIsExclusive(string.Empty, asset.IpAddress, string.Empty, dbContext))
            {
                Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "IP scan skipped (LsAgent only: IP address " + asset.IpAddress + ")");
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same check as above, keyed on the MAC alone. ScanIpAddress calls it only when a MAC is
    /// known.
    /// </summary>
    private static bool MacAddressIsExcludedForLsAgentOnly(IScanningAsset asset)
    {
        using (var conn = DB.Instance.NewDbConnection())
        using (var dbContext = dbContextFactory.Create(conn))
        {
            if (echoGroupManager.GetIsExclusive(string.Empty, string.Empty, asset.Mac, dbContext))
            {
                Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "IP scan skipped (LsAgent only: MAC address " + asset.Mac + ")");
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sends the asset to recognition and lets recognised values replace scanned fields.
    /// changedFields is passed so replaced fields can be recorded; CheckWindowsCandidate and
    /// SetSerialNumber later give entries with source Recognition special treatment. Errors are
    /// logged, not thrown.
    /// </summary>
    private static void ApplyRecognition(IScanningAsset asset, Dictionary<AssetField, AssetChangeSource> changedFields)
    {
        try
        {
            scannedAssetRecognitionManager.SendToRecognition(asset);
            scannedAssetRecognitionManager.ReplaceFieldsFromRecognition(asset, changedFields);
        }
        catch (Exception ex)
        {
            Logger.LogSection(LogSection.Recognition, LogLevel.Error, asset, ex, "Error during recognition");
        }
    }

    /// <summary>
    /// Takes a snapshot of SerialNumber, runs the scan, and records the source when the value has
    /// changed. Example: "" before and "ABC123" after sets changedFields[SerialNumber] = source. A
    /// later stage that changes the serial again overwrites the entry.
    /// </summary>
    private static void RunTrackingSerialNumber(ScanningAsset asset, Dictionary<AssetField, AssetChangeSource> changedFields, AssetChangeSource source, Action scan)
    {
        var serialNumber = asset.SerialNumber;
        scan();
        if (asset.SerialNumber != serialNumber)
        {
            changedFields[AssetField.SerialNumber] = source;
        }
    }

    /// <summary>
    /// Runs the Xen API scan only with licensed feature access and only when AssetTypes.CitrixPool
    /// is not excluded; otherwise it just logs the reason for skipping.
    /// </summary>
    private static void ScanXenServer(IScanningAsset asset, IScanConfig config)
    {
        if (config.LicenseCache.License.HasAccessToFeatures())
        {
            if (config.TsysAssetTypeExclude.GetData((int)AssetTypes.CitrixPool) != null)
            {
                Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Trace, asset, "Skipping Xen Management API scan: Citrix Pool asset type excluded");
                return;
            }
            Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Starting Xen Management API scan");
            citrixScanning.ScanXenserver(asset, asset.Credentials);
            return;
        }
        Logger.LogSection(LogSection.License, LogLevel.Trace, asset, "Skipping Xen Management API scan due to outdated unlimited asset license...");
    }

    /// <summary>
    /// Decides between queueing the device for the Windows scanner and saving it as unknown. A
    /// connected WMI object is disposed and replaced with a fresh AssetWmiInfo before queueing, so
    /// the queued asset carries no open WMI connection. Any error is logged at Info level.
    /// </summary>
    private static void UpdateWindows(ScanningAsset asset, IScanConfig config, IDbConnection conn, IDateTimeService dateTimeService, Dictionary<AssetField, AssetChangeSource> changedFields)
    {
        bool addToQueue = false;
        try
        {
            if (!asset.IPIgnoreWindows)
            {
                CheckWindowsCandidate(ref addToQueue, asset, config, conn, dateTimeService, changedFields);
            }
            else
            {
                Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Ignoring Windows during update windows");
            }
            if (asset.WmiInfo.OmsWMI?.IsConnected ?? false)
            {
                asset.WmiInfo.Dispose();
                asset.WmiInfo = new AssetWmiInfo();
            }
            QueueWindowsAsset(addToQueue, asset, conn);
        }
        catch (Exception ex)
        {
            Logger.Info(ex, "Error during update windows");
        }
    }

    private static void CheckWindowsCandidate(ref bool addToQueue, ScanningAsset asset, IScanConfig config, IDbConnection conn, IDateTimeService dateTimeService, Dictionary<AssetField, AssetChangeSource> changedFields)
    {
        // The device is queued at once when it is this scan server itself (the name comparison
        // ignores case) or when a domain is known.
        if (string.Equals(asset.AssetName, config.ThisServer, StringComparison.InvariantCultureIgnoreCase) || asset.Domain != string.Empty)
        {
            addToQueue = true;
            Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Adding to queue (1) during update windows");
        }
        if (!addToQueue)
        {
            CheckWmiAccess(ref addToQueue, asset, conn);
        }
        if (addToQueue) { return; }
        Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Could not connect, save unknown asset during update windows");
        if (!changedFields.Any(field => field.Key == AssetField.AssetType && field.Value == AssetChangeSource.Recognition))
        {
            asset.AssetType = AssetTypes.Blank;
        }
        asset.AssetName = asset.Hostname;
        asset.AssetUnique = asset.IpAddress + "\\" + config.SiteId;
        if (string.IsNullOrWhiteSpace(asset.Model) && !string.IsNullOrWhiteSpace(asset.HttpServer))
        {
            asset.Model = asset.HttpServer;
        }
        if (string.IsNullOrWhiteSpace(asset.AssetName))
        {
            asset.DNSName = AssetDnsNameResolver.GetDnsName(asset);
            asset.AssetName = asset.DNSName;
        }
        if (string.IsNullOrWhiteSpace(asset.AssetName))
        {
            asset.AssetName = asset.IpAddress;
        }
        asset.DNSName = AssetDnsNameResolver.GetDnsName(asset);
        // changedFields is not passed here, so this save records no field sources.
        UpdateAsset(asset, conn, dateTimeService, false, false, null);
    }

    private static void CheckWmiAccess(ref bool addToQueue, ScanningAsset asset, IDbConnection conn)
    {
        if (asset.Port135Open)
        {
            computerScanning.CheckWMIAccessIP(asset, target => computerScanning.CheckWMIInitialAccessOK(target));
            if (asset.Domain != string.Empty)
            {
                addToQueue = true;
                Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Found domain " + asset.Domain + ", adding to queue (2) during update windows");
            }
            if (!addToQueue && !string.IsNullOrWhiteSpace(asset.Mac))
            {
                DB.Instance.OpenConn(conn);
                using (var table = DB.Instance.ExecuteDataset(conn, "SELECT AssetUnique, Domain, AssetName FROM tblAssets WHERE Mac=@mac AND Assettype=@win", DB.Instance.NewDBParameter("@mac", asset.Mac), DB.Instance.NewDBParameter("@win", -1)))
                {
                    DB.Instance.CloseConn(conn);
                    if (table.Rows.Count > 0)
                    {
                        addToQueue = true;
                        asset.AssetUnique = table.Rows[0]["AssetUnique"] as string;
                        asset.AssetName = table.Rows[0]["AssetName"] as string;
                        asset.Domain = table.Rows[0]["Domain"] as string;
                        Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Found existing Windows asset, adding to queue (3) during update windows");
                    }
                }
            }
        }
        else
        {
            // Without reachable RPC the device cannot be queued. The error text is just the IP.
            Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Port 135 closed, logging RPC error during update windows");
            asset.AssetErrors.Add(new AssetError { Errortype = AssetErrorType.RpcUnavailable, ErrorText = asset.IpAddress });
        }
    }

    /// <summary>
    /// With IPIgnoreKnownWindows set, an asset whose AssetUnique already exists is not queued.
    /// ExecuteScalar returns a boxed 1 or null, and `as int?` turns null into 0, so only a found
    /// row cancels queueing.
    /// </summary>
    private static void QueueWindowsAsset(bool addToQueue, ScanningAsset asset, IDbConnection conn)
    {
        if (addToQueue && asset.IPIgnoreKnownWindows)
        {
            DB.Instance.OpenConn(conn);
            var exists = DB.Instance.ExecuteScalar(conn, "SELECT 1 FROM tblAssets WHERE AssetUnique=@AssetUnique", DB.Instance.NewDBParameter("@AssetUnique", asset.AssetUnique));
            DB.Instance.CloseConn(conn);
            if ((exists as int?).GetValueOrDefault() > 0)
            {
                Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Ignoring known Windows asset during update windows");
                addToQueue = false;
            }
        }
        if (addToQueue)
        {
            // Queueing also fixes the type to Windows and sets AddedToComputerQueue.
            asset.AssetType = AssetTypes.Windows;
            Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "All checks done, adding to Windows queue during update windows");
            asset.WmiInfo.AddedToComputerQueue = true;
            scanProgressManager.AddComputerToQueue(asset, false);
        }
    }

    /// <summary>
    /// An ordered cascade where the first match wins: printer flag, manufacturer text, network
    /// flag, SIP, open port 9100 (also sets JetDirect), SMB without an SSH banner, SSH banner, HTTP
    /// data, SMTP, FTP, SNMP, open port 23, then the mobile-device check. If nothing matches, the
    /// type stays Blank.
    /// </summary>
    private static void FinalChecks(IScanningAsset a, IScanConfig config, IDateTimeService dateTimeService)
    {
        if (a.IsPrinter) { a.AssetType = AssetTypes.Printer; return; }
        // Manufacturer comes from the MAC vendor lookup, and this comparison ignores case.
        if (string.Equals(a.Manufacturer, "apple computer", StringComparison.InvariantCultureIgnoreCase))
        {
            a.AssetType = AssetTypes.Mac;
        }
        else if (a.IsNetwork)
        {
            a.AssetType = AssetTypes.Network;
        }
        else if (CheckForSip(a, config, dateTimeService))
        {
            a.SIP = true;
            a.AssetType = AssetTypes.IPPhone;
        }
        else if (a.PortScanner.CheckOpenPortTcp(9100))
        {
            a.JetDirect = true;
            a.AssetType = AssetTypes.Printer;
        }
        else if (a.Port139Open && a.SSHServer == string.Empty)
        {
            // Port 139 open with an empty SSH banner is taken as a Nas.
            a.AssetType = AssetTypes.Nas;
        }
        else if (a.SSHServer != string.Empty)
        {
            IpScanForSSH(a);
        }
        else if (a.HttpData.Any())
        {
            a.AssetType = AssetTypes.WebServer;
        }
        else if (a.SMTP)
        {
            a.AssetType = AssetTypes.SmtpServer;
        }
        else if (a.FTP)
        {
            a.AssetType = AssetTypes.FtpServer;
        }
        else if (a.SNMP)
        {
            a.AssetType = AssetTypes.Network;
        }
        else if (a.PortScanner.CheckOpenPortTcp(23))
        {
            a.AssetType = AssetTypes.Network;
        }
        else if (CheckForAppleMobileDevice(a))
        {
            a.AssetType = AssetTypes.IpadIphone;
        }
    }

    /// <summary>
    /// SIP detection runs only when SipPort is open. It receives the HTTPS certificate issuers and
    /// WWW-Authenticate headers flattened across all HttpData entries.
    /// </summary>
    private static bool CheckForSip(IScanningAsset asset, IScanConfig config, IDateTimeService dateTimeService)
    {
        if (asset.PortScanner.CheckOpenPortTcp(asset.SipPort))
        {
            return SipDeviceDetector.DetectSipDevice(asset, config, dateTimeService, asset.HttpData.SelectMany(http => http.HttpsCertificateIssuers).ToList(), asset.HttpData.SelectMany(http => http.HttpHeaderWwwAuthenticate).ToList());
        }
        return false;
    }

    /// <summary>
    /// Reached from FinalChecks when an SSH banner exists. Non-generic OIDs are fingerprinted,
    /// which may set the type; a type still Blank after that becomes Linux.
    /// </summary>
    private static void IpScanForSSH(IScanningAsset a)
    {
        if (a.ObjectID != string.Empty)
        {
            if (!IsAGNetSNMPLinuxOID(a.ObjectID)) { HardwareScanners.FingerprintObjectId(a.ObjectID, a); }
            a.SNMP = true;
        }
        if (a.AssetType == AssetTypes.Blank) { a.AssetType = AssetTypes.Linux; }
    }

    /// <summary>
    /// When ChromecastDetector identifies the device, the method returns false, so such a device is
    /// never typed IpadIphone here.
    /// </summary>
    private static bool CheckForAppleMobileDevice(IScanningAsset asset)
    {
        return !ChromecastDetector.TryIdentifyChromecast(asset) && GenericDeviceDetector.IsAppleMobileDevice(asset);
    }

    private static void ScanSsh(ScanningAsset asset, bool isWindows, IDbConnection conn)
    {
        Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Starting SSH scan");
        // SSH runs in two cases. The first is a non-Windows device with no SNMP, IsCisco, printer,
        // Esxi or VCenter marker. The second, regardless of those markers, is a Linux, Mac or Unix
        // type, or an OID that is Linux-style or passes IsDellOid. Example: a printer reporting an
        // OID from linuxSnmpOids is still scanned.
        if (!isWindows && !asset.SNMP && !asset.IsCisco && asset.AssetType != AssetTypes.Esxi && asset.AssetType != AssetTypes.VCenter && !asset.IsPrinter
            || (asset.AssetType == AssetTypes.Linux || asset.AssetType == AssetTypes.Mac || asset.AssetType == AssetTypes.Unix
                || !string.IsNullOrWhiteSpace(asset.ObjectID) && (IsAGNetSNMPLinuxOID(asset.ObjectID) || IsDellOid(asset.ObjectID))))
        {
            // An SshPort of zero or less means the default port 22.
            var sshPort = asset.SshPort <= 0 ? 22 : asset.SshPort;
            ScanSshPort(asset, conn, sshPort);
            return;
        }
        var reason = GetSshSkipReason(asset, isWindows);
        Logger.LogSection(LogSection.Ssh, LogLevel.Trace, "Skipping SSH scan for " + asset.IpAddress + ": " + reason);
    }

    /// <summary>
    /// Builds the log reason. For example, a Printer with SNMP and OID 1.2.3 gives "type=Printer,
    /// SNMP, printer, OID=1.2.3", because the final Trim removes the trailing comma.
    /// </summary>
    private static string GetSshSkipReason(ScanningAsset asset, bool isWindows)
    {
        var reason = "type=" + asset.AssetType + ",";
        if (isWindows) { reason += " Windows,"; }
        if (asset.SNMP) { reason += " SNMP,"; }
        if (asset.IsCisco) { reason += " Cisco,"; }
        switch (asset.AssetType)
        {
            case AssetTypes.Esxi:
                reason += " VMware server,";
                break;
            case AssetTypes.VCenter:
                reason += " VMware vCenter,";
                break;
        }
        if (asset.IsPrinter) { reason += " printer,"; }
        if (!string.IsNullOrWhiteSpace(asset.ObjectID)) { reason = reason + " OID=" + asset.ObjectID + ","; }
        return reason.Trim(',', ' ');
    }

    private static void ScanSshPort(ScanningAsset asset, IDbConnection conn, int port)
    {
        // NoSsh disables both the banner read and the login.
        if (asset.NoSsh)
        {
            Logger.LogSection(LogSection.Ssh, LogLevel.Trace, "Skipping SSH scan for " + asset.IpAddress + ": SSH scan disabled");
            return;
        }
        if (asset.PortScanner.CheckOpenPortTcp(port))
        {
            HardwareScanners.ReadSshBanner(asset, port);
            // A banner containing the text tested here sets IsCisco and stops, so no credentialed
            // login is attempted. Any other banner goes to ScanSshDevice with the global
            // credential manager.
            if (!string.IsNullOrWhiteSpace(asset.SSHServer) && asset.SSHServer.ToLowerInvariant().Contains("cisco"))
            {
                Logger.LogSection(LogSection.Ssh, LogLevel.Trace, "Skipping SSH scan for " + asset.IpAddress + ": detected Cisco network device");
                asset.IsCisco = true;
                return;
            }
            HardwareScanners.ScanSshDevice(asset, conn, ServiceStart.ScanConfig.CredentialManager);
            return;
        }
        Logger.LogSection(LogSection.Ssh, LogLevel.Trace, "Skipping SSH scan for " + asset.IpAddress + ": port " + port + " closed");
    }

    /// <summary>
    /// Works only when the credentialful fingerprinting toggle is on. It looks up stored system
    /// recognition data for the asset's numeric ID and sends it back as device data under the same
    /// protocol; no stored data means nothing is sent. Errors are logged at debug level.
    /// </summary>
    public static void ScanCredentialFingerprint(IScanningAsset e, IDbConnection conn, CaptureProtocol fingerprintingType)
    {
        if (!FeatureTogglesProvider.IsCredentialfullFingerprintingEnabled) { return; }
        try
        {
            var systemRecognitionData = recognitionManager.GetSystemRecognitionData(e.AssetIdNumeric, fingerprintingType, conn);
            if (systemRecognitionData == null) { return; }
            // A separate DatabaseContext on the same connection is created just for this update
            // and disposed afterwards.
            var dc = new DatabaseContext(conn);
            using (dc)
            {
                recognitionManager.UpdateDeviceData(e, fingerprintingType, JsonConvert.SerializeObject(systemRecognitionData), dc);
            }
        }
        catch (Exception ex)
        {
            Logger.DBG(e, $"Error getting {fingerprintingType} recognition data for asset '{e.AssetUnique}' (Id: {e.AssetIdNumeric}): {ex.Message}");
        }
    }

    /// <summary>
    /// Both callers pass the same asset as e and existingAsset. VCenter assets first get a hostname
    /// built from a fixed prefix and the IP. On a successful login, the Esxi or VCenter data is
    /// converted and stored for recognition; otherwise IpScanVMWare turns the failure into an asset
    /// error.
    /// </summary>
    private static void IpScanVirtManagementSoftware(IScanningAsset e, IScanConfig config, ScanningAsset existingAsset, IDbContext dbContext)
    {
        Logger.LogSection(LogSection.IPScan, LogLevel.Trace, e, "Starting VMware scan");
        try
        {
            if (e.AssetType == AssetTypes.VCenter) { e.Hostname = "VMware " + e.IpAddress; }
            bool loginOk = false;
            Exception exceptcheck = null;
            // Only Device-family credentials are tried. exceptcheck carries the exception from the
            // last login attempt back out of IpScanVMvare.
            var creds = e.Credentials.Get(CredentialFamily.Device);
            exceptcheck = IpScanVMvare(e, config, creds, exceptcheck, ref loginOk);
            if (loginOk && (e.Esxi != null || e.VCenter != null))
            {
                if (existingAsset.Esxi != null)
                {
                    recognitionManager.UpdateDeviceData(existingAsset, CaptureProtocol.Vmreply, JsonConvert.SerializeObject(existingAsset.Esxi.ConvertToSystemRecognitionData()), dbContext);
                }
                if (existingAsset.VCenter != null)
                {
                    recognitionManager.UpdateDeviceData(existingAsset, CaptureProtocol.Vcreply, JsonConvert.SerializeObject(existingAsset.VCenter.ConvertToSystemRecognitionData()), dbContext);
                }
                return;
            }
            IpScanVMWare(e, creds, exceptcheck);
        }
        catch (Exception ex)
        {
            Logger.DBG(e, ex, "VMware");
        }
    }

    /// <summary>
    /// Classifies the error; the first match wins. No credentials gives a message whose text
    /// depends on the type. A wrong user name or password message lists the credentials tried. Any
    /// other exception keeps its own message. "Unknown error" means the logins returned no data
    /// without throwing.
    /// </summary>
    private static void IpScanVMWare(IScanningAsset e, List<ICredential> creds, Exception exceptcheck)
    {
        if (creds.Count == 0)
        {
            var mess = "No Vmware ESXi credentials defined.";
            if (e.AssetType == AssetTypes.VCenter) { mess = "No VCenter credentials defined."; }
            e.AssetErrors.Add(new AssetError { Errortype = AssetErrorType.VCenterNoCredentialsFound, ErrorText = mess });
            return;
        }
        if (exceptcheck != null)
        {
            if (exceptcheck.Message.ToLowerInvariant().Contains("incorrect user name or password") || exceptcheck.Message.ToLowerInvariant().Contains("bad username or password"))
            {
                var mess = "Could not scan VMware ESXi with credentials";
                if (e.AssetType == AssetTypes.VCenter) { mess = "Could not scan VCenter with credentials"; }
                mess = AddCredentialsListToError(e, creds, mess);
                e.AssetErrors.Add(new AssetError { Errortype = AssetErrorType.VmwareWrongCredentials, ErrorText = mess.Trim(',') });
                return;
            }
        }
        if (exceptcheck != null)
        {
            e.AssetErrors.Add(new AssetError { Errortype = AssetErrorType.VmwareFailed, ErrorText = exceptcheck.Message });
        }
        else
        {
            e.AssetErrors.Add(new AssetError { Errortype = AssetErrorType.VmwareFailed, ErrorText = "Unknown error" });
        }
    }

    /// <summary>
    /// Tries the credentials in order and stops at the first login that yields data. loginOk is
    /// reassigned by every attempt, so after the loop it is true only if the loop broke on a
    /// success. Returns the last attempt's exception, or null if that attempt threw none.
    /// </summary>
    private static Exception IpScanVMvare(IScanningAsset e, IScanConfig config, List<ICredential> creds, Exception exceptcheck, ref bool loginOk)
    {
        if (creds == null || creds.Count == 0)
        {
            Logger.LogSection(LogSection.IPScan, LogLevel.Trace, e, "No VMWare credentials specified for " + e.IpAddress);
            return exceptcheck;
        }
        foreach (var c in creds)
        {
            if (CheckLoginVMware(e, config, ref exceptcheck, out loginOk, c)) { break; }
        }
        return exceptcheck;
    }

    /// <summary>
    /// Esxi assets, and VCenter assets without feature access, use the ESXi scan; in that path,
    /// credentials of type VCENTER return false without being tried. All other cases use the
    /// vCenter scan. Success needs no exception and some Esxi or VCenter data. The working
    /// credential is then stored under the MAC when SameSubnet is set, otherwise under the IP.
    /// </summary>
    private static bool CheckLoginVMware(IScanningAsset e, IScanConfig config, ref Exception exceptcheck, out bool loginOk, ICredential iter)
    {
        loginOk = false;
        Logger.LogSection(LogSection.IPScan, LogLevel.Trace, e, $"Scanning VMWare by trying the following credential: ${iter.DisplayName} (username: {iter.Username})");
        if (e.AssetType == AssetTypes.Esxi || (e.AssetType == AssetTypes.VCenter && !config.LicenseCache.License.HasAccessToFeatures()))
        {
            if (CheckReplaceVcenterEsxi(e, config, iter)) { return false; }
            e.CredentialsTried.Add(iter);
            HardwareScanners.ScanEsxi(e, iter, out exceptcheck);
            ApplyEsxiInfo(e, exceptcheck);
        }
        else
        {
            e.CredentialsTried.Add(iter);
            HardwareScanners.ScanVCenter(e, iter, out exceptcheck);
            ApplyVCenterInfo(e, exceptcheck);
        }
        if (exceptcheck != null || (e.Esxi == null && e.VCenter == null)) { return false; }
        loginOk = true;
        e.LoginSucceeded = true;
        e.CredentialsUsed.Add(iter);
        config.CredentialManager.SetCorrectCredentialForIpMacAddress(e.SameSubnet ? e.Mac : e.IpAddress, CredentialFamily.Device, iter.Id);
        return true;
    }

    /// <summary>
    /// Only the vendor and the full product name are taken from a vCenter reply.
    /// </summary>
    private static void ApplyVCenterInfo(IScanningAsset e, Exception exceptcheck)
    {
        if (exceptcheck != null || e.VCenter == null) { return; }
        var hwdata = e.VCenter.ProductInfo;
        if (hwdata == null) { return; }
        e.Manufacturer = hwdata.Vendor;
        e.OSVersion = hwdata.FullName;
    }

    /// <summary>
    /// VCenter types are skipped. Null fields become an empty string or 0, so values set earlier by
    /// other probes are overwritten.
    /// </summary>
    private static void ApplyEsxiInfo(IScanningAsset e, Exception exceptcheck)
    {
        if (exceptcheck != null || e.AssetType == AssetTypes.VCenter) { return; }
        var hwdata = e.Esxi;
        if (hwdata == null) { return; }
        AddEsxiMacAddresses(e, hwdata);
        e.Uptime = hwdata.UpTime ?? 0;
        e.Hostname = hwdata.Hostname ?? string.Empty;
        e.Model = hwdata.Model ?? string.Empty;
        e.Manufacturer = hwdata.Vendor ?? string.Empty;
        e.SerialNumber = hwdata.Serial ?? string.Empty;
    }

    /// <summary>
    /// Logs when a VCenter is downgraded to an ESXi scan by the license. The return value depends
    /// only on the credential type, so VCENTER credentials are never tried in the ESXi path.
    /// </summary>
    private static bool CheckReplaceVcenterEsxi(IScanningAsset e, IScanConfig config, ICredential iter)
    {
        if (e.AssetType == AssetTypes.VCenter && !config.LicenseCache.License.HasAccessToFeatures())
        {
            Logger.LogSection(LogSection.IPScan, LogLevel.Trace, e, "Replaced VMware vCenter with VMware ESXi scan due to obsolete unlimited asset license...");
        }
        return iter.Type == CredentialType.VCENTER;
    }

    /// <summary>
    /// Appends " &lt;DisplayName&gt; - &lt;Username&gt;," for each credential whose type fits:
    /// VMWARE for Esxi, VCENTER for VCenter, any type otherwise. The caller trims the final comma.
    /// Example: one VMWARE credential named "Lab" with user "root" adds " Lab - root,".
    /// </summary>
    private static string AddCredentialsListToError(IScanningAsset e, List<ICredential> creds, string mess)
    {
        foreach (var cred in creds)
        {
            if (e.AssetType == AssetTypes.Esxi)
            {
                if (cred.Type != CredentialType.VMWARE) { continue; }
            }
            else if (e.AssetType == AssetTypes.VCenter)
            {
                if (cred.Type != CredentialType.VCENTER) { continue; }
            }
            mess = mess + " " + cred.DisplayName + " - " + cred.Username + ",";
        }
        return mess;
    }

    /// <summary>
    /// NIC MACs are appended after the ARP MAC. A missing NIC list leaves the MAC list unchanged.
    /// </summary>
    private static void AddEsxiMacAddresses(IScanningAsset e, Esxi hardwareData)
    {
        var nics = hardwareData.NetworkDevices;
        if (nics == null) { return; }
        foreach (var nic in nics)
        {
            e.MacAddresses.AddLast(nic.Mac);
        }
    }

    /// <summary>
    /// Duplicate flags are read first, and ports 21 and 25 are scanned before the FTP and SMTP
    /// checks. Afterwards HttpData is summarized into the HTTP/HTTPS flags, the first non-blank
    /// title and the first Server header per protocol, and the raw list is stored for recognition.
    /// With no HTTP data, those fields are left untouched.
    /// </summary>
    private static bool RunVariousScans(IScanningAsset asset, bool isWindows, IDbConnection conn, IScanConfig config, IDbContext dbContext)
    {
        var duplicateFlags = GetDuplicateFlags(asset, conn);
        Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Starting various scans");
        asset.PortScanner.ScanOpenPortTCP(new[] { 21, 25 });
        isWindows = ScanFtpIfNeeded(asset, isWindows, dbContext, duplicateFlags);
        isWindows = ScanSmtpIfNeeded(asset, isWindows, duplicateFlags);
        isWindows = ScanHttp(asset, isWindows, config);
        Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Port checks done, result: " + (isWindows ? "Windows" : "not Windows"));
        if (!asset.HttpData.Any()) { return isWindows; }
        asset.HTTP = asset.HttpData.Exists(http => http.HttpProtocol == HttpProtocol.Http);
        asset.HTTPS = asset.HttpData.Exists(http => http.HttpProtocol == HttpProtocol.Https);
        asset.HttpTitle = asset.HttpData.Find(http => !string.IsNullOrWhiteSpace(http.HttpTitle))?.HttpTitle ?? string.Empty;
        asset.HttpServer = asset.HttpData.Find(http => http.HttpProtocol == HttpProtocol.Http && !string.IsNullOrWhiteSpace(http.HttpServer))?.HttpServer ?? string.Empty;
        asset.HttpsServer = asset.HttpData.Find(http => http.HttpProtocol == HttpProtocol.Https && !string.IsNullOrWhiteSpace(http.HttpServer))?.HttpServer ?? string.Empty;
        recognitionManager.UpdateDeviceData(asset, CaptureProtocol.HttpReply, JsonConvert.SerializeObject(asset.HttpData), dbContext);
        return isWindows;
    }

    /// <summary>
    /// Port 80 is probed only for non-Windows devices, after a wider port scan. Each probe can set
    /// isWindows by ref, which skips the probes after it. 443 is skipped for IsCisco, VCenter and
    /// Linux. 8080 and 8443 are also skipped for Esxi, and run only when no HTTP (or, for 8443,
    /// HTTPS) reply was found yet. Example: a reply on port 80 means 8080 is not probed, but 8443
    /// still is.
    /// </summary>
    private static bool ScanHttp(IScanningAsset asset, bool isWindows, IScanConfig config)
    {
        if (isWindows)
        {
            Logger.LogSection(LogSection.IPScanHttp, LogLevel.Trace, asset, "Skipping HTTP, Windows detected");
        }
        else
        {
            asset.PortScanner.ScanOpenPortTCP(new[] { 21, asset.SshPort <= 0 ? 22 : asset.SshPort, 23, 25, 80, 443, 8080, 8443, 8008, 62078, asset.SipPort, 9100 });
            WebProbe.ProbeHttpEndpoint(80, HttpProtocol.Http, asset, config, ref isWindows);
        }
        if (!isWindows && !asset.IsCisco && asset.AssetType != AssetTypes.VCenter && asset.AssetType != AssetTypes.Linux)
        {
            WebProbe.ProbeHttpEndpoint(443, HttpProtocol.Https, asset, config, ref isWindows);
        }
        else
        {
            LogHttpSkip(asset, isWindows, "Skipping HTTPS");
        }
        if (!isWindows && !asset.IsCisco && asset.AssetType != AssetTypes.Esxi && asset.AssetType != AssetTypes.VCenter && asset.AssetType != AssetTypes.Linux
            && asset.HttpData.TrueForAll(http => http.HttpProtocol != HttpProtocol.Http))
        {
            WebProbe.ProbeHttpEndpoint(8080, HttpProtocol.Http, asset, config, ref isWindows);
        }
        else
        {
            LogHttpSkip(asset, isWindows, "Skipping HTTP 8080");
        }
        if (!isWindows && !asset.IsCisco && asset.AssetType != AssetTypes.Esxi && asset.AssetType != AssetTypes.VCenter && asset.AssetType != AssetTypes.Linux
            && asset.HttpData.TrueForAll(http => http.HttpProtocol != HttpProtocol.Https))
        {
            WebProbe.ProbeHttpEndpoint(8443, HttpProtocol.Https, asset, config, ref isWindows);
        }
        else
        {
            LogHttpSkip(asset, isWindows, "Skipping HTTP 8443");
        }
        return isWindows;
    }

    /// <summary>
    /// Assembles messages such as "Skipping HTTPS, Windows detected, Linux detected".
    /// </summary>
    private static void LogHttpSkip(IScanningAsset asset, bool isWindows, string reason)
    {
        var message = reason;
        if (isWindows) { message += ", Windows detected"; }
        if (asset.IsCisco) { message += ", Cisco detected"; }
        message = AppendAssetTypeReason(asset, message);
        Logger.LogSection(LogSection.IPScanHttp, LogLevel.Trace, asset, message);
    }

    private static string AppendAssetTypeReason(IScanningAsset asset, string message)
    {
        switch (asset.AssetType)
        {
            case AssetTypes.Esxi:
                message += ", VMware server detected";
                break;
            case AssetTypes.VCenter:
                message += ", VMware vCenter detected";
                break;
            case AssetTypes.Linux:
                message += ", Linux detected";
                break;
        }
        return message;
    }

    /// <summary>
    /// SMTP is probed unless the device answered SNMP; the Smtp duplicate flag forces the probe
    /// anyway. Unlike FTP, the Windows state is not a condition here.
    /// </summary>
    private static bool ScanSmtpIfNeeded(IScanningAsset asset, bool isWindows, DuplicateFlags duplicateFlags)
    {
        if (!asset.SNMP || (duplicateFlags & DuplicateFlags.Smtp) == DuplicateFlags.Smtp)
        {
            isWindows = ScanSmtp(asset, isWindows);
        }
        else
        {
            var message = "Skipping SMTP";
            if (asset.SNMP) { message += ", SNMP"; }
            if ((duplicateFlags & DuplicateFlags.Smtp) == DuplicateFlags.Smtp) { message += ", duplicate with SMTP"; }
            Logger.LogSection(LogSection.IPScanMacAddress, LogLevel.Trace, asset, message);
        }
        return isWindows;
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||. FTP is probed when the device is neither Windows nor SNMP,
    /// or when the Ftp duplicate flag is set. Example: Windows, no SNMP and the flag set gives a
    /// probe; Windows with the flag clear gives a skip.
    /// </summary>
    private static bool ScanFtpIfNeeded(IScanningAsset asset, bool isWindows, IDbContext dbContext, DuplicateFlags duplicateFlags)
    {
        if (!isWindows && !asset.SNMP || (duplicateFlags & DuplicateFlags.Ftp) == DuplicateFlags.Ftp)
        {
            isWindows = ScanFtp(asset, isWindows, dbContext);
        }
        else
        {
            var message = "Skipping FTP";
            if (isWindows) { message += ", Windows"; }
            if (asset.SNMP) { message += ", SNMP"; }
            if ((duplicateFlags & DuplicateFlags.Ftp) == DuplicateFlags.Ftp) { message += ", duplicate with FTP"; }
            Logger.LogSection(LogSection.IPScanMacAddress, LogLevel.Trace, asset, message);
        }
        return isWindows;
    }

    /// <summary>
    /// Any open port 21 sets FTP, and a non-blank banner is stored for recognition. A banner
    /// matching the service text tested here marks the device as Windows. A true input is never set
    /// back to false.
    /// </summary>
    private static bool ScanFtp(IScanningAsset asset, bool isWindows, IDbContext dbContext)
    {
        if (asset.PortScanner.CheckOpenPortTcp(21))
        {
            asset.FTP = true;
            asset.FtpHeader = asset.PortScanner.GetPortHeader(asset.IpAddress, 21, asset.FtpHeader);
            if (!string.IsNullOrWhiteSpace(asset.FtpHeader))
            {
                recognitionManager.UpdateDeviceData(asset, CaptureProtocol.FtpReply, asset.FtpHeader, dbContext);
            }
            if (asset.FtpHeader.CaseInsensitiveContains("microsoft ftp service")) { isWindows = true; }
            Logger.LogSection(LogSection.IPScanMacAddress, LogLevel.Trace, asset, "FTP: " + asset.FtpHeader?.TrimEnd('\0', '\r', '\n'));
        }
        else
        {
            Logger.LogSection(LogSection.IPScanMacAddress, LogLevel.Trace, asset, "No FTP");
        }
        return isWindows;
    }

    private static bool ScanSmtp(IScanningAsset asset, bool isWindows)
    {
        if (asset.PortScanner.CheckOpenPortTcp(25))
        {
            asset.SMTP = true;
            asset.SMTPHeader = asset.PortScanner.GetPortHeader(asset.IpAddress, 25, asset.SMTPHeader);
            // Banner tests run in order and the first match wins. The first text marks Windows;
            // "phne_" sets Linux and the last text sets Unix, and both of those clear isWindows.
            if (asset.SMTPHeader.ToLowerInvariant().Contains("microsoft esmtp mail service"))
            {
                isWindows = true;
            }
            else if (asset.SMTPHeader.ToLowerInvariant().Contains("phne_"))
            {
                isWindows = false;
                asset.AssetType = AssetTypes.Linux;
            }
            else if (asset.SMTPHeader.ToLowerInvariant().Contains("hp-ux"))
            {
                isWindows = false;
                asset.AssetType = AssetTypes.Unix;
            }
            Logger.LogSection(LogSection.IPScanMacAddress, LogLevel.Trace, asset, "SMTP: " + asset.SMTPHeader?.TrimEnd('\0', '\r', '\n'));
        }
        else
        {
            Logger.LogSection(LogSection.IPScanMacAddress, LogLevel.Trace, asset, "No SMTP");
        }
        return isWindows;
    }

    /// <summary>
    /// Port 135 counts only when it is open and the RPC probe also succeeds. CheckRpc, the NetBIOS
    /// API, Nbtstat and the SMB/DNS checks then fill the names, domain and MAC in that order. When
    /// a name exists, AssetUnique becomes Domain\Name\SiteId, for example "CORP\PC1\1"; with no
    /// domain it starts with a backslash.
    /// </summary>
    private static bool CheckWindowsPorts(IScanningAsset asset)
    {
        bool isWindows = false;
        Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Starting port scan");
        bool port135Open = asset.PortScanner.CheckOpenPortTcp(135);
        bool rpcProbeOk = false;
        if (port135Open)
        {
            rpcProbeOk = HardwareScanners.ProbeRpc(asset.IpAddress);
        }
        asset.Port135Open = port135Open & rpcProbeOk;
        var rpcResult = rpcProbeOk ? "successful" : "failed";
        Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Port 135 " + (port135Open ? "open, RPC probe " + rpcResult : "closed"));
        isWindows = CheckRpc(asset, isWindows);
        asset.Port139Open = asset.PortScanner.CheckOpenPortTcp(139);
        Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Port 139 " + (asset.Port139Open ? "open" : "closed"));
        asset.Port445Open = asset.PortScanner.CheckOpenPortTcp(445);
        Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Port 445 " + (asset.Port445Open ? "open" : "closed"));
        isWindows = CheckNetBiosNetApi(asset, isWindows);
        isWindows = CheckNbtstat(asset, isWindows);
        CheckSmbAndDns(asset);
        if (!string.IsNullOrWhiteSpace(asset.AssetName))
        {
            asset.AssetUnique = $"{asset.Domain}\\{asset.AssetName}\\{ServiceStart.ScanConfig.SiteId}";
        }
        Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Windows checks done, result: " + (isWindows ? "Windows" : "not Windows"));
        return isWindows;
    }

    /// <summary>
    /// Reachable RPC means Windows unless the SSH banner says otherwise. With SSH disabled or its
    /// port closed, the result is Windows. A banner containing either of the two texts tested here
    /// counts as not Windows. A banner with neither text gives Windows.
    /// </summary>
    private static bool CheckRpc(IScanningAsset asset, bool isWindows)
    {
        if (!asset.Port135Open) { return isWindows; }
        var sshPort = asset.SshPort <= 0 ? 22 : asset.SshPort;
        if (asset.NoSsh || !asset.PortScanner.CheckOpenPortTcp(sshPort)) { return true; }
        HardwareScanners.ReadSshBanner(asset, sshPort);
        if (string.IsNullOrWhiteSpace(asset.SSHServer) || !asset.SSHServer.ToLowerInvariant().Contains("sun"))
        {
            if (!asset.SSHServer.CaseInsensitiveContains("hpn"))
            {
                isWindows = true;
            }
            else
            {
                Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "HP-UX RPC is not Windows, SSH: " + asset.SSHServer);
            }
        }
        else
        {
            Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Sun RPC is not Windows, SSH: " + asset.SSHServer);
        }
        return isWindows;
    }

    /// <summary>
    /// Runs when port 139 or 445 is open. A major version below 5, but not 0, marks the device as
    /// not Windows and sets Hostname from AssetName; other versions set Hostname to Domain\Name.
    /// Both paths set AssetUnique to NetbiosDomain\NetbiosName\SiteId. Example: "4" gives not
    /// Windows, while "10" and "0" leave isWindows as it was.
    /// </summary>
    private static bool CheckNetBiosNetApi(IScanningAsset asset, bool isWindows)
    {
        if (!asset.Port139Open && !asset.Port445Open) { return isWindows; }
        Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Trying GetNetBiosInfo From Net Api");
        HardwareScanners.GetNetBiosInfo(asset);
        if (!string.IsNullOrWhiteSpace(asset.NetbiosName))
        {
            Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, $"Netbios name:{asset.NetbiosName}, version: {asset.VersionMajor}.{asset.VersionMinor}");
            if (int.Parse(asset.VersionMajor) < 5 && int.Parse(asset.VersionMajor) != 0)
            {
                isWindows = false;
                if (string.IsNullOrWhiteSpace(asset.Description))
                {
                    asset.Description = $"{asset.NetbiosDomain}\\{asset.NetbiosName} {asset.VersionMajor}.{asset.VersionMinor}";
                }
                asset.Hostname = asset.AssetName;
                asset.AssetUnique = $"{asset.NetbiosDomain}\\{asset.NetbiosName}\\{ServiceStart.ScanConfig.SiteId}";
            }
            else
            {
                asset.Hostname = asset.NetbiosDomain + "\\" + asset.NetbiosName;
                asset.AssetUnique = $"{asset.NetbiosDomain}\\{asset.NetbiosName}\\{ServiceStart.ScanConfig.SiteId}";
            }
        }
        else
        {
            Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "GetNetBiosInfo From Net Api failed");
        }
        return isWindows;
    }

    /// <summary>
    /// Skipped when the NetBIOS name, domain and MAC are all known. A name or domain containing
    /// control characters is ignored. The NetBIOS MAC is appended and the manufacturer recomputed
    /// from asset.Mac. A domain of "mshome" (any case) forces Windows, even when the probe got no
    /// reply.
    /// </summary>
    private static bool CheckNbtstat(IScanningAsset asset, bool isWindows)
    {
        if (!string.IsNullOrWhiteSpace(asset.NetbiosName) && !string.IsNullOrWhiteSpace(asset.NetbiosDomain) && !string.IsNullOrWhiteSpace(asset.Mac))
        {
            return isWindows;
        }
        Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Trying Nbtstat");
        var probeResult = NbtstatProbe.NetbiosProbe(IPAddress.Parse(asset.IpAddress));
        if (probeResult != null)
        {
            Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Domain and name from netbios: " + probeResult.DomainName + "\\" + probeResult.ComputerName);
            if (!string.IsNullOrEmpty(probeResult.ComputerName) && !probeResult.ComputerName.Any(char.IsControl))
            {
                asset.AssetName = probeResult.ComputerName;
                asset.NetbiosName = probeResult.ComputerName;
            }
            if (!string.IsNullOrEmpty(probeResult.DomainName) && !probeResult.DomainName.Any(char.IsControl))
            {
                asset.Domain = probeResult.DomainName;
                asset.NetbiosDomain = probeResult.DomainName;
            }
            var macFromNetbios = probeResult.MacAddress;
            Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "MAC from netbios: " + macFromNetbios + " (previous: " + asset.Mac + ")");
            asset.MacAddresses.AddLast(macFromNetbios);
            asset.Manufacturer = HardwareScanners.GetManufacturerFromMac(asset.Mac, ServiceStart.ScanConfig);
        }
        else
        {
            Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Nbtstat failed");
        }
        if (string.Equals(asset.Domain, "mshome", StringComparison.InvariantCultureIgnoreCase))
        {
            Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Mshome workgroup");
            isWindows = true;
        }
        return isWindows;
    }

    /// <summary>
    /// Runs only with port 445 open and no clean domain. After the SMB NetBIOS lookup, a missing or
    /// garbled name falls back to the first label of the DNS name, so "nas01.corp.local" gives
    /// "nas01", and IsAssetNameDerivedFromDns is set.
    /// </summary>
    private static void CheckSmbAndDns(IScanningAsset asset)
    {
        if (!asset.Port445Open || !string.IsNullOrWhiteSpace(asset.Domain) && !asset.Domain.Any(char.IsControl)) { return; }
        CheckSmbNetbios(asset);
        if (string.IsNullOrWhiteSpace(asset.AssetName) || asset.AssetName.Any(char.IsControl))
        {
            Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Trying IP to DNS conversion");
            asset.DNSName = AssetDnsNameResolver.GetDnsName(asset);
            if (!string.IsNullOrWhiteSpace(asset.DNSName))
            {
                asset.IsAssetNameDerivedFromDns = true;
                asset.AssetName = asset.DNSName.Contains('.') ? asset.DNSName.Split('.')[0] : asset.DNSName;
            }
            Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Ip to DNS conversion done");
        }
        // A hostname of "localhost" (any case) is replaced by "Nas-Localhost".
        if (string.Equals(asset.Hostname, "localhost", StringComparison.InvariantCultureIgnoreCase))
        {
            asset.Hostname = "Nas-Localhost";
        }
    }

    /// <summary>
    /// Asks SMB for the computer name and domain when the NetBIOS pair is incomplete. Each value
    /// found overwrites both the asset field and its NetBIOS counterpart.
    /// </summary>
    private static void CheckSmbNetbios(IScanningAsset asset)
    {
        if (!string.IsNullOrWhiteSpace(asset.NetbiosName) && !string.IsNullOrWhiteSpace(asset.NetbiosDomain) && !asset.Domain.Any(char.IsControl))
        {
            return;
        }
        Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "Trying SMB Netbios");
        var hostDetails = SmbOsDetector.GetHostDetails(IPAddress.Parse(asset.IpAddress));
        if (!hostDetails.IsNullOrEmpty())
        {
            if (hostDetails.TryGetValue("ComputerName", out var computerName))
            {
                asset.AssetName = computerName;
                asset.NetbiosName = computerName;
            }
            if (hostDetails.TryGetValue("Domain", out var domain))
            {
                asset.Domain = domain;
                asset.NetbiosDomain = domain;
            }
            Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, $"Domain and name from netbios via SMB: '{domain}\\{computerName}'");
        }
    }

    private static DuplicateFlags GetDuplicateFlags(IScanningAsset asset, IDbConnection conn)
    {
        Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Checking existing duplicate");
        var flags = DuplicateFlags.None;
        using (var adapter = DB.Instance.NewDbDataAdapter())
        {
            adapter.SelectCommand = DB.Instance.NewDbCommand("SELECT   CASE WHEN MAX(CASE WHEN (FTPheader <> '' AND FTPheader IS NOT NULL) THEN 1 ELSE 0 END) = 1 THEN 1 ELSE 0 END AS FTPheader,   CASE WHEN MAX(CASE WHEN (SMTPheader <> '' AND SMTPheader IS NOT NULL) THEN 1 ELSE 0 END) = 1 THEN 1 ELSE 0 END AS SMTPheader FROM tblAssets a    JOIN tblAssetCustom c on a.AssetID = c.AssetID WHERE    (Mac = '' OR Mac IS NULL)   AND IPAddress = @ip   AND Assettype <> @windows ", conn);
            DB.Instance.AddParameterWithValue(adapter.SelectCommand, "@ip", asset.IpAddress);
            DB.Instance.AddParameterWithValue(adapter.SelectCommand, "@windows", -1);
            using (var table = new DataTable())
            {
                adapter.Fill(table);
                foreach (DataRow row in table.Rows)
                {
                    if (Convert.ToBoolean(row["FTPheader"])) { flags |= DuplicateFlags.Ftp; }
                    if (Convert.ToBoolean(row["SMTPheader"])) { flags |= DuplicateFlags.Smtp; }
                }
            }
        }
        DB.Instance.CloseConn(conn);
        return flags;
    }

    public static string GetAssetDisplayName(IScanningAsset asset)
    {
        var name = asset.AssetName;
        if (!string.IsNullOrWhiteSpace(name)) { return name; }
        name = asset.Hostname;
        if (!string.IsNullOrWhiteSpace(name)) { return name; }
        asset.DNSName = AssetDnsNameResolver.GetDnsName(asset);
        name = asset.DNSName;
        if (!string.IsNullOrWhiteSpace(name)) { return name; }
        if (asset.AssetType == AssetTypes.IpadIphone)
        {
            name = "Ipad/Iphone " + asset.IpAddress;
        }
        else if (asset.AssetType != AssetTypes.Esxi && asset.AssetType != AssetTypes.VCenter)
        {
            if (!string.IsNullOrWhiteSpace(asset.HttpTitle))
            {
                name = MyStrings.Left(asset.HttpTitle, 50);
            }
            else
            {
                name = asset.Manufacturer + " " + asset.IpAddress.Trim();
            }
        }
        else
        {
            name = "VMware " + asset.IpAddress.Trim();
        }
        return name;
    }

    /// <summary>
    /// Uses only Snmp-family credentials. isWindows can only change from false to true here, via
    /// IsWindowsSnmp.
    /// </summary>
    private static bool ScanSnmp(ScanningAsset asset, IDbConnection conn, IDbContext dbContext, bool isWindows, bool windowsCheck, bool alreadyScanned)
    {
        Logger.LogSection(LogSection.IPScan, LogLevel.Trace, asset, "Starting SNMP scan");
        var credentials = new List<ICredential>();
        credentials.AddRange(asset.Credentials.Get(CredentialFamily.Snmp));
        credentialScanner.ScanSnmp(asset, credentials, conn, dbContext, windowsCheck, alreadyScanned);
        isWindows |= asset.IsWindowsSnmp;
        Logger.LogSection(LogSection.IPScanWindows, LogLevel.Trace, asset, "SNMP Windows check done, result: " + (isWindows ? "Windows" : "not Windows"));
        return isWindows;
    }

    /// <summary>
    /// Saves one device row. Returns null when the type is excluded, when the duplicate check
    /// cancels, or when asset creation must stop; those exits skip IncrementTotalProcessed, the
    /// warranty step and the connection close. Errors inside the try are logged, and the asset is
    /// still returned.
    /// </summary>
    public static ScanningAsset UpdateAsset(ScanningAsset e, IDbConnection conn, IDateTimeService dateTimeService, bool snmp, bool lsAgent, Dictionary<AssetField, AssetChangeSource> changedFields)
    {
        using (var d2 = new DataTable())
        {
            var CMD = DB.Instance.NewDbDataAdapter();
            var dr = d2.NewRow();
            Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Trace, e, "Starting update checks");
            try
            {
                // With snmp and lsAgent both false this is an IP scan, which stamps
                // ServiceVersion, Scanserver and LastIPScan.
                var isIpScan = !snmp && !lsAgent;
                if (AssetTypeIsExcludeFromIpScan(e))
                {
                    Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Trace, e, "Skipping: asset type excluded");
                    CMD.Dispose();
                    return null;
                }
                DuplicateCheckResult? duplicateresult = null;
                if (DuplicateCheckIsCanceled(e, conn, ref duplicateresult)) { return null; }

                // After an AssetUniqueChanged result, the row is also matched by AssetID, so the
                // existing record is updated under its new unique key.
                // BuildDevSTasSelectCommand_AssetID adds @AssetID under the same condition, and
                // the two conditions must stay identical.
                string commandText = "SELECT * FROM tblAssets WHERE AssetUnique=@AssetUnique";
                if (duplicateresult == DuplicateCheckResult.AssetUniqueChanged && e.AssetIdNumeric > 0)
                {
                    commandText += " OR AssetID=@AssetID";
                }
                CMD.SelectCommand = DB.Instance.NewDbCommand(commandText, conn);
                DB.Instance.AddParameterWithValue(CMD.SelectCommand, "@AssetUnique", e.AssetUnique);
                BuildDevSTasSelectCommand_AssetID(e, duplicateresult, CMD);
                CMD.Fill(d2);
                // LoadDuplicateRows adds rows only when this lookup found none.
                LoadDuplicateRows(e, conn, d2, CMD);

                // When hasScanData is false, an existing asset only gets its last-tried fields,
                // and SaveDevice skips the full save.
                bool hasScanData = ShouldSaveScanData(e, d2);
                bool isNew = false;
                var now = dateTimeService.GetDatabaseDateTime();
                if (d2.Rows.Count == 0)
                {
                    Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Trace, e, "Adding new asset");
                    // Creation is checked again just before inserting, so a stop that happened
                    // during the scan still prevents the new row.
                    if (ServiceStart.ScanConfig.ShouldStopAssetCreation(conn))
                    {
                        return null;
                    }
                    isNew = BuildDevSTforNewAsset(e, dr, isIpScan, now, d2);
                }
                else
                {
                    Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Trace, e, "Updating existing asset");
                    dr = d2.Rows[0];
                    e.AssetID = dr["AssetID"].ToString();
                    // FirstScan is true when Firstseen equals Lastseen in the stored row.
                    e.FirstScan = Utils.FixDbNullNullableDateTime(dr["Firstseen"]) == Utils.FixDbNullNullableDateTime(dr["Lastseen"]);
                    e.CreatedBy = (AssetCreatedBy)Utils.FixDbNullInt(dr["CreatedBy"]);
                    // The context carries hasScanData through SetIsNew and isIpScan through
                    // SetIsDeleted. UpdateExistingAsset reads them back with the matching getters.
                    var syncContext = new AssetSyncContext();
                    syncContext.SetAsset(e);
                    syncContext.SetConnection(conn);
                    syncContext.SetIsNew(hasScanData);
                    syncContext.SetRow(dr);
                    syncContext.SetLastSeen(now);
                    syncContext.SetIsDeleted(isIpScan);
                    syncContext.SetAdapter(CMD);
                    syncContext.SetTable(d2);
                    UpdateExistingAsset(syncContext);
                }
                var updateArgs = new DeviceUpdateArgs();
                updateArgs.SetAsset(e);
                updateArgs.SetConnection(conn);
                updateArgs.SetDateTimeService(dateTimeService);
                updateArgs.SetIsLsAgentScan(lsAgent);
                updateArgs.SetChangedFields(changedFields);
                updateArgs.SetIsNew(isNew);
                updateArgs.SetHasScanData(hasScanData);
                updateArgs.SetIsIpScan(isIpScan);
                updateArgs.SetRow(dr);
                updateArgs.SetNow(now);
                updateArgs.SetAdapter(CMD);
                updateArgs.SetTable(d2);
                // SaveDevice writes the rows and dependent data. Old scan errors are deleted
                // before the current ones are logged, so the stored error list reflects this scan
                // only.
                SaveDevice(updateArgs, duplicateresult);
                computerScanning.DeleteOldScanErrors(e, conn);
                if (!hasScanData)
                {
                    AddSshErrors(e);
                }
                LogAssetErrors(e, conn);
            }
            catch (Exception ex)
            {
                Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Error, e, ex, null);
            }
        }

        ServiceStart.ScanConfig.IncrementTotalProcessed();
        SaveAssetInformationToInventory(e, conn);

        DB.Instance.CloseConn(conn);
        return e;
    }

    /// <summary>
    /// Returns false in two cases. First: an existing row stored as Mac, a scan that says Linux,
    /// and not the combination of no errors with an SSH flag or banner. Second: errors exist and no
    /// MAC is known. Example: stored Mac, scanned Linux, SSH false and no banner gives false, so
    /// the record keeps its data.
    /// </summary>
    private static bool ShouldSaveScanData(ScanningAsset e, DataTable dt)
    {
        return (dt.Rows.Count <= 0 || e.AssetType != AssetTypes.Linux || !e.AssetErrors.Any() && (e.SSH || !string.IsNullOrEmpty(e.SSHServer)) || (AssetTypes)dt.Rows[0]["AssetType"] != AssetTypes.Mac)
            && (!e.AssetErrors.Any() || !e.MacAddresses.IsNullOrEmpty() || !string.IsNullOrEmpty(e.Mac));
    }

    /// <summary>
    /// The warranty lookup needs both a serial number and a manufacturer.
    /// </summary>
    private static void SaveAssetInformationToInventory(ScanningAsset e, IDbConnection conn)
    {
        if (!string.IsNullOrWhiteSpace(e.SerialNumber) && !string.IsNullOrWhiteSpace(e.Manufacturer))
        {
            warrantyScanning.AddAssetIfNeeded(e, conn);
        }
    }

    private static void BuildDevSTasSelectCommand_AssetID(ScanningAsset e, DuplicateCheckResult? duplicateresult, DbDataAdapter CMD)
    {
        if (duplicateresult == DuplicateCheckResult.AssetUniqueChanged && e.AssetIdNumeric > 0)
        {
            DB.Instance.AddParameterWithValue(CMD.SelectCommand, "@AssetID", e.AssetIdNumeric);
        }
    }

    /// <summary>
    /// Without an IP, the duplicate check runs only for VCenter assets that have MACs; every other
    /// such asset proceeds. Both delete results and InsertErrorFound cancel the save. For
    /// InsertErrorFound with a known numeric ID, the asset errors are still logged against that ID.
    /// Other results continue and affect later steps, such as AssetUniqueChanged in the select and
    /// OtAssetMatched in SetSnmpOid.
    /// </summary>
    private static bool DuplicateCheckIsCanceled(ScanningAsset e, IDbConnection conn, ref DuplicateCheckResult? duplicateresult)
    {
        if (string.IsNullOrWhiteSpace(e.IpAddress))
        {
            if (!(e.AssetType == AssetTypes.VCenter && e.MacAddresses?.Any() == true))
            {
                return false;
            }
        }

        duplicateresult = duplicateChecker.CheckForDuplicates(e, conn);
        if (duplicateresult.HasValue)
        {
            switch (duplicateresult.Value)
            {
                case DuplicateCheckResult.DeleteScanAssetTypeChanged:
                    Logger.DBG("Skipping unknown device '" + e.IpAddress + "', found similar Windows asset. Check credentials for IP-range scanning.");
                    Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Trace, e, "Skipping unknown device, found similar Windows asset.");
                    return true;
                case DuplicateCheckResult.DeleteScanForAssetTypesInExcludeList:
                    Logger.DBG("Skipping unknown device '" + e.IpAddress + "', found similar OT asset.");
                    Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Trace, e, "Skipping unknown device, found similar OT asset.");
                    return true;
                case DuplicateCheckResult.InsertErrorFound:
                    Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Trace, e, "Skipping: error while checking duplicates.");
                    if (e.AssetIdNumeric < 1) return true;
                    Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Trace, e, "Deleting old scan errors and logging asset errors.");
                    computerScanning.DeleteOldScanErrors(e, conn);
                    foreach (var error in e.AssetErrors)
                    {
                        DbLogging.LogAssetError(error.Errortype, e.AssetIdNumeric, error.ErrorText, conn, null);
                    }
                    return true;
            }
        }
        return false;
    }

    private static void LogAssetErrors(ScanningAsset e, IDbConnection conn)
    {
        foreach (var error in e.AssetErrors)
        {
            Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Trace, e, "Adding error: " + error.Errortype + " - " + error.ErrorText);
            DbLogging.LogAssetError(error.Errortype, e.AssetIdNumeric, error.ErrorText, conn, null);
        }
    }

    /// <summary>
    /// Fills a new tblAssets row. The MAC passes the blacklist filter, name and description are
    /// trimmed and cut to 200 and 250 characters, CreatedBy is set to 1 and CloudStatusId to 0.
    /// IPnumeric becomes DBNull when IPtoIPnumeric returns null. LastSeen is set only when
    /// HandleNewAssetLastSeen allows it.
    /// </summary>
    private static bool BuildDevSTforNewAsset(ScanningAsset e, DataRow dr, bool isIpScan, DateTime now, DataTable dt)
    {
        bool isNew = true;
        e.FirstScan = true;
        dr["AssetUnique"] = e.AssetUnique;
        dr["Ipaddress"] = e.IpAddress;
        dr["IPnumeric"] = (object)IpTools.IPtoIPnumeric(e.IpAddress) ?? DBNull.Value;
        dr["Mac"] = ServiceStart.ScanConfig.MacAddressBlackListFilter.Filter(e.Mac);
        dr["ManualMAC"] = false;
        dr["Domain"] = e.Domain;
        dr["AssetType"] = e.AssetType;
        dr["Assetname"] = MyStrings.Left(e.AssetName.Trim(), 200);
        dr["Description"] = MyStrings.Left(e.Description.Trim(), 250);
        SetServiceVersion(isIpScan, dr);
        dr["FirstSeen"] = now;
        dr["siteID"] = ServiceStart.ScanConfig.SiteId;
        dr["CloudStatusId"] = 0;
        dr["CreatedBy"] = 1;
        SetUptime(e, dr);
        dr["lasttried"] = now;
        SetLastTriggered(e, dr, now);
        HandleNewAssetLastSeen(e, dr, now);
        dr["LocationID"] = ServiceStart.ScanConfig.TsysIPLocations.GetLocationIdForIp(e.IpAddress);
        dt.Rows.Add(dr);
        Logger.LogSection(LogSection.AssetChanges, LogLevel.Trace, "Creating new asset with IP " + e.IpAddress + ", unique " + e.AssetUnique + " and type " + e.AssetType);
        return isNew;
    }

    private static void BuildDevSTforExistingAsset(ScanningAsset e, DataRow dr, DateTime now, bool isIpScan)
    {
        dr.BeginEdit();
        dr["AssetUnique"] = e.AssetUnique;

        var currentIpInDb = Utils.FixDbNull<string>(dr["Ipaddress"]);
        if ((ConfigurationManager.AppSettings["OverridePrivateIpWithPublic"] ?? string.Empty) == "1" && !string.IsNullOrEmpty(e.IpAddress)
            || string.IsNullOrWhiteSpace(currentIpInDb) || !IpTools.IsPrivateIp(currentIpInDb)
            || string.IsNullOrWhiteSpace(e.IpAddress) || !IpTools.IsPublicIp(e.IpAddress))
        {
            Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Trace, e, $"IP address will be updated (current: {currentIpInDb}, new: {e.IpAddress})");
            dr["Ipaddress"] = e.IpAddress;
            dr["IPnumeric"] = (object)IpTools.IPtoIPnumeric(e.IpAddress) ?? DBNull.Value;
            dr["LocationID"] = ServiceStart.ScanConfig.TsysIPLocations.GetLocationIdForIp(e.IpAddress);
        }
        else
        {
            Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Trace, e, $"IP address will not be updated (current: {currentIpInDb}, new: {e.IpAddress})");
            if (dr["LocationID"] == null || dr["LocationID"] is DBNull) dr["LocationID"] = ServiceStart.ScanConfig.TsysIPLocations.GetLocationIdForIp(e.IpAddress);
        }

        // The Assign and Handle helpers respect the lock columns for name, description and type,
        // and the manual MAC flag.
        AssignMac(e, dr);
        AssignAssetType(e, dr);
        AssignAssetName(e, dr);
        HandleDescriptionChange(e, dr);
        HandleAssetDomainName(e, dr);
        SetSiteId(dr);
        SetUptime(e, dr);
        dr["lasttried"] = now;
        SetLastTriggered(e, dr, now);
        HandleScanLastSeen(e, dr, now);
        SetServiceVersion(isIpScan, dr);
        dr["LocationID"] = ServiceStart.ScanConfig.TsysIPLocations.GetLocationIdForIp(e.IpAddress);
        dr.EndEdit();
        Logger.LogSection(LogSection.AssetChanges, LogLevel.Trace, "Editing existing asset " + dr["assetid"] + " with IP " + e.IpAddress + ", unique " + e.AssetUnique + " and type " + e.AssetType);
    }

    /// <summary>
    /// With scan data, all fields are rewritten and SaveDevice saves them later. Without scan data,
    /// an IP scan only stamps the server and times and writes the row immediately, because
    /// SaveDevice returns early in that case. A non-IP scan without scan data changes nothing.
    /// </summary>
    private static void UpdateExistingAsset(AssetSyncContext context)
    {
        var e = context.GetAsset();
        var conn = context.GetConnection();
        var hasScanData = context.GetIsNew();
        var dr = context.GetRow();
        var now = context.GetLastSeen();
        var isIpScan = context.GetIsDeleted();
        var CMD = context.GetAdapter();
        var dt = context.GetTable();
        if (hasScanData)
        {
            BuildDevSTforExistingAsset(e, dr, now, isIpScan);
            return;
        }
        if (isIpScan)
        {
            dr.BeginEdit();
            dr["Scanserver"] = ServiceStart.ScanConfig.ThisServer;
            if (e.ScanMethod != ScanMethod.Device) dr["LastIPScan"] = now;
            dr["Lasttried"] = now;
            SetLastTriggered(e, dr, now);
            dr.EndEdit();
            DataTableUpdater.UpdateTable(CMD, "UpdateDevice", dt, conn, false, null);
        }
    }

    /// <summary>
    /// Runs only for new rows or rows with scan data. New rows are inserted and their AssetID read
    /// back by AssetUnique; changed rows are written inside the change tracker's callback. Every
    /// later step needs that AssetID: custom fields, history, group link, errors, toners, SNMP,
    /// Esxi/VCenter data, MACs, Linux data, UPS and relations.
    /// </summary>
    private static void SaveDevice(DeviceUpdateArgs args, DuplicateCheckResult? duplicateResult)
    {
        var asset = args.GetAsset();
        var conn = args.GetConnection();
        var dateTimeService = args.GetDateTimeService();
        var lsAgent = args.GetIsLsAgentScan();
        var changedFields = args.GetChangedFields();
        var isNew = args.GetIsNew();
        var hasScanData = args.GetHasScanData();
        var isIpScan = args.GetIsIpScan();
        var row = args.GetRow();
        var now = args.GetNow();
        var adapter = args.GetAdapter();
        var table = args.GetTable();
        if (!isNew && !hasScanData) { return; }
        SetScanServer(isNew, isIpScan, row);
        SetLastIpScan(isIpScan, row, now, args.GetAsset().ScanMethod);
        SetLsAgentInfo(asset, lsAgent, row, now);
        if (asset.ScanMethod == ScanMethod.WorkgroupScan) row["LastWorkgroupScan"] = now;
        // For AssetRadar scans, a row seen only by AssetRadar or never scanned becomes AssetRadar
        // alone; otherwise it gets the asset's flags plus AssetRadar. Other scans add SubnetScan
        // to the asset's flags and OR them with the stored flags, so earlier bits are kept.
        var previousScannedBy = (ScannedBy)Utils.FixDbNullInt(row["ScannedBy"]);
        if (asset.ScanMethod == ScanMethod.AssetRadar)
        {
            row["ScannedBy"] = previousScannedBy == ScannedBy.AssetRadar || previousScannedBy == ScannedBy.NotScanned ? ScannedBy.AssetRadar : asset.ScannedBy | ScannedBy.AssetRadar;
            row["LastAssetRadarScan"] = now;
        }
        else
        {
            if ((asset.ScannedBy & ScannedBy.SubnetScan) != ScannedBy.SubnetScan)
            {
                asset.ScannedBy |= ScannedBy.SubnetScan;
            }
            row["ScannedBy"] = previousScannedBy | asset.ScannedBy;
        }
        if (isNew)
        {
            DataTableUpdater.UpdateTable(adapter, "UpdateDevice", table, conn, true, null);
            // The insert does not hand back the new key here, so AssetID is read back by
            // AssetUnique before anything else uses it.
            asset.AssetID = GetAssetIdByUnique(asset.AssetUnique, conn).ToString();
            assetChangeTracker.AddChangeLogForNewAsset(row, asset.AssetIdNumeric, AssetChangeSource.Scan, changedFields);
        }
        else
        {
            // The update runs inside the tracker's callback, so the tracker wraps the write while
            // it builds the change log.
            assetChangeTracker.AddChangeLogForChangedAsset(row, asset.AssetIdNumeric, AssetChangeSource.Scan, () => DataTableUpdater.UpdateTable(adapter, "UpdateDevice", table, conn, true, null), changedFields);
        }
        UpdateAssetCustom(asset, conn, dateTimeService, changedFields, adapter, table, duplicateResult);
        DiContainer.GetInstance<IScanHistory>().LogScan(asset, conn);
        // Adds a tblassetgrouplink row for the asset unless a row with AssetGroupID 0 already
        // exists for it.
        DB.Instance.ExecuteNonQuery(conn, "INSERT INTO tblassetgrouplink (AssetID) select AssetID from tblAssets where AssetID = @AssetID and AssetID not in (select AssetID from tblassetgrouplink where AssetGroupID=0)", DB.Instance.NewDBParameter("@AssetID", asset.AssetIdNumeric));
        AddSshErrors(asset);
        SaveToners(asset, conn);
        UpdateSNMP(asset, conn, dateTimeService);
        if (asset.AssetType == AssetTypes.Esxi)
        {
            if (asset.Esxi != null)
            {
                asset.Esxi.AssetId = int.Parse(asset.AssetID);
                SaveEsxiInfo(asset, conn);
            }
        }
        else if (asset.AssetType == AssetTypes.VCenter && asset.VCenter != null && asset.AssetID != null)
        {
            asset.VCenter.AssetId = int.Parse(asset.AssetID);
            SaveVCenterInfo(asset, conn);
        }
        macRepository.SaveMacInfo(asset, conn);
        SaveLinuxInfo(asset, conn, dateTimeService);
        SaveMacData(asset, conn, ServiceStart.ScanConfig);
        UpdateUPS(asset, conn);
        UpdateRelations(asset, conn);
    }

    /// <summary>
    /// Adds a no-SSH error for Linux, Unix or Mac types when SSH is not disabled and no banner was
    /// read.
    /// </summary>
    private static void AddSshErrors(ScanningAsset e)
    {
        if (e.NoSsh || e.SSHServer != string.Empty) { return; }
        switch (e.AssetType)
        {
            case AssetTypes.Linux:
                e.AssetErrors.Add(new AssetError { Errortype = AssetErrorType.LinuxNoSsh, ErrorText = string.Empty });
                break;
            case AssetTypes.Unix:
                e.AssetErrors.Add(new AssetError { Errortype = AssetErrorType.UnixNoSsh, ErrorText = string.Empty });
                break;
            case AssetTypes.Mac:
                e.AssetErrors.Add(new AssetError { Errortype = AssetErrorType.MacNoSsh, ErrorText = string.Empty });
                break;
        }
    }

    /// <summary>
    /// Runs only for agent scans. The general timestamp and version are always written, plus either
    /// the relay pair or the direct pair depending on LsAgentScanSource.
    /// </summary>
    private static void SetLsAgentInfo(ScanningAsset e, bool lsAgent, DataRow dr, DateTime now)
    {
        if (!lsAgent) { return; }
        e.LastLsAgent = now;
        dr["LastLsAgent"] = e.LastLsAgent;
        dr["LsAgentVersion"] = e.LsAgentVersion;
        if (e.LsAgentScanSource == LsAgentScanSource.Relay)
        {
            e.LastLsAgentThroughRelay = now;
            dr["LastLsAgentThroughRelay"] = e.LastLsAgentThroughRelay;
            dr["LsAgentVersionThroughRelay"] = e.LsAgentVersionThroughRelay;
            return;
        }
        e.LastLsAgentDirect = now;
        dr["LastLsAgentDirect"] = e.LastLsAgentDirect;
        dr["LsAgentVersionDirect"] = e.LsAgentVersionDirect;
    }

    /// <summary>
    /// Reuses the adapter and table from the tblAssets save. The commands are cleared and the table
    /// reset, so the schema is loaded fresh from tblAssetCustom. New rows start with State 1;
    /// existing rows get State 1 only when this server's MAKEACTIVE is set.
    /// </summary>
    private static void UpdateAssetCustom(ScanningAsset e, IDbConnection conn, IDateTimeService dateTimeService, Dictionary<AssetField, AssetChangeSource> changedFields, DbDataAdapter adapter, DataTable table, DuplicateCheckResult? duplicateResult)
    {
        adapter.InsertCommand = null;
        adapter.DeleteCommand = null;
        adapter.UpdateCommand = null;
        adapter.SelectCommand = DB.Instance.NewDbCommand("select * from tblAssetCustom where assetid =@assetid", conn);
        DB.Instance.AddParameterWithValue(adapter.SelectCommand, "@assetid", e.AssetIdNumeric);
        table.Reset();
        adapter.Fill(table);
        DataRow dr;
        bool isNew;
        if (table.Rows.Count == 0)
        {
            isNew = true;
            dr = table.NewRow();
            table.Rows.Add(dr);
            dr.BeginEdit();
            dr["AssetiD"] = e.AssetID;
            dr["State"] = 1;
        }
        else
        {
            isNew = false;
            dr = table.Rows[0];
            dr.BeginEdit();
            if (ServiceStart.ScanConfig.TsysAsServersCache.ThisServer.MAKEACTIVE)
            {
                dr["State"] = 1;
            }
        }
        // Text columns are trimmed, stripped of NUL characters where shown, and cut to the column
        // length.
        dr["HTTPTitle"] = MyStrings.Left(e.HttpTitle.Trim(), 500);
        dr["HttpServer"] = MyStrings.Left(e.HttpServer.Replace("\0", string.Empty).Trim(), 500);
        dr["HttpsServer"] = MyStrings.Left(e.HttpsServer.Replace("\0", string.Empty).Trim(), 500);
        dr["FTPheader"] = MyStrings.Left(e.FtpHeader.Replace("\0", string.Empty).Trim(), 500);
        dr["SMTPheader"] = MyStrings.Left(e.SMTPHeader.Replace("\0", string.Empty).Trim(), 500);
        SetSnmpOid(e, dr, duplicateResult);
        SetDnsName(e, dr);
        dr["SSHServer"] = MyStrings.Left(e.SSHServer.Trim(), 255);
        dr["DmidecodeError"] = e.DmidecodeNotInstalled;
        dr["Printerstatus"] = e.MyPrinterInfo.PrinterStatus;
        dr["HardwareVersion"] = MyStrings.Left(e.HardwareVersion.Trim(), 50);
        dr["SoftwareVersion"] = MyStrings.Left(e.SoftwareVersion.Trim(), 50);
        dr["FirmwareVersion"] = MyStrings.Left(e.FirmwareVersion.Trim(), 50);
        dr["DeviceVersion"] = MyStrings.Left(e.DeviceVersion.Trim(), 50);
        SetPrintedPages(e, dr);
        SetPrintedColorPages(e, dr);
        SetPrintedMonoPages(e, dr);
        SetLocation(e, isNew, dr);
        SetManufacturer(e, isNew, dr);
        SetContact(e, isNew, dr);
        SetModel(e, isNew, dr);
        SetSerialNumber(e, changedFields, isNew, dr);
        SetSystemSku(e, isNew, dr);
        dr["Lastchanged"] = dateTimeService.GetDatabaseDateTime();
        PrineMex.BaseClasses.ExtraDebugInfoEx.UpdateAssetWWWHeaders(e.DebugInfo, dr, ServiceStart.ScanConfig);
        dr.EndEdit();
        if (isNew)
        {
            DataTableUpdater.UpdateTable(adapter, "UpdateDeviceCust", table, conn, true, null);
            assetChangeTracker.AddChangeLogForNewAssetCustom(dr, e.AssetIdNumeric, AssetChangeSource.Scan, changedFields);
            return;
        }
        assetChangeTracker.AddChangeLogForChangedAssetCustom(dr, e.AssetIdNumeric, AssetChangeSource.Scan, () => DataTableUpdater.UpdateTable(adapter, "UpdateDeviceCust", table, conn, true, null), changedFields);
    }

    /// <summary>
    /// After an OtAssetMatched result, a non-empty stored SnmpOID is kept. Otherwise the scanned
    /// OID replaces it, even when the scanned OID is empty.
    /// </summary>
    private static void SetSnmpOid(ScanningAsset e, DataRow dr, DuplicateCheckResult? duplicateResult)
    {
        if (duplicateResult == DuplicateCheckResult.OtAssetMatched && !string.IsNullOrEmpty(dr["SnmpOID"].ToString())) { return; }
        dr["SnmpOID"] = MyStrings.Left(e.ObjectID.Trim(), 150);
    }

    /// <summary>
    /// Existing rows respect LockSystemSKU. A missing SKU clears the stored one only when
    /// ClearSkuIfNotFound is 1; the default is 0.
    /// </summary>
    private static void SetSystemSku(ScanningAsset e, bool isNew, DataRow dr)
    {
        if (!isNew && Utils.Locked(dr["LockSystemSKU"])) { return; }
        if (!string.IsNullOrEmpty(e.SystemSKU))
        {
            dr["SystemSku"] = MyStrings.Left(e.SystemSKU.Trim(), 200);
            return;
        }
        if (ConfigurationReader.GetIntSetting("ClearSkuIfNotFound", 0, null) == 1)
        {
            dr["SystemSku"] = string.Empty;
        }
    }

    /// <summary>
    /// Serialnumber is written for new rows, or for existing rows when unlocked and non-blank.
    /// SerialNumberScanned gets the scanned value unless it is empty or came from recognition.
    /// Example: a 120-character serial logs a warning and is stored as its first 100 characters.
    /// </summary>
    private static void SetSerialNumber(IScanningAsset e, IDictionary<AssetField, AssetChangeSource> changedFields, bool isNew, DataRow dr)
    {
        var serialNumber = e.SerialNumber == null ? string.Empty : e.SerialNumber.Trim();
        if (isNew || !Utils.Locked(dr["serialnumberlock"]) && !string.IsNullOrWhiteSpace(serialNumber))
        {
            dr["Serialnumber"] = MyStrings.Left(serialNumber, 100);
        }
        if (string.IsNullOrEmpty(serialNumber) || changedFields != null && changedFields.ContainsKey(AssetField.SerialNumber) && changedFields[AssetField.SerialNumber] == AssetChangeSource.Recognition)
        {
            return;
        }
        if (serialNumber.Length > 100)
        {
            Logger.Warn("Serial number for " + e.AssetUnique + " will be truncated: " + serialNumber);
        }
        dr["SerialNumberScanned"] = MyStrings.Left(serialNumber, 100);
    }

    /// <summary>
    /// Model, contact, manufacturer and location all follow the same rule: written for new rows, or
    /// when their lock column is not set.
    /// </summary>
    private static void SetModel(ScanningAsset e, bool isNew, DataRow dr)
    {
        if (isNew || !Utils.Locked(dr["Modellock"])) { dr["Model"] = MyStrings.Left(e.Model.Trim(), 200); }
    }

    private static void SetContact(ScanningAsset e, bool isNew, DataRow dr)
    {
        if (isNew || !Utils.Locked(dr["Contactlock"])) { dr["Contact"] = MyStrings.Left(e.Contact.Trim(), 200); }
    }

    private static void SetManufacturer(ScanningAsset e, bool isNew, DataRow dr)
    {
        if (isNew || !Utils.Locked(dr["Manufacturerlock"])) { dr["Manufacturer"] = MyStrings.Left(e.Manufacturer.Trim(), 200); }
    }

    private static void SetLocation(ScanningAsset e, bool isNew, DataRow dr)
    {
        if (isNew || !Utils.Locked(dr["Locationlock"])) { dr["Location"] = MyStrings.Left(e.Location.Trim(), 300); }
    }

    /// <summary>
    /// The three page counters are stored only when the text parses as an int; for example, "12a"
    /// or an empty value becomes DBNull.
    /// </summary>
    private static void SetPrintedMonoPages(ScanningAsset e, DataRow dr)
    {
        if (int.TryParse(e.MyPrinterInfo.PrintedMonoPages, out var pages)) { dr["PrintedMonoPages"] = pages.ToString(); return; }
        dr["PrintedMonoPages"] = DBNull.Value;
    }

    private static void SetPrintedColorPages(ScanningAsset e, DataRow dr)
    {
        if (int.TryParse(e.MyPrinterInfo.PrintedColorPages, out var pages)) { dr["PrintedColorPages"] = pages.ToString(); return; }
        dr["PrintedColorPages"] = DBNull.Value;
    }

    private static void SetPrintedPages(ScanningAsset e, DataRow dr)
    {
        if (int.TryParse(e.MyPrinterInfo.PrintedPages, out var pages)) { dr["Printedpages"] = pages.ToString(); return; }
        dr["Printedpages"] = DBNull.Value;
    }

    /// <summary>
    /// NUL characters are stripped from a non-empty DNS name before it is cut to 500 characters.
    /// </summary>
    private static void SetDnsName(ScanningAsset e, DataRow dr)
    {
        if (!string.IsNullOrEmpty(e.DNSName))
        {
            dr["DNSName"] = MyStrings.Left(e.DNSName.Replace("\0", string.Empty).Trim(), 500);
            return;
        }
        dr["DNSName"] = MyStrings.Left(e.DNSName.Trim(), 500);
    }

    /// <summary>
    /// SSH is expected when it is not disabled and there is a banner or the type is Linux, Unix,
    /// Esxi, Mac or VCenter. In that case LastSeen and ScanSuccessful are set only after a
    /// successful login. Example: a new Linux device whose SSH login failed is created without
    /// LastSeen.
    /// </summary>
    private static void HandleNewAssetLastSeen(ScanningAsset e, DataRow dr, DateTime now)
    {
        if (!e.NoSsh && (e.SSHServer != string.Empty || e.AssetType == AssetTypes.Linux || e.AssetType == AssetTypes.Unix || e.AssetType == AssetTypes.Esxi || e.AssetType == AssetTypes.Mac || e.AssetType == AssetTypes.VCenter))
        {
            if (!e.LoginSucceeded) { return; }
        }
        dr["LastSeen"] = now;
        e.ScanSuccessful = true;
    }

    /// <summary>
    /// Only IP scans stamp ServiceVersion.
    /// </summary>
    private static void SetServiceVersion(bool isIpScan, DataRow dr)
    {
        if (isIpScan) { dr["ServiceVersion"] = ServiceStart.ScanConfig.ServiceVersion; }
    }

    /// <summary>
    /// LastTriggered marks scans started by the NoCredentialsScan or Device methods.
    /// </summary>
    private static void SetLastTriggered(ScanningAsset e, DataRow dr, DateTime now)
    {
        if (e.ScanMethod == ScanMethod.NoCredentialsScan || e.ScanMethod == ScanMethod.Device)
        {
            dr["LastTriggered"] = now;
        }
    }

    /// <summary>
    /// An uptime of 0 is stored as DBNull.
    /// </summary>
    private static void SetUptime(ScanningAsset e, DataRow dr)
    {
        if (e.Uptime != 0)
        {
            dr["uptime"] = e.Uptime;
        }
        else
        {
            dr["uptime"] = DBNull.Value;
        }
    }

    /// <summary>
    /// LastIPScan is set for IP scans, except those using the Device scan method.
    /// </summary>
    private static void SetLastIpScan(bool isIpScan, DataRow dr, DateTime now, ScanMethod scanMethod)
    {
        if (isIpScan && scanMethod != ScanMethod.Device) { dr["LastIPScan"] = now; }
    }

    /// <summary>
    /// Scanserver is set to this server for new rows and for every IP scan.
    /// </summary>
    private static void SetScanServer(bool isNew, bool isIpScan, DataRow dr)
    {
        if (isNew | isIpScan) { dr["Scanserver"] = ServiceStart.ScanConfig.ThisServer; }
    }

    /// <summary>
    /// Works like HandleNewAssetLastSeen, but Unix is not in the SSH-expected list. When SSH is not
    /// expected, LastSeen needs a MAC, a manufacturer, a model, an allowed ping-save, or a
    /// WebServer type with HTTP data.
    /// </summary>
    private static void HandleScanLastSeen(ScanningAsset e, DataRow dr, DateTime now)
    {
        var sshExpected = !e.NoSsh && (e.SSHServer != string.Empty || e.AssetType == AssetTypes.Linux || e.AssetType == AssetTypes.Mac || e.AssetType == AssetTypes.Esxi || e.AssetType == AssetTypes.VCenter);
        if (sshExpected)
        {
            if (!e.LoginSucceeded) { return; }
            dr["LastSeen"] = now;
            e.ScanSuccessful = true;
            return;
        }
        if (!string.IsNullOrWhiteSpace(e.Mac) || !string.IsNullOrWhiteSpace(e.Manufacturer) || !string.IsNullOrWhiteSpace(e.Model) || (e.SavePingedIP && !e.DontPing || e.AssetType == AssetTypes.WebServer && e.HttpData.Any()))
        {
            dr["LastSeen"] = now;
            e.ScanSuccessful = true;
        }
    }

    /// <summary>
    /// An empty SiteId leaves the stored site unchanged.
    /// </summary>
    private static void SetSiteId(DataRow dr)
    {
        if (!string.IsNullOrEmpty(ServiceStart.ScanConfig.SiteId)) { dr["siteID"] = ServiceStart.ScanConfig.SiteId; }
    }

    /// <summary>
    /// Description is overwritten unless Descriptionlock is set.
    /// </summary>
    private static void HandleDescriptionChange(ScanningAsset e, DataRow dr)
    {
        if (!Utils.Locked(dr["Descriptionlock"]))
        {
            dr["Description"] = MyStrings.Left(e.Description.Trim(), 250);
        }
    }

    /// <summary>
    /// Domain is written for the Windows type or when it is non-empty, so an empty scanned domain
    /// never clears a stored one on other types.
    /// </summary>
    private static void HandleAssetDomainName(ScanningAsset e, DataRow dr)
    {
        if (e.AssetType == AssetTypes.Windows || !string.IsNullOrEmpty(e.Domain))
        {
            dr["Domain"] = e.Domain;
        }
    }

    /// <summary>
    /// When asset name should be up for update (setting lock etc)
    /// </summary>
    private static void AssignAssetName(ScanningAsset e, DataRow dr)
    {
        // In both branches, the name is written only when Assetnamelock is not set.
        if ((e.AssetType == AssetTypes.Mac && e.MacScanResult?.MacOSInfo != null || e.AssetType == AssetTypes.Esxi && e.Esxi != null || e.AssetType == AssetTypes.VCenter && e.VCenter != null) && !Utils.Locked(dr["Assetnamelock"]))
        {
            dr["Assetname"] = MyStrings.Left(e.AssetName.Trim(), 200);
        }
        else
        {
            if (!Utils.Locked(dr["Assetnamelock"]))
            {
                dr["Assetname"] = MyStrings.Left(e.AssetName.Trim(), 200);
            }
        }
    }

    /// <summary>
    /// A locked type stays, and so does one whose stored data OT deduplication rates higher. A
    /// stored Network or NetworkDevice is always replaced; any other stored type is replaced only
    /// by a type other than Network. Example: stored Printer with scanned Network keeps Printer;
    /// stored Network with scanned Printer becomes Printer.
    /// </summary>
    private static void AssignAssetType(ScanningAsset e, DataRow dr)
    {
        if (Utils.Locked(dr["AssetTypeLock"])) return;
        // Enum.TryParse reads the column's string form, and an unparsable value counts as Blank.
        var existingAssetType = Enum.TryParse(dr["AssetType"]?.ToString(), out AssetTypes result) ? result : AssetTypes.Blank;

        if (deduplicationManagerOT.IsExistingDataMoreImportant(e.AssetIdNumeric, existingAssetType))
        {
            return;
        }
        switch (existingAssetType)
        {
            case AssetTypes.Network:
            case AssetTypes.NetworkDevice:
                break;
            default:
                if (e.AssetType != AssetTypes.Network) break;
                return;
        }
        dr["AssetType"] = e.AssetType;
    }

    /// <summary>
    /// Do not overwrite Mac if manual or empty
    /// </summary>
    private static void AssignMac(ScanningAsset e, DataRow dr)
    {
        if (!Utils.FixDbNull<bool>(dr["ManualMAC"]) && !string.IsNullOrWhiteSpace(e.Mac))
        {
            dr["Mac"] = e.Mac;
        }
    }

    /// <summary>
    /// Uses the Linux scanning manager when LinuxDetector says so, and otherwise a repository built
    /// with this scan's date-time service.
    /// </summary>
    private static void SaveLinuxInfo(ScanningAsset e, IDbConnection conn, IDateTimeService dateTimeService)
    {
        if (LinuxDetector.UsesLinuxScanningManager(e))
        {
            DiContainer.GetInstance<ILinuxScanningManager>().SaveLinuxInfo(e, conn);
            return;
        }
        new LinuxScanningRepository(dateTimeService, DiContainer.GetInstance<ISoftwareUniManager>()).SaveLinuxInfo(e, conn);
    }

    /// <summary>
    /// Fallback when the unique-key lookup found nothing: match a tblAssets row that AssetRadar
    /// recorded during a fresh install. It tries the MAC first, then the IPv4 column, then the IPv6
    /// column, each only while nothing has been found. Rows are added to d, so UpdateAsset then
    /// treats the asset as existing.
    /// </summary>
    internal static void LoadDuplicateRows(ScanningAsset e, IDbConnection conn, DataTable d, DbDataAdapter ds)
    {
        if (d.Rows.Count == 0 && !string.IsNullOrWhiteSpace(e.Mac))
        {
            ds.SelectCommand = DB.Instance.NewDbCommand("SELECT tblAssets.* FROM tblAssets \n                                                            INNER JOIN tblAssetRadarDevice ON tblAssets.Mac = tblAssetRadarDevice.MacAddress \n                                                            WHERE tblAssets.Mac=@Mac AND tblAssetRadarDevice.DetectedDuringFreshInstall=1", conn);
            DB.Instance.AddParameterWithValue(ds.SelectCommand, "@Mac", e.Mac);
            ds.Fill(d);
        }
        if (d.Rows.Count != 0 || string.IsNullOrWhiteSpace(e.IpAddress)) { return; }
        ds.SelectCommand = DB.Instance.NewDbCommand("SELECT tblAssets.* FROM tblAssets \n                                                            INNER JOIN tblAssetRadarDevice ON tblAssets.IPAddress = tblAssetRadarDevice.Ipv4Address \n                                                            WHERE tblAssets.IpAddress=@IpAddress AND tblAssetRadarDevice.DetectedDuringFreshInstall=1", conn);
        DB.Instance.AddParameterWithValue(ds.SelectCommand, "@IpAddress", e.IpAddress);
        ds.Fill(d);
        if (d.Rows.Count != 0) { return; }
        ds.SelectCommand = DB.Instance.NewDbCommand("SELECT tblAssets.* FROM tblAssets \n                                                            INNER JOIN tblAssetRadarDevice ON tblAssets.IPAddress = tblAssetRadarDevice.Ipv6Address \n                                                            WHERE tblAssets.IpAddress=@IpAddress AND tblAssetRadarDevice.DetectedDuringFreshInstall=1", conn);
        DB.Instance.AddParameterWithValue(ds.SelectCommand, "@IpAddress", e.IpAddress);
        ds.Fill(d);
    }

    /// <summary>
    /// A non-null entry in the asset-type exclusion cache means the type is excluded.
    /// </summary>
    private static bool AssetTypeIsExcludeFromIpScan(ScanningAsset e)
    {
        return ServiceStart.ScanConfig.TsysAssetTypeExclude.GetData((int)e.AssetType) != null;
    }

    public bool AssetTypeIsExcluded(AssetTypes e)
    {
        return ServiceStart.ScanConfig.TsysAssetTypeExclude.GetData((int)e) != null;
    }

    /// <summary>
    /// Looks up the AssetID for a unique key. Exceptions are logged and yield 0.
    /// </summary>
    public static int GetAssetIdByUnique(string assetUnique, IDbConnection conn)
    {
        try
        {
            return Utils.FixDbNullInt(DB.Instance.ExecuteScalar(conn, "select AssetID from tblAssets where AssetUnique=@AssetUnique", DB.Instance.NewDBParameter("@AssetUnique", assetUnique)));
        }
        catch (Exception ex)
        {
            Logger.DBG(ex, "Error during get assetid from asset unique");
        }
        return 0;
    }

    /// <summary>
    /// Rebuilds a device's SNMP interface and connected-MAC tables. Current rows are loaded, new
    /// rows are built from SnmpInterfaceInfo with PortName carried over by IfIndex, then both sets
    /// are synced by key and written back. Nothing runs without interface info, and errors are
    /// logged at Info level.
    /// </summary>
    private static void UpdateSNMP(ScanningAsset e, IDbConnection conn, IDateTimeService dateTimeService)
    {
        if (e.SnmpInterfaceInfo == null) { return; }
        using (var m_dbContext = dbContextFactory.Create(conn))
        {
            try
            {
                var serverasset = asServerManager.GetAsServerByName(ServiceStart.ScanConfig.ThisServer, m_dbContext);
                using (var ds = DB.Instance.NewDbDataAdapter())
                using (var ds2 = DB.Instance.NewDbDataAdapter())
                using (var dbcmd = DB.Instance.NewDbCommand("SELECT * FROM tblSNMPInfo where Assetid=@Assetid", conn))
                using (var dbcmd2 = DB.Instance.NewDbCommand("SELECT * FROM tblSNMPAssetMac where Assetid=@Assetid", conn))
                {
                    ds.SelectCommand = dbcmd;
                    DB.Instance.AddParameterWithValue(ds.SelectCommand, "@Assetid", e.AssetIdNumeric);
                    var dt = new DataTable();
                    ds.Fill(dt);
                    // Clone copies only the schema, so newdt and newdt2 start empty. dt2 is passed
                    // to the inner UpdateSNMP so offline MAC rows can be copied from it.
                    var newdt = dt.Clone();
                    newdt.Clear();
                    ds2.SelectCommand = dbcmd2;
                    DB.Instance.AddParameterWithValue(ds2.SelectCommand, "@Assetid", e.AssetIdNumeric);
                    var dt2 = new DataTable();
                    ds2.Fill(dt2);
                    var newdt2 = dt2.Clone();
                    UpdateSNMP(e, dateTimeService, serverasset, newdt, newdt2, dt2, conn);
                    // A stored non-blank PortName for the same IfIndex is copied into the new row,
                    // and PortName is also named as an extra column for the sync, so stored port
                    // names survive rescans.
                    foreach (DataRow dr in newdt.Rows)
                    {
                        foreach (DataRow dr2 in dt.Rows)
                        {
                            if (dr["IfIndex"] as int? == dr2["IfIndex"] as int? && !string.IsNullOrWhiteSpace(dr2["PortName"] as string))
                            {
                                dr["PortName"] = dr2["PortName"];
                                break;
                            }
                        }
                    }
                    SoftwareMerger.SyncRowsByKey(dt, newdt, new[] { "AssetID", "IfIndex" }, new[] { "PortName" });
                    SoftwareMerger.SyncRowsByKey(dt2, newdt2, new[] { "AssetID", "AssetMacAddress" }, null);
                    DataTableUpdater.UpdateTable(ds, "SaveSNMPInfo", dt, conn, false, null);
                    DataTableUpdater.UpdateTable(ds2, "SavetblSNMPAssetMac", dt2, conn, false, null);
                    newdt2.Dispose();
                    dt.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.Info(e, ex, null);
            }
        }
    }

    /// <summary>
    /// Builds one tblSNMPInfo row per interface. When HighSpeed is present and not "0", it replaces
    /// Speed with six zeros appended, which multiplies it by one million: "1000" becomes
    /// "1000000000". Spaces in MACs become colons, so "00 1A 2B" becomes "00:1A:2B". VLANs are
    /// joined with ";" and cut to 2048 characters.
    /// </summary>
    private static void UpdateSNMP(ScanningAsset e, IDateTimeService dateTimeService, AsServer assetClient, DataTable newdt, DataTable newdt2, DataTable d2, IDbConnection dbconn)
    {
        foreach (var interfaceInfoItem in e.SnmpInterfaceInfo)
        {
            var dr = newdt.NewRow();
            dr["Assetid"] = e.AssetID;
            dr["IfIndex"] = NoNull(interfaceInfoItem.Index);
            dr["Uplink"] = snmpInterfaceManager.IsUplink(interfaceInfoItem, assetClient);
            dr["IfDescription"] = MyStrings.Left(interfaceInfoItem.Descr, 255);
            dr["IfType"] = NoNull(interfaceInfoItem.Type);
            dr["IfMTU"] = NoNull(interfaceInfoItem.MTU);
            var speed = interfaceInfoItem.Speed;
            if (!string.IsNullOrWhiteSpace(interfaceInfoItem.HighSpeed) && interfaceInfoItem.HighSpeed != "0") speed = interfaceInfoItem.HighSpeed + "000000";
            dr["IfSpeed"] = NoNull(speed);
            dr["IfIPAddress"] = MyStrings.Left(interfaceInfoItem.IpAddress, 100);
            dr["IfMask"] = MyStrings.Left(interfaceInfoItem.Mask, 100);
            dr["IfName"] = MyStrings.Left(interfaceInfoItem.Name, 255);
            dr["IfAlias"] = MyStrings.Left(interfaceInfoItem.Alias, 255);
            dr["Vlan"] = MyStrings.Left(string.Join(";", interfaceInfoItem.vlans), 2048);
            dr["DefaultGateway"] = MyStrings.Left(interfaceInfoItem.DefaultGateway, 50);
            dr["IfMacaddress"] = MyStrings.Left(interfaceInfoItem.PhysAddress, 50).Replace(' ', ':');
            dr["IfAdminstatus"] = NoNull(interfaceInfoItem.AdminStatus);
            dr["IfOperstatus"] = NoNull(interfaceInfoItem.OperStatus);
            newdt.Rows.Add(dr);
            // Interfaces of type "24" are not passed to HandleSubnet. Non-uplink interfaces
            // contribute connected MACs: currently seen MACs as online rows, or the previous rows
            // for that index marked offline when none are seen. Uplinks contribute no MAC rows.
            if (interfaceInfoItem.Type != "24") HandleSubnet(e, interfaceInfoItem.IpAddress, interfaceInfoItem.Mask, dbconn);
            if (!snmpInterfaceManager.IsUplink(interfaceInfoItem, assetClient))
            {
                if (interfaceInfoItem.connectedDevices.Count > 0)
                {
                    HandleConnectedDevices(e, dateTimeService, newdt2, interfaceInfoItem, dbconn);
                }
                else HandleConnectedDevices(newdt2, d2, interfaceInfoItem);
            }
        }
    }

    private static void HandleSubnet(ScanningAsset e, string ipAddress, string mask, IDbConnection dbconn)
    {
        if (ConfigurationReader.GetIntSetting("DoNotAddSwitchRanges", 1, null) == 1) return;
        if (string.IsNullOrEmpty(ipAddress) || string.IsNullOrEmpty(mask)) return;
        // Loopback-style addresses starting with "127", and addresses or masks that do not parse,
        // are ignored.
        if (ipAddress.StartsWith("127", StringComparison.CurrentCultureIgnoreCase)) return;
        if (!IPAddress.TryParse(ipAddress, out var ia) || !IPAddress.TryParse(mask, out var ia2)) return;
        try
        {
            var start = ia.GetNetworkAddress(ia2);
            var end = ia.GetBroadcastAddress(ia2);
            using (var Db = dbContextFactory.Create(dbconn))
            {
                var existingAssetIps = assetRepository.GetIpAddressOfAssetsWithinIpRange(start, end, Db).ToHashSet();
                var range = start.GetAllIpAddressesInRange(end, 255, existingAssetIps);
                var existingScanIp = systemScanQueueRepository.GetAll(Db).Select(s => s.ScanTarget).ToHashSet(StringComparer.CurrentCultureIgnoreCase);
                var existingStatusIp = scanningQueueStatusRepository.GetAll(Db).Select(s => s.Target).ToHashSet(StringComparer.CurrentCultureIgnoreCase);
                existingScanIp.UnionWith(existingStatusIp);
                existingScanIp.Add(e.IpAddress);
                var itemsForAdd = new List<SystemScanQueue>();
                foreach (var ip in range)
                {
                    AddToScanQueue(ip, existingScanIp, itemsForAdd);
                }
                if (itemsForAdd.Any())
                {
                    systemScanQueueRepository.AddRangeAndSave(itemsForAdd, Db);
                }
            }
        }
        catch (Exception ex) { Logger.Info(e, ex, null); }
    }

    /// <summary>
    /// Throttles each IP through a shared dictionary under a lock. An IP looked up less than 15
    /// minutes ago is skipped; otherwise its time is refreshed and it is queued. Example: looked up
    /// at minute 0, a request at minute 10 is skipped, and one at minute 20 is queued and stores
    /// minute 20. IPs already in the set are skipped before the lock is taken.
    /// </summary>
    private static void AddToScanQueue(string ipaddress, ISet<string> existingAssetIps, ICollection<SystemScanQueue> itemsForAdd)
    {
        if (existingAssetIps.Contains(ipaddress)) return;
        lock (ServiceStart.ScanConfig.LockSwitchRangeLookups)
        {
            if (ServiceStart.ScanConfig.SwitchRangeLookups.TryGetValue(ipaddress, out var lookupTime))
            {
                if (lookupTime.AddMinutes(15) > DateTime.Now) return;
                ServiceStart.ScanConfig.SwitchRangeLookups[ipaddress] = DateTime.Now;
            }
            else
            {
                ServiceStart.ScanConfig.SwitchRangeLookups.Add(ipaddress, DateTime.Now);
            }
        }
        itemsForAdd.Add(new SystemScanQueue() { Type = ScanQueueType.SwitchRangeCheck, ScanTarget = ipaddress, ServerName = ServiceStart.ScanConfig.ThisServer });
    }

    /// <summary>
    /// No devices are seen on this interface now, so its previous MAC rows are copied and marked
    /// Online 0. They stay in the new set as offline rows.
    /// </summary>
    private static void HandleConnectedDevices(DataTable newdt2, DataTable d2, InterfaceInfo interfaceInfoItem)
    {
        foreach (DataRow dr in d2.Rows)
        {
            if (dr["IfIndex"].ToString() != interfaceInfoItem.Index) continue;
            var newRow = newdt2.NewRow();
            newRow.ItemArray = dr.ItemArray;
            newRow["Online"] = 0;
            newdt2.Rows.Add(newRow);
        }
    }

    /// <summary>
    /// Each non-blank connected MAC becomes an online row stamped with the DB time. Queueing the
    /// MAC's IP for a switch-range check is off by default, since DoNotAddSwitchInterfaceIps
    /// defaults to 1. When it is on, an IP that no asset has is queued. Errors are logged per MAC
    /// and the loop continues.
    /// </summary>
    private static void HandleConnectedDevices(ScanningAsset e, IDateTimeService dateTimeService, DataTable newdt2, InterfaceInfo interfaceInfoItem, IDbConnection dbConn)
    {
        foreach (var subitem in interfaceInfoItem.connectedDevices)
        {
            if (string.IsNullOrWhiteSpace(subitem)) continue;
            var drNew = newdt2.NewRow();
            drNew["Assetid"] = e.AssetID;
            drNew["IfIndex"] = NoNull(interfaceInfoItem.Index);
            drNew["AssetMacaddress"] = subitem.Replace(' ', ':');
            drNew["Online"] = 1;
            drNew["LastSeen"] = dateTimeService.GetDatabaseDateTime();
            newdt2.Rows.Add(drNew);
            if (ConfigurationReader.GetIntSetting("DoNotAddSwitchInterfaceIps", 1, null) == 1) continue;
            try
            {
                var ip = IPInfo.GetIpAddress(drNew["AssetMacaddress"].ToString());
                if (string.IsNullOrEmpty(ip)) continue;
                using (var Db = dbContextFactory.Create(dbConn))
                {
                    if (!assetRepository.GetIpAddressOfAssetsWithinIpRange(ip, ip, Db).Any())
                    {
                        systemScanQueueRepository.AddAndSave(new SystemScanQueue() { Type = ScanQueueType.SwitchRangeCheck, ScanTarget = ip, ServerName = ServiceStart.ScanConfig.ThisServer }, Db);
                    }
                }
            }
            catch (Exception ex) { Logger.Info(e, ex, null); }
        }
    }

    /// <summary>
    /// Serialized with vCenterLock, so concurrent scans save vCenter data one at a time;
    /// SaveEsxiInfo does the same with esxiLock.
    /// </summary>
    private static void SaveVCenterInfo(IScanningAsset e, IDbConnection conn)
    {
        lock (vCenterLock)
        {
            using (var db = dbContextFactory.Create(conn))
            {
                vCenterManager.SaveOrUpdateData(e.VCenter, db);
            }
        }
    }

    private static void SaveEsxiInfo(IScanningAsset e, IDbConnection conn)
    {
        lock (esxiLock)
        {
            using (var db = dbContextFactory.Create(conn))
            {
                esxiManager.SaveOrUpdateData(e.Esxi, db);
            }
        }
    }

    /// <summary>
    /// Null becomes DBNull; any other value is stored as its string form.
    /// </summary>
    private static object NoNull(object i)
    {
        if (i == null) { return DBNull.Value; }
        return i.ToString();
    }

    /// <summary>
    /// Replaces a printer's toner rows: new rows keyed by AssetID and Tonernr are synced into the
    /// stored ones. A toner without a color is stored as "Black" with color number "1". When there
    /// are no toners, the stored rows are left untouched.
    /// </summary>
    private static void SaveToners(IScanningAsset e, IDbConnection conn)
    {
        if (e.MyPrinterInfo.Toners.Count == 0) { return; }
        DataRow r;
        DataTable newdt;
        DataTable dt = new DataTable();
        newdt = null;
        var CMD = DB.Instance.NewDbDataAdapter();
        try
        {
            CMD.SelectCommand = DB.Instance.NewDbCommand("SELECT * FROM tblcustdevPrinter where AssetID=@AssetId", conn);
            DB.Instance.AddParameterWithValue(CMD.SelectCommand, "@AssetId", e.AssetIdNumeric);
            CMD.Fill(dt);
            newdt = dt.Clone();
            newdt.Clear();
            foreach (var toner in e.MyPrinterInfo.Toners)
            {
                r = newdt.NewRow();
                r["AssetID"] = e.AssetIdNumeric;
                r["Tonernr"] = toner.Number;
                r["Tonername"] = toner.Name;
                if (toner.Color != null)
                {
                    r["TonerColorName"] = toner.Color;
                    r["TonerColorNr"] = toner.ColorNr;
                }
                else
                {
                    r["TonerColorName"] = "Black";
                    r["TonerColorNr"] = "1";
                }
                r["TonerMaximum"] = toner.MaximumTonerLevel;
                r["TonerRemaining"] = toner.RemainingTonerLevel;
                newdt.Rows.Add(r);
            }
            SoftwareMerger.SyncRowsByKey(dt, newdt, new string[] { "AssetID", "Tonernr" }, null);
            DataTableUpdater.UpdateTable(CMD, "SaveToners", dt, conn, false, null);
        }
        catch (Exception ex)
        {
            Logger.Info(e, ex, null);
        }
        newdt?.Dispose();
        dt.Dispose();
        CMD.Dispose();
    }

    /// <summary>
    /// First clears stored MACs on the first scan of assets created by DC or subnet scanning, then
    /// saves the current list. The list is tagged SubnetScan when the asset has no scan flags.
    /// </summary>
    public static void SaveMacData(IScanningAsset e, IDbConnection conn, IScanConfig config)
    {
        ClearRemainingMacAddressesIfNeeded(e, conn);
        if (e.MacAddresses.Any())
        {
            SaveMacAddresses(e, e.ScannedBy == ScannedBy.NotScanned ? ScannedBy.SubnetScan : e.ScannedBy, conn, config);
        }
    }

    private static void ClearRemainingMacAddressesIfNeeded(IScanningAsset e, IDbConnection conn)
    {
        // Returns unless this is the first scan and CreatedBy is DCScanning or SubnetScanning.
        if (!e.FirstScan || e.CreatedBy != AssetCreatedBy.DCScanning && e.CreatedBy != AssetCreatedBy.SubnetScanning) { return; }
        try
        {
            using (var db = dbContextFactory.Create(conn))
            {
                assetMacAddressManager.RemoveMacAddressesForAssetId(e.AssetIdNumeric, db);
            }
        }
        catch (Exception ex)
        {
            Logger.Info(e, ex, "Error while clearing remaining MAC addresses.");
        }
    }

    /// <summary>
    /// Rewrites tblassetMacAddress from MacAddresses. Each MAC passes the blacklist filter, and
    /// empty results are dropped. The MAC the network manager prefers for this asset and IP is
    /// placed in the first row. Rows are synced by AssetID and Mac, refreshing
    /// FoundByLastScanTypeBitmask. Errors are logged at debug level.
    /// </summary>
    private static void SaveMacAddresses(IScanningAsset e, ScannedBy scannedBy, IDbConnection conn, IScanConfig config)
    {
        DataTable newdt;
        DataTable dt = new DataTable();
        newdt = null;
        var CMD = DB.Instance.NewDbDataAdapter();
        try
        {
            CMD.SelectCommand = DB.Instance.NewDbCommand("SELECT * FROM tblassetMacAddress where AssetID=@AssetId", conn);
            DB.Instance.AddParameterWithValue(CMD.SelectCommand, "@AssetId", e.AssetIdNumeric);
            CMD.Fill(dt);
            newdt = dt.Clone();
            newdt.Clear();
            DataRow row;
            using (var db = dbContextFactory.Create(conn))
            {
                var macwanted = assetNetworkManager.GetMacAddress(Convert.ToInt32(e.AssetID), e.IpAddress, db);
                foreach (var subitem in e.MacAddresses)
                {
                    row = newdt.NewRow();
                    var filteredMac = config.MacAddressBlackListFilter.Filter(subitem);
                    row["AssetID"] = e.AssetID;
                    row["mac"] = filteredMac;
                    row["FoundByLastScanTypeBitmask"] = scannedBy;
                    if (!string.IsNullOrEmpty(filteredMac))
                    {
                        if (filteredMac == macwanted)
                        {
                            newdt.Rows.InsertAt(row, 0);
                        }
                        else
                        {
                            newdt.Rows.Add(row);
                        }
                    }
                }
                SoftwareMerger.SyncRowsByKey(dt, newdt, new[] { "AssetID", "Mac" }, new[] { "FoundByLastScanTypeBitmask" });
                DataTableUpdater.UpdateTable(CMD, "SaveMacAddresses", dt, conn, false, new[] { "FoundByLastScanTypeBitmask" });
                // tblassets.mac is set to the preferred MAC when there is one, otherwise to the
                // scanned MAC. The update is skipped when there is no scanned MAC.
                if (!string.IsNullOrWhiteSpace(e.Mac))
                {
                    DB.Instance.ExecuteNonQuery(conn, "UPDATE tblassets SET mac=@mac WHERE AssetID=@AssetID", DB.Instance.NewDBParameter("@mac", !string.IsNullOrWhiteSpace(macwanted) ? macwanted : e.Mac), DB.Instance.NewDBParameter("@AssetID", e.AssetIdNumeric));
                }
                assetMacAddressManager.MarkLastSeenByScanType(e.MacAddresses?.ToList(), scannedBy, true, db);
            }
        }
        catch (Exception ex)
        {
            Logger.DBG(e, ex, null);
        }
        newdt?.Dispose();
        dt.Dispose();
        CMD.SelectCommand?.Dispose();
        CMD.Dispose();
    }

    /// <summary>
    /// Treats an OID as generic and Linux-like when it is one of the listed trivial values, is in
    /// linuxSnmpOids, or has an OID lookup entry typed Linux, Mac, Unix or XenServer. Such OIDs
    /// allow the SSH scan and are not fingerprinted by IpScanForSSH.
    /// </summary>
    private static bool IsAGNetSNMPLinuxOID(string platform)
    {
        if (string.IsNullOrWhiteSpace(platform)) { return false; }
        platform = platform.Trim();
        if (platform == "0" || platform == "0.0" || platform == "0.1" || platform == "1.0" || platform == "1")
        {
            return true;
        }
        if (linuxSnmpOids.Contains(platform))
        {
            return true;
        }
        var oidLookupCachedRow = ServiceStart.ScanConfig.TsysOidLookup.GetData(platform);
        return oidLookupCachedRow != null && (oidLookupCachedRow.ItemType == AssetTypes.Linux || oidLookupCachedRow.ItemType == AssetTypes.Mac || oidLookupCachedRow.ItemType == AssetTypes.Unix || oidLookupCachedRow.ItemType == AssetTypes.XenServer);
    }

    /// <summary>
    /// Treats an OID as generic and Windows-like, so ScanIpAddress skips fingerprinting it: the
    /// trivial values plus one fixed OID that also appears in linuxSnmpOids.
    /// </summary>
    private static bool IsAGNetSNMPWindowsOID(string platform)
    {
        if (string.IsNullOrWhiteSpace(platform)) { return false; }
        platform = platform.Trim();
        if (platform == "0" || platform == "0.0" || platform == "0.1" || platform == "1.0" || platform == "1" || platform == "1.3.6.1.4.1.8072.3.2.10")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A prefix match after trimming; null returns false.
    /// </summary>
    public static bool IsDellOid(string platform)
    {
        if (platform == null) { return false; }
        platform = platform.Trim();
        return platform.StartsWith("1.3.6.1.4.1.674.10892.");
    }

    /// <summary>
    /// Builds one tblUps row per asset from UpsSnmpInfo, syncs it by value against the stored rows
    /// and writes it back. Nothing runs without UPS data.
    /// </summary>
    private static void UpdateUPS(ScanningAsset e, IDbConnection conn)
    {
        if (e.UpsSnmpInfo == null) { return; }
        DataTable dt = new DataTable();
        DataTable newdt = null;
        try
        {
            using (var ds = DB.Instance.NewDbDataAdapter())
            {
                ds.SelectCommand = DB.Instance.NewDbCommand("SELECT * FROM tblUps where AssetID=@AssetId", conn);
                DB.Instance.AddParameterWithValue(ds.SelectCommand, "@AssetId", e.AssetID);
                ds.Fill(dt);
                newdt = dt.Clone();
                newdt.Clear();
                var dr = newdt.NewRow();
                dr["AssetId"] = e.AssetID;
                e.UpsSnmpInfo.FillDataRow(dr);
                newdt.Rows.Add(dr);
                SoftwareMerger.SyncRowsByValue(dt, newdt, "tblUps", null);
                DataTableUpdater.UpdateTable(ds, "saveUpsSnmpInfo", dt, conn, false, null);
            }
        }
        catch (Exception ex)
        {
            Logger.DBG(ex, "Error saving ups smnp info for " + e.AssetUnique);
        }
        newdt?.Dispose();
        dt.Dispose();
    }

    /// <summary>
    /// Inserts relations that are missing. Both checks either orientation and, like
    /// ParentAssetIDToChildAssetID, inserts the other asset as parent; ChildAssetIDToParentAssetID
    /// inserts this asset as parent. An unknown direction returns and skips all remaining
    /// relations. The connection is closed in finally.
    /// </summary>
    private static void UpdateRelations(IScanningAsset e, IDbConnection conn)
    {
        try
        {
            if (e.Relations == null) return;
            DB.Instance.OpenConn(conn);
            string sqlCmd;
            object result;
            foreach (var relation in e.Relations)
            {
                switch (relation.Direction)
                {
                    case Relation.RelationDirection.Both:
                        sqlCmd = "SELECT RelationID FROM tblAssetRelations WHERE ((ParentAssetID = @thisId AND ChildAssetID = @otherId) OR (ParentAssetID = @otherId AND ChildAssetID = @thisId)) AND Type = @type";
                        break;
                    case Relation.RelationDirection.ParentAssetIDToChildAssetID:
                        sqlCmd = "SELECT RelationID FROM tblAssetRelations WHERE ParentAssetID = @otherId AND ChildAssetID = @thisId AND Type = @type";
                        break;
                    case Relation.RelationDirection.ChildAssetIDToParentAssetID:
                        sqlCmd = "SELECT RelationID FROM tblAssetRelations WHERE ParentAssetID = @thisId AND ChildAssetID = @otherId AND Type = @type";
                        break;
                    default:
                        return;
                }
                // A null or DBNull scalar means no matching relation exists yet, so one is
                // inserted.
                result = DB.Instance.ExecuteScalar(conn, sqlCmd, DB.Instance.NewDBParameter("@thisId", e.AssetIdNumeric), DB.Instance.NewDBParameter("@otherId", relation.RelatedAssetId), DB.Instance.NewDBParameter("@type", relation.Type));
                if (result == null || result is DBNull)
                {
                    switch (relation.Direction)
                    {
                        case Relation.RelationDirection.ParentAssetIDToChildAssetID:
                        case Relation.RelationDirection.Both:
                            sqlCmd = "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type, Comments) VALUES (@otherId, @thisId, @type, @comment)";
                            break;
                        case Relation.RelationDirection.ChildAssetIDToParentAssetID:
                            sqlCmd = "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type, Comments) VALUES (@thisId, @otherId, @type, @comment)";
                            break;
                        default:
                            return;
                    }
                    DB.Instance.ExecuteNonQuery(conn, sqlCmd, DB.Instance.NewDBParameter("@thisId", e.AssetIdNumeric), DB.Instance.NewDBParameter("@otherId", relation.RelatedAssetId), DB.Instance.NewDBParameter("@type", relation.Type), DB.Instance.NewDBParameter("@comment", relation.Comment));
                }
            }
            return;
        }
        catch (Exception ex)
        {
            Logger.Info(e, ex, null);
            return;
        }
        finally
        {
            DB.Instance.CloseConn(conn);
        }
    }
}
