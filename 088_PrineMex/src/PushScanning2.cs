/*
 * Turns an inventory scan that an agent delivers as XML into database rows, and cleans up after
 * scans that never arrived. ProcessScanXml parses the document and fills a new asset from the
 * header elements under the first RALVORIX element. It then hands the asset to SaveWindowsScan,
 * which resolves the asset ID, claims the asset in the shared process table, applies the name,
 * domain and IP exclusions and walks every Details section in a fixed order through
 * SaveExtractedWindowsData. Most sections go through ProcessWindowsDataSections: it loads the
 * asset's existing rows, builds a new DataTable from the XML items and merges the two, turning
 * repeated text values into IDs through lookup caches on the scan config, each guarded by its own
 * lock. The fallback list and the process table are both keyed by the lower-cased AssetUnique and
 * are shared with GetScanFallBackFile and ScanFallBack, which pull fallback files from a remote
 * share and expire entries older than twenty minutes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using Ralvorix.EF.Toolkit;
using Ralvorix.FeatureToggles;
using Ralvorix.PassiveScanning.Domain;
using Ralvorix.Scanning;
using Ralvorix.Scanning.Extensions;
using Ralvorix.Scanning.Helper;
using PrineMex.BL;
using PrineMex.BL.CertificateScanning;
using PrineMex.BL.DriverScanning;
using PrineMex.BL.Echo;
using PrineMex.Domain;
using PrineMex.Domain.CertificateScanning;
using PrineMex.Domain.DriverScanning;
using PrineMex.Domain.Echo;
using PrineMex.Domain.Enums;
using PrineMex.Domain.HyperV;
using PrineMex.Domain.Scanning;
using PrineMex.Domain.SQL_Server;
using PrineMex.Domain.WindowsCluster;
using PrineMex.DL;
using PrineMex.DL.Infrastructure;
using PrineMex.IBL;
using PrineMex.IBL.CertificateScanning;
using PrineMex.IBL.Credentials;
using PrineMex.IBL.DriverScanning;
using PrineMex.IBL.HyperV;
using PrineMex.IBL.Recognition;
using PrineMex.IBL.WindowsCluster;
using PrineMex.IDL.Echo;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Hashing;
using PrineMex.Utilities.SerialNumbers;
using PrineMex.Utilities.Sql;
using PrineMex.Utilities.Strings;
using PrineMex.Utilities.Wmi;
using PrineMex.Utilities.Xml;
using PrineMex;
using PrineMex.BaseClasses.PushScanning;
using PrineMex.Database;
using static PrineMex.EventLogScanning;
using PrineMex.Interfaces;
using PrineMex.Recognition;
using Newtonsoft.Json;
using Constants = PrineMex.Domain.Constants;
using Monitor = PrineMex.Utilities.BaseClasses.Monitor;
using XmlNode = System.Xml.XmlNode;

/// <summary>
/// Per-scan data travels in arguments (the ScanningAsset, the XmlDocument and the ExtractedXmlData)
/// rather than in fields. The only mutable field is the throttle time used by GetScanFallBackFile.
/// Shared data lives in the fallback list, the process table and the lookup caches on the scan
/// config, and the locks around those are what coordinate calls that overlap.
/// </summary>
internal sealed class PushScanning2 : IPushScanning
{
    private readonly IScanConfig _scanConfig;
    private readonly IDB _db;
    private readonly IComputerScanning _computerScanning;
    private readonly IMonitorScanner _monitorScanning;
    private readonly IWarrantyScanning _warrantyScanning;
    private readonly IActiveDirectory _activeDirectory;
    private readonly IEventLogScanning _eventLogScanning;
    private readonly IWmiScanningManager _wmiScanningManager;
    private readonly ISqlServerManager _sqlServerManager;
    private readonly IWindowsClusterNodeManager _windowsClusterNodeManager;
    private readonly IWindowsClusterLogManager _windowsClusterLogManager;
    private readonly IHyperVLogManager _hyperVLogManager;
    private readonly INtlogMessageManager _ntlogMessageManager;
    private readonly IProcessTableManager _processTableManager;
    private readonly IEchoManager _echoManager;
    private readonly ILsFallBackListManager _lsFallBackListManager;
    private readonly IHypervScanning _hypervScanning;
    private readonly IDbContextFactory _dbContextFactory;
    private readonly IDateTimeService _dateTimeService;
    private readonly IAssetFactory _assetFactory;
    private readonly IAssetManager _assetManager;
    private readonly IDriverScanningManager _driverScanningManager;
    private readonly ICertificateScanningManager _certificateScanningManager;
    private readonly ILogonManager _logonManager;
    private readonly IScannedCredentialsManager _scannedCredentialsManager;
    private readonly IScannedAssetRecognitionManager _scannedAssetRecognitionManager;
    private readonly IRecognitionManager _recognitionManager;
    /// <summary>
    /// Database time of the last GetScanFallBackFile pass that passed the throttle. It starts at
    /// DateTime.MinValue, so the first call always passes.
    /// </summary>
    private DateTime _datebaseSetTimeStampLocalCachedTime;
    private readonly ISoftwareScanner _softwareScanning;
    private readonly IMuiCacheManager _muiCacheManager;

    /// <summary>
    /// Every dependency is mandatory. A null argument throws ArgumentNullException naming that
    /// parameter, so the methods below use the fields without checking them for null.
    /// </summary>
    public PushScanning2(IScanConfig scanConfig, IDB db, IComputerScanning computerScanning,
        IMonitorScanner monitorScanning, IWarrantyScanning warrantyScanning, IActiveDirectory activeDirectory, IEventLogScanning eventLogScanning, IWmiScanningManager wmiScanningManager,
        ISqlServerManager sqlServerManager, IWindowsClusterNodeManager windowsClusterNodeManager, IWindowsClusterLogManager windowsClusterLogManager,
        IHyperVLogManager hyperVLogManager, INtlogMessageManager ntlogMessageManager, IProcessTableManager processTableManager, IEchoManager echoManager,
        ILsFallBackListManager lsFallBackListManager, IHypervScanning hypervScanning, IDbContextFactory dbContextFactory, IDateTimeService dateTimeService,
        IAssetFactory assetFactory, IAssetManager assetManager, IDriverScanningManager driverScanningManager, ICertificateScanningManager certificateScanningManager, ILogonManager logonManager,
        IScannedCredentialsManager scannedCredentialsManager, IScannedAssetRecognitionManager scannedAssetRecognitionManager, IRecognitionManager recognitionManager,
        ISoftwareScanner softwareScanning, IMuiCacheManager muiCacheManager)
    {
        _scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
        _db = db ?? throw new ArgumentNullException(nameof(db));
        _computerScanning = computerScanning ?? throw new ArgumentNullException(nameof(computerScanning));
        _monitorScanning = monitorScanning ?? throw new ArgumentNullException(nameof(monitorScanning));
        _warrantyScanning = warrantyScanning ?? throw new ArgumentNullException(nameof(warrantyScanning));
        _activeDirectory = activeDirectory ?? throw new ArgumentNullException(nameof(activeDirectory));
        _eventLogScanning = eventLogScanning ?? throw new ArgumentNullException(nameof(eventLogScanning));
        _wmiScanningManager = wmiScanningManager ?? throw new ArgumentNullException(nameof(wmiScanningManager));
        _sqlServerManager = sqlServerManager ?? throw new ArgumentNullException(nameof(sqlServerManager));
        _windowsClusterNodeManager = windowsClusterNodeManager ?? throw new ArgumentNullException(nameof(windowsClusterNodeManager));
        _windowsClusterLogManager = windowsClusterLogManager ?? throw new ArgumentNullException(nameof(windowsClusterLogManager));
        _hyperVLogManager = hyperVLogManager ?? throw new ArgumentNullException(nameof(hyperVLogManager));
        _ntlogMessageManager = ntlogMessageManager ?? throw new ArgumentNullException(nameof(ntlogMessageManager));
        _processTableManager = processTableManager ?? throw new ArgumentNullException(nameof(processTableManager));
        _echoManager = echoManager ?? throw new ArgumentNullException(nameof(echoManager));
        _lsFallBackListManager = lsFallBackListManager ?? throw new ArgumentNullException(nameof(lsFallBackListManager));
        _hypervScanning = hypervScanning ?? throw new ArgumentNullException(nameof(hypervScanning));
        _dbContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
        _dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
        _assetFactory = assetFactory ?? throw new ArgumentNullException(nameof(assetFactory));
        _assetManager = assetManager ?? throw new ArgumentNullException(nameof(assetManager));
        _driverScanningManager = driverScanningManager ?? throw new ArgumentNullException(nameof(driverScanningManager));
        _certificateScanningManager = certificateScanningManager ?? throw new ArgumentNullException(nameof(certificateScanningManager));
        _logonManager = logonManager ?? throw new ArgumentNullException(nameof(logonManager));
        _scannedCredentialsManager = scannedCredentialsManager ?? throw new ArgumentNullException(nameof(scannedCredentialsManager));
        _scannedAssetRecognitionManager = scannedAssetRecognitionManager ?? throw new ArgumentNullException(nameof(scannedAssetRecognitionManager));
        _recognitionManager = recognitionManager
                              ?? throw new ArgumentNullException(nameof(recognitionManager));
        _softwareScanning = softwareScanning ?? throw new ArgumentNullException(nameof(softwareScanning));
        _muiCacheManager = muiCacheManager ?? throw new ArgumentNullException(nameof(muiCacheManager));
    }

    /// <summary>
    /// Moves fallback scan files from each waiting asset's administrative share into the local
    /// import folder. A pass runs at most about once a minute. It takes every fallback entry that
    /// is more than a minute old and not yet marked for import, moves out all its *.ls.txt files,
    /// and marks the entry Import so later passes leave it alone. An asset whose share cannot be
    /// reached is logged and stays unmarked, so it is retried on each pass until ScanFallBack
    /// expires it.
    /// </summary>
    public void GetScanFallBackFile()
    {
        // The culture is set on the calling thread and stays set after the method returns, so
        // string and date formatting on that thread no longer depends on the server's regional
        // settings.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

        try
        {
            var thirtyMinutesHavePassed = false;

            // Throttle: the pass runs only when the cached time is more than one minute behind
            // database time, and then the cache moves forward. Example: with a cached 10:00:00 and
            // a database time of 10:00:40, the cutoff is 09:59:40, which is not later than the
            // cache, so the call returns. At 10:01:05 the cutoff of 10:00:05 passes the cache and
            // the pass runs.
            if (_datebaseSetTimeStampLocalCachedTime < _dateTimeService.GetDatabaseDateTime().AddMinutes(-1))
            {
                thirtyMinutesHavePassed = true;
                _datebaseSetTimeStampLocalCachedTime = _dateTimeService.GetDatabaseDateTime();
            }

            if (!thirtyMinutesHavePassed)
                return;

            // The list lock is held across all the network and file operations below. Any code
            // waiting on LockLsFallBackList, ScanFallBack for one, therefore waits until every
            // remote share has answered or failed.
            lock (_lsFallBackListManager.LockLsFallBackList)
            {
                // Only entry values are read, and only their Import flag is changed, so the
                // dictionary itself is not modified while it is being enumerated.
                foreach (var item in _lsFallBackListManager.LsFallBackProcessList.Select(e => e.Value).Where(IsOlderThanOneMinuteAndDoesNotNeedImport))
                {
                    try
                    {
                        var files = Directory.GetFiles(@"\\" + item.MyScanningAsset.IpAddress + @"\C$\Windows\LSDeployment\", "*.ls.txt");

                        foreach (string currentFile in files)
                        {
                            // Each file keeps its name and goes to the import folder under the
                            // application base directory. If a file of that name is already
                            // waiting there, File.Move throws and the rest of this asset's files
                            // stay on the share.
                            File.Move(currentFile, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "import", Path.GetFileName(currentFile)));
                            File.Delete(currentFile);
                        }

                        // Set only after every file has been moved, so any failure leaves the
                        // entry unmarked and the next pass tries again.
                        item.Import = true;
                    }
                    catch (Exception ex)
                    {
                        // A failure for one asset is logged against that asset in the database,
                        // and the loop moves on to the next entry.
                        Logger.LogSection(LogSection.FallBackScanning, LogLevel.Full, item.MyScanningAsset, "Failure when transferring pushfile. " + ex, LoggingType.Database);
                    }
                }
            }
        }
        catch (Exception exception)
        {
            // Catches failures outside the per-asset loop, such as reading the database time.
            Logger.DBG(exception, "Error during get scan fall back file");
        }
    }

    /// <summary>
    /// Expires fallback entries that waited more than twenty minutes of database time without a
    /// scan arriving. Each expired asset is removed from the fallback list and logged. When it is a
    /// first scan, it also gets a best-effort identity from DNS, ARP and the MAC vendor lookup.
    /// Finally it is removed from the process table, so a later scan of the same asset is not
    /// rejected as already running.
    /// </summary>
    public void ScanFallBack()
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

#pragma warning disable CA2000 // Dispose objects before losing scope
        using IDbConnection mySqlCon = _db.NewDbConnection();
#pragma warning restore CA2000 // Dispose objects before losing scope
        try
        {
            // Expired assets are copied out under the lock, so the slow DNS, ARP and database work
            // below runs without holding it.
            var listOfAssets = new List<IScanningAsset>();

            lock (_lsFallBackListManager.LockLsFallBackList)
            {
                // Cutoff example: with a database time of 10:25 the cutoff is 10:05, so an entry
                // dated 10:00 is expired and one dated 10:10 stays. The database time is fetched
                // again for every entry the filter checks.
                foreach (IScanningAsset item in _lsFallBackListManager.LsFallBackProcessList.Where(e => e.Value.Date < _dateTimeService.GetDatabaseDateTime().AddMinutes(-20)).Select(e => e.Value.MyScanningAsset))
                {
                    listOfAssets.Add(item);
                }
            }

            // One connection is opened after the snapshot and shared by every expired asset. It is
            // closed in the finally block and disposed by the using declaration.
            _db.OpenConn(mySqlCon);

            foreach (var currentAsset in listOfAssets)
            {
                // The entry may already be gone if a scan for this asset finished after the
                // snapshot, which is why the key is checked before removal. Keys are the
                // lower-cased AssetUnique, as everywhere else.
                lock (_lsFallBackListManager.LockLsFallBackList)
                {
                    if (_lsFallBackListManager.LsFallBackProcessList.ContainsKey(currentAsset.AssetUnique.ToLower()))
                        _lsFallBackListManager.LsFallBackProcessList.Remove(currentAsset.AssetUnique.ToLower());
                }

                // Logged for every expired asset, whether or not it is a first scan.
                Logger.LogSection(LogSection.FallBackScanning, LogLevel.Full, currentAsset, "WMI test not ok and not scanned using fallback", LoggingType.Database);

                // Only first scans get the identification work below; assets that are already
                // known keep their stored data.
                if (currentAsset.FirstScan)
                {
                    if (currentAsset.IpAddress == string.Empty)
                    {
                        try
                        {
                            // DNS lookup by asset name, using the first returned address whichever
                            // family it is. Any failure, including an empty result, is ignored and
                            // the IP stays empty, which skips the ARP block.
                            var ipaddresses = Dns.GetHostAddresses(currentAsset.AssetName);
                            currentAsset.IpAddress = ipaddresses[0].ToString();
                        }
                        catch
                        {
                        }
                    }

                    if (currentAsset.IpAddress != string.Empty)
                    {
                        // The ARP answer's value is appended to MacAddresses; the out value is
                        // discarded.
                        var ipstatus = HardwareScanners.HandleArpRequest(IPAddress.Parse(currentAsset.IpAddress), out _);

                        currentAsset.MacAddresses.AddLast(ipstatus);

                        if (IPAddress.TryParse(currentAsset.IpAddress, out var temp))
                        {
                            ipstatus = HardwareScanners.HandleArpRequest(IPAddress.Parse(currentAsset.IpAddress),
                                out _);
                            currentAsset.MacAddresses.AddLast(ipstatus);
                        }

                        if (!string.IsNullOrWhiteSpace(currentAsset.Mac))
                        {
                            // The vendor comes from the MAC through the scan config. Only a
                            // non-empty result overwrites the stored Manufacturer, and Lastchanged
                            // takes the database server's clock through GETDATE.
                            currentAsset.Manufacturer = HardwareScanners.GetHardwareVendor(currentAsset.Mac, _scanConfig);

                            if (currentAsset.Manufacturer != string.Empty)
                            {
                                _db.ExecuteNonQuery(mySqlCon, @"UPDATE tblAssetCustom SET Manufacturer = @Manufacturer,
                                            Lastchanged = GETDATE() WHERE AssetID = @assetid",
                                             _db.NewDBParameter("@Manufacturer", currentAsset.Manufacturer),
                                             _db.NewDBParameter("@assetid", currentAsset.AssetID));
                            }
                        }

                        // Stores the MAC addresses gathered above for the asset, on the shared
                        // connection.
                        IpScanner.SaveMacData(currentAsset, mySqlCon, _scanConfig);
                    }
                }

                lock (_processTableManager.LockProcessTable)
                {
                    try
                    {
                        // Removing the process-table entry lets a later scan of this asset pass
                        // the duplicate check in SaveWindowsScan. A failure here is logged and
                        // does not stop the loop.
                        if (_processTableManager.ProcessTable.ContainsKey(currentAsset.AssetUnique.ToLower()))
                            _processTableManager.ProcessTable.Remove(currentAsset.AssetUnique.ToLower());
                    }
                    catch (Exception ex)
                    {
                        Logger.DBG(ex, "Error removing asset " + currentAsset.AssetUnique + " from process table during scan fall back");
                    }
                }
            }
        }
        catch (Exception exception)
        {
            // An exception here ends the pass. Assets not yet handled are still in the fallback
            // list and are picked up by the next call.
            Logger.Info(exception, "Error during scan fall back");
        }
        finally
        {
            _db.CloseConn(mySqlCon);
        }
    }

    /// <summary>
    /// Imports one scan document end to end. Nothing happens when the scan config says asset
    /// creation must stop. scanInfo must not be null, because its AssetUnique is assigned right
    /// after parsing. After SaveWindowsScan has stored the scan, an LsAgent scan that did not come
    /// from a file is linked to its agent record. Credentials are then recorded and recognition
    /// runs, whether or not an AssetID was found. Exceptions from parsing and from the credential
    /// and recognition steps reach the caller.
    /// </summary>
    public void ProcessScanXml(string xml, LsScanInfo scanInfo, string xmlTimestampString = "")
    {
        // This connection exists only for the stop check and is disposed before parsing begins.
        // When the check says stop, the XML is dropped without a log entry.
        using (var stopCheckConnection = _db.NewDbConnection())
        {
            _db.OpenConn(stopCheckConnection);
            if (_scanConfig.ShouldStopAssetCreation(stopCheckConnection))
            {
                return;
            }
        }

        // True only for a non-null scanInfo that reports FromLsAgent. A null scanInfo would count
        // as LsPush here, but it fails a few lines further down.
        var fromLsAgent = scanInfo?.FromLsAgent == true;

        // With no resolver, references in the document to external resources are not fetched while
        // it loads.
        var xmlDoc = new XmlDocument { XmlResolver = null };
        // Invalid XML characters are removed first. With CheckCharacters turned off below, the
        // reader then skips character validation for the rest.
        xml = XmlUtils.CleanInvalidXmlChars(xml);
        if (!fromLsAgent)
        {
            // For LsPush data only, a declaration that matches this exact text gets an explicit
            // UTF-8 encoding. Any other spelling of the declaration is left unchanged.
            xml = MyStrings.Replace(xml, "<?xml version=\"1.0\"?>", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
        }

        var readerSettings = new XmlReaderSettings { CheckCharacters = false };
        xmlDoc.Load(XmlReader.Create(new StringReader(xml), readerSettings));
        // Header values are read from the first RALVORIX element only. A document without one
        // makes the first header read throw a NullReferenceException to the caller.
        var XmlNodes = xmlDoc.GetElementsByTagName("RALVORIX");

        var myScanningAsset = _assetFactory.Create();
        // ScanMethod later decides which wait-time rules apply and whether a section counts as
        // LsPush. It can still change to LsPushDiscoveryArp further down.
        myScanningAsset.ScanMethod = fromLsAgent ? ScanMethod.LsAgent : ScanMethod.LsPush;
        myScanningAsset.ScanMethodDescription = xmlTimestampString;
        // Every header tag is a direct child element whose first attribute holds the value, which
        // is then trimmed. A missing element gives null. An element with no attributes throws,
        // except for UserUpn, which also guards the attribute.
        myScanningAsset.AssetUnique = XmlNodes[0].SelectSingleNode(XmlTags.ASSETUNIQUE.ToString())?.Attributes[0].InnerText.Trim();
        // Copied back into scanInfo so that the LogProcess lines from here on name the asset.
        scanInfo.AssetUnique = myScanningAsset.AssetUnique;
        LogProcess(scanInfo, "Processing XML file", LogLevel.Full);
        myScanningAsset.AssetName = XmlNodes[0].SelectSingleNode(XmlTags.ASSETNAME.ToString())?.Attributes[0].InnerText.Trim();
        myScanningAsset.Domain = XmlNodes[0].SelectSingleNode(XmlTags.DOMAIN.ToString())?.Attributes[0].InnerText.Trim();
        myScanningAsset.UserDomain = XmlNodes[0].SelectSingleNode(XmlTags.USERDOMAIN.ToString())?.Attributes[0].InnerText.Trim();
        myScanningAsset.UserName = XmlNodes[0].SelectSingleNode(XmlTags.USER.ToString())?.Attributes[0].InnerText.Trim();
        myScanningAsset.LoggedOnUserSID = XmlNodes[0].SelectSingleNode(XmlTags.LOGGEDONUSERSID.ToString())?.Attributes[0].InnerText.Trim();
        myScanningAsset.UserUpn = XmlNodes[0].SelectSingleNode(XmlTags.USERUPN.ToString())?.Attributes[0]?.InnerText?.Trim();
        // The reported IP drives the IP exclusion rules and is the value stored with the asset's
        // process-table claim.
        myScanningAsset.IpAddress = XmlNodes[0].SelectSingleNode(XmlTags.IP.ToString())?.Attributes[0].InnerText.Trim();
        myScanningAsset.OScode = XmlNodes[0].SelectSingleNode(XmlTags.OSCODE.ToString())?.Attributes[0].InnerText.Trim();
        myScanningAsset.WindowsServicePack = XmlNodes[0].SelectSingleNode(XmlTags.SPLEVEL.ToString())?.Attributes[0].InnerText.Trim();
        myScanningAsset.Description = XmlNodes[0].SelectSingleNode(XmlTags.DESCRIPTION.ToString())?.Attributes[0].InnerText.Trim();
        // True only for the exact value 1; a missing element or any other value gives false.
        myScanningAsset.PartOfDomain = XmlNodes[0].SelectSingleNode(XmlTags.PARTOFDOMAIN.ToString())?.Attributes[0].InnerText.Trim() == "1";
        myScanningAsset.Bias = XmlNodes[0].SelectSingleNode(XmlTags.TIMEZONEBIAS.ToString())?.Attributes[0].InnerText.Trim();
        myScanningAsset.OSVersion = XmlNodes[0].SelectSingleNode(XmlTags.OSVERSION.ToString())?.Attributes[0].InnerText.Trim();
        myScanningAsset.OSBuildNumber = XmlNodes[0].SelectSingleNode(XmlTags.OSBUILDNUMBER.ToString())?.Attributes[0].InnerText.Trim();

        var macAddress = XmlNodes[0].SelectSingleNode(XmlTags.MAC.ToString())?.Attributes[0].InnerText.Trim();
        // The header MAC goes to the front of MacAddresses, so it is the first candidate when the
        // asset is matched. An empty or missing value adds nothing.
        if (!string.IsNullOrEmpty(macAddress))
        {
            myScanningAsset.MacAddresses.AddFirst(macAddress);
        }
        myScanningAsset.Model = XmlNodes[0].SelectSingleNode(XmlTags.MODEL.ToString())?.Attributes[0].InnerText.Trim();
        myScanningAsset.Manufacturer = XmlNodes[0].SelectSingleNode(XmlTags.MANUFACTURER.ToString())?.Attributes[0].InnerText.Trim();
        myScanningAsset.SerialNumber = XmlNodes[0].SelectSingleNode(XmlTags.SERIALNUMBER.ToString())?.Attributes[0].InnerText.Trim();

        // The Azure AD join flag is read only when its feature toggle is on; otherwise it keeps
        // its default. The Azure AD merge in SaveWindowsScan requires it to be true.
        if (FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled)
        {
            myScanningAsset.IsAzureAdJoined = XmlNodes[0].SelectSingleNode(XmlTags.ISAZUREADJOINED.ToString())?.Attributes[0].InnerText.Trim() == "1";
        }

        if (fromLsAgent)
        {
            // The agent reports its own asset type, which is parsed case-insensitively into
            // AssetTypes. A missing or unknown name leaves the type the factory set.
            var lsAgentAssetType = XmlNodes[0].SelectSingleNode(XmlTags.INSTALLED_ONDEVICE_TYPE.ToString())?.Attributes[0].InnerText.Trim();
            if (!string.IsNullOrEmpty(lsAgentAssetType) && Enum.TryParse(lsAgentAssetType, true, out AssetTypes lsAgentAssetTypeEnum))
            {
                myScanningAsset.AssetType = lsAgentAssetTypeEnum;
            }

            var agentVersion = XmlNodes[0].SelectSingleNode(XmlTags.LSAGENT_VERSION.ToString())?.Attributes[0].InnerText.Trim();
            myScanningAsset.LsAgentVersion = agentVersion;
            // The same version string lands in LsAgentVersion and in exactly one of the relay or
            // direct fields. RelayServer scans fill the relay field; every other source fills the
            // direct one.
            if (scanInfo.AgentScanSource == LsAgentScanSource.RelayServer)
            {
                myScanningAsset.LsAgentVersionThroughRelay = agentVersion;
            }
            else
            {
                myScanningAsset.LsAgentVersionDirect = agentVersion;
            }

            myScanningAsset.LsAgentScanSource = scanInfo.AgentScanSource;
        }
        else
        {
            // LsPush reports the device type in the second attribute of DEVICETYPE, parsed
            // case-sensitively. With fewer than two attributes, or no element at all, the type
            // becomes Unknown. A second attribute that does not parse leaves the factory default.
            var devicetypeNode = XmlNodes[0].SelectSingleNode(XmlTags.DEVICETYPE.ToString());
            myScanningAsset.LsPushVersion = XmlNodes[0].SelectSingleNode(XmlTags.LSPUSH_VERSION.ToString())?.Attributes[0].InnerText.Trim();
            if (devicetypeNode != null && devicetypeNode.Attributes.Count > 1)
            {
                if (Enum.TryParse(devicetypeNode.Attributes[1].InnerText.Trim(), out AssetTypes assetType))
                {
                    myScanningAsset.AssetType = assetType;
                }
            }
            else
            {
                myScanningAsset.AssetType = AssetTypes.Unknown;
            }
        }

        // With no timestamp argument, the logon time is the database's current time. Otherwise the
        // time comes from the document's own XMLTIMESTAMP element, not from the argument, and must
        // be exactly 14 digits in yyyyMMddHHmmss form. It is taken as written, with no time-zone
        // conversion; anything else logs a warning and falls back to database time.
        if (string.IsNullOrWhiteSpace(xmlTimestampString))
        {
            myScanningAsset.LoggedOn = _dateTimeService.GetDatabaseDateTime();
        }
        else
        {
            var xmlTimestampNode = XmlNodes[0].SelectSingleNode(XmlTags.XMLTIMESTAMP.ToString())?.Attributes[0].InnerText.Trim();
            if (DateTime.TryParseExact(xmlTimestampNode, "yyyyMMddHHmmss", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out var loggedOn))
            {
                myScanningAsset.LoggedOn = loggedOn;
            }
            else
            {
                Logger.Warn("ProcessScanXml: Invalid datetime input: " + xmlTimestampNode);
                myScanningAsset.LoggedOn = _dateTimeService.GetDatabaseDateTime();
            }
        }

        // Derived from OScode, so it relies on the OSCODE header read above.
        myScanningAsset.WindowsVersion = Utils.GetWindowsVersion(myScanningAsset.OScode);

        var upTimeNode = XmlNodes[0].SelectSingleNode(XmlTags.UPTIME.ToString());
        var upTimevalue = upTimeNode?.Attributes[0].InnerText.Trim();
        // Only a whole number is accepted; a missing or non-numeric uptime leaves Uptime
        // untouched.
        if (int.TryParse(upTimevalue, out var upTime))
        {
            myScanningAsset.Uptime = upTime;
        }

        var isDiscoveryArpUptimeScan = XmlNodes[0].SelectSingleNode(XmlTags.UPTIMEDISCOVERYARP.ToString())?.Attributes[0].InnerText.Trim();
        // Overrides the LsAgent or LsPush method set earlier. Later code tests for
        // ScanMethod.LsPush exactly, so such a scan follows the non-LsPush wait-time rules and is
        // not flagged as LsPush during section extraction.
        if (isDiscoveryArpUptimeScan == "1")
        {
            myScanningAsset.ScanMethod = ScanMethod.LsPushDiscoveryArp;
        }

        // Does all the database work for the asset. It can return early (asset already being
        // processed, excluded, empty file or an older scan), and AssetID may then still be empty
        // when control comes back here.
        SaveWindowsScan(myScanningAsset, scanInfo, xmlDoc, xmlTimestampString, fromLsAgent);

        // An empty AssetID only logs a warning and skips the counter. The credential and
        // recognition steps below still run with this asset.
        if (string.IsNullOrEmpty(myScanningAsset.AssetID))
        {
            Logger.Warn("ProcessScanXml: AssetId is not filled in.");
        }
        else
        {
            // Agent scans from any source other than File are linked to their agent record. The
            // echo manager is resolved from the container here instead of using the injected
            // field, together with a default DatabaseContext.
            if (fromLsAgent && scanInfo.AgentScanSource != LsAgentScanSource.File)
            {
                using (var dbContext = new DatabaseContext())
                {
                    var echoManager = DiContainer.GetInstance<IEchoManager>();
                    // AssetID must parse as a positive integer; the link itself is made with
                    // AssetIdNumeric.
                    if (int.TryParse(myScanningAsset.AssetID, out var assetId) && assetId > 0)
                    {
                        var linkedEchoAsset = echoManager.LinkLsAgentAsset(scanInfo, myScanningAsset.AssetIdNumeric, dbContext);
                        // The stored agent version is updated only behind the group-update toggle.
                        // Even then it changes only when linking returned a record and scanInfo
                        // carries a version.
                        if (FeatureTogglesProvider.IsLsAgentGroupUpdateEnabled)
                        {
                            UpdateLsAgentVersion(linkedEchoAsset, scanInfo.LsAgentVersion);
                        }
                    }
                    else
                    {
                        Logger.Warn("ProcessScanXml: Invalid AssetID: " + myScanningAsset.AssetID);
                    }
                }
            }

            // Counts only scans that ended with an AssetID.
            _scanConfig.IncrementTotalProcessed();
        }

        // Try to update/create asset specific database with new credential
        var mySqlCon = _db.NewDbConnection(_scanConfig.ConnectionString);

        // The connection is disposed in the finally block. Exceptions from the calls inside are
        // not caught here, so they reach the caller after disposal.
        try
        {
            // The scan's origin decides which credential type is recorded for the asset.
            var type = fromLsAgent ? Constants.LsAgentUser : Constants.LsPushUser;
            _scannedCredentialsManager.SaveCustomScannedCredential(myScanningAsset, type, mySqlCon);
            // Fields are replaced from recognition data before the asset is sent to recognition.
            _scannedAssetRecognitionManager.ReplaceFieldsFromRecognition(myScanningAsset, null);
            _scannedAssetRecognitionManager.SendToRecognition(myScanningAsset);

            // Behind its toggle, the asset's system recognition data is read, serialised to JSON
            // with Newtonsoft.Json and stored through a context on the same connection. Null data
            // is skipped, and any failure is only logged at debug level.
            if (FeatureTogglesProvider.IsCredentialfullFingerprintingEnabled)
            {
                try
                {
                    var ssh = _recognitionManager.GetSystemRecognitionData(myScanningAsset.AssetIdNumeric, CaptureProtocol.MyAssets, mySqlCon);

                    if (ssh != null)
                    {
                        using (var dbContext = new DatabaseContext(mySqlCon))
                        {
                            _recognitionManager.UpdateDeviceData(
                            myScanningAsset,
                            CaptureProtocol.MyAssets,
                            JsonConvert.SerializeObject(ssh),
                            dbContext);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.DBG(myScanningAsset, $"Error getting WMI recognition data for asset '{myScanningAsset.AssetUnique}' (Id: {myScanningAsset.AssetIdNumeric}): {ex.Message}");
                }
            }
        }
        finally
        {
            mySqlCon.Dispose();
        }

        // Not reached when an earlier step threw.
        LogProcess(scanInfo, "Processing ended for XML file", LogLevel.Full);
    }

    /// <summary>
    /// Stores a new LsAgent version on the linked agent record through the injected echo manager.
    /// It uses a connection of its own, opened before the context is built. Nothing happens without
    /// a record or with an empty version.
    /// </summary>
    private void UpdateLsAgentVersion(EchoAsset linkedEchoAsset, string lsAgentVersion)
    {
        if (linkedEchoAsset != null && !string.IsNullOrEmpty(lsAgentVersion))
        {
            linkedEchoAsset.Version = lsAgentVersion;

            using (var dbConnection = _db.NewDbConnection(_scanConfig.ConnectionString))
            {
                _db.OpenConn(dbConnection);
                Logger.LogSection(LogSection.LsAgent, LogLevel.Full, $"Updating LsAgent version. LsAgent AssetKey:{linkedEchoAsset.Id}");
                using (var dbContext = new DatabaseContext(dbConnection))
                {
                    _echoManager.UpdateLsAgentAsset(linkedEchoAsset, dbContext);
                }
            }
        }
    }

    /// <summary>
    /// Handle the creation of an asset with the given information.
    /// </summary>
    private void SaveWindowsScan(ScanningAsset currentAsset, LsScanInfo scanInfo, XmlDocument xmlDoc, string internalScanMethodDescription, bool fromLsAgent)
    {
        LogProcess(scanInfo, "Saving Windows scan", LogLevel.Full);

        using (var MySqlCon = _db.NewDbConnection(_scanConfig.ConnectionString))
        using (var MyDB = _db.NewDbDataAdapter())
        {
            _db.OpenConn(MySqlCon);

            // The AssetID lookup runs before the duplicate check, so it also runs for a scan that
            // is then dropped.
            _computerScanning.GetAssetIDFromAssetUnique(currentAsset, MySqlCon);

            lock (_processTableManager.LockProcessTable)
            {
                try
                {
                    // A second scan of an asset that is still being processed is dropped, not
                    // queued. The key is the lower-cased AssetUnique and the value is the IP. A
                    // null AssetUnique throws here; the catch below logs it and the scan continues
                    // without a claim.
                    if (_processTableManager.ProcessTable.ContainsKey(currentAsset.AssetUnique.ToLower()))
                        return;
                    else
                        _processTableManager.ProcessTable.Add(currentAsset.AssetUnique.ToLower(), currentAsset.IpAddress);
                }
                catch (Exception ex)
                {
                    Logger.DBG(ex, "Error removing asset " + currentAsset.AssetUnique + " from process table during scan fall back");
                }
            }

            // Runs before the exclusion checks, so the OS code of an excluded asset is still
            // recorded.
            _wmiScanningManager.UpdateTsysOsList(currentAsset.OScode, MySqlCon);

            try
            {
                // Exclusions are checked by name, then domain, then IP. The first match logs the
                // rule Id to the database and returns, and the finally block still removes the
                // asset's claim. If a check throws, the error is logged and the scan is treated as
                // not excluded.
                try
                {
                    if (_scanConfig.TsysDoNotScan.GetData().FirstOrDefault(e => e.IsMatch(currentAsset.AssetName)) is { } resultDoNotScan)
                    {
                        DbLogging.LogToDB(ScanningErrorType.ExcludedAsset, "LSpush skipping " + currentAsset.AssetUnique + ", excluded by name: " + resultDoNotScan.Id, _scanConfig.ThisServer);
                        Logger.DBG(currentAsset, "LSpush skipping, excluded by name: " + resultDoNotScan.Id);
                        return;
                    }

                    // GetData returns the matching domain rule, or null when there is none.
                    if (_scanConfig.TsysDomainExclude.GetData(currentAsset.Domain) is { } resultDomain)
                    {
                        DbLogging.LogToDB(ScanningErrorType.ExcludedAsset, "LSpush skipping " + currentAsset.AssetUnique + ", excluded by domain: " + resultDomain.Id, _scanConfig.ThisServer);
                        Logger.DBG(currentAsset, "LSpush skipping, excluded by domain: " + resultDomain.Id);
                        return;
                    }

                    // A blank IP skips the IP rules entirely.
                    if (!string.IsNullOrWhiteSpace(currentAsset.IpAddress))
                    {
                        if (_scanConfig.TsysIPExclude.GetData().FirstOrDefault(e => e.InRange(currentAsset.IpAddress)) is { } resultExclude)
                        {
                            DbLogging.LogToDB(ScanningErrorType.ExcludedAsset, "LSpush skipping " + currentAsset.AssetUnique + ", " + currentAsset.IpAddress + ", excluded by IP: " + resultExclude.Id, _scanConfig.ThisServer);
                            Logger.DBG(currentAsset, "LSpush skipping, excluded by IP: " + resultExclude.Id);
                            return;
                        }
                    }
                }
                catch (Exception exception)
                {
                    Logger.Info(currentAsset, exception, "Error resolving exclusions.");
                }

                try
                {
                    // check for empty file
                    var osCodeNodes = xmlDoc.SelectNodes("/RALVORIX/OScode");
                    // The file counts as empty when no OScode element under the root has a
                    // non-blank value. The asset is then still created or loaded and its logon and
                    // custom row are recorded, but no sections are saved. An OScode element
                    // without a value attribute throws; that is logged and the file is treated as
                    // not empty.
                    if (osCodeNodes == null || !osCodeNodes.Cast<XmlNode>().Any(node => !string.IsNullOrWhiteSpace(node.Attributes["value"].Value)))
                    {
                        _db.OpenConn(MySqlCon);

                        _computerScanning.InitAsset(currentAsset, MySqlCon);

                        // If InitAsset produces no ID, or a negative one, the save ends here.
                        if (string.IsNullOrWhiteSpace(currentAsset.AssetID) || currentAsset.AssetIdNumeric < 0)
                            return;

                        _logonManager.InsertLogonUserWithLogonTime(currentAsset.AssetIdNumeric, currentAsset.IpAddress, currentAsset.UserDomain, currentAsset.UserName,
                            currentAsset.LoggedOn, MySqlCon, _db);
                        _computerScanning.InsertCompCustomTable(currentAsset, MySqlCon);

                        _db.CloseConn(MySqlCon);
                        // The error text names LsAgent data or an LsPush file, depending on the
                        // origin.
                        DbLogging.LogAssetError(AssetErrorType.CorruptEmptyLsFile, currentAsset.AssetIdNumeric, "Corrupt " + (fromLsAgent ? "LsAgent data" : "Lspush file") + ", WMI might need a repair on this computer.", MySqlCon);
                        return;
                    }
                }
                catch (Exception exception)
                {
                    Logger.DBG(currentAsset, exception, (fromLsAgent ? "Agent" : "Lspush") + ": error checking for empty file");
                }

                _db.OpenConn(MySqlCon);

                // The wait-time table is loaded once per scan into a dictionary keyed by Name.
                // SectionShouldBeSkippedBasedOnWaitTimeTable looks names up in lower case. Two
                // rows with the same name make ToDictionary throw, which ends the save through the
                // outer catch.
                currentAsset.TblWaitTime = _scanConfig.TsysWaitTime.GetData().ToDictionary(e => e.Name, e => e);

                try
                {
                    // check if this is a renamed pc
                    currentAsset.SerialNumber = xmlDoc.SelectNodes("/RALVORIX/Details/COMPSYSPROD/*/IdentifyingNumber")?.Cast<XmlNode>().FirstOrDefault()?.Attributes["value"].Value.XMLDecode();
                    currentAsset.Manufacturer = xmlDoc.SelectNodes("/RALVORIX/Details/COMPSYSTEM/*/Manufacturer")?.Cast<XmlNode>().FirstOrDefault()?.Attributes["value"].Value.XMLDecode();
                    currentAsset.Model = xmlDoc.SelectNodes("/RALVORIX/Details/COMPSYSTEM/*/Model")?.Cast<XmlNode>().FirstOrDefault()?.Attributes["value"].Value.XMLDecode();

                    // For the one manufacturer matched here, the model comes from the COMPSYSPROD
                    // Version value whenever that value is non-blank.
                    if (currentAsset.Manufacturer.CaseInsensitiveContains("lenovo"))
                    {
                        var lenovoModel = xmlDoc.SelectNodes("/RALVORIX/Details/COMPSYSPROD/*/Version")?.Cast<XmlNode>().FirstOrDefault()?.Attributes["value"].Value.XMLDecode();
                        if (!string.IsNullOrWhiteSpace(lenovoModel))
                            currentAsset.Model = lenovoModel;
                    }

                    // get mac addresses
                    foreach (XmlNode node in xmlDoc.SelectNodes("/RALVORIX/Details/NETWORK/*/MACAddress | /RALVORIX/Details/NETWORKADAPTER/*/MACAddress"))
                    {
                        // MACs from both NETWORK and NETWORKADAPTER are appended, and duplicates
                        // are not removed.
                        var mac = node.Attributes["value"].Value;
                        if (!string.IsNullOrEmpty(mac))
                        {
                            currentAsset.MacAddresses.AddLast(mac);
                        }
                    }

                    // For each MAC in a snapshot of the list, a copy is pushed to the front before
                    // the rename and Hyper-V guest checks run, so each check sees a different MAC
                    // first. Example: [A, B] becomes [A, A, B] for the first pair of checks and
                    // [B, A, A, B] for the second.
                    foreach (var item in
                             new System.Collections.Generic.List<string>(currentAsset.MacAddresses))
                    {
                        currentAsset.MacAddresses.AddFirst(item);
                        _computerScanning.CheckRenamedComputer(currentAsset, MySqlCon);
                        _computerScanning.CheckAndMergeHyperVGuestVmIntoWindowsAsset(currentAsset, MySqlCon);
                    }

                    // A second pass pushes every entry of the new list to the front again, which
                    // doubles it: [B, A, A, B] becomes [B, A, A, B, B, A, A, B].
                    foreach (var item in
                             new System.Collections.Generic.List<string>(currentAsset.MacAddresses))
                    {
                        currentAsset.MacAddresses.AddFirst(item);
                    }

                    //Checks if this is not the most up to date scan for this asset: if not: return.
                    if (!fromLsAgent && _computerScanning.CheckNewerScan(currentAsset, currentAsset.LoggedOn, MySqlCon, LogSection.LsPush))
                        return;
                }
                catch (Exception exception)
                {
                    Logger.DBG(currentAsset, exception, (fromLsAgent ? "Agent" : "Lspush") + ": error checking for renamed PC");
                }

                // InitAsset returns the asset to use from here on, and that replaces the
                // reference. The finally block and all later steps use the returned object.
                currentAsset = _computerScanning.InitAsset(currentAsset, MySqlCon);

                if (string.IsNullOrWhiteSpace(currentAsset.AssetID) || currentAsset.AssetIdNumeric < 0)
                    return;

                // The logon is stored with LoggedOn, which is either the XML timestamp or the
                // database time chosen in ProcessScanXml.
                _logonManager.InsertLogonUserWithLogonTime(currentAsset.AssetIdNumeric, currentAsset.IpAddress, currentAsset.UserDomain, currentAsset.UserName, currentAsset.LoggedOn, MySqlCon, _db);

                try
                {
                    using var dbContext = _dbContextFactory.Create(MySqlCon);
                    // Last scanned times per section are loaded before any section runs. If
                    // loading fails, the asset keeps whatever times it already had.
                    currentAsset.SectionLastScannedTimes = _assetManager.GetLastScannedTimes(currentAsset.AssetIdNumeric, dbContext);
                }
                catch (Exception exception)
                {
                    Logger.Info(currentAsset, exception, "Error filling last scanned times for " + (scanInfo.FromLsAgent ? "LsAgentscanning" : "Pushscanning") + " ");
                }

                _computerScanning.InsertCompCustomTable(currentAsset, MySqlCon);

                // All Details sections are stored here, before the asset is marked active and MAC
                // data is saved. SaveMacData therefore also stores the MACs added while the
                // NETWORK section was read.
                SaveExtractedWindowsData(currentAsset, xmlDoc, MySqlCon, scanInfo);

                var section2 = scanInfo.FromLsAgent ? LogSection.LsAgent : LogSection.LsPush;
                Logger.LogSection(section2, LogLevel.Full, "Checking whether asset needs to be made active on rescan on scanserver: " + _scanConfig.ThisServer + " with config value for MAKEACTIVE: " + _scanConfig.TsysAsServersCache.ThisServer.MAKEACTIVE);
                // Whether a rescanned asset becomes active again is a per-server setting.
                if (_scanConfig.TsysAsServersCache.ThisServer.MAKEACTIVE)
                    _computerScanning.MakeAssetActive(currentAsset, MySqlCon);

                IpScanner.SaveMacData(currentAsset, MySqlCon, _scanConfig);

                _computerScanning.CheckAndMergeAzureAssetIntoWindowsAsset(currentAsset, MySqlCon);

                // The Azure AD merge needs all three conditions: the join flag from the header,
                // the server's MergeAzureAdDevice setting, and a domain equal to workgroup in any
                // case.
                if (currentAsset.IsAzureAdJoined && _scanConfig.TsysAsServersCache.ThisServer.MergeAzureAdDevice && currentAsset.Domain.ToLower().Equals("workgroup"))
                {
                    _computerScanning.CheckAndMergeAzureAdAssetIntoWindowsAsset(currentAsset, MySqlCon);
                }

                // Runs when either value is present and writes both, so a missing one is stored as
                // whatever the asset holds.
                if (!string.IsNullOrEmpty(currentAsset.OSVersion) || !string.IsNullOrEmpty(currentAsset.OSBuildNumber))
                {
                    _db.ExecuteNonQuery(MySqlCon, "update tblassets set buildnumber=@buildnumber, version=@version where assetid=@assetid",
                        _db.NewDBParameter("@buildnumber", currentAsset.OSBuildNumber), _db.NewDBParameter("@version", currentAsset.OSVersion), _db.NewDBParameter("@assetid", currentAsset.AssetIdNumeric));
                }

                try
                {
                    var listOfMonitors = new System.Collections.Generic.List<Monitor>();

                    // Each monitor entry is read field by field, and a missing field becomes an
                    // empty string. KeyManufacturer is the exception: it stays null, so the
                    // monitor falls back to the VESA manufacturer.
                    foreach (XmlNode node in xmlDoc.SelectNodes("/RALVORIX/Details/MONITOR/*"))
                    {
                        var monitorModelNode = node["MonitorModel"];
                        var model = monitorModelNode == null ? string.Empty : monitorModelNode.Attributes["value"].Value.XMLDecode();

                        var monitorSerialNode = node["SerialNumber"];
                        var serial = monitorSerialNode == null ? string.Empty : monitorSerialNode.Attributes["value"].Value.XMLDecode();

                        var monitorManufNode = node["MonitorManufacturer"];
                        var monitorManufacture = monitorManufNode == null ? string.Empty : monitorManufNode.Attributes["value"].Value.XMLDecode();

                        var manufactureDateNode = node["ManufacturedDate"];
                        var manufactureDate = manufactureDateNode == null ? string.Empty : manufactureDateNode.Attributes["value"].Value.XMLDecode();

                        var keyManufNode = node["KeyManufacturer"];
                        var keyManuf = keyManufNode == null ? null : keyManufNode.Attributes["value"].Value.XMLDecode();

                        var pnpDeviceIdNode = node["PNPDEviceID"];
                        var pnpDeviceId = pnpDeviceIdNode == null ? string.Empty : pnpDeviceIdNode.Attributes["value"].Value.XMLDecode();

                        var serialHexNode = node["SerialHex"];
                        var serialHex = serialHexNode == null ? string.Empty : serialHexNode.Attributes["value"].Value;

                        // Entries whose manufacturer contains the vendor string checked here are
                        // left out of the monitor list.
                        if (!string.IsNullOrWhiteSpace(monitorManufacture) && monitorManufacture.ToLowerInvariant().Contains("teamviewer"))
                        {
                            continue;
                        }

                        // Placeholder serials are cleared before the fix-up step below.
                        if (MonitorScanner.IsPlaceholderValue(serial))
                        {
                            serial = null;
                        }

                        // FixSerial can rebuild a serial from SerialHex, the key manufacturer and
                        // the model. The result then goes through the scan config's serial
                        // translation, which requires the scan config to implement
                        // IDataTranslator; otherwise the cast throws into the monitor catch.
                        serial = MonitorSerialNumberFixes.FixSerial(serial, serialHex, keyManuf, model); //default convert
                        serial = ((IDataTranslator)_scanConfig).TranslateSerial(serial);//translate

                        var monitor = new Monitor
                        {
                            Model = model,
                            SerialNumber = serial,
                            VesaManufacturer = monitorManufacture,
                            PNPDEviceID = pnpDeviceId,
                            KeyManufacturer = keyManuf ?? monitorManufacture
                        };

                        // The manufacture date must be exactly eight digits in yyyyMMdd form;
                        // otherwise it stays unset.
                        if (!string.IsNullOrWhiteSpace(manufactureDate) && DateTime.TryParseExact(manufactureDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime mfgDate))
                        {
                            monitor.ManufactureDate = mfgDate;
                        }

                        // Every monitor that is not skipped is collected, even one with an empty
                        // model and serial.
                        listOfMonitors.Add(monitor);
                    }

                    // The MONITOR last-scan time is stamped before saving. The last two arguments
                    // to ScanWithMonitors are opposite origin flags: true then false for LsPush,
                    // false then true for LsAgent.
                    currentAsset.UpdateLastScan("MONITOR", _dateTimeService.GetDatabaseDateTime(), MySqlCon, _db);
                    _monitorScanning.ScanWithMonitors(listOfMonitors, currentAsset, MySqlCon, !fromLsAgent, fromLsAgent);

                    // This check sits inside the monitor try, so a monitor failure also skips it.
                    _computerScanning.AwsAssetCheckAndMerge(currentAsset, MySqlCon);
                }
                catch (Exception exception)
                {
                    Logger.Info(currentAsset, exception, "Error during save windows scan for monitors of " + (scanInfo.FromLsAgent ? "LsAgentscanning" : "Pushscanning") + " ");
                }

                // Old scan errors are cleared only once the save has got this far.
                _computerScanning.DeleteOldScanErrors(currentAsset, MySqlCon);

                // For agent scans, the agent record found by scanInfo.AssetId gets this asset's ID
                // if it has none yet. An existing link is left alone, and any failure is ignored.
                if (fromLsAgent)
                {
                    try
                    {
                        if (scanInfo != null)
                        {
                            var lsAgentAssetRepository = RepositoryBuilder.GetRepository<IEchoAssetRepository>();
                            using (var dbContext = new DatabaseContext(MySqlCon))
                            {
                                var linkedEchoAsset = lsAgentAssetRepository.FindById(scanInfo.AssetId, dbContext);
                                if (linkedEchoAsset != null && linkedEchoAsset.AssetID == null)
                                {
                                    lsAgentAssetRepository.UpdateAssetId(linkedEchoAsset, currentAsset.AssetIdNumeric, dbContext);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        // For LsPush, a version lower than the configured latest one
                        // (CompareVersions returning -1) logs an OutdatedLsPush error against the
                        // asset. Failures in this check are ignored.
                        if (MyStrings.CompareVersions(currentAsset.LsPushVersion, _scanConfig.TsysConfig.Config.LatestLsPushVersion) == -1)
                        {
                            DbLogging.LogAssetError(AssetErrorType.OutdatedLsPush, currentAsset.AssetIdNumeric, "An old version of the LsPush scanning agent (" + currentAsset.LsPushVersion + ") is being used to scan this machine. The latest LsPush release is " + _scanConfig.TsysConfig.Config.LatestLsPushVersion + ". Using old versions of LsPush can result in incomplete scans and other unexpected behaviors.", MySqlCon);
                        }
                    }
                    catch
                    {
                    }
                }

                // The asset is queued for warranty lookup, and an Active Directory lookup is
                // started.
                _warrantyScanning.AddAssetIfNeeded(currentAsset, MySqlCon);
                _activeDirectory.ComputerLookupAsync(currentAsset);
            }
            catch (Exception exception)
            {
                // When a timestamp description is present, it is added to the log line so the
                // failed file can be identified.
                var scanType = scanInfo.FromLsAgent ? "LsAgentscanning" : "Pushscanning";
                if (!string.IsNullOrWhiteSpace(internalScanMethodDescription))
                {
                    Logger.Info($"Save windows scan {scanType} Windows: {internalScanMethodDescription}; Cannot import: {exception.Message}");
                }
                else
                {
                    Logger.Info("Save windows scan " + scanType + " Windows: " + exception.Message);
                }
            }
            finally
            {
                // Cleanup runs on every path after the claim. The connection closes. The fallback
                // entry is removed, so ScanFallBack will not expire an asset that did report. The
                // process-table entry is removed, so the next scan of this asset is accepted.
                _db.CloseConn(MySqlCon);

                if (_lsFallBackListManager != null && _lsFallBackListManager.LsFallBackProcessList != null)
                {
                    lock (_lsFallBackListManager.LsFallBackProcessList)
                    {
                        // A blank AssetUnique skips removal from the fallback list.
                        if (!string.IsNullOrWhiteSpace(currentAsset.AssetUnique) && _lsFallBackListManager.LsFallBackProcessList.ContainsKey(currentAsset.AssetUnique.ToLower()))
                            _lsFallBackListManager.LsFallBackProcessList.Remove(currentAsset.AssetUnique.ToLower());
                    }
                }

                if (_processTableManager != null && _processTableManager.ProcessTable != null)
                {
                    lock (_processTableManager.ProcessTable)
                    {
                        try
                        {
                            // Any failure removing the claim is logged and not rethrown.
                            if (_processTableManager.ProcessTable.ContainsKey(currentAsset.AssetUnique.ToLower()))
                                _processTableManager.ProcessTable.Remove(currentAsset.AssetUnique.ToLower());
                        }
                        catch (Exception ex)
                        {
                            Logger.DBG(ex, "Error removing asset " + currentAsset.AssetUnique + " from process table during save windows scan");
                        }
                    }
                }
            }
        }
        // Logged only when the save ran to the end; early returns skip it.
        LogProcess(scanInfo, "Finished saving Windows scan", LogLevel.Full);
    }

    /// <summary>
    /// Goes through all the necessary steps for saving the retrieved windows data in the database
    /// </summary>
    private void SaveExtractedWindowsData(ScanningAsset currentAsset, XmlDocument xmlDoc, IDbConnection dbConnection, LsScanInfo scanInfo)
    {
        var tasks = new List<(string name, double totalTime)>
        {
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblsoftware", "SOFTWARE", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblfeature", "FEATURES", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblSerialnumber", "SERIALNUMBER", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblMonitor", "MONITOR", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblIEActiveX", "IEACTIVEX", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblIEExtensions", "IEEXT", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblIEBARS", "IEBARS", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblIEBHO", "IEBHO", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblProcesses", "PROCESS", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblPhysicalMemory", "MEMORY", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblPhysicalMemoryARRAY", "MEMORYARRAY", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblSYSTEMENCLOSURE", "SYSTEMENCLOSURE", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblSERVICES", "SERVICES", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblDesktopMonitor", "DESKTOPMON", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblDESKTOP", "DESKTOP", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblBASEBOARD", "BASEBOARD", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblBATTERY", "BATTERY", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblCDROMDrive", "CDROM", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblComputerSystemProduct", "COMPSYSPROD", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblBIOS", "BIOS", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblBootConfiguration", "BOOTCONFIG", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblBUS", "BUS", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblNETWORK", "NETWORK", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblNETWORKAdapter", "NETWORKADAPTER", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblComputerSystem", "COMPSYSTEM", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblGROUPS", "GROUPS", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblOperatingsystem", "OS", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblUSERS", "USERS", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblFLOPPY", "FLOPPY", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblSHARES", "SHARES", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblAUTORUN", "AUTORUN", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblDiskdrives", "HARDDISK", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblPRINTERS", "PRINTERS", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblVIDEOCONTROLLER", "VIDEOCONTROLLER", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblUSBCONTROLLER", "USBCONTROLLER", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblTapeDrive", "TAPE", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblSoundDevice", "SOUND", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblSERIALPORT", "SERIALPORT", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblScsicontroller", "SCSI", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblQuickFixEngineering", "QUICKFIX", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblPOTSMODEM", "POTSMODEM", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblPROCESSOR", "PROCESSOR", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblPORTCONNECTOR", "PORTCONNECTOR", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblPORTABLEBATTERY", "PORTABLEBATTERY", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblPointingDevice", "POINTING", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblPCMCIAController", "PCMCIA", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblPARALLELPORT", "PARALLELPORT", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblPAGEFILE", "PAGEFILE", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblOSRecoveryConfiguration", "OSRECOVERY", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblONBOARDDEVICE", "ONBOARDDEVICE", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblNETWORKCLIENT", "NETWORKCLIENT", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblKEYBOARD", "KEYBOARD", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblINFRAREDDevice", "INFRARED", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblIDECONTROLLER", "IDECONTROLLER", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblDisplayControllerConfiguration", "DISPLAYCONTRCONF", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblDisplayConfiguration", "DISPLAYCONF", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblDISKPARTITION", "DISKPARTITION", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblUSERSINGROUP", "USERSINGROUP", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblmappeddrives", "MAPPEDDRIVES", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblWinSAT", "WINSAT", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblUptime", "UPTIME", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblSharePermissions", "SHAREPERMISSIONS", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblEncryptableVolume", "ENCRYPTABLEVOLUME", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblAntivirus", "ANTIVIRUS", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblSqlServers", "SQLSERVER", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblHyperVGuest", "HYPERV", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblHyperVGuestNetwork", "HYPERVETHERNET", dbConnection),
            SaveHyperVGuestAsset(currentAsset, dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblTpm", "TPM", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblUSBDevices", "USBDEVICES", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblassetcustom", "MSSYSTEMINFORMATION", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblfileversions", "FILES", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblregistry", "REGISTRY", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblvolume", "VOLUME", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblWindowsClusterNode", "WINDOWSCLUSTER", dbConnection),
            HandleEventLog(currentAsset, xmlDoc, "tblntlog", "EVENTLOG", dbConnection, scanInfo),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblWindowsClusterLog", "WINDOWSCLUSTERLOG", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblHyperVLog", "HYPERVLOG", dbConnection),
            SavePnpSignedDrivers(currentAsset, xmlDoc, dbConnection, scanInfo),
            SaveWindowsCertificateData(currentAsset, xmlDoc, dbConnection, scanInfo),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblFirewallRule", "FIREWALLRULES", dbConnection),
            ProcessWindowsDataSections(currentAsset, xmlDoc, "tblEnvironment", "ENVIRONMENT", dbConnection)
        };

        // Each entry returned its name and elapsed seconds; skipped sections report zero.
        LogProcess(scanInfo, $"Extracted info (total time: {tasks.Sum(e => e.totalTime)}s): {string.Join(", ", tasks.Select(e => $"{e.name}: {e.totalTime}s"))}", LogLevel.Full);
    }

    /// <summary>
    /// Stores the asset's certificates unless the wait-time table skips the section. The last-scan
    /// time is taken before extraction, so it marks when this section started. A failure is logged
    /// and leaves the last-scan time unchanged. Elapsed time uses the local clock, while the stamps
    /// use database time.
    /// </summary>
    private (string name, double totalTime) SaveWindowsCertificateData(ScanningAsset currentAsset, XmlDocument xmlDoc, IDbConnection sqlCon, LsScanInfo scanInfo)
    {
        if (SectionShouldBeSkippedBasedOnWaitTimeTable(Constants.CertificatesSection, currentAsset))
        {
            return ("Windows certificates", 0);
        }

        var taskTimeStart = DateTime.Now;
        try
        {
            var sectionStartDate = _dateTimeService.GetDatabaseDateTime();
            List<Certificate> certificates = XmlCertificateDataExtractor.ExtractCertificateDataFromXml(currentAsset, xmlDoc);
            _certificateScanningManager.SaveCertificatesForAsset(currentAsset.AssetIdNumeric, certificates);

            currentAsset.UpdateLastScan(Constants.CertificatesSection, sectionStartDate, sqlCon, _db);
        }
        catch (Exception ex)
        {
            Logger.Error((scanInfo.FromLsAgent ? "LsAgentscanning" : "Pushscanning") + " - ProcessWindowsCertificateData", ex);
        }

        return ("Windows certificates", (DateTime.Now - taskTimeStart).TotalSeconds);
    }

    /// <summary>
    /// Stores driver data for three sections, each with its own skip flag. Extraction always runs,
    /// and the flags tell the extractor which sections to leave out. Only sections that were not
    /// skipped get a new last-scan time. Errors are logged, and the elapsed time is still returned.
    /// </summary>
    private (string name, double totalTime) SavePnpSignedDrivers(ScanningAsset currentAsset, XmlDocument xmlDoc, IDbConnection sqlCon, LsScanInfo scanInfo)
    {
        var taskTimeStart = DateTime.Now;
        try
        {
            var sections = new Dictionary<string, bool>
            {
                { Constants.PnpSignedDriversSection, SectionShouldBeSkippedBasedOnWaitTimeTable(Constants.PnpSignedDriversSection, currentAsset) },
                { Constants.PrinterDriversSection, SectionShouldBeSkippedBasedOnWaitTimeTable(Constants.PrinterDriversSection, currentAsset) },
                { Constants.SystemDriversSection, SectionShouldBeSkippedBasedOnWaitTimeTable(Constants.SystemDriversSection, currentAsset) }
            };

            var sectionStartDate = _dateTimeService.GetDatabaseDateTime();

            XmlDriverData xmlDriverData = XmlDriverDataExtractor.ExtractDriverDataFromXml(currentAsset, xmlDoc, sections);
            _driverScanningManager.SaveWindowsDriverDataRetrievedFromXml(currentAsset, xmlDriverData);

            foreach (var section in sections.Where(e => e.Value == false))
            {
                currentAsset.UpdateLastScan(section.Key, sectionStartDate, sqlCon, _db);
            }

            LogProcess(scanInfo, "Done processing Windows driver data.", LogLevel.Full);
        }
        catch (Exception ex)
        {
            Logger.Error((scanInfo.FromLsAgent ? "LsAgentscanning" : "Pushscanning") + " - ProcessWindowsDriverData", ex);
        }

        return ("Windows driver", (DateTime.Now - taskTimeStart).TotalSeconds);
    }

    /// <summary>
    /// Builds the Hyper-V guest list from the rows just stored in tblHyperVGuest and
    /// TblHyperVGuestNetwork and passes it to the Hyper-V scanner, so it must run after those two
    /// sections. A guest whose state values do not parse is logged and left out. Other errors are
    /// not caught here and stop the remaining sections.
    /// </summary>
    private (string name, double totalTime) SaveHyperVGuestAsset(ScanningAsset currentAsset, IDbConnection mySqlCon)
    {
        var taskTimeStart = DateTime.Now;
        var listOfHyperVGuest = new List<HyperVVmInfo>();
        var table = new DataTable();
        try
        {
            using (var mySqlDataAdapter = DB.Instance.NewDbDataAdapter())
            using (var sqlNewCommand = DB.Instance.NewDbCommand("select * from tblHyperVGuest where AssetID = @assetid", mySqlCon))
            {
                // The one adapter is reused: for each guest below, its select command is swapped
                // for the MAC query.
                mySqlDataAdapter.SelectCommand = sqlNewCommand;
                DB.Instance.AddParameterWithValue(mySqlDataAdapter.SelectCommand, "@assetid", currentAsset.AssetID);

                mySqlDataAdapter.Fill(table);

                foreach (DataRow serverRow in table.Rows)
                {
                    var obj = new HyperVVmInfo();

                    if (serverRow["hypervguestID"] != null && serverRow["Name"] != null && serverRow["Memory"] != null)
                    {
                        try
                        {
                            var hyperVguestId = serverRow["hypervguestID"].ToString();
                            obj.Name = serverRow["Name"].ToString();
                            obj.TotalMemory = "0";
                            try
                            {
                                // Memory that is not an integer stays 0.
                                obj.TotalMemory = int.Parse(serverRow["Memory"].ToString()).ToString();
                            }
                            catch
                            {
                            }

                            // Enabledstate and Healthstate must be integers; a failure skips this
                            // guest through the catch.
                            obj.Enabledstate = int.Parse(serverRow["Enabledstate"].ToString());
                            obj.Healthstate = int.Parse(serverRow["Healthstate"].ToString());
                            obj.SystemName = serverRow["instanceID"].ToString();

                            using (var vmMacTable = new DataTable())
                            using (var instanceIdConnection = DB.Instance.NewDbCommand("select MacAddress from TblHyperVGuestNetwork where HyperVGuestID = @hyperVGuestID", mySqlCon))
                            {
                                mySqlDataAdapter.SelectCommand = instanceIdConnection;
                                DB.Instance.AddParameterWithValue(mySqlDataAdapter.SelectCommand, "@hyperVGuestID", hyperVguestId);

                                mySqlDataAdapter.Fill(vmMacTable);

                                GetHyperVVmInfos(vmMacTable, obj);

                                // The guest is added only after its MAC addresses have been read.
                                listOfHyperVGuest.Add(obj);
                            }
                        }
                        catch (Exception exception)
                        {
                            Logger.DBG("Issue while parsing the hypervguestdata: " + exception.Message);
                        }
                    }
                }
            }

            // Nothing is sent when no guest was read; otherwise the section time is the database's
            // current time.
            if (listOfHyperVGuest.Count > 0)
            {
                DateTime? lastSectionScanTime = null;
                using (var dbContext = _dbContextFactory.Create(mySqlCon))
                {
                    lastSectionScanTime = _dateTimeService.GetDatabaseDateTime();
                }

                _hypervScanning.UpdateAsset(currentAsset, mySqlCon, listOfHyperVGuest, lastSectionScanTime);
            }
        }
        finally
        {
            table.Dispose();
        }

        return ("HyperV guest asset", (DateTime.Now - taskTimeStart).TotalSeconds);
    }

    /// <summary>
    /// Copies each MacAddress value, as a string, into the VM's MAC list.
    /// </summary>
    private static void GetHyperVVmInfos(DataTable vmMacTable, HyperVVmInfo hyperVVmInfo)
    {
        foreach (DataRow row in vmMacTable.Rows)
        {
            if (row["MacAddress"] != null)
            {
                hyperVVmInfo.MacAddresses.Add(row["MacAddress"].ToString());
            }
        }
    }

    /// <summary>
    /// Stores event-log entries that are newer than the last stored event. The cutoff is the
    /// asset's last scanned event, or two years before database time when there is none or the
    /// asset has no ID yet. After all entries are read, the table is updated, the section is
    /// stamped, and the newest TimeGenerated seen becomes the next cutoff. Example: a cutoff of
    /// 08:00 with entries at 07:59 and 08:05 stores only the 08:05 entry and moves the cutoff to
    /// 08:05.
    /// </summary>
    private (string name, double totalTime) HandleEventLog(ScanningAsset currentAsset, XmlDocument xmlDoc, string table, string section, IDbConnection dbConnection, LsScanInfo scanInfo)
    {
        if (SectionShouldBeSkippedBasedOnWaitTimeTable(section, currentAsset))
        {
            return (section, 0);
        }

        var taskTimeStart = DateTime.Now;
        var newTable = new DataTable();
        var dataAdapter = _db.NewDbDataAdapter();
        var eventlogObject = new ExtractXmlEventlogObject(_db, _dateTimeService);

        DateTime lastEventScan;
        if (currentAsset.AssetIdNumeric <= 0)
        {
            lastEventScan = _dateTimeService.GetDatabaseDateTime().AddYears(-2);
        }
        else
        {
            var lastScannedEvent = _scanConfig.GetLastScannedEvent(currentAsset.AssetIdNumeric, dbConnection, _db);
            lastEventScan = lastScannedEvent ?? _dateTimeService.GetDatabaseDateTime().AddYears(-2);
        }

        eventlogObject.LastEventScan = lastEventScan;

        try
        {
            // Fills newTable through ScanDataLoader, using the lower-cased table name; new entries
            // are appended to this table.
            ScanDataLoader.FillData(table.ToLowerInvariant(), table.ToLowerInvariant(), ref dataAdapter, ref newTable, dbConnection);
            // Event nodes come from the first Details element. A document without Details throws,
            // and the catch below logs it.
            eventlogObject.XmlNodes = xmlDoc.GetElementsByTagName("Details")[0].ChildNodes;

            foreach (XmlNode node in eventlogObject.XmlNodes)
            {
                if (string.Equals(node.Name, section, StringComparison.InvariantCultureIgnoreCase))
                {
                    ProcessEventLogNodes(currentAsset, eventlogObject, node, section, newTable, dbConnection, scanInfo);
                    // Only the first child named after the section, in any case, is processed.
                    break;
                }
            }

            // The update is labelled PUSH followed by the section name.
            DataTableUpdater.UpdateTable(dataAdapter, "PUSH" + section, newTable, dbConnection, false, null);
            currentAsset.UpdateLastScan(section, eventlogObject.StartDate, dbConnection, _db);

            // The cutoff advances only when some entry had a TimeGenerated and the asset has an
            // ID.
            if (eventlogObject.NewLastEventScan.HasValue && currentAsset.AssetIdNumeric > 0)
            {
                _scanConfig.SetLastScannedEvent(currentAsset.AssetIdNumeric, eventlogObject.NewLastEventScan.Value);
            }
        }
        catch (Exception exception)
        {
            Logger.Info(currentAsset, exception, "Error during extract XML event log");
        }
        finally
        {
            dataAdapter.Dispose();
        }

        return ("Eventlog", (DateTime.Now - taskTimeStart).TotalSeconds);
    }

    /// <summary>
    /// Reads each event entry into a new row and resolves its lookup IDs. The row is added only
    /// when its TimeGenerated is later than the cutoff and its event code and source are not on the
    /// ignore list. An error in one entry is logged, and the next entry is read.
    /// </summary>
    private void ProcessEventLogNodes(ScanningAsset currentAsset, ExtractXmlEventlogObject eventlogObject, XmlNode sectionNode, string section, DataTable newTable, IDbConnection dbConnection, LsScanInfo scanInfo)
    {
        foreach (XmlNode entryNode in sectionNode.ChildNodes)
        {
            try
            {
                eventlogObject.MyRow = newTable.NewRow();
                var alert = new EvAlert();
                eventlogObject.MyRow["AssetID"] = currentAsset.AssetID;

                ProcessEventLogEntry(currentAsset, entryNode, eventlogObject, alert, newTable);
                // Lookup IDs are resolved even for entries that are dropped afterwards, so their
                // log file, source, user and message rows may still be created.
                ResolveEventLogKeys(section, eventlogObject, dbConnection);

                // An entry with no TimeGenerated is logged and never stored.
                if (eventlogObject.MyRow["timegenerated"] == DBNull.Value)
                {
                    LogProcess(scanInfo, "Failed to retrieve timegenerated", LogLevel.Full);
                }
                else if (Convert.ToDateTime(eventlogObject.MyRow["timegenerated"]) > eventlogObject.LastEventScan
                         && !_eventLogScanning.IgnoreEvent(Utils.FixDbNullInt(eventlogObject.MyRow["eventcode"]), eventlogObject.SourceNameString))
                {
                    newTable.Rows.Add(eventlogObject.MyRow);

                    // Alerts are checked only when at least one mail configuration has
                    // SendEventAlerts set. By then the alert already holds the time, log, source,
                    // user and message gathered while parsing.
                    if (_scanConfig.TsysMailConfig.GetData().Any(e => e.SendEventAlerts.GetValueOrDefault()))
                    {
                        alert.Eventcode = eventlogObject.MyRow["eventcode"].ToString();
                        alert.Eventtype = eventlogObject.MyRow["Eventtype"].ToString();
                        _eventLogScanning.CheckAlertEvent(currentAsset, alert);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Info(currentAsset, exception, "Error getting source, logonuserid during extract XML event log");
            }
        }
    }

    /// <summary>
    /// Child elements that match a column of the table are stored in the row according to the
    /// column type. The rest go to SetEventLogField, which keeps only Logfile, SourceName, User and
    /// Message.
    /// </summary>
    private void ProcessEventLogEntry(ScanningAsset currentAsset, XmlNode entryNode, ExtractXmlEventlogObject eventlogObject, EvAlert alert, DataTable newTable)
    {
        foreach (XmlNode fieldNode in entryNode.ChildNodes)
        {
            if (newTable.Columns[fieldNode.Name] != null)
            {
                SetEventLogColumnValue(currentAsset, fieldNode, eventlogObject, alert, newTable);
            }
            else
            {
                SetEventLogField(fieldNode, alert, eventlogObject);
            }
        }
    }

    /// <summary>
    /// The column's data type picks the conversion. Decimal columns and other types both store the
    /// trimmed, decoded text, but a Decimal column turns an empty value into DBNull.
    /// </summary>
    private void SetEventLogColumnValue(ScanningAsset currentAsset, XmlNode fieldNode, ExtractXmlEventlogObject eventlogObject, EvAlert alert, DataTable newTable)
    {
        switch (Type.GetTypeCode(newTable.Columns[fieldNode.Name].DataType))
        {
            case TypeCode.Boolean:
                SetEventLogBoolean(fieldNode, eventlogObject);
                return;
            case TypeCode.DateTime:
                SetEventLogDate(currentAsset, fieldNode, eventlogObject, alert);
                return;
            case TypeCode.Decimal:
                if (fieldNode.Attributes[0].InnerText.XMLDecode().Trim() == string.Empty)
                {
                    eventlogObject.MyRow[fieldNode.Name] = DBNull.Value;
                    return;
                }

                eventlogObject.MyRow[fieldNode.Name] = fieldNode.Attributes[0].InnerText.XMLDecode().Trim();
                return;
            default:
                eventlogObject.MyRow[fieldNode.Name] = fieldNode.Attributes[0].InnerText.XMLDecode().Trim();
                return;
        }
    }

    /// <summary>
    /// Only 1 is true. An empty value is DBNull, and any other text, including true, is false.
    /// </summary>
    private static void SetEventLogBoolean(XmlNode fieldNode, ExtractXmlEventlogObject eventlogObject)
    {
        var value = fieldNode.Attributes[0].InnerText.XMLDecode().Trim();
        if (value == "1")
        {
            eventlogObject.MyRow[fieldNode.Name] = true;
            return;
        }

        if (value == string.Empty)
        {
            eventlogObject.MyRow[fieldNode.Name] = DBNull.Value;
            return;
        }

        eventlogObject.MyRow[fieldNode.Name] = false;
    }

    /// <summary>
    /// Empty dates become DBNull. TimeGenerated is converted with the asset's Vista flag and
    /// time-zone bias, and it is also kept as the running maximum, which counts entries that are
    /// later ignored too. Other date columns are read as WMI dates. Any conversion error stores
    /// DBNull.
    /// </summary>
    private void SetEventLogDate(ScanningAsset currentAsset, XmlNode fieldNode, ExtractXmlEventlogObject eventlogObject, EvAlert alert)
    {
        try
        {
            var value = fieldNode.Attributes[0].InnerText.XMLDecode().Trim();
            if (value == string.Empty)
            {
                eventlogObject.MyRow[fieldNode.Name] = DBNull.Value;
            }
            else if (fieldNode.Name.ToLower() == "timegenerated")
            {
                var timeGenerated = _eventLogScanning.EventLogToDateTime(value, currentAsset.IsVistaOrLater, currentAsset.Bias);
                eventlogObject.MyRow[fieldNode.Name] = timeGenerated;
                alert.Timegenerated = timeGenerated;

                if (!eventlogObject.NewLastEventScan.HasValue || timeGenerated > eventlogObject.NewLastEventScan.Value)
                {
                    eventlogObject.NewLastEventScan = timeGenerated;
                }
            }
            else
            {
                eventlogObject.MyRow[fieldNode.Name] = WmiUtils.WmiDateToDate(value);
            }
        }
        catch
        {
            eventlogObject.MyRow[fieldNode.Name] = DBNull.Value;
        }
    }

    /// <summary>
    /// Keeps the lower-cased, decoded value of the four lookup fields, each both as text and as a
    /// query parameter; element names must match case exactly. Messages longer than 3900 characters
    /// are cut to their first 3900 before hashing and storing, so a 5000-character message keeps
    /// 3900.
    /// </summary>
    private void SetEventLogField(XmlNode fieldNode, EvAlert alert, ExtractXmlEventlogObject eventlogObject)
    {
        switch (fieldNode.Name)
        {
            case "Logfile":
                eventlogObject.LogFile = _db.NewDBParameter("@" + fieldNode.Name, GetLowerDecodedValue(fieldNode));
                eventlogObject.LogFileString = GetLowerDecodedValue(fieldNode);
                alert.Logfile = eventlogObject.LogFileString;
                return;
            case "SourceName":
                eventlogObject.SourceName = _db.NewDBParameter("@" + fieldNode.Name, GetLowerDecodedValue(fieldNode));
                eventlogObject.SourceNameString = GetLowerDecodedValue(fieldNode);
                alert.Sourcename = eventlogObject.SourceNameString;
                return;
            case "User":
                eventlogObject.LogUser = _db.NewDBParameter("@" + fieldNode.Name, GetLowerDecodedValue(fieldNode));
                eventlogObject.LogUserString = GetLowerDecodedValue(fieldNode);
                alert.User = eventlogObject.LogUserString;
                return;
            case "Message":
                var message = GetLowerDecodedValue(fieldNode);
                eventlogObject.MgString = MyStrings.Len(message) > 3900 ? MyStrings.Left(message, 3900) : message;
                eventlogObject.Msg = _db.NewDBParameter("@" + fieldNode.Name, eventlogObject.MgString);
                alert.Message = eventlogObject.MgString;
                return;
        }
    }

    /// <summary>
    /// Returns the attribute text XML-decoded, trimmed and lower-cased; the lower-casing makes the
    /// lookup keys below case-insensitive.
    /// </summary>
    private static string GetLowerDecodedValue(XmlNode node)
    {
        return MyStrings.LCase(node.Attributes[0].InnerText.XMLDecode().Trim());
    }

    /// <summary>
    /// Only the eventlog section, in any case, resolves IDs. The message hash is SHA-1 of the
    /// lower-cased message, and it must be computed before SetMessageId uses it.
    /// </summary>
    private void ResolveEventLogKeys(string section, ExtractXmlEventlogObject eventlogObject, IDbConnection dbConnection)
    {
        if (section.ToLower() != "eventlog")
            return;

        eventlogObject.Hash = Sha1Hasher.GetSHA1(MyStrings.LCase(eventlogObject.MgString));
        eventlogObject.HashParam = _db.NewDBParameter("@hash", eventlogObject.Hash);

        SetLogFileId(eventlogObject, dbConnection);
        SetSourceNameId(eventlogObject, dbConnection);
        SetLogUserId(eventlogObject, dbConnection);
        SetMessageId(eventlogObject, dbConnection);
    }

    /// <summary>
    /// Turns the log file name into its tblntlogfile ID. The cache is checked under its lock; on 0,
    /// the row is selected or inserted and the ID is cached. Holding the lock across the lookup,
    /// the database call and Add keeps two threads from inserting the same name. Without a
    /// parameter name, the ID stays 0.
    /// </summary>
    private void SetLogFileId(ExtractXmlEventlogObject eventlogObject, IDbConnection dbConnection)
    {
        int logFileId = 0;
        if (!string.IsNullOrEmpty(eventlogObject.LogFile.ParameterName))
        {
            // A null name is read as empty so the cache key can be built.
            eventlogObject.LogFileString = eventlogObject.LogFileString ?? string.Empty;
            lock (_scanConfig.LockNTLogFileTable)
            {
                logFileId = Convert.ToInt32(_scanConfig.NTLogFileTable[MyStrings.LCase(eventlogObject.LogFileString)]);
                if (logFileId == 0)
                {
                    logFileId = _db.GetUniqueKey(dbConnection, "SELECT logfileid FROM tblntlogfile WHERE Logfile = @Logfile", "INSERT INTO tblntlogfile(logfile) VALUES (@Logfile)", new IDbDataParameter[] { eventlogObject.LogFile });
                    _scanConfig.NTLogFileTable.Add(MyStrings.LCase(eventlogObject.LogFileString), logFileId);
                }
            }
        }

        eventlogObject.MyRow["LogfileID"] = logFileId;
    }

    /// <summary>
    /// The same cache-then-database pattern, for the source name in tblntlogsource, keyed by the
    /// lower-cased name.
    /// </summary>
    private void SetSourceNameId(ExtractXmlEventlogObject eventlogObject, IDbConnection dbConnection)
    {
        int sourceNameId = 0;
        if (!string.IsNullOrEmpty(eventlogObject.SourceName.ParameterName))
        {
            lock (_scanConfig.LockNTLogSourceTable)
            {
                sourceNameId = Convert.ToInt32(_scanConfig.NTLogSourceTable[MyStrings.LCase(eventlogObject.SourceNameString)]);
                if (sourceNameId == 0)
                {
                    sourceNameId = _db.GetUniqueKey(dbConnection, "select sourcenameid from tblntlogsource where sourcename = @SourceName", "insert into tblntlogsource (sourcename) values (@SourceName)", new IDbDataParameter[] { eventlogObject.SourceName });
                    _scanConfig.NTLogSourceTable.Add(MyStrings.LCase(eventlogObject.SourceNameString), sourceNameId);
                }
            }
        }

        eventlogObject.MyRow["SourcenameID"] = sourceNameId;
    }

    /// <summary>
    /// The same pattern for the user in tblntloguser.
    /// </summary>
    private void SetLogUserId(ExtractXmlEventlogObject eventlogObject, IDbConnection dbConnection)
    {
        int logUserId = 0;
        if (!string.IsNullOrEmpty(eventlogObject.LogUser.ParameterName))
        {
            lock (_scanConfig.LockNTLogUserTable)
            {
                logUserId = Convert.ToInt32(_scanConfig.NTLogUserTable[MyStrings.LCase(eventlogObject.LogUserString)]);
                if (logUserId == 0)
                {
                    logUserId = _db.GetUniqueKey(dbConnection, "select loguserid from tblntloguser where loguser = @User", "insert into tblntloguser (loguser) values (@User)", new IDbDataParameter[] { eventlogObject.LogUser });
                    _scanConfig.NTLogUserTable.Add(MyStrings.LCase(eventlogObject.LogUserString), logUserId);
                }
            }
        }

        eventlogObject.MyRow["LoguserID"] = logUserId;
    }

    /// <summary>
    /// Messages are cached and looked up by hash, not by text. Both the hash and the message
    /// parameters must exist, and the insert stores both.
    /// </summary>
    private void SetMessageId(ExtractXmlEventlogObject eventlogObject, IDbConnection dbConnection)
    {
        int messageId = 0;
        if (!string.IsNullOrEmpty(eventlogObject.HashParam.ParameterName) && !string.IsNullOrEmpty(eventlogObject.Msg.ParameterName))
        {
            lock (_scanConfig.LockNTLogMessageTable)
            {
                messageId = Convert.ToInt32(_scanConfig.NTLogMessageTable[eventlogObject.Hash]);
                if (messageId == 0)
                {
                    messageId = _db.GetUniqueKey(dbConnection, "select messageid from tblntlogmessage where hash = @hash", "insert into tblntlogmessage (hash, message) values (@hash, @Message)", new IDbDataParameter[] { eventlogObject.HashParam, eventlogObject.Msg });
                    _scanConfig.NTLogMessageTable.Add(eventlogObject.Hash, messageId);
                }
            }
        }

        eventlogObject.MyRow["MessageID"] = messageId;
    }

    /// <summary>
    /// Deserialises one Hyper-V log entry and swaps its message text for a shared message record
    /// obtained through GetOrCreateNtLogMessage.
    /// </summary>
    public HyperVLog DeserializeHyperVLog(XmlNode node)
    {
        var hyperVLog = XmlUtils.DeserializeXml<HyperVLog>(node);
        var ntlogMessage = _ntlogMessageManager.GetOrCreateNtLogMessage(hyperVLog.MessageContent);
        hyperVLog.NtlogMessage = ntlogMessage;
        return hyperVLog;
    }

    /// <summary>
    /// The same as for Hyper-V logs, applied to cluster log entries.
    /// </summary>
    public WindowsClusterLog DeserializeWindowsClusterLog(XmlNode node)
    {
        var windowsClusterLog = XmlUtils.DeserializeXml<WindowsClusterLog>(node);
        var ntlogMessage = _ntlogMessageManager.GetOrCreateNtLogMessage(windowsClusterLog.MessageContent);
        windowsClusterLog.NtlogMessage = ntlogMessage;
        return windowsClusterLog;
    }

    /// <summary>
    /// Maps the CLUSTER element onto a WindowsCluster object.
    /// </summary>
    public static WindowsCluster DeserializeWindowsCluster(XmlNode node)
    {
        return XmlUtils.DeserializeXml<WindowsCluster>(node);
    }

    /// <summary>
    /// Builds one SQL Server instance from a SERVER element, with its cluster, databases and
    /// services. A service-pack level of exactly 0 is replaced by the level derived from the
    /// version when the helper returns one; a non-numeric result makes int.Parse throw. A missing
    /// SpLevel stays null.
    /// </summary>
    public static SqlServer DeserializeSqlServer(XmlNode node)
    {
        var sqlServer = XmlUtils.DeserializeXml<SqlServer>(node);

        if (sqlServer.SpLevel.HasValue && sqlServer.SpLevel.GetValueOrDefault() == 0)
        {
            var spLevel = SqlUtils.GenerateSpLevelForSqlServer2016(sqlServer.Version);
            if (!string.IsNullOrEmpty(spLevel))
            {
                sqlServer.SpLevel = int.Parse(spLevel);
            }
        }

        // Cluster nodes are children of CLUSTER, not of SERVER.
        var clusterNode = node.SelectSingleNode("./CLUSTER");
        if (clusterNode != null)
        {
            var cluster = XmlUtils.DeserializeXml<SqlServerCluster>(clusterNode);
            var clusterNodes = clusterNode.SelectNodes("./CLUSTERNODE");
            if (clusterNodes != null)
            {
                foreach (XmlNode item in clusterNodes)
                {
                    cluster.ClusterNodes.Add(XmlUtils.DeserializeXml<SqlServerClusterNode>(item));
                }
            }

            sqlServer.Cluster = cluster;
        }

        foreach (XmlNode databaseNode in node.SelectNodes("./DATABASE"))
        {
            sqlServer.Databases.Add(XmlUtils.DeserializeXml<SqlServerDatabase>(databaseNode));
        }

        foreach (XmlNode serviceNode in node.SelectNodes("./SQLSERVERSERVICE"))
        {
            sqlServer.Services.Add(XmlUtils.DeserializeXml<SqlServerService>(serviceNode));
        }

        return sqlServer;
    }

    /// <summary>
    /// Generic engine for one section. It checks the wait-time table, loads the asset's existing
    /// rows with a section-specific query, and hands the Details nodes to ProcessNodes, which
    /// builds the new rows and saves them. Any error is logged and the section's elapsed time is
    /// still returned, so one bad section does not stop the others.
    /// </summary>
    private (string name, double totalTime) ProcessWindowsDataSections(ScanningAsset currentAsset, XmlDocument xmlDoc, string table, string section, IDbConnection mySqlCon)
    {
        if (SectionShouldBeSkippedBasedOnWaitTimeTable(section, currentAsset))
        {
            return (section, 0);
        }

        var taskTimeStart = DateTime.Now;
        // The table name is formatted into {0}; it always comes from the fixed list in
        // SaveExtractedWindowsData.
        const string SqlQuery = "select * from {0} where AssetID = @assetId";

        var newTable = new DataTable();
        // Defaults to year 1, so for sections other than UPTIME no row is treated as already seen.
        DateTime lastUptimeScan = new DateTime(0);
        var myDB = _db.NewDbDataAdapter();

        try
        {
            switch (section.ToUpperInvariant())
            {
                case "SHAREPERMISSIONS":
                    // Share permissions have no AssetID; they are found through the asset's
                    // shares.
                    myDB.SelectCommand = _db.NewDbCommand("select * from tblSharePermissions where ShareID in (select shareid from tblShares where AssetID = @assetId)", mySqlCon, _db.NewDBParameter("@assetId", currentAsset.AssetID));
                    break;
                case "HYPERVETHERNET":
                    // Guest network rows are found through the asset's guests.
                    myDB.SelectCommand = _db.NewDbCommand("select * from TblHyperVGuestNetwork where HyperVGuestID in (select HyperVGuestID from tblHyperVGuest where AssetID = @assetId)", mySqlCon, _db.NewDBParameter("@assetId", currentAsset.AssetID));
                    break;
                case "UPTIME":
                    // UPTIME is filled here and skipped by the Fill below. Its cutoff is the last
                    // stored uptime event, or three months before database time.
                    ScanDataLoader.FillData(table.ToLowerInvariant(), table.ToLowerInvariant(), ref myDB, ref newTable, mySqlCon);
                    var tempUptime = _scanConfig.GetLastScannedUptime(currentAsset.AssetIdNumeric, mySqlCon, _db);
                    lastUptimeScan = tempUptime ?? _dateTimeService.GetDatabaseDateTime().AddMonths(-3);
                    break;
                case "HYPERVLOG":
                    // Hyper-V log rows are keyed by the host asset in HyperVHostScannedId.
                    myDB.SelectCommand = _db.NewDbCommand("select * from " + table + " where HyperVHostScannedId = @assetId", mySqlCon, _db.NewDBParameter("@assetId", currentAsset.AssetID));
                    break;
                case "WINDOWSCLUSTERLOG":
                    // Cluster log rows are found through the asset's cluster nodes.
                    myDB.SelectCommand = _db.NewDbCommand("select * from " + table + " where WindowsClusterNodeScannedId in (select WindowsClusterNodeId from tblWindowsClusterNode where AssetID = @assetId)", mySqlCon, _db.NewDBParameter("@assetId", currentAsset.AssetID));
                    break;
                default:
                    string whereClause = SqlQuery;

                    // For SOFTWARE with a LoggedOnUserSID that is present but empty, only rows
                    // with CurrentUser = 0 are loaded. A null SID loads all rows.
                    if (section.CaseInsensitiveEquals("SOFTWARE") && currentAsset.LoggedOnUserSID != null && currentAsset.LoggedOnUserSID == string.Empty)
                    {
                        whereClause += " AND CurrentUser = 0";
                    }

                    // Every other section loads all of the asset's rows from its table.
                    myDB.SelectCommand = _db.NewDbCommand(string.Format(whereClause, table), mySqlCon, _db.NewDBParameter("@assetId", currentAsset.AssetID));

                    break;
            }

            // MSSYSTEMINFORMATION loads nothing, because its values are written straight to
            // tblAssetCustom. lastchanged is made nullable so new rows can be added without it.
            if (section.ToUpperInvariant() != "UPTIME" && section.ToUpperInvariant() != "MSSYSTEMINFORMATION")
            {
                myDB.Fill(newTable);

                if (newTable.Columns.Contains("lastchanged"))
                    newTable.Columns["lastchanged"].AllowDBNull = true;
            }

            XmlNodeList details = xmlDoc.GetElementsByTagName("Details")[0].ChildNodes;

            // Runs before extraction, so an empty ANTIVIRUS section can be filled from the
            // services data.
            if (table == "tblAntivirus")
            {
                HandleAntivirusDetails(details);
            }

            // IsLsPush is true only for ScanMethod.LsPush, so a LsPushDiscoveryArp scan is logged
            // under LsAgent in IterateXmlNodes.
            ExtractedXmlData extractedXmlData = new ExtractedXmlData(section, table, lastUptimeScan, currentAsset.ScanMethod == ScanMethod.LsPush, newTable, _dateTimeService);
            ProcessNodes(details, mySqlCon, extractedXmlData, myDB, currentAsset);
        }
        catch (Exception exception)
        {
            Logger.Info(currentAsset, exception, "Error during extract XML");
        }
        finally
        {
            myDB.Dispose();
        }

        return (section, (DateTime.Now - taskTimeStart).TotalSeconds);
    }

    /// <summary>
    /// When the ANTIVIRUS element exists but is empty, writes one Windows Defender entry into it.
    /// The XPath starts with //, so the WinDefend service is searched for in the whole document,
    /// not only under SERVICES. Running gives ENABLED and any other state gives DISABLED; these two
    /// words are turned into the scanning flag later. The XmlDocument is changed in place.
    /// </summary>
    private static void HandleAntivirusDetails(XmlNodeList details)
    {
        var antivirusNode = details?.Cast<XmlNode>().FirstOrDefault(t => t.Name == "ANTIVIRUS");
        if (antivirusNode == null || !string.IsNullOrWhiteSpace(antivirusNode.InnerXml))
            return;

        var defender = details.Cast<XmlNode>().FirstOrDefault(t => t.Name == "SERVICES")?.SelectSingleNode("//*[Name[@value='WinDefend']]");
        var windowsDefenderState = defender?.SelectSingleNode("./State");
        if (windowsDefenderState?.Attributes == null)
            return;
        var enabledState = windowsDefenderState.Attributes["value"]?.Value == "Running" ? "ENABLED" : "DISABLED";

        antivirusNode.InnerXml =
            "<l1>\n<displayName value=\"Windows Defender\"/>\n<instanceGuid value=\"\"/>\n<productState value=\"" + enabledState + "\"/>\n</l1>";
    }

    /// <summary>
    /// Every Details child named after the section, in any case, is read. The save then runs once,
    /// even when no such child exists.
    /// </summary>
    private void ProcessNodes(XmlNodeList details, IDbConnection dbConnection, ExtractedXmlData extractedXmlData, DbDataAdapter mySqlDataAdapter, ScanningAsset currentAsset)
    {
        foreach (XmlNode node in details)
        {
            if (node.Name.ToLower() == extractedXmlData.Section.ToLower())
            {
                IterateXmlNodes(node, currentAsset, extractedXmlData, dbConnection);
            }
        }

        SaveDataFromTheExtractedXml(dbConnection, currentAsset, mySqlDataAdapter, extractedXmlData);
    }

    /// <summary>
    /// Routes a section node. SQL Server, clusters, cluster logs, Hyper-V logs and software become
    /// typed objects on extractedXmlData; every other section becomes DataTable rows through
    /// UpdateCurrentLongAsset.
    /// </summary>
    private void IterateXmlNodes(XmlNode node, ScanningAsset currentAsset, ExtractedXmlData extractedXmlData, IDbConnection mySqlCon)
    {
        var logSection = extractedXmlData.IsLsPush ? LogSection.LsPush : LogSection.LsAgent;

        switch (extractedXmlData.Section.ToUpperInvariant())
        {
            case "SQLSERVER":
                HandleSqlServerSection(node, extractedXmlData);
                return;
            case "WINDOWSCLUSTER":
                // Without a CLUSTER child nothing is collected, and the save step skips the
                // section.
                var clusterNode = node.SelectSingleNode("./CLUSTER");
                if (clusterNode == null) break;
                WindowsCluster windowsCluster = DeserializeWindowsCluster(clusterNode);
                extractedXmlData.WindowsClusters.Add(windowsCluster);
                return;
            case "WINDOWSCLUSTERLOG":
                foreach (XmlNode item in node.ChildNodes)
                {
                    WindowsClusterLog windowsClusterLog = DeserializeWindowsClusterLog(item);
                    // Every child of WINDOWSCLUSTERLOG is one log entry; Hyper-V logs below follow
                    // the same layout.
                    extractedXmlData.WindowsClusterLogs.Logs.Add(windowsClusterLog);
                }

                break;
            case "HYPERVLOG":
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    HyperVLog hyperVLogs = DeserializeHyperVLog(node2);
                    extractedXmlData.HyperVLogs.Logs.Add(hyperVLogs);
                }

                break;
            case "SOFTWARE":
                // MsStore apps are dropped when the wait-time table skips their section. The
                // remaining items become software objects for the software scanner.
                var excludeMsStore = SectionShouldBeSkippedBasedOnWaitTimeTable(Constants.MsStoreAppSection, currentAsset);
                extractedXmlData.Software = node.ChildNodes
                    .Cast<XmlNode>()
                    .Select(x => PushScanningSoftware.ReadFromXmlNode(x, logSection, currentAsset.AssetUnique))
                    .Where(x => !excludeMsStore || !x.MsStore)
                    .ToList();
                return;
            default:
                UpdateCurrentLongAsset(node, extractedXmlData.RstNewscan, currentAsset, extractedXmlData.Section, mySqlCon, extractedXmlData.StartDate, extractedXmlData.LastUptimeScan);
                break;
        }
    }

    /// <summary>
    /// Each SERVER element is deserialised, and one equal to a server already collected is not
    /// added again.
    /// </summary>
    private void HandleSqlServerSection(XmlNode node, ExtractedXmlData extractedXmlData)
    {
        var serverNodes = node.SelectNodes("./SERVER");
        if (serverNodes == null)
            return;

        foreach (XmlNode serverNode in serverNodes)
        {
            var sqlServer = DeserializeSqlServer(serverNode);
            if (!extractedXmlData.SqlServers.Any(e => e.Equals(sqlServer)))
            {
                extractedXmlData.SqlServers.Add(sqlServer);
            }
        }
    }

    /// <summary>
    /// Builds one row per item node. The passthrough object carries state across items:
    /// StringToHash and Parameters are cleared per item, but the processor count, the processor
    /// name and the memory total accumulate. Those are written to tblassets after the loop.
    /// </summary>
    private void UpdateCurrentLongAsset(XmlNode node, DataTable rstNewscan, ScanningAsset currentAsset, string section, IDbConnection mySqlCon, DateTime startDate, DateTime lastUptimeScan)
    {
        var passthrough = new GetDataPassthroughObject(_db, startDate, lastUptimeScan);

        foreach (XmlNode itemNode in node.ChildNodes)
        {
            passthrough.StringToHash.Clear();
            passthrough.Parameters.Clear();

            try
            {
                var newRow = rstNewscan.NewRow();
                // DoNotAdd is reset for each item; field handlers set it to drop the row.
                passthrough.DoNotAdd = false;

                if (rstNewscan.Columns.Contains("AssetID"))
                {
                    newRow["AssetID"] = currentAsset.AssetID;
                }

                if (section.ToLower() == "software"
                    && itemNode.ChildNodes.Cast<XmlNode>().Any(IsMsStoreApp)
                    && SectionShouldBeSkippedBasedOnWaitTimeTable(Constants.MsStoreAppSection, currentAsset))
                {
                    continue;
                }

                foreach (XmlNode fieldNode in itemNode.ChildNodes)
                {
                    // A handler that returns false stops reading fields for this item. FinalizeRow
                    // still runs, but the row is dropped.
                    if (!ProcessFieldNode(fieldNode, rstNewscan, newRow, currentAsset, section, mySqlCon, passthrough))
                        break;
                }

                FinalizeRow(newRow, section, currentAsset, mySqlCon, passthrough, rstNewscan);
            }
            catch (Exception exception)
            {
                // A failing item is logged, and the remaining items are still read.
                Logger.Info(currentAsset, exception, "Error iterating detail nodes during extract XML");
            }
        }

        // Written once per section, after all items have been read.
        UpdateProcessorInfo(section, passthrough.AmountOfProcessors, passthrough.Processor, currentAsset, mySqlCon);
        UpdateMemoryInfo(section, passthrough.TotalMem, currentAsset, mySqlCon);
    }

    /// <summary>
    /// An MsStore child whose first attribute is 1 marks a store app.
    /// </summary>
    private static bool IsMsStoreApp(XmlNode node)
    {
        return node.Name == "MsStore" && node.Attributes?[0].InnerText == "1";
    }

    /// <summary>
    /// Fields with no matching column feed lookups or asset properties through HandleNonColumnNode.
    /// Matching fields are converted according to the column's data type, and every type not listed
    /// takes the string path.
    /// </summary>
    private bool ProcessFieldNode(XmlNode fieldNode, DataTable rstNewscan, DataRow newRow, ScanningAsset currentAsset, string section, IDbConnection mySqlCon, GetDataPassthroughObject passthrough)
    {
        if (rstNewscan.Columns[fieldNode.Name] == null)
        {
            return HandleNonColumnNode(fieldNode, newRow, section, currentAsset, mySqlCon, passthrough);
        }

        switch (Type.GetTypeCode(rstNewscan.Columns[fieldNode.Name].DataType))
        {
            case TypeCode.Boolean:
                SetBooleanValue(fieldNode, newRow, section);
                break;
            case TypeCode.DateTime:
                SetDateTimeValue(fieldNode, newRow, section);
                break;
            case TypeCode.Decimal:
                // Decimal fields can add to the memory total, which is carried back through
                // passthrough.
                passthrough.TotalMem = SetDecimalValue(fieldNode, newRow, section, passthrough.TotalMem);
                break;
            case TypeCode.Int64:
                SetInt64Value(fieldNode, newRow, section);
                break;
            default:
                // Only the string path can change the processor name.
                passthrough.Processor = SetStringValue(fieldNode, newRow, section, currentAsset, passthrough.Processor);
                break;
        }

        return true;
    }

    /// <summary>
    /// Only 1 is true. An empty value is DBNull, except for the Started field of services, which
    /// becomes false; any other text is false. Antivirus fields are handled separately.
    /// </summary>
    private void SetBooleanValue(XmlNode fieldNode, DataRow newRow, string section)
    {
        if (section.ToLowerInvariant() == "antivirus")
        {
            SetPropertiesBasedOnAntivirusNode(fieldNode, newRow);
            return;
        }

        var value = fieldNode.Attributes[0].InnerText.XMLDecode().Trim();
        if (value == "1")
        {
            newRow[fieldNode.Name] = true;
            return;
        }

        if (value == string.Empty)
        {
            if (section.ToLower() == "services" && fieldNode.Name == "Started")
            {
                newRow[fieldNode.Name] = false;
                return;
            }

            newRow[fieldNode.Name] = DBNull.Value;
            return;
        }

        newRow[fieldNode.Name] = false;
    }

    /// <summary>
    /// Empty values become DBNull. Software InstallDate and monitor ManufacturedDate use their
    /// first eight characters as yyyyMMdd, so a 14-digit value keeps only the day. Everything else
    /// is read as a WMI date and kept only if SqlUtils accepts it as a SQL date. Any error stores
    /// DBNull.
    /// </summary>
    private void SetDateTimeValue(XmlNode fieldNode, DataRow newRow, string section)
    {
        try
        {
            var value = fieldNode.Attributes[0].InnerText.XMLDecode().Trim();
            if (value == string.Empty)
            {
                newRow[fieldNode.Name] = DBNull.Value;
                return;
            }

            if (section.ToLower() == "software" && fieldNode.Name.ToLower() == "installdate")
            {
                newRow["InstallDate"] = DBNull.Value;
                if (DateTime.TryParseExact(MyStrings.Left(value, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var installDate))
                {
                    newRow["InstallDate"] = installDate;
                }
            }
            else if (section.ToLower() == "monitor" && fieldNode.Name.ToLower() == "manufactureddate")
            {
                newRow["ManufacturedDate"] = DBNull.Value;
                if (DateTime.TryParseExact(MyStrings.Left(value, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var manufacturedDate))
                {
                    newRow["ManufacturedDate"] = manufacturedDate;
                }
            }
            else
            {
                var date = WmiUtils.WmiDateToDate(value);
                if (SqlUtils.IsValidSqlDate(date))
                {
                    newRow[fieldNode.Name] = date;
                }
                else
                {
                    newRow[fieldNode.Name] = DBNull.Value;
                }
            }
        }
        catch
        {
            newRow[fieldNode.Name] = DBNull.Value;
        }
    }

    /// <summary>
    /// Converts a decimal-column value and returns the running memory total. Network adapter speed
    /// goes from bits per second to rounded millions, so 1000000000 becomes 1000. WinSAT scores
    /// swap a comma for a dot and round to one decimal, so 7,86 becomes 7.9.
    /// </summary>
    private long SetDecimalValue(XmlNode fieldNode, DataRow newRow, string section, long totalMem)
    {
        var value = fieldNode.Attributes[0].InnerText.XMLDecode().Trim();
        if (value == string.Empty)
        {
            newRow[fieldNode.Name] = DBNull.Value;
            return totalMem;
        }

        try
        {
            switch (section.ToLowerInvariant())
            {
                case "networkadapter":
                    if (fieldNode.Name.ToLowerInvariant() == "speed")
                    {
                        if (!string.IsNullOrEmpty(fieldNode.Attributes[0].Value))
                        {
                            newRow["speed"] = Math.Round(Convert.ToDouble(value) / 1000d / 1000d);
                        }
                        else
                        {
                            newRow["speed"] = DBNull.Value;
                        }

                        return totalMem;
                    }

                    break;
                case "winsat":
                    newRow[fieldNode.Name] = Math.Round(Convert.ToDecimal(value.Replace(',', '.')), 1);
                    return totalMem;
            }

            // Other values are parsed with a comma as the decimal separator and no sign, so 12,5
            // becomes 12.5. Text that fails to parse is stored as the string.
            if (double.TryParse(fieldNode.Attributes[0].InnerText.Trim(), NumberStyles.AllowDecimalPoint, new NumberFormatInfo { NumberDecimalSeparator = "," }, out var number))
            {
                newRow[fieldNode.Name] = number;
            }
            else
            {
                newRow[fieldNode.Name] = value;
            }

            // Only memory capacities add to the total.
            totalMem = AddMemoryCapacity(fieldNode, section, totalMem);
        }
        catch
        {
            newRow[fieldNode.Name] = DBNull.Value;
        }

        return totalMem;
    }

    /// <summary>
    /// Sums memory Capacity values in bytes: two modules of 8589934592 give 17179869184, which
    /// UpdateMemoryInfo stores as 16384.
    /// </summary>
    private long AddMemoryCapacity(XmlNode fieldNode, string section, long totalMem)
    {
        long capacity = 0;
        if (section.ToLower() == "memory" && fieldNode.Name == "Capacity")
        {
            capacity = Convert.ToInt64(fieldNode.Attributes[0].InnerText.XMLDecode().Trim());
            totalMem += capacity;
        }

        if (section.ToLower() == "memory" && fieldNode.Name == "MemoryType" && fieldNode.Attributes[0].InnerText.XMLDecode().Trim() == "11")
        {
            totalMem -= capacity;
        }

        return totalMem;
    }

    /// <summary>
    /// For Int64 columns, network adapter speed gets the same bits-to-millions conversion as the
    /// decimal path, with errors ignored. Any other value is stored as the trimmed, decoded text,
    /// for the row to convert.
    /// </summary>
    private void SetInt64Value(XmlNode fieldNode, DataRow newRow, string section)
    {
        if (section.ToLowerInvariant() == "networkadapter" && fieldNode.Name.ToLowerInvariant() == "speed")
        {
            try
            {
                if (!string.IsNullOrEmpty(fieldNode.Attributes[0].Value))
                {
                    newRow["speed"] = Math.Round(Convert.ToDouble(fieldNode.Attributes[0].InnerText.XMLDecode().Trim()) / 1000d / 1000d);
                }
                else
                {
                    newRow["speed"] = DBNull.Value;
                }
            }
            catch
            {
            }
        }
        else
        {
            newRow[fieldNode.Name] = fieldNode.Attributes[0].InnerText.XMLDecode().Trim();
        }
    }

    /// <summary>
    /// Tries the section-specific handling first. Otherwise a non-empty trimmed value is stored,
    /// and an empty one leaves the column as it was. The asset properties are updated either way,
    /// and the processor name is passed back so the last one read wins.
    /// </summary>
    private string SetStringValue(XmlNode fieldNode, DataRow newRow, string section, ScanningAsset currentAsset, string processor)
    {
        if (!SetSectionSpecificStringValue(fieldNode, newRow, section, ref processor))
        {
            var value = fieldNode.Attributes[0].InnerText?.Trim();
            if (!string.IsNullOrEmpty(value))
            {
                newRow[fieldNode.Name] = value;
            }
        }

        UpdateAssetFromStringValue(fieldNode, newRow, section, currentAsset);
        return processor;
    }

    private bool SetSectionSpecificStringValue(XmlNode fieldNode, DataRow newRow, string section, ref string processor)
    {
        switch (section.ToLowerInvariant())
        {
            case "processor":
                if (fieldNode.Name == "Name")
                {
                    // The cleaned processor name is stored in the row and also kept for tblassets.
                    processor = StringHelpers.RemoveJunk(fieldNode.Attributes[0].InnerText.XMLDecode().Trim());
                    newRow[fieldNode.Name] = processor;
                    return true;
                }

                break;
            case "hyperv":
                if (fieldNode.Name.ToLowerInvariant() == "name")
                {
                    // The Hyper-V Name field holds the instance ID.
                    SetHyperVInstance(fieldNode, newRow);
                    return true;
                }

                break;
            case "floppy":
                if (fieldNode.Name.ToLowerInvariant() == "serialnumber")
                {
                    // Floppy serials go through the hexadecimal serial fix.
                    newRow[fieldNode.Name] = _wmiScanningManager.FixHexadecimalSerial(fieldNode.Attributes[0].InnerText.XMLDecode().Trim());
                    return true;
                }

                break;
            case "quickfix":
                if (fieldNode.Name == "InstalledOn")
                {
                    // InstalledOn is converted from a file time.
                    newRow[fieldNode.Name] = _wmiScanningManager.GetDateFromFileTime(fieldNode.Attributes[0].InnerText.Trim());
                    return true;
                }

                break;
            case "sqlserver":
                if (fieldNode.Name.ToLowerInvariant() == "version")
                {
                    SetSqlServerVersion(fieldNode, newRow);
                    return true;
                }

                break;
            case "memory":
                if (fieldNode.Name == "MemoryType")
                {
                    var memoryType = fieldNode.Attributes[0].InnerText?.Trim();
                    // MemoryType only fills an empty or 0 column. An SMBIOSMemoryType above 0 read
                    // earlier in the same item therefore wins, while one read later overwrites
                    // this value.
                    if (!string.IsNullOrEmpty(memoryType) && (string.IsNullOrEmpty(newRow[fieldNode.Name].ToString()) || newRow[fieldNode.Name].ToString() == "0"))
                    {
                        newRow[fieldNode.Name] = memoryType;
                    }

                    return true;
                }

                break;
            case "firewallrules":
                // Every firewall rule field goes through MUI string resolution.
                SetFirewallRuleValue(fieldNode, newRow);
                return true;
            case "antivirus":
                if (string.Equals(fieldNode.Name, "productstate", StringComparison.InvariantCultureIgnoreCase))
                {
                    var productState = fieldNode.Attributes[0].InnerText?.Trim();
                    // The ENABLED and DISABLED values written for Windows Defender are not product
                    // states, so they are stored as DBNull.
                    newRow[fieldNode.Name] = productState == "DISABLED" || productState == "ENABLED" ? DBNull.Value : (object)productState;
                    return true;
                }

                break;
        }

        return false;
    }

    /// <summary>
    /// Feeds some string fields back into the asset. Network MACs are appended for SaveMacData,
    /// antivirus fields are processed again, and the product version and model are kept on the
    /// asset.
    /// </summary>
    private void UpdateAssetFromStringValue(XmlNode fieldNode, DataRow newRow, string section, ScanningAsset currentAsset)
    {
        switch (section.ToLowerInvariant())
        {
            case "network":
                if (fieldNode.Name.ToLowerInvariant() == "macaddress")
                {
                    currentAsset.MacAddresses.AddLast(fieldNode.Attributes[0].InnerText.Trim());
                }

                break;
            case "antivirus":
                SetPropertiesBasedOnAntivirusNode(fieldNode, newRow);
                break;
            case "compsysprod":
                if (fieldNode.Name == "Version")
                {
                    currentAsset.ComputerSystemProductVersion = GetCleanValue(fieldNode);
                }

                break;
            case "compsystem":
                if (fieldNode.Name == "Model")
                {
                    // For the one manufacturer matched here, the model is the COMPSYSPROD version
                    // read earlier, which is why COMPSYSPROD is processed before COMPSYSTEM.
                    if (currentAsset.Manufacturer.ToLowerInvariant().Contains("lenovo"))
                    {
                        currentAsset.Model = currentAsset.ComputerSystemProductVersion;
                    }
                    else
                    {
                        currentAsset.Model = GetCleanValue(fieldNode);
                    }
                }

                break;
        }
    }

    private void SetFirewallRuleValue(XmlNode fieldNode, DataRow newRow)
    {
        var value = fieldNode.Attributes[0].InnerText?.Trim();
        if (string.IsNullOrEmpty(value))
            return;

        if (value.Length < 2 || value[0] != '@' || value[1] == '{' || !_muiCacheManager.TryGetValue(value, out var resolvedValue))
        {
            newRow[fieldNode.Name] = value;
            return;
        }

        newRow[fieldNode.Name] = resolvedValue;
    }

    /// <summary>
    /// Stores the Name value as InstanceID, then looks up the guest's memory from the HYPERVMEMORY
    /// entry whose InstanceID contains it; the // path searches the whole document. A
    /// VirtualQuantity that is not an integer stores 0, and no match leaves Memory unset.
    /// </summary>
    private void SetHyperVInstance(XmlNode fieldNode, DataRow newRow)
    {
        var instanceId = fieldNode.Attributes[0].InnerText.XMLDecode().Trim();
        newRow["InstanceID"] = instanceId;

        var memoryNode = fieldNode.SelectSingleNode("//HYPERVMEMORY/*/InstanceID[contains(@value,'" + instanceId + "')]/../VirtualQuantity");
        if (memoryNode != null)
        {
            var memoryValue = memoryNode.Attributes[0].InnerText.XMLDecode().Trim();
            int memory = 0;
            try
            {
                memory = int.Parse(memoryValue);
            }
            catch
            {
            }

            newRow["Memory"] = memory.ToString();
        }
    }

    /// <summary>
    /// Stores the version. If spLevel already reads 0 in this row, it is replaced with the level
    /// derived from the version, which applies only when spLevel comes before version in the item.
    /// An assignment failure is ignored.
    /// </summary>
    private void SetSqlServerVersion(XmlNode fieldNode, DataRow newRow)
    {
        newRow[fieldNode.Name] = fieldNode.Attributes[0].InnerText.Trim();
        if (newRow["spLevel"].ToString() == "0")
        {
            var spLevel = SqlUtils.GenerateSpLevelForSqlServer2016(newRow["version"].ToString());
            if (!string.IsNullOrEmpty(spLevel))
            {
                try
                {
                    newRow["spLevel"] = spLevel;
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Handles fields that have no column of their own. Some set asset properties, most collect
    /// query parameters and hash text for FinalizeRow's unique-ID lookups, and a few write to the
    /// row or the database directly. Returns false only when a Hyper-V network entry has no
    /// matching guest.
    /// </summary>
    private bool HandleNonColumnNode(XmlNode fieldNode, DataRow newRow, string section, ScanningAsset currentAsset, IDbConnection mySqlCon, GetDataPassthroughObject passthrough)
    {
        switch (section.ToLowerInvariant())
        {
            case "compsysprod":
                if (fieldNode.Name == "IdentifyingNumber")
                {
                    currentAsset.SerialNumber = GetCleanValue(fieldNode);
                }

                break;
            case "compsystem":
                if (fieldNode.Name == "Manufacturer")
                {
                    currentAsset.Manufacturer = GetDecodedValue(fieldNode);
                }

                break;
            case "software":
                // Software name and publisher are kept for the software lookups. The kept
                // publisher is cut to 150 characters, while its parameter holds the full value.
                if (fieldNode.Name == "softwareName")
                {
                    passthrough.SoftwareName = GetDecodedValue(fieldNode);
                    passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, GetDecodedValue(fieldNode)));
                }
                else if (fieldNode.Name == "softwarePublisher")
                {
                    passthrough.SoftwarePublisher = GetDecodedValue(fieldNode, 150);
                    passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, GetDecodedValue(fieldNode)));
                }

                break;
            case "features":
                // The kept feature caption is cut to 150 characters, and the FeatureUni lookups
                // use the kept values.
                if (fieldNode.Name.ToLowerInvariant() == "name")
                {
                    passthrough.FeatureName = GetCleanValue(fieldNode);
                    passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, GetCleanValue(fieldNode)));
                }
                else if (fieldNode.Name.ToLowerInvariant() == "caption")
                {
                    passthrough.FeatureCaption = GetCleanValue(fieldNode, 150);
                    passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, GetCleanValue(fieldNode)));
                }

                break;
            case "services":
                HandleServiceNode(fieldNode, newRow, passthrough);
                break;
            case "bootconfig":
                // The five boot settings go into the hash text separated by tabs, with
                // TempDirectory closing it without a tab. Their element order therefore shapes the
                // hash: values b, c, p, s and t in that order hash as b, c, p, s and t joined by
                // tabs.
                if (new[] { "BootDirectory", "Caption", "ConfigurationPath", "ScratchDirectory", "TempDirectory" }.Any(name => fieldNode.Name == name))
                {
                    passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, GetDecodedValue(fieldNode)));
                    if (fieldNode.Name == "TempDirectory")
                    {
                        passthrough.StringToHash.Append(GetDecodedValue(fieldNode));
                    }
                    else
                    {
                        passthrough.StringToHash.Append(GetDecodedValue(fieldNode) + "\t");
                    }
                }

                break;
            case "groups":
                // Group name and SID together form the GroupUni key in SetGroupId.
                if (fieldNode.Name == "Name")
                {
                    passthrough.Name = GetDecodedValue(fieldNode);
                    passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, GetDecodedValue(fieldNode)));
                }
                else if (fieldNode.Name == "SID")
                {
                    passthrough.sid = GetDecodedValue(fieldNode);
                    passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, GetDecodedValue(fieldNode)));
                }

                break;
            case "shares":
                HandleShareNode(fieldNode, passthrough);
                break;
            case "autorun":
                // Caption and Command feed the autorun lookup, with Command cut to 1000
                // characters. Location has its own parameter because it is looked up separately.
                if (fieldNode.Name == "Caption")
                {
                    passthrough.Caption = GetDecodedValue(fieldNode);
                    passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, GetDecodedValue(fieldNode)));
                }
                else if (fieldNode.Name == "Command")
                {
                    passthrough.Command = GetDecodedValue(fieldNode, 1000);
                    passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, passthrough.Command));
                }
                else if (fieldNode.Name == "Location")
                {
                    passthrough.Location = GetDecodedValue(fieldNode);
                    passthrough.LocationDbParameter = _db.NewDBParameter("@" + fieldNode.Name, passthrough.Location);
                }

                break;
            case "quickfix":
                // Description, FixComments and HotFixID are appended with tabs, and
                // ServicePackInEffect closes the hash text. InstalledBy is kept apart because it
                // has its own lookup table.
                if (new[] { "Description", "FixComments", "HotFixID" }.Any(name => fieldNode.Name == name))
                {
                    passthrough.StringToHash.Append(GetDecodedValue(fieldNode) + "\t");
                    passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, GetDecodedValue(fieldNode)));
                }
                else if (fieldNode.Name == "ServicePackInEffect")
                {
                    passthrough.StringToHash.Append(GetDecodedValue(fieldNode));
                    passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, GetDecodedValue(fieldNode)));
                }
                else if (fieldNode.Name == "InstalledBy")
                {
                    passthrough.InstalledBy = GetDecodedValue(fieldNode);
                    passthrough.InstalledByDbParameter = _db.NewDBParameter("@" + fieldNode.Name, passthrough.InstalledBy);
                }

                break;
            case "uptime":
                HandleUptimeNode(fieldNode, newRow, passthrough, currentAsset);
                break;
            case "sharepermissions":
                // Share permission rows get their ShareID from this asset's share with the same
                // name; no match leaves ShareID unset.
                if (fieldNode.Name.ToLowerInvariant() == "name")
                {
                    var shareId = _db.ExecuteScalar(mySqlCon, "select ShareID from tblshares where AssetID = @assetId and ShareUniqueID in (select ShareUniqueID from tblSharesUni where Name =@name)",
                        _db.NewDBParameter("@assetId", currentAsset.AssetID),
                        _db.NewDBParameter("@name", fieldNode.Attributes[0].InnerText.XMLDecode().Trim()));

                    if (shareId != null && int.TryParse(shareId.ToString(), out var parsedShareId))
                    {
                        newRow["ShareID"] = parsedShareId;
                    }
                }

                break;
            case "hyperv":
                if (fieldNode.Name.ToLowerInvariant() == "elementname")
                {
                    // A Hyper-V guest's display name comes from ElementName.
                    newRow["Name"] = fieldNode.Attributes[0].InnerText.XMLDecode().Trim();
                }

                break;
            case "hypervethernet":
                // Returning false here stops reading the item and drops its row.
                if (!HandleHyperVEthernetNode(fieldNode, newRow, passthrough, currentAsset, mySqlCon))
                    return false;
                break;
            case "mssysteminformation":
                if (fieldNode.Name.ToLowerInvariant() == "systemsku")
                {
                    // SystemSKU is written to tblAssetCustom straight away unless LockSystemSKU is
                    // set; the section is not saved again later.
                    currentAsset.SystemSKU = fieldNode.Attributes[0].InnerText.Trim();
                    _db.ExecuteNonQuery(mySqlCon, @"UPDATE tblAssetCustom SET SystemSKU = @SystemSKU, Lastchanged = GETDATE() 
                    WHERE AssetID = @assetId AND (LockSystemSKU IS NULL OR LockSystemSKU = 0)",
                        _db.NewDBParameter("@SystemSKU", currentAsset.SystemSKU),
                        _db.NewDBParameter("@assetId", currentAsset.AssetID));
                }

                break;
            case "memory":
                // A positive SMBIOSMemoryType overrides MemoryType; 0, or text that does not
                // parse, is ignored.
                if (fieldNode.Name == "SMBIOSMemoryType" && int.TryParse(fieldNode.Attributes[0].InnerText.Trim(), out var smbiosMemoryType) && smbiosMemoryType > 0)
                {
                    newRow["MemoryType"] = smbiosMemoryType;
                }

                break;
        }

        return true;
    }

    /// <summary>
    /// Maps service state and start mode to IDs, defaults an empty Started to 0, and builds the
    /// parameters and hash text for tblservicesuni. PathName is cut to 1000 characters, and
    /// StartName ends the hash text without a tab. Caption a, Name b, PathName c and StartName d,
    /// in that order, give a, b, c and d joined by tabs, which is then lower-cased and hashed.
    /// </summary>
    private void HandleServiceNode(XmlNode fieldNode, DataRow newRow, GetDataPassthroughObject passthrough)
    {
        switch (fieldNode.Name)
        {
            case "State":
                newRow["stateid"] = GetServiceStateId(fieldNode);
                return;
            case "StartMode":
                newRow["startid"] = GetServiceStartId(fieldNode);
                return;
            case "Started":
                if (GetLowerDecodedValue(fieldNode) == "")
                {
                    newRow["Started"] = 0;
                }

                return;
            case "StartName":
            case "Caption":
            case "Name":
            case "PathName":
                var value = GetCleanValue(fieldNode);
                if (fieldNode.Name == "PathName")
                {
                    value = MyStrings.Left(value, 1000);
                }

                passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, value));
                if (fieldNode.Name == "StartName")
                {
                    passthrough.StringToHash.Append(value);
                }
                else
                {
                    passthrough.StringToHash.Append(value + "\t");
                }

                return;
        }
    }

    /// <summary>
    /// State names are compared in lower case: Running gives 4, Stopped gives 1, and any unknown or
    /// empty state gives 8.
    /// </summary>
    private int GetServiceStateId(XmlNode fieldNode)
    {
        switch (GetLowerDecodedValue(fieldNode))
        {
            case "stopped":
                return 1;
            case "start pending":
                return 2;
            case "stop pending":
                return 3;
            case "running":
                return 4;
            case "continue pending":
                return 5;
            case "pause pending":
                return 6;
            case "paused":
                return 7;
            default:
                return 8;
        }
    }

    /// <summary>
    /// Start modes map from Boot as 1 through Disabled as 5, so Auto gives 3; anything else gives
    /// 6.
    /// </summary>
    private int GetServiceStartId(XmlNode fieldNode)
    {
        switch (GetLowerDecodedValue(fieldNode))
        {
            case "boot":
                return 1;
            case "system":
                return 2;
            case "auto":
                return 3;
            case "manual":
                return 4;
            case "disabled":
                return 5;
            default:
                return 6;
        }
    }

    /// <summary>
    /// Type closes the hash text; an empty Type becomes a null parameter and adds nothing to the
    /// hash. Every other field, whatever its name, becomes a parameter and is appended with a tab.
    /// </summary>
    private void HandleShareNode(XmlNode fieldNode, GetDataPassthroughObject passthrough)
    {
        if (fieldNode.Name == "Type")
        {
            if (GetDecodedValue(fieldNode) == string.Empty)
            {
                passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, (string)null));
            }
            else
            {
                passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, GetDecodedValue(fieldNode)));
            }

            passthrough.StringToHash.Append(GetDecodedValue(fieldNode));
            return;
        }

        passthrough.Parameters.Add(_db.NewDBParameter("@" + fieldNode.Name, GetDecodedValue(fieldNode)));
        passthrough.StringToHash.Append(GetDecodedValue(fieldNode) + "\t");
    }

    private bool HandleHyperVEthernetNode(XmlNode fieldNode, DataRow newRow, GetDataPassthroughObject passthrough, ScanningAsset currentAsset, IDbConnection mySqlCon)
    {
        if (fieldNode.Name.ToLowerInvariant() == "address")
        {
            // An address of hexadecimal digits gets a colon before every even position, so
            // A1B2C3D4E5F6 becomes A1:B2:C3:D4:E5:F6 before FormatMac.
            var address = fieldNode.Attributes[0].InnerText.XMLDecode().Trim();
            var macBuilder = new StringBuilder();
            if (address.Length > 0)
            {
                macBuilder.Append(address[0]);
                for (int index = 1; index < address.Length; index++)
                {
                    if (index % 2 == 0)
                    {
                        macBuilder.Append(':');
                    }

                    macBuilder.Append(address[index]);
                }
            }

            newRow["MacAddress"] = HardwareScanners.FormatMac(macBuilder.ToString());
        }
        else if (fieldNode.Name.ToLowerInvariant() == "instanceid")
        {
            // The guest is the one whose InstanceID is contained in this entry's instance ID,
            // among the guests the HYPERV section already saved for the asset. Without such a
            // guest the row is dropped.
            var hyperVGuestId = _db.ExecuteScalar(mySqlCon, "SELECT hypervguestID FROM tblHyperVGuest WHERE @instanceid like '%'+InstanceID+'%' AND AssetId = @assetid",
                _db.NewDBParameter("@instanceid", fieldNode.Attributes[0].InnerText.XMLDecode().Trim()),
                _db.NewDBParameter("@assetid", currentAsset.AssetID));

            if (hyperVGuestId != null && hyperVGuestId != DBNull.Value)
            {
                newRow["HyperVGuestID"] = hyperVGuestId;
            }
            else
            {
                passthrough.DoNotAdd = true;
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// EventCode sets the event type and must come before TimeGenerated, which reads it. For code
    /// 6008 the time is taken from the sibling Data value with its brackets removed; otherwise it
    /// is read as an event-log time. The newest kept time is recorded.
    /// </summary>
    private void HandleUptimeNode(XmlNode fieldNode, DataRow newRow, GetDataPassthroughObject passthrough, ScanningAsset currentAsset)
    {
        if (fieldNode.Name == "EventCode")
        {
            if (ushort.TryParse(fieldNode.Attributes[0].InnerText.XMLDecode().Trim(), out var eventCode))
            {
                passthrough.UptimeEventType = eventCode;
                newRow["EventType"] = WmiScanningManager.uptimeCodeWmiToDb(eventCode);
            }
        }
        else if (fieldNode.Name == "TimeGenerated")
        {
            DateTime eventTime;
            if (passthrough.UptimeEventType == 6008)
            {
                eventTime = WmiScanningManager.event6008DataToDateTime(fieldNode.SelectSingleNode("../Data").Attributes[0].Value.XMLDecode().Trim().Replace("[", string.Empty).Replace("]", string.Empty));
            }
            else
            {
                eventTime = _eventLogScanning.EventLogToDateTime(fieldNode.Attributes[0].InnerText.XMLDecode().Trim(), currentAsset.IsVistaOrLater, currentAsset.Bias);
            }

            newRow["EventTime"] = eventTime;

            // Equality counts as already seen, so an event exactly at the cutoff is not stored
            // again.
            if (eventTime <= passthrough.LastUptimeScan)
            {
                passthrough.DoNotAdd = true;
                return;
            }

            if (!passthrough.NewLastUptimeScan.HasValue || eventTime > passthrough.NewLastUptimeScan.Value)
            {
                passthrough.NewLastUptimeScan = eventTime;
            }
        }
    }

    /// <summary>
    /// Finishes an item according to its section: it counts processors, flags built-in admins,
    /// updates the asset's custom data, or resolves unique IDs from the collected parameters. It
    /// then adds the row unless DoNotAdd was set.
    /// </summary>
    private void FinalizeRow(DataRow newRow, string section, ScanningAsset currentAsset, IDbConnection mySqlCon, GetDataPassthroughObject passthrough, DataTable rstNewscan)
    {
        switch (section.ToLower())
        {
            case "processor":
                passthrough.AmountOfProcessors++;
                break;
            case "users":
                // A SID ending in -500 marks the account as the built-in admin, for example
                // S-1-5-21-1-2-3-500.
                newRow["BuildInAdmin"] = MyStrings.Right(newRow["SID"].ToString(), 4) == "-500";
                break;
            case "compsysprod":
                // Runs once per COMPSYSPROD item, with the section start date.
                _wmiScanningManager.UpdateAssetCustomFromCSP(mySqlCon, currentAsset, passthrough.Startdate);
                break;
            case "compsystem":
                _wmiScanningManager.UpdateAssetCustomFromCS(mySqlCon, currentAsset.Model, currentAsset.Manufacturer, currentAsset.AssetID);
                break;
            case "features":
                SetFeatureUniId(newRow, mySqlCon, passthrough);
                break;
            case "services":
                SetServiceUniqueId(newRow, mySqlCon, passthrough);
                break;
            case "bootconfig":
                SetBootConfigurationUniId(newRow, mySqlCon, passthrough);
                break;
            case "groups":
                SetGroupId(newRow, mySqlCon, passthrough);
                break;
            case "shares":
                SetShareUniqueId(newRow, mySqlCon, passthrough);
                break;
            case "autorun":
                SetAutorunIds(newRow, mySqlCon, passthrough);
                break;
            case "quickfix":
                SetQuickFixIds(newRow, mySqlCon, passthrough);
                break;
        }

        if (!passthrough.DoNotAdd)
        {
            rstNewscan.Rows.Add(newRow);
        }
    }

    /// <summary>
    /// The feature key is name and caption joined by a tab and lower-cased. Unlike the other
    /// caches, only positive IDs are cached, so a failed lookup is tried again next time.
    /// </summary>
    private void SetFeatureUniId(DataRow newRow, IDbConnection mySqlCon, GetDataPassthroughObject passthrough)
    {
        int featureUniId = 0;
        var key = MyStrings.LCase(passthrough.FeatureName + "\t" + passthrough.FeatureCaption);
        lock (_scanConfig.LockFeatureUniTable)
        {
            featureUniId = Convert.ToInt32(_scanConfig.FeatureUniTable[key]);
            if (featureUniId == 0)
            {
                featureUniId = _db.GetUniqueKey(mySqlCon, "SELECT featuniid FROM tblfeatureUni WHERE featureName = @name AND featureCaption = @caption", "INSERT INTO [tblFeatureUni]([featureName], [featureCaption]) VALUES (@name, @caption)",
                    new IDbDataParameter[] { _db.NewDBParameter("@name", passthrough.FeatureName), _db.NewDBParameter("@caption", passthrough.FeatureCaption) });
                if (featureUniId > 0)
                {
                    _scanConfig.FeatureUniTable.Add(key, featureUniId);
                }
            }
        }

        newRow["featUniId"] = featureUniId;
    }

    private void SetServiceUniqueId(DataRow newRow, IDbConnection mySqlCon, GetDataPassthroughObject passthrough)
    {
        passthrough.Hash = Sha1Hasher.GetSHA1(MyStrings.LCase(passthrough.StringToHash.ToString()));
        passthrough.Parameters.Add(_db.NewDBParameter("@hash", passthrough.Hash));

        int serviceUniqueId = 0;
        lock (_scanConfig.LockServiceUniTable)
        {
            serviceUniqueId = Convert.ToInt32(_scanConfig.ServiceUniTable[passthrough.Hash]);
            if (serviceUniqueId == 0)
            {
                serviceUniqueId = _db.GetUniqueKey(mySqlCon, "select ServiceuniqueID from tblservicesuni where hash = @hash", "insert into tblservicesuni (Caption, Name, Pathname, Startname, hash) values (@Caption, @Name, @PathName, @StartName, @hash)", passthrough.Parameters.ToArray());
                _scanConfig.ServiceUniTable.Add(passthrough.Hash, serviceUniqueId);
            }
        }

        newRow["ServiceuniqueID"] = serviceUniqueId;
    }

    /// <summary>
    /// The same hash-and-cache pattern, for boot configurations.
    /// </summary>
    private void SetBootConfigurationUniId(DataRow newRow, IDbConnection mySqlCon, GetDataPassthroughObject passthrough)
    {
        passthrough.Hash = Sha1Hasher.GetSHA1(MyStrings.LCase(passthrough.StringToHash.ToString()));
        passthrough.Parameters.Add(_db.NewDBParameter("@hash", passthrough.Hash));

        int bootConfigurationUniId = 0;
        lock (_scanConfig.LockBootConfigurationUniTable)
        {
            bootConfigurationUniId = Convert.ToInt32(_scanConfig.BootConfigurationUniTable[passthrough.Hash]);
            if (bootConfigurationUniId == 0)
            {
                bootConfigurationUniId = _db.GetUniqueKey(mySqlCon, "select BootConfigurationuniid from tblBootConfigurationUni where hash = @hash", "insert into tblBootConfigurationUni (BootDirectory, Caption, ConfigurationPath, ScratchDirectory, TempDirectory, hash) values (@BootDirectory, @Caption, @ConfigurationPath, @ScratchDirectory, @TempDirectory, @hash)", passthrough.Parameters.ToArray());
                _scanConfig.BootConfigurationUniTable.Add(passthrough.Hash, bootConfigurationUniId);
            }
        }

        newRow["BootConfigurationuniid"] = bootConfigurationUniId;
    }

    /// <summary>
    /// Groups are keyed by SID and name joined by a tab and lower-cased, and looked up by both in
    /// tblgroupuni.
    /// </summary>
    private void SetGroupId(DataRow newRow, IDbConnection mySqlCon, GetDataPassthroughObject passthrough)
    {
        int groupId = 0;
        var key = MyStrings.LCase(passthrough.sid + "\t" + passthrough.Name);
        lock (_scanConfig.LockGroupUniTable)
        {
            groupId = Convert.ToInt32(_scanConfig.GroupUniTable[key]);
            if (groupId == 0)
            {
                groupId = _db.GetUniqueKey(mySqlCon, "select groupid from tblgroupuni where Name = @Name and SID = @SID", "insert into tblGroupuni (Name, SID) values (@Name, @SID)", passthrough.Parameters.ToArray());
                _scanConfig.GroupUniTable.Add(key, groupId);
            }
        }

        newRow["GroupID"] = groupId;
    }

    /// <summary>
    /// The same hash-and-cache pattern, for shares.
    /// </summary>
    private void SetShareUniqueId(DataRow newRow, IDbConnection mySqlCon, GetDataPassthroughObject passthrough)
    {
        passthrough.Hash = Sha1Hasher.GetSHA1(MyStrings.LCase(passthrough.StringToHash.ToString()));
        passthrough.Parameters.Add(_db.NewDBParameter("@hash", passthrough.Hash));

        int shareUniqueId = 0;
        lock (_scanConfig.LockShareUniTable)
        {
            shareUniqueId = Convert.ToInt32(_scanConfig.ShareUniTable[passthrough.Hash]);
            if (shareUniqueId == 0)
            {
                shareUniqueId = _db.GetUniqueKey(mySqlCon, "select ShareUniqueID from tblSharesUni where hash = @hash", "insert into tblSharesUni (Caption, Name, Path, Type, hash) values (@Caption, @Name, @Path, @Type, @hash)", passthrough.Parameters.ToArray());
                _scanConfig.ShareUniTable.Add(passthrough.Hash, shareUniqueId);
            }
        }

        newRow["ShareUniqueID"] = shareUniqueId;
    }

    /// <summary>
    /// Two lookups: the location on its own, then caption and command together. The location
    /// parameter is kept outside Parameters, so it is not passed to the autorun insert.
    /// </summary>
    private void SetAutorunIds(DataRow newRow, IDbConnection mySqlCon, GetDataPassthroughObject passthrough)
    {
        int locationId = 0;
        int autorunUniId = 0;

        lock (_scanConfig.LockAutorunLocTable)
        {
            locationId = Convert.ToInt32(_scanConfig.AutorunLocTable[MyStrings.LCase(passthrough.Location)]);
            if (locationId == 0)
            {
                locationId = _db.GetUniqueKey(mySqlCon, "SELECT LocationID FROM tblautorunloc WHERE Location = @Location", "INSERT INTO [tblautorunloc]([Location]) VALUES (@Location)", new IDbDataParameter[] { passthrough.LocationDbParameter });
                _scanConfig.AutorunLocTable.Add(MyStrings.LCase(passthrough.Location), locationId);
            }
        }

        newRow["LocationID"] = locationId;

        var key = MyStrings.LCase(passthrough.Caption + "\t" + passthrough.Command);
        lock (_scanConfig.LockAutorunUniTable)
        {
            autorunUniId = Convert.ToInt32(_scanConfig.AutorunUniTable[key]);
            if (autorunUniId == 0)
            {
                autorunUniId = _db.GetUniqueKey(mySqlCon, "SELECT AutorunUNI FROM tblautorununi WHERE Caption = @Caption AND [Command] = @Command", "INSERT INTO tblautorununi(Caption, [Command]) VALUES (@Caption, @Command)", passthrough.Parameters.ToArray());
                _scanConfig.AutorunUniTable.Add(key, autorunUniId);
            }
        }

        newRow["AutorunUNI"] = autorunUniId;
    }

    /// <summary>
    /// Two lookups: who installed the fix, then the fix itself by the hash of its text fields.
    /// InstalledBy is kept outside Parameters, so it is not passed to the fix insert.
    /// </summary>
    private void SetQuickFixIds(DataRow newRow, IDbConnection mySqlCon, GetDataPassthroughObject passthrough)
    {
        passthrough.Hash = Sha1Hasher.GetSHA1(MyStrings.LCase(passthrough.StringToHash.ToString()));
        passthrough.Parameters.Add(_db.NewDBParameter("@hash", passthrough.Hash));

        int installedById = 0;
        int quickFixId = 0;

        lock (_scanConfig.LockQFEinstalledByTable)
        {
            installedById = Convert.ToInt32(_scanConfig.QFEinstalledByTable[MyStrings.LCase(passthrough.InstalledBy)]);
            if (installedById == 0)
            {
                installedById = _db.GetUniqueKey(mySqlCon, "SELECT installedbyID FROM tblQuickFixEngineeringInstalledBy WHERE installedby = @InstalledBy", "INSERT INTO tblQuickFixEngineeringInstalledBy(installedby) VALUES (@InstalledBy)", new IDbDataParameter[] { passthrough.InstalledByDbParameter });
                _scanConfig.QFEinstalledByTable.Add(MyStrings.LCase(passthrough.InstalledBy), installedById);
            }
        }

        newRow["InstalledByID"] = installedById;

        lock (_scanConfig.LockQFEtable)
        {
            quickFixId = Convert.ToInt32(_scanConfig.QFEtable[passthrough.Hash]);
            if (quickFixId == 0)
            {
                quickFixId = _db.GetUniqueKey(mySqlCon, "SELECT QFEID FROM tblQuickFixEngineeringUni WHERE [hash] = @hash", "INSERT INTO tblQuickFixEngineeringUni(Description, FixComments, HotFixID, ServicePackInEffect, hash) VALUES (@Description, @FixComments, @HotFixID, @ServicePackInEffect, @hash)", passthrough.Parameters.ToArray());
                _scanConfig.QFEtable.Add(passthrough.Hash, quickFixId);
            }
        }

        newRow["QFEID"] = quickFixId;
    }

    /// <summary>
    /// Trims and removes tabs without XML decoding. Removing tabs keeps values from adding the
    /// separator used in hash text and cache keys.
    /// </summary>
    private string GetCleanValue(XmlNode node)
    {
        return MyStrings.Trim(MyStrings.Replace(node.Attributes[0].InnerText.Trim(), "\t", string.Empty));
    }

    private string GetCleanValue(XmlNode node, int maxLength)
    {
        return MyStrings.Left(GetCleanValue(node), maxLength);
    }

    /// <summary>
    /// Like GetCleanValue, but XML-decodes first.
    /// </summary>
    private string GetDecodedValue(XmlNode node)
    {
        return MyStrings.Trim(MyStrings.Replace(node.Attributes[0].InnerText.XMLDecode(), "\t", string.Empty));
    }

    private string GetDecodedValue(XmlNode node, int maxLength)
    {
        return MyStrings.Left(GetDecodedValue(node), maxLength);
    }

    /// <summary>
    /// NrProcessors is the number of PROCESSOR items and Processor is the last cleaned name, so two
    /// entries store 2. With no items, nothing is updated.
    /// </summary>
    private void UpdateProcessorInfo(string section, int amountOfProcessors, string processor, ScanningAsset currentAsset, IDbConnection mySqlCon)
    {
        if (section.ToLower() == "processor" && amountOfProcessors != 0)
        {
            _db.ExecuteNonQuery(mySqlCon, "update tblassets set NrProcessors=@NrProcessors, Processor=@Processor where assetid=@assetid",
                _db.NewDBParameter("@NrProcessors", amountOfProcessors), _db.NewDBParameter("@Processor", processor), _db.NewDBParameter("@assetid", currentAsset.AssetIdNumeric));
        }
    }

    /// <summary>
    /// Bytes become megabytes, so 17179869184 stores 16384. A zero total leaves memory unchanged.
    /// </summary>
    private void UpdateMemoryInfo(string section, long totalMem, ScanningAsset currentAsset, IDbConnection mySqlCon)
    {
        if (section.ToLower() == "memory" && totalMem != 0)
        {
            _db.ExecuteNonQuery(mySqlCon, "update tblassets set memory=@memory where assetid=@assetid",
                _db.NewDBParameter("@memory", totalMem / 1024d / 1024d), _db.NewDBParameter("@assetid", currentAsset.AssetIdNumeric));
        }
    }

    /// <summary>
    /// Saves one section. Typed sections go to their managers, firewall rules go through a keyed
    /// comparison, and the rest go through the generic merge. Afterwards the section's last-scan
    /// time and any new uptime cutoff are stored.
    /// </summary>
    private void SaveDataFromTheExtractedXml(IDbConnection mySqlCon, ScanningAsset currentAsset, DbDataAdapter MyDB, ExtractedXmlData extractedXmlData)
    {
        TruncateRegistryValue(extractedXmlData.Section, extractedXmlData.RstNewscan);

        switch (extractedXmlData.Section.ToUpperInvariant())
        {
            case "SQLSERVER":
                // SQL Server data is saved even when no server was read.
                using (var dbContext = _dbContextFactory.Create(mySqlCon))
                {
                    _sqlServerManager.SaveSqlServers(extractedXmlData.SqlServers, currentAsset.AssetIdNumeric, true, dbContext);
                }

                break;
            case "HYPERVLOG":
                if (extractedXmlData.HyperVLogs == null || extractedXmlData.HyperVLogs.Logs.Count <= 0) break;
                using (var dbContext = _dbContextFactory.Create(mySqlCon))
                {
                    _hyperVLogManager.SaveHyperVLogsOfAsset(extractedXmlData.HyperVLogs, currentAsset.AssetIdNumeric, extractedXmlData.StartDate, dbContext);
                }

                break;
            case "WINDOWSCLUSTER":
                // Only the first cluster is saved.
                if (extractedXmlData.WindowsClusters == null || extractedXmlData.WindowsClusters.Count <= 0) break;
                using (var dbContext = _dbContextFactory.Create(mySqlCon))
                {
                    _windowsClusterNodeManager.ScanAndSaveWindowsClusterNodeOfAsset(
                        currentAsset.AssetIdNumeric,
                        true,
                        currentAsset.Domain,
                        null,
                        null,
                        extractedXmlData.WindowsClusters[0],
                        dbContext
                    );
                }

                break;
            case "WINDOWSCLUSTERLOG":
                if (extractedXmlData.WindowsClusterLogs == null || extractedXmlData.WindowsClusterLogs.Logs.Count <= 0) break;
                using (var dbContext = _dbContextFactory.Create(mySqlCon))
                {
                    _windowsClusterLogManager.SaveWindowsClusterLogsOfAsset(extractedXmlData.WindowsClusterLogs, currentAsset.AssetIdNumeric, dbContext, extractedXmlData.StartDate);
                }

                break;
            case "SOFTWARE":
                _softwareScanning.CollectSoftwareResults(
                    currentAsset,
                    extractedXmlData.Software,
                    mySqlCon);

                break;
            case "FIREWALLRULES":
                SaveDataFromTheExtractedXmlOverride(mySqlCon, currentAsset, MyDB, extractedXmlData);
                break;
            case "MSSYSTEMINFORMATION":
                // Values from the section are saved during XML extraction, no need to invoke saving section again.
                break;
            default:
                SaveXmlExtractedGenericSection(mySqlCon, currentAsset, MyDB, extractedXmlData);
                break;
        }

        // Every section is stamped except SHAREPERMISSIONS and an ENCRYPTABLEVOLUME section with
        // no new rows.
        if (extractedXmlData.Section != "SHAREPERMISSIONS" && (!string.Equals(extractedXmlData.Section, "ENCRYPTABLEVOLUME", StringComparison.InvariantCultureIgnoreCase) || extractedXmlData.RstNewscan.Rows.Count != 0))
        {
            currentAsset.UpdateLastScan(extractedXmlData.Section, extractedXmlData.StartDate, mySqlCon, _db);
        }

        DateTime? RstNewLastUptimeScan = extractedXmlData.NewLastUptimeScan;

        // DateTime.MinValue counts as no new time, and an asset without an ID stores nothing.
        if (RstNewLastUptimeScan != null && RstNewLastUptimeScan != DateTime.MinValue && currentAsset.AssetIdNumeric > 0)
            _scanConfig.SetLastScannedUptime(currentAsset.AssetIdNumeric, RstNewLastUptimeScan.Value);
    }

    /// <summary>
    /// Merges the new rows into the loaded ones and writes the result back. An LsPush scan with no
    /// encryptable volumes saves nothing, so the stored volumes stay as they are.
    /// </summary>
    private void SaveXmlExtractedGenericSection(IDbConnection mySqlCon, ScanningAsset currentAsset, DbDataAdapter MyDB, ExtractedXmlData extractedXmlData)
    {
        if (currentAsset.ScanMethod == ScanMethod.LsPush && extractedXmlData.Section.ToUpperInvariant() == "ENCRYPTABLEVOLUME" && extractedXmlData.RstNewscan.Rows.Count <= 0)
            return;

        SoftwareMerger.MergeSection(extractedXmlData.Section, extractedXmlData.RstOriginal, extractedXmlData.RstNewscan, extractedXmlData.Table, currentAsset, mySqlCon);
        DataTableUpdater.UpdateTable(MyDB, "PUSH" + extractedXmlData.Section, extractedXmlData.RstOriginal, mySqlCon, false, null);
    }

    /// <summary>
    /// Firewall rules are matched on AssetId and FirewallRuleId before the merged rows are written
    /// back.
    /// </summary>
    private void SaveDataFromTheExtractedXmlOverride(IDbConnection mySqlCon, ScanningAsset currentAsset, DbDataAdapter MyDB, ExtractedXmlData extractedXmlData)
    {
        var compareDataModel = new CompareDataSetsModel
        {
            Section = "FIREWALLRULES",
            RstOriginal = extractedXmlData.RstOriginal,
            RstNewScan = extractedXmlData.RstNewscan,
            Table = "tblFirewallRule",
            MyScanningAsset = currentAsset,
            SqlCon = mySqlCon
        };

        compareDataModel.KeyColumns = new List<string>
        {
            "AssetId",
            "FirewallRuleId"
        };

        SoftwareMerger.CompareDatasets(compareDataModel);
        DataTableUpdater.UpdateTable(MyDB, "PUSHFIREWALLRULES", extractedXmlData.RstOriginal, mySqlCon, false, null);
    }

    /// <summary>
    /// Registry values are cut to 4000 characters before saving.
    /// </summary>
    private static void TruncateRegistryValue(string section, DataTable rstNewscan)
    {
        if (section.ToUpperInvariant() == "REGISTRY")
        {
            foreach (DataRow newRstRow in rstNewscan.Rows)
                newRstRow["Value"] = MyStrings.Left(newRstRow["Value"].ToString(), 4000);
        }
    }

    /// <summary>
    /// Fills the antivirus columns. A productState of DISABLED clears the state and turns scanning
    /// off, while a numeric state is decoded into the scanning and up-to-date flags, with the
    /// vendor check applied. productUpToDate and onAccessScanningEnabled clear productState and are
    /// checked in turn. Any other field is stored as text, and all errors are ignored.
    /// </summary>
    private void SetPropertiesBasedOnAntivirusNode(XmlNode xmlNode, DataRow newscanRow)
    {
        if (string.Equals(xmlNode.Name, "productstate", StringComparison.InvariantCultureIgnoreCase))
        {
            try
            {
                if (!string.IsNullOrEmpty(xmlNode.Attributes[0].Value))
                {
                    var healthstate = xmlNode.Attributes[0].InnerText.Trim();
                    if (healthstate.Equals("ENABLED"))
                    {
                        newscanRow["productstate"] = DBNull.Value;
                        newscanRow["onAccessScanningEnabled"] = true;
                    }

                    if (healthstate.Equals("DISABLED"))
                    {
                        newscanRow["productstate"] = DBNull.Value;
                        newscanRow["onAccessScanningEnabled"] = false;
                    }
                    else
                    {
                        newscanRow["onAccessScanningEnabled"] = WmiScanningManager.AntivirusEnabled(xmlNode.Attributes[0].InnerText.Trim());

                        //Sophos consideration
                        CheckSophosAntivirus(newscanRow);

                        //Productuptodate consideration
                        newscanRow["productUpToDate"] = WmiScanningManager.AntivirusUpToDate(xmlNode.Attributes[0].InnerText.Trim());
                    }
                }
                else
                {
                    newscanRow["productstate"] = DBNull.Value;
                    newscanRow["onAccessScanningEnabled"] = DBNull.Value;
                    newscanRow["productUpToDate"] = DBNull.Value;
                }
            }
            catch
            {
            }

            return;
        }

        if (string.Equals(xmlNode.Name, "productuptodate", StringComparison.InvariantCultureIgnoreCase))
        {
            try
            {
                if (!string.IsNullOrEmpty(xmlNode.Attributes?[0].Value))
                {
                    newscanRow["productstate"] = DBNull.Value;
                    newscanRow[xmlNode.Name] = xmlNode.Attributes[0].InnerText.Trim();
                }
                else
                {
                    newscanRow["productstate"] = DBNull.Value;
                    newscanRow[xmlNode.Name] = DBNull.Value;
                }
            }
            catch
            {
            }

            return;
        }

        if (string.Equals(xmlNode.Name, "onaccessscanningenabled", StringComparison.InvariantCultureIgnoreCase))
        {
            try
            {
                if (!string.IsNullOrEmpty(xmlNode.Attributes[0].Value))
                {
                    newscanRow["productstate"] = DBNull.Value;
                    CheckSophosAntivirus(newscanRow);
                    CheckWindowsDefender(newscanRow, xmlNode.Attributes[0].Value);
                }
                else
                {
                    newscanRow["productstate"] = DBNull.Value;
                    newscanRow["onAccessScanningEnabled"] = DBNull.Value;
                }
            }
            catch
            {
            }

            return;
        }

        try
        {
            newscanRow[xmlNode.Name] = xmlNode.Attributes[0].InnerText.Trim();
        }
        catch
        {
        }
    }

    /// <summary>
    /// For products whose display name contains the vendor string checked here, the scanning flag
    /// is kept only when it matches the value already stored for this asset on this scan server,
    /// lower-cased. A mismatch stores DBNull.
    /// </summary>
    private void CheckSophosAntivirus(DataRow newscanRow)
    {
        if (newscanRow["displayname"].ToString()?.ToLower().Contains("sophos") == true)
        {
            // The stored value is read without the scan's connection and matched on display name,
            // asset and this scan server.
            var antivirusFromDB = _db.ExecuteScalar("select tblantivirus.onAccessScanningEnabled from tblantivirus inner join tblAssets on tblAssets.assetid = tblantivirus.assetid where tblantivirus.displayname = @name and tblantivirus.assetid = @assetid and tblAssets.scanserver = @server",
                _db.NewDBParameter("@name", newscanRow["displayname"]), _db.NewDBParameter("@assetid", newscanRow["assetid"]), _db.NewDBParameter("@server", _scanConfig.ThisServer));

            if (!string.Equals(newscanRow["onAccessScanningEnabled"].ToString(), antivirusFromDB.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                newscanRow["onAccessScanningEnabled"] = DBNull.Value;
            }
            else
            {
                newscanRow["onAccessScanningEnabled"] = antivirusFromDB.ToString().ToLower();
            }
        }
    }

    /// <summary>
    /// For Windows Defender, only a value of true, in any case, sets the flag; anything else stores
    /// DBNull.
    /// </summary>
    private void CheckWindowsDefender(DataRow newscanRow, string xml)
    {
        if (newscanRow["displayname"].ToString()?.ToLower().Contains("windows defender") == true)
        {
            if (xml.ToLower().Equals("true"))
            {
                newscanRow["onAccessScanningEnabled"] = true;
            }
            else
            {
                newscanRow["onAccessScanningEnabled"] = DBNull.Value;
            }
        }
    }

    /// <summary>
    /// LsPush scans never skip a section. Share permissions follow the SHARES row, and Hyper-V
    /// network and memory follow HYPERV. LsAgent scans skip on IgnoreScanning or
    /// DoOnlyExternalScans; other methods, including LsPushDiscoveryArp, skip on IgnoreScanning or
    /// DoOnlyLsAgentScans. A section with no row is never skipped.
    /// </summary>
    private static bool SectionShouldBeSkippedBasedOnWaitTimeTable(string section, ScanningAsset currentAsset)
    {
        bool skip = false;
        if (section == "SHAREPERMISSIONS")
        {
            section = "SHARES";
        }

        if (section == "HYPERVETHERNET" || section == "HYPERVMEMORY")
        {
            section = "HYPERV";
        }

        if (currentAsset.TblWaitTime.ContainsKey(section.ToLowerInvariant()) && currentAsset.ScanMethod != ScanMethod.LsPush)
        {
            if (currentAsset.ScanMethod == ScanMethod.LsAgent)
            {
                skip = currentAsset.TblWaitTime[section.ToLowerInvariant()].Mode == ScanItemMode.IgnoreScanning || currentAsset.TblWaitTime[section.ToLowerInvariant()].Mode == ScanItemMode.DoOnlyExternalScans;
            }
            else
            {
                skip = currentAsset.TblWaitTime[section.ToLowerInvariant()].Mode == ScanItemMode.IgnoreScanning || currentAsset.TblWaitTime[section.ToLowerInvariant()].Mode == ScanItemMode.DoOnlyLsAgentScans;
            }
        }

        return skip;
    }

    /// <summary>
    /// Finds the first GUID-shaped text, with optional braces, and parses it; no match gives
    /// Guid.Empty. Example: abc 12345678-1234-1234-1234-123456789abc xyz yields that GUID. The
    /// match times out after 500 ms, and a timeout throws.
    /// </summary>
    public static Guid ParseGuid(string text)
    {
        var matches = Regex.Match(input: text, pattern: @"(\{){0,1}[0-9a-fA-F]{8}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{12}(\}){0,1}", RegexOptions.None, TimeSpan.FromMilliseconds(500));
        if (!Guid.TryParse(matches.Value, out var key))
        {
            return Guid.Empty;
        }

        return key;
    }

    /// <summary>
    /// Agent lines carry the agent key and source, while push lines carry only AssetUnique. An
    /// LsPush line reads, for example: Processing XML file. AssetUnique: pc1
    /// </summary>
    private static void LogProcess(LsScanInfo scanInfo, string message, LogLevel logLevel = LogLevel.Full)
    {
        var section = scanInfo.FromLsAgent ? LogSection.LsAgent : LogSection.LsPush;
        var level = logLevel;
        Logger.LogSection(section, level, $"{message}.{(scanInfo.FromLsAgent ? $" AssetKey:{scanInfo.AssetId} Source: {LsAgentScanSourceMethods.GetDescription(scanInfo.AgentScanSource)}" : string.Empty)} AssetUnique: {scanInfo.AssetUnique}");
    }

    /// <summary>
    /// True for entries dated more than a minute before database time that are not yet marked for
    /// import.
    /// </summary>
    private bool IsOlderThanOneMinuteAndDoesNotNeedImport(FallBackClass falBackClass)
    {
        return falBackClass.Date < _dateTimeService.GetDatabaseDateTime().AddMinutes(-1) && !falBackClass.Import;
    }
}
