/*
 * Runs every due directory-scan schedule in one pass of ADSISchedule and writes each schedule's
 * outcome back to its row. A due schedule either names one computer, which is queued after a
 * domain check, or a directory path, which is searched page by page for computer objects over an
 * LDAP connection built from the domain's Windows credentials. Search hits pass through
 * AddAdScanResultsToQueue, which can drop disabled accounts and then splits them by
 * operatingSystem: Windows hits go to the shared scan progress queue, and the others are resolved
 * to an IP and recorded. The interrupted flag, set by Interrupt and cleared by Continue, is
 * checked between schedules and between search hits so that a run can stop early.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.Protocols;
using System.Linq;
using System.Net;
using System.Threading;
using Ralvorix.EF.Toolkit;
using Ralvorix.Scanning;
using PrineMex.BL;
using PrineMex.BL.ActiveDirectory;
using PrineMex.BL.DatabaseCache;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.DL.Infrastructure;
using PrineMex.DL.Toolkit;
using PrineMex.IBL;
using PrineMex.IBL.ActiveDirectory;
using PrineMex.IBL.DatabaseCache;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.ELinq;
using PrineMex.Utilities.IpAddresses;
using PrineMex.Utilities.Strings;
using PrineMex;
using PrineMex.Helper;
using PrineMex.Interfaces;

/// <summary>
///     Implements the adsi schedule scanning logic.
/// </summary>

internal sealed class AdsiScheduleScanner : IAdsiScheduleScanning
{
    private readonly IScanConfig scanConfig;
    private readonly IDB db;
    private readonly IActiveDirectory activeDirectory;
    /// <summary>
    /// Set by Interrupt and cleared only by Continue. While it is true, ADSISchedule stops before
    /// its next schedule and the search-result loop stops before its next entry, so work already in
    /// progress finishes but nothing more is queued.
    /// </summary>
    private bool interrupted;
    private readonly IAdComputerManager adComputerManager;
    private readonly IDateTimeService dateTimeService;
    private readonly IAssetFactory assetFactory;
    private readonly ILdapConnectionCreator ldapConnectionCreator;

    /// <summary>
    ///     Initializes a new instance of the <see cref="AdsiScheduleScanner" /> class.
    /// </summary>
    /// <param name="scanConfig">The scanconfig.</param>
    /// <param name="db">The DB.</param>
    /// <param name="activeDirectory">The ActiveDirectory.</param>
    /// <exception cref="ArgumentNullException">short description if one of the arguments is null.</exception>
    public AdsiScheduleScanner(IScanConfig scanConfig, IDB db, IActiveDirectory activeDirectory,
        IAdComputerManager adComputerManager, IDateTimeService dateTimeService,
        IAssetFactory assetFactory, ILdapConnectionCreator ldapConnectionCreator)
    {
        // Every dependency is required, so a null argument fails construction at once rather than
        // later inside a scan.
        this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
        this.db = db ?? throw new ArgumentNullException(nameof(db));
        this.activeDirectory = activeDirectory ?? throw new ArgumentNullException(nameof(activeDirectory));
        this.adComputerManager = adComputerManager ?? throw new ArgumentNullException(nameof(adComputerManager));
        this.dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
        this.assetFactory = assetFactory ?? throw new ArgumentNullException(nameof(assetFactory));
        this.ldapConnectionCreator = ldapConnectionCreator ?? throw new ArgumentNullException(nameof(ldapConnectionCreator));
    }

    /// <summary>
    /// Static, so Interrupt calls from every instance of this class run their two database updates
    /// one at a time.
    /// </summary>
    private static readonly object lockObject = new( );

    /// <summary>
    /// Resolved from the container on first use and then shared by all instances. Both the
    /// single-computer path and the Windows path queue through this one manager.
    /// </summary>
    private static readonly Lazy<IScanProgressManager>
        ScanProgressManager = new( DiContainer.GetInstance<IScanProgressManager>  );

    /// <summary>
    ///     Makes an interruption of the schedule
    /// </summary>
    public void Interrupt()
    {
        // Raised before the lock, so loops that are already running see the flag without waiting
        // for the database updates below.
        interrupted = true;

        lock (lockObject)
        {
            using IDbConnection conn = db.NewDbConnection();
            // Clears pending run-now requests for this server's schedules, so they are not picked
            // up again on the next pass.
            db.ExecuteNonQuery( conn, "UPDATE tsysAdsischedule SET ScanNow=0 WHERE servername=@servername",
                db.NewDBParameter( "@servername", scanConfig.ThisServer ) );

            // The current-date expression comes from the repository as SQL text and is
            // concatenated into the statement rather than passed as a parameter. HandleSchedule
            // makes the same update after each schedule.
            db.ExecuteNonQuery( conn, "UPDATE tsysupdate SET ScheduledComputerScanning=" + scanConfig.SqlRepository.GetCurrentDateSql );
        }
    }

    /// <summary>
    ///     Flags a schedule to continue after an interrupt
    /// </summary>
    public void Continue()
    {
        interrupted = false;
    }

    /// <summary>
    ///     Performs the action specified by the current schedule
    /// </summary>
    public void ADSISchedule()
    {
        // Invariant culture keeps number and date formatting on this thread independent of the
        // machine's locale while schedules run.
        Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        using IDbConnection scheduleConn = db.NewDbConnection();
        // Holds the asset being prepared so that error logs can name it. HandleSchedule sets it by
        // ref and resets it to null once the asset is queued.
        ScanningAsset? scanningAsset = null;

        try
        {
            // Read into an array once, so the due check and the loop below see the same set of
            // rows.
            TsysAdsiScheduleCachedRow[] allSchedules = scanConfig.TsysAdsiSchedule.GetData().ToArray();
            // One database time serves every due check in this pass, so a schedule cannot switch
            // between due and not due while the loop runs.
            DateTime dbDateTime = dateTimeService.GetDatabaseDateTime();

            // Returns without writing the start and stop log lines when there are no schedules or
            // none is due at this time.
            if (allSchedules.IsNullOrEmpty() || !Array.Exists( allSchedules, schedule => schedule.IsScheduledNow(dbDateTime) ))
            {
                return;
            }

            Logger.LogSection( LogSection.Schedule, LogLevel.Info, "Starting scheduled scanning" );

            foreach (TsysAdsiScheduleCachedRow schedule in allSchedules)
            {
                // Checked before each schedule. A schedule already inside HandleSchedule runs to
                // the end and writes its row, and the remaining schedules are left untouched.
                if (interrupted)
                {
                    break;
                }

                try
                {
                    // Each schedule has its own catch, so a failure is logged and the loop moves
                    // on. When HandleSchedule throws, that schedule's lastscanned, scannow and
                    // ErrorText are not written.
                    HandleSchedule( schedule, ref scanningAsset, dbDateTime, scheduleConn );
                }
                catch (Exception e)
                {
                    HandleException( scanningAsset, e, false );
                }
            }

            Logger.LogSection( LogSection.Schedule, LogLevel.Info, "Stopping scheduled scanning" + ( interrupted ? " (interrupted)" : string.Empty ) );
        }
        catch (Exception e)
        {
            // Reached for failures outside the per-schedule catch, such as reading the cached
            // schedules or the database time. The log text then ends in "main".
            HandleException( scanningAsset, e, true );
        }
        finally
        {
            db.CloseConn( scheduleConn );
        }
    }

    /// <summary>
    /// Logs at info level, with the asset when one is being prepared. fromMain only appends "main",
    /// so an outer failure can be told apart from a per-schedule one.
    /// </summary>
    private static void HandleException( ScanningAsset? activeAsset, Exception exception, bool fromMain )
    {
        if (activeAsset == null)
        {
            Logger.Info( exception, "Error during ADSI Schedule" + ( fromMain ? " main" : string.Empty ) );
        }
        else
        {
            Logger.Info( activeAsset, exception, "Error during ADSI Schedule" + ( fromMain ? " main" : string.Empty ) );
        }
    }

    /// <summary>
    /// Runs one schedule and, unless an exception escapes first, ends by writing lastscanned,
    /// clearing scannow and saving errorText on that schedule's row.
    /// </summary>
    private void HandleSchedule( TsysAdsiScheduleCachedRow schedule, ref ScanningAsset? activeAsset, DateTime dbDateTime, IDbConnection scheduleConn )
    {
        // A schedule that is not due is logged and gets no database update, so its lastscanned
        // keeps its old value.
        if (!schedule.IsScheduledNow( dbDateTime ))
        {
            Logger.LogSection( LogSection.Schedule, LogLevel.Info, "Skipping " + schedule.ScanTarget + " in domain " + schedule.NetbiosDomain );
            return;
        }

        // Starts empty, so a successful run replaces any error text stored on the row.
        string errorText = string.Empty;

        switch (schedule.ScanType)
        {
            // Type 1 treats ScanTarget as the name of a single computer.
            case 1:
            {
                Logger.LogSection( LogSection.Schedule, LogLevel.Info, "Scanning computer " + schedule.ScanTarget + " in domain " + schedule.NetbiosDomain );

                activeAsset = assetFactory.Create( );
                // Left(15) keeps the name within the 15-character NetBIOS limit.
                activeAsset.AssetName = schedule.ScanTarget.Left( 15 );
                activeAsset.Domain = schedule.NetbiosDomain;
                activeAsset.AssetType = AssetTypes.Unknown;
                activeAsset.LoggedOn = dateTimeService.GetDatabaseDateTime( );
                activeAsset.ScanMethod = ScanMethod.ActiveDirectory;
                activeAsset.ScannedBy = ScannedBy.Schedule;
                // Joins domain, name and site, so domain CORP, name PC01 and site 2 give
                // CORP\PC01\2. AddWindowsScanToQueue builds the same key for directory hits.
                activeAsset.AssetUnique = $"{activeAsset.Domain}\\{activeAsset.AssetName}\\{scanConfig.SiteId}";
                activeAsset.ScanMethodDescription = activeAsset.Domain + "\\" + activeAsset.AssetName;

                // An empty name is never queued. The validation call can also write a reason into
                // errorText, and that reason is then saved on the schedule row.
                if (activeAsset.AssetName != String.Empty &&
                    activeDirectory.ValidateNetbiosForDomainByAssetName( activeAsset, ref errorText, LogSection.Schedule ))
                {
                    ScanProgressManager.Value.AddComputerToQueue( activeAsset, false );
                }

                // Cleared right after queueing, so a later failure in another schedule is not
                // logged against this asset.
                activeAsset = null;

                break;
            }
            // Type 2 treats ScanTarget as a directory path and NetbiosDomain as the domain to
            // search.
            case 2:
                Logger.LogSection( LogSection.Schedule, LogLevel.Info, "Scanning ADSI path " + schedule.ScanTarget + " in domain " + schedule.NetbiosDomain );
                EnqueueScheduleAdsiPath( schedule.ScanTarget, schedule.NetbiosDomain, scheduleConn, out errorText );
                break;

            // Any other type is logged and skipped, but it still reaches the row update below,
            // which stamps lastscanned and clears scannow.
            default:
                Logger.LogSection( LogSection.Schedule, LogLevel.Info, $"Skipping unknown type {schedule.ScanType} {schedule.ScanTarget} in domain {schedule.NetbiosDomain}" );
                break;
        }

        // The time is read again here instead of reusing dbDateTime, so lastscanned records when
        // this schedule finished.
        db.ExecuteNonQuery( scheduleConn,
            "update tsysadsischedule set lastscanned=@lastscanned, scannow=0, ErrorText=@ErrorText where scheduleid=@scheduleid",
            db.NewDBParameter( "@lastscanned", dateTimeService.GetDatabaseDateTime( ) ),
            db.NewDBParameter( "@scheduleid", schedule.Id ),
            db.NewDBParameter( "@ErrorText", errorText ) );

        // Refreshed after every schedule, not once per pass.
        db.ExecuteNonQuery( scheduleConn, "UPDATE tsysupdate SET ScheduledComputerScanning=" + scanConfig.SqlRepository.GetCurrentDateSql );
    }

    /// <summary>
    /// Connects to the domain behind adsiPath, searches it for computer objects and queues the
    /// hits. errorText carries the reason from the last step that failed, and any exception is
    /// caught here, so only its message reaches the schedule row.
    /// </summary>
    private void EnqueueScheduleAdsiPath( string adsiPath, string master, IDbConnection conn, out string errorText )
    {
        string dnsDomain;
        Domain cDom = new( );
        List<SearchResultEntry> searchResults = new( );
        errorText = string.Empty;
        List<ICredential>? credentialsForScan = null;
        List<ICredential> untestableCredentials = new( );
        NetworkCredential? netCred = null;

        try
        {
            ITsysASServersCachedRow? thisServer = scanConfig.TsysAsServersCache.ThisServer;
            dnsDomain = StringHelpers.GetDnsDomainFromAdsiPath( adsiPath );
            TsysDomainControllersCachedRow? dcInfo = scanConfig.TsysDomainControllers.GetData( master.Trim( ) );
            // If master has a cached domain-controller row, its DNS name becomes the server
            // target. Otherwise the DNS domain taken from the path is used.
            string? dcDns = GetDomainControllerDns( dcInfo != null, dcInfo, dnsDomain );

            cDom.DnsName = dnsDomain.Trim( );
            cDom.NetbiosName = master.Trim( );
            // ADSIName is the lower-cased directory form of the DNS domain and is passed on to the
            // paged search.
            cDom.ADSIName = StringHelpers.ConvertDnsToAdsi( dnsDomain.Trim( ) ).ToLower( );

            netCred = new NetworkCredential( );

            // Only Windows-family credentials for this NetBIOS domain are offered to the
            // connection. The same list is later attached to every queued Windows asset.
            credentialsForScan = scanConfig.CredentialManager
                .GetAllCredentialsForDomain( cDom.NetbiosName )
                .Get( CredentialFamily.Windows );

            // The connection can replace netCred with the credential that worked, and can fill
            // errorText and untestableCredentials, which the checks below read.
            string activeDowngradedCredentialDomain = String.Empty;
            using LsLdapConnection? adConnection = new(ldapConnectionCreator, cDom, master, dcDns, credentialsForScan,
                untestableCredentials, scanConfig, LogSection.Schedule, ScanningErrorType.ActiveDirectory, ref errorText, ref netCred,
                ref activeDowngradedCredentialDomain);
            // Without a connection nothing is searched, and errorText keeps whatever the
            // connection attempt wrote.
            if (adConnection.Connection != null)
            {
                // Checks master against the DNS domain, using the credential the connection
                // settled on.
                bool validated = activeDirectory.ValidateNetbiosForDomainByDns( dcDns, dnsDomain, master,
                    netCred.GetUsernameWithDomain( ), netCred.Password, ref errorText, LogSection.Schedule );

                // The search runs only if the domain check passed and no interrupt arrived while
                // connecting.
                if (!interrupted && validated)
                {
                    // Only these four attributes are read later: cn for the name, DNShostname for
                    // the FQDN, operatingSystem for the Windows split and userAccountControl for
                    // the disabled check.
                    string[] ldapAttributes = { "cn", "DNShostname", "operatingSystem", "userAccountControl" };
                    searchResults = activeDirectory.PerformPagedSearch(
                        adConnection.Connection,
                        adsiPath,
                        "(&(objectCategory=computer))",
                        ldapAttributes,
                        cDom.ADSIName,
                        true );

                    AddAdScanResultsToQueue( adsiPath, master, conn, searchResults, thisServer, credentialsForScan );
                }

                // searchResults starts as an empty list, so this block also runs when validation
                // failed and no search took place, not only when a search found nothing.
                if (!interrupted && searchResults?.Count == 0)
                {
                    if (String.IsNullOrEmpty( netCred.UserName ) && !credentialsForScan.Exists( c => c.Username != null && c.Username.Contains( '\\' ) && c.Username.StartsWith( master, StringComparison.InvariantCultureIgnoreCase ) ))
                    {
                        DbLogging.LogToDB( ScanningErrorType.FailedToDiscoverADCapabilities, "No potentially correct credentials defined for Domain: " + cDom.NetbiosName, scanConfig.ThisServer );
                        errorText = "No potentially correct credentials";
                    }

                    // The conclusion step runs when validation failed or some credentials could
                    // not be tested, and it can overwrite errorText.
                    if (!validated || untestableCredentials.Count > 0)
                    {
                        AdMethods.LdapScanConclusion( cDom, untestableCredentials, ScanningErrorType.ActiveDirectory, scanConfig, ref errorText );
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The exception message replaces any earlier errorText, so it is what the schedule row
            // stores.
            Logger.Info( "Error during enqueue schedule adsi path: " + cDom.DnsName + " " + ex.Message );
            errorText = ex.Message;
        }
    }

    /// <summary>
    /// Walks the search hits in order. A failure on one entry is logged and the loop continues with
    /// the next, while an interrupt ends the loop at once.
    /// </summary>
    private void AddAdScanResultsToQueue( string adsiPath, string master, IDbConnection conn, List<SearchResultEntry>? validResults, ITsysASServersCachedRow thisServer, List<ICredential> allCredentialsForDomain )
    {
        if (validResults.IsNullOrEmpty( ))
        {
            return;
        }

        foreach (SearchResultEntry searchResult in validResults)
        {
            if (interrupted)
            {
                return;
            }

            try
            {
                string fullyQualifiedDomainName = GetHostNameFromDns( searchResult );
                string operatingSystem = GetOperatingSystem( searchResult );
                bool isEnabled = GetIsActive( searchResult );

                // When SADDCOMP on this server is false, disabled accounts are skipped. Entries
                // without userAccountControl count as enabled.
                if (!thisServer.SADDCOMP && !isEnabled)
                {
                    Logger.LogSection( LogSection.Schedule, LogLevel.Info, searchResult.DistinguishedName + " is disabled in Active Directory, and service " + scanConfig.ThisServer + " is configured to prevent scanning of disabled computers" );
                    continue;
                }

                AddToQueue( adsiPath, master, conn, allCredentialsForDomain, operatingSystem, searchResult, fullyQualifiedDomainName );
            }
            catch (Exception ex)
            {
                Logger.Info( "Error getting properties during enqueue schedule adsi path " + ex.Message + "\r\n" + ex.StackTrace );
            }
        }
    }

    /// <summary>
    /// operatingSystem arrives lower-cased from GetOperatingSystem, so a value such as Windows
    /// Server 2019 Standard matches "windows". An empty or missing value goes to the non-Windows
    /// path.
    /// </summary>
    private void AddToQueue( string adsiPath, string master, IDbConnection conn, List<ICredential> listCredentialsForScan, string operatingSystem, SearchResultEntry searchResult, string fullyQualifiedDomainName )
    {
        if (operatingSystem.Contains( "windows" ) || operatingSystem.Contains( "hyper-v" ))
        {
            //WINDOWS ASSET: search credentials to scan windows assets
            AddWindowsScanToQueue( adsiPath, master, searchResult, fullyQualifiedDomainName, listCredentialsForScan );
        }
        else
        {
            AddNonWindowsScanToQueue( adsiPath, master, conn, searchResult, fullyQualifiedDomainName );
        }
    }

    /// <summary>
    /// Returns the first DNShostname value, trimmed and lower-cased. It returns an empty string
    /// when the attribute is absent or reading it throws.
    /// </summary>
    private static string GetHostNameFromDns( SearchResultEntry searchResultEntry )
    {
        string fullyQualifiedDomainName = string.Empty;
        try
        {
            if (searchResultEntry.Attributes[ "DNShostname" ] != null
                && searchResultEntry.Attributes[ "DNShostname" ][ 0 ] != null)
            {
                fullyQualifiedDomainName = searchResultEntry.Attributes[ "DNShostname" ][ 0 ].ToString( ).Trim( )
                    .ToLowerInvariant( );
            }
        }
        catch
        {
            fullyQualifiedDomainName = string.Empty;
        }

        return fullyQualifiedDomainName;
    }

    /// <summary>
    /// With a cached row, returns that row's domain-controller DNS name. Without one, falls back to
    /// the DNS domain passed in.
    /// </summary>
    private static string? GetDomainControllerDns( bool isNetbiosNameInADCache, TsysDomainControllersCachedRow? cachedDcInfo, string? masterDns )
    {
        if (!isNetbiosNameInADCache)
        {
            return masterDns;
        }

        return cachedDcInfo == null ? null : cachedDcInfo.DomainControllerDns;
    }

    /// <summary>
    /// Resolves an IP from cn first and from the FQDN only if that fails. With no IP at all, the
    /// machine is dropped and nothing is recorded.
    /// </summary>
    private void AddNonWindowsScanToQueue( string adsiPath, string master, IDbConnection conn, SearchResultEntry searchResultEntry, string fullyQualifiedDomainName )
    {
        string ipAddress = IpTools.GetIpAddress( searchResultEntry.Attributes[ "cn" ][ 0 ].ToString( ) );
        if (ipAddress == string.Empty && fullyQualifiedDomainName != string.Empty)
        {
            ipAddress = IpTools.GetIpAddress( fullyQualifiedDomainName );
        }

        if (ipAddress == string.Empty)
        {
            return;
        }

        Logger.LogSection( LogSection.Schedule, LogLevel.Info,
            $"Adding/updating AD data for non-Windows asset with IP address {ipAddress}." );

        // Dashes in the returned MAC become colons, so 00-1A-2B-3C-4D-5E is stored as
        // 00:1A:2B:3C:4D:5E.
        string macAddress = HardwareScanners.GetMacAddress( IPAddress.Parse( ipAddress ), out _, 3, false )
            .Replace( '-', ':' );
        string netbiosName = searchResultEntry.Attributes[ "cn" ][ 0 ].ToString( ).Left( 15 );
        int assetId = 0;

        // The context is created on the schedule connection and disposed as soon as the computer
        // has been added.
        using (IDbContext context = new DbContextFactory().Create(conn))
        {
            assetId = adComputerManager.AddNonWindowsComputer( ipAddress, macAddress, netbiosName, master, context );
        }

        // Only a positive id leads to the directory lookup. The lookup uses a new connection of
        // its own, which is disposed afterwards even if the lookup throws.
        if (assetId > 0)
        {
            IDbConnection LL_conn = db.NewDbConnection( );
            try
            {
                activeDirectory.ComputerLookup( netbiosName, master, assetId.ToString( ), null, LL_conn );
            }
            finally
            {
                if (LL_conn != null)
                {
                    LL_conn.Dispose( );
                }
            }
        }

        // Runs for every resolved IP, whatever id came back above.
        AssetScanner.AddUpdateAssetADInfo( ipAddress, ScanMethod.ActiveDirectory, adsiPath, false, true, false );
    }

    /// <summary>
    /// Builds a queue entry for a Windows hit. The domain's Windows credentials replace any
    /// credentials the new asset had, and the entry is queued only if cn gave a name.
    /// </summary>
    private void AddWindowsScanToQueue( string adsiPath, string master, SearchResultEntry searchResultEntry, string fqdn, List<ICredential> allCredentialsForDomain )
    {
        // asset is windows
        ScanningAsset asset = assetFactory.Create( );
        asset.AssetName = searchResultEntry.Attributes[ "cn" ][ 0 ].ToString( ).Left( 15 );
        asset.Domain = master;
        asset.LoggedOn = dateTimeService.GetDatabaseDateTime( );
        asset.FQDN = fqdn;
        asset.ScanMethod = ScanMethod.ActiveDirectory;
        asset.ScanMethodDescription = adsiPath;
        asset.ScannedBy = ScannedBy.Schedule;
        asset.Credentials.ClearAll( );
        asset.Credentials.Add( allCredentialsForDomain );
        asset.AssetUnique = $"{asset.Domain}\\{asset.AssetName}\\{scanConfig.SiteId}";

        string DN = searchResultEntry.DistinguishedName;
        // For CN=PC01,OU=Servers,DC=example,DC=com the first comma is at index 7, so endIndex is 8
        // and OU becomes OU=Servers,DC=example,DC=com. With no comma, IndexOf returns -1, endIndex
        // becomes 0 and OU stays unset.
        int endIndex = DN.IndexOf( ",",
            StringComparison.Ordinal ) + 1; //find position where the first part of the DN ends and its container begins
        if (endIndex != 0)
        {
            asset.OU = searchResultEntry.DistinguishedName.Substring( endIndex );
        }

        if (asset.AssetName != string.Empty)
        {
            //has asset name
            Logger.LogSection( LogSection.Schedule, LogLevel.Info, $"Adding Windows {asset.AssetUnique} to queue" );
            ScanProgressManager.Value.AddComputerToQueue( asset, false );
        }
        else
        {
            Logger.LogSection( LogSection.Schedule, LogLevel.Info, "Skipping Windows without name" );
        }
    }

    /// <summary>
    ///     Called by AddAdScanResultsToQueue. Gets to know if the scanned asset is active in active directory.
    /// </summary>
    private static bool GetIsActive( SearchResultEntry searchResultEntry )
    {
        // Defaults to active, so entries without userAccountControl are still scanned.
        bool isActive = true;
        if (searchResultEntry.Attributes[ "userAccountControl" ] != null
            && searchResultEntry.Attributes[ "userAccountControl" ].Count > 0)
        {
            // Bit value 2 is the account-disabled flag. For example, 4096 & 2 is 0, so the account
            // is active; 4098 & 2 is 2, so it is disabled.
            isActive = ( Convert.ToInt32( searchResultEntry.Attributes[ "userAccountControl" ][ 0 ] ) & 2 ) == 0;
        }

        return isActive;
    }

    /// <summary>
    ///     Called by AddAdScanResultsToQueue. Gets to know the operating system.
    /// </summary>
    private static string GetOperatingSystem( SearchResultEntry searchResultEntry )
    {
        // On an error, the exception is logged at debug level and an empty string is returned,
        // which AddToQueue treats as non-Windows.
        string operatingSystem = string.Empty;

        try
        {
            DirectoryAttribute? operatingSystemAttribute = searchResultEntry.Attributes["operatingSystem"];
            if (operatingSystemAttribute != null &&
                operatingSystemAttribute.Count > 0)
            {
                operatingSystem = operatingSystemAttribute[0].ToString().ToLowerInvariant().Trim();
            }
        }
        catch (Exception e)
        {
            Logger.DBG( e, "Error checking operating system via Adsi" );
        }

        return operatingSystem;
    }
}
