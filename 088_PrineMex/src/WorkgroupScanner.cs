/*
 * Walks each configured workgroup that is due for a scan, lists its computers through the Windows
 * NetServerEnum call, and sorts each one into a Windows machine or an SSH device. WorkgroupScan
 * drives the work and calls GetWorkgroupServers once per workgroup; GetWorkgroupServers uses
 * GetBrowserStoppedErrorText to explain one specific failure code. Windows machines go to the scan
 * progress manager's queue as new assets, and other devices go to the IP scan queue by address. A
 * dictionary kept for one call stops a computer from being queued twice. After each workgroup, the
 * start time and any error are written back to tsysASWorkgroups.
 */
using PrineMex.BL;
using PrineMex.BL.DatabaseCache;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.IBL.Helper;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.IpAddresses;
using PrineMex.Utilities.IpScanning;
using PrineMex.Utilities.Strings;
using PrineMex.Utilities.Threading;
using PrineMex.Helper;
using PrineMex.Interfaces;
using PrineMex.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using Ralvorix.Scanning;
using PrineMex;

[SuppressMessage("ReSharper", "IdentifierTypo")]
internal sealed class WorkgroupScanner : IWorkgroupScanning
{
    private readonly IFirstRunHelper _firstRunHelper;
    private readonly IScanConfig _scanConfig;
    private readonly IDB _db;
    private readonly IScanProgressManager _scanProgressManager;
    private readonly IDateTimeService _dateTimeService;
    private readonly IAssetFactory _assetFactory;

    /// <summary>
    /// Every dependency is required: a null argument throws ArgumentNullException at construction
    /// instead of failing later in a scan.
    /// </summary>
    public WorkgroupScanner(
        IScanConfig scanConfig,
        IDB db,
        IScanProgressManager scanProgressManager,
        IDateTimeService dateTimeService,
        IAssetFactory assetFactory,
        IFirstRunHelper firstRunHelper)
    {
        _firstRunHelper = firstRunHelper ?? throw new ArgumentNullException(nameof(firstRunHelper));
        _scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
        _db = db ?? throw new ArgumentNullException(nameof(db));
        _scanProgressManager = scanProgressManager ?? throw new ArgumentNullException(nameof(scanProgressManager));
        _dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
        _assetFactory = assetFactory ?? throw new ArgumentNullException(nameof(assetFactory));
    }

    /// <summary>
    /// Runs one pass over all configured workgroups. Any exception in the pass is logged and ends
    /// the pass, so workgroups after the failing one are neither scanned nor marked as scanned.
    /// </summary>
    public async Task WorkgroupScan()
    {
        using (var conn = PrineMex.DL.Infrastructure.DB.Instance.NewDbConnection())
        {
            // This connection is used only for the stop check, which returns before first-run
            // waiting, and is disposed before scanning starts; the workgroup updates below go
            // through _db instead.
            DB.Instance.OpenConn(conn);
            if (_scanConfig.ShouldStopAssetCreation(conn))
            {
                return;
            }
        }

        Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        var teh = new ThreadExceptionHandler();
        ScanningAsset scanningAsset = null;
        // Keys are either a lowercased AssetUnique for Windows machines or a resolved IP address
        // for other devices, each mapped to the time it was queued. The dictionary is created per
        // call, so its repeat check only catches duplicates within one pass, such as the same
        // computer seen in two workgroups.
        var knownIps = new Dictionary<string, DateTime>();
        var netbiosVersion = string.Empty;
        var netbiosRelease = string.Empty;
        await _firstRunHelper.WaitForFirstRun();
        try
        {
            var now = _dateTimeService.GetDatabaseDateTime();
            // A workgroup scanned within the last 15 minutes is skipped unless ScanNow is set.
            // Example: now 10:00 gives a limit of 09:45; LastScanned 09:50 is skipped, while 09:40
            // or null is scanned.
            var lastScannedTimeLimit = now.AddMinutes(-15);
            foreach (var workgroup in _scanConfig.TsysAsWorkgroups.GetData())
            {
                if (!workgroup.ScanNow && (workgroup.LastScanned != null && workgroup.LastScanned >= lastScannedTimeLimit))
                {
                    continue;
                }

                Logger.LogSection(LogSection.AssetCreation, LogLevel.Informational, $"Scanning workgroup '{workgroup.Id}', last scan: {workgroup.LastScanned}, scan now: {workgroup.ScanNow}");

                // get current time so that we can save it for next scan after we are done
                var scanStart = _dateTimeService.GetDatabaseDateTime();
                // Enumeration errors do not throw here; they come back in errorText next to
                // whatever computers were read, and the loop below still processes that partial
                // list.
                var smbServers = GetWorkgroupServers(workgroup.Id, _scanConfig, out var errorText);
                Logger.LogSection(LogSection.AssetCreation, LogLevel.Informational, $"Found {smbServers.Count} computers in workgroup '{workgroup.Id}', {(string.IsNullOrWhiteSpace(errorText) ? "no error" : $"error: {errorText}")}");
                foreach (var si101 in smbServers)
                {
                    Logger.LogSection(LogSection.AssetCreation, LogLevel.Informational, $"Processing computer {si101.Name}, platform: {si101.Platform_ID}, version: {si101.Version_Major}.{si101.Version_Minor}");
                    
                    // assume smb supported if platform id is 500; when major version is 0, ask netbios info directly for the version
                    var smbSupported = si101.Platform_ID == 500;
                    if (smbSupported)
                    {
                        // A reported major version of 0 is treated as unknown, so the version is
                        // asked for over NetBIOS using the name passed through MyStrings.Left with
                        // 15.
                        if (si101.Version_Major == 0)
                        {
                            HardwareScanners.GetNetbiosVersion(MyStrings.Left(si101.Name, 15), out netbiosVersion, out netbiosRelease);
                            Logger.LogSection(LogSection.AssetCreation, LogLevel.Informational, $"Netbios info for {si101.Name}, version: {netbiosVersion}.{netbiosRelease}");

                            // An unparseable NetBIOS version marks the computer as not SMB
                            // capable, and so does 1 to 4; a parsed 0 or anything from 5 up keeps
                            // it capable. Example: "4" gives false, "10" keeps true, and an empty
                            // reply fails to parse and gives false.
                            if (!int.TryParse(netbiosVersion, out var majorVersion) || (majorVersion != 0 && majorVersion < 5))
                            {
                                smbSupported = false;
                            }
                        }
                        else if (si101.Version_Major < 5)
                        {
                            smbSupported = false;
                        }
                    }

                    // create scanningasset
                    scanningAsset = _assetFactory.Create();
                    scanningAsset.ScannedBy = ScannedBy.WorkgroupScan;

                    // check open ssh port
                    if (smbSupported)
                    {
                        // A computer that passed the version checks still goes to the SSH path
                        // when TCP port 22 answers, so an open SSH port wins over the SMB platform
                        // data.
                        scanningAsset.PortScanner = new PortScanner(si101.Name, 2);
                        if (scanningAsset.PortScanner.CheckOpenPortTcp(22))
                        {
                            Logger.LogSection(LogSection.AssetCreation, LogLevel.Informational, $"SSH detected for {si101.Name}");
                            smbSupported = false;
                        }
                    }

                    if (smbSupported)
                    {
                        scanningAsset.AssetName = MyStrings.Left(si101.Name, 15);
                        scanningAsset.Domain = workgroup.Id;
                        // AssetUnique joins workgroup, shortened name and site id. For example,
                        // workgroup WORKGROUP, name PC1 and site 1 give WORKGROUP\PC1\1. Its
                        // lowercased form is the duplicate key below, so names that differ only in
                        // case share one entry.
                        scanningAsset.AssetUnique = $"{scanningAsset.Domain}\\{scanningAsset.AssetName}\\{_scanConfig.SiteId}";
                        scanningAsset.LoggedOn = _dateTimeService.GetDatabaseDateTime();
                        scanningAsset.ScanMethod = ScanMethod.WorkgroupScan;
                        scanningAsset.ScanMethodDescription = scanningAsset.Domain;
                        if (string.IsNullOrWhiteSpace(scanningAsset.AssetName))
                        {
                            Logger.LogSection(LogSection.AssetCreation, LogLevel.Informational, $"Skipping computer without name: {si101.Name}");
                        }
                        else
                        {
                            var key = scanningAsset.AssetUnique.ToLowerInvariant();
                            // A computer is queued if it is not yet in knownIps or was queued at
                            // least 20 hours before the current database time. Because knownIps
                            // lives for one pass, a repeat in the same pass is skipped unless the
                            // pass itself has run for 20 hours.
                            if (!knownIps.ContainsKey(key) || Convert.ToDateTime(knownIps[key]) <= _dateTimeService.GetDatabaseDateTime().AddHours(-20))
                            {
                                Logger.LogSection(LogSection.AssetCreation, LogLevel.Informational, $"Adding computer to scan queue: {si101.Name}");
                                knownIps[key] = _dateTimeService.GetDatabaseDateTime();
                                _scanProgressManager.AddComputerToQueue(scanningAsset, false);
                                continue;
                            }

                            Logger.LogSection(LogSection.AssetCreation, LogLevel.Informational, $"Skipping computer, scanned recently: {si101.Name}");
                        }
                    }
                    else
                    {
                        // Devices that are not SMB capable are tracked by resolved IP address
                        // instead of by name; a name that does not resolve to an address is logged
                        // and dropped.
                        var ipAddress = IpTools.GetIpAddress(si101.Name);
                        if (!string.IsNullOrWhiteSpace(ipAddress))
                        {
                            if (!knownIps.ContainsKey(ipAddress) || Convert.ToDateTime(knownIps[ipAddress]) <= _dateTimeService.GetDatabaseDateTime().AddHours(-20))
                            {
                                Logger.LogSection(LogSection.AssetCreation, LogLevel.Informational, $"Adding SSH device to scan queue: {si101.Name}, {ipAddress}");
                                knownIps[ipAddress] = _dateTimeService.GetDatabaseDateTime();

                                AssetScanner.AddIpAddressToQueue(ipAddress, ScanMethod.WorkgroupScan, $"{si101.Name} => {ipAddress}", false, true, false);
                                continue;
                            }

                            Logger.LogSection(LogSection.AssetCreation, LogLevel.Informational, $"Skipping device, scanned recently: {si101.Name}, {ipAddress}");
                        }
                        else
                        {
                            Logger.LogSection(LogSection.AssetCreation, LogLevel.Informational, $"Skipping unknown device, could not resolve IP: {si101.Name}");
                        }
                    }
                }

                Logger.LogSection(LogSection.AssetCreation, LogLevel.Informational, $"Done scanning workgroup '{workgroup.Id}'");

                // The error text is shortened with MyStrings.Left to 250 before storing.
                // LastScanned gets scanStart, taken before enumeration, so the 15-minute window
                // counts from when this workgroup's scan began; clearing ScanNow makes a requested
                // rescan run once.
                errorText = MyStrings.Left(errorText, 250);
                _db.ExecuteNonQuery("UPDATE tsysASWorkgroups SET LastScanned=@LastScanned, ScanNow=0, ErrorText=@ErrorText WHERE ServerName=@ServerName AND Workgroup=@workgroup",
                    _db.NewDBParameter("@ServerName", _scanConfig.ThisServer),
                    _db.NewDBParameter("@workgroup", workgroup.Id),
                    _db.NewDBParameter("@LastScanned", scanStart),
                    _db.NewDBParameter("@ErrorText", errorText));
                // Also stamps tsysupdate.AsWorkgroups with the repository's current-date SQL
                // expression, concatenated into the statement, once per scanned workgroup.
                _db.ExecuteNonQuery("UPDATE tsysupdate SET AsWorkgroups=" + _scanConfig.SqlRepository.GetCurrentDateSql);
            }
        }
        catch (Exception ex)
        {
            Logger.Info(ex.Message + "\r\n" + ex.StackTrace);
        }
    }

    /// <summary>
    /// Collects the SERVER_INFO_101 entries that NetServerEnum reports for servers in the given
    /// workgroup. It never throws: a failing call's message goes into errorText and is logged to
    /// the database, and an exception keeps the entries read so far and puts its message into
    /// errorText.
    /// </summary>
    private static List<Winapi.SERVER_INFO_101> GetWorkgroupServers(string workgroup, IScanConfig scanConfig, out string errorText)
    {
        errorText = string.Empty;
        var entriesRead = 0;
        var result = 0;
        var totalEntries = 0;
        var list = new List<Winapi.SERVER_INFO_101>();
        try
        {
            do
            {
                // Level 101 selects the SERVER_INFO_101 layout that is marshalled below;
                // entriesRead and totalEntries are filled in by the call and drive the loop
                // condition.
                result = Convert.ToInt32(Winapi.NetServerEnum(
                    null, 101, out var buffer,
                    -1, ref entriesRead, ref totalEntries, Winapi.SV_101_TYPES.SV_TYPE_SERVER, workgroup, IntPtr.Zero));
                // Results 0 and 234, or any call that read entries, are handled as data; every
                // other result goes to the error branch.
                if (result == 0 ||
                    result == 234 ||
                    entriesRead > 0)
                {
                    var current = buffer;
                    // Entries lie back to back in the returned buffer, so the pointer advances by
                    // the marshalled struct size after each copy; with entriesRead of 0 nothing is
                    // read.
                    for (var index = 0; index <= entriesRead - 1; index++)
                    {
                        var serverInfo = (Winapi.SERVER_INFO_101)Marshal.PtrToStructure(
                            current,
                            typeof(Winapi.SERVER_INFO_101));
                        current = (IntPtr)(current.ToInt64() + Marshal.SizeOf(serverInfo));
                        list.Add(serverInfo);
                    }
                }
                else
                {
                    var win32Exception = new Win32Exception(result);
                    errorText = win32Exception.Message;
                    // For 2184 the generic Win32 message is replaced by the state of the Browser
                    // service.
                    if (result == 2184)
                    {
                        errorText = GetBrowserStoppedErrorText();
                    }

                    DbLogging.LogToDB(ScanningErrorType.ScanError, $"{workgroup} {errorText}", scanConfig.ThisServer);
                }

                // The buffer is freed on every pass, after its entries have been copied into
                // managed structs. The loop repeats only while the call read some entries but
                // fewer than the total.
                Winapi.NetApiBufferFree(buffer);
            }
            while (entriesRead < totalEntries && entriesRead != 0);
        }
        catch (Exception ex)
        {
            Logger.Info(ex, "Error during get workgroup computers");
            errorText = ex.Message;
        }

        return list;
    }

    /// <summary>
    /// Looks up the Browser service by name, ignoring case, and reports either that it is missing
    /// or its current status.
    /// </summary>
    private static string GetBrowserStoppedErrorText()
    {
        var sc = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName.Equals("Browser", StringComparison.InvariantCultureIgnoreCase));
        return sc == null ? "The service 'Browser' was not found." : $"The service 'Browser' has not started yet (current status: {sc.Status}).";
    }
}
