/*
 * Drives event log collection from schedule to database to alert. EventLogSchedule walks the
 * cached schedule rows, and UpdateEventLog decides whether each one is due. It then queues either
 * one named computer or, through EnqueueEventLogAdsiPath, every computer found by a paged LDAP
 * search under a directory path. For a queued asset, LsEventLog reads its clock offset with
 * GetBias and builds a WQL filter from the server's event type switches and the last event time;
 * GetEventLog reads up to 1000 events, maps log file, user, source and message to shared id
 * tables, writes the rows and records the newest event time for the next run. Each stored event is
 * matched against the configured alert filters, and matches are placed on the shared alert queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.Protocols;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Net;
using System.Threading;
using Ralvorix.Scanning;
using Ralvorix.Scanning.Extensions;
using PrineMex.BL;
using PrineMex.BL.ActiveDirectory;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.IBL.ActiveDirectory;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Hashing;
using PrineMex.Utilities.Strings;
using PrineMex.Helper;
using PrineMex.Interfaces;

namespace PrineMex
{
    /// <summary>
    /// Keeps no per-scan state in its own fields, which are all injected services; per-asset values
    /// such as bias and last scan times live on the ScanningAsset and the scan configuration.
    /// </summary>
    public sealed class EventLogScanning : IEventLogScanning
    {
        private readonly IScanConfig _scanConfig;
        private readonly IDB _db;
        private readonly IActiveDirectory _activeDirectory;
        private readonly IScanningBase _scanningCore;
        private readonly IScanProgressManager _scanProgressManager;
        private readonly IDateTimeService _dateTimeService;
        private readonly IAssetFactory _assetFactory;
        /// <summary>
        /// Receives one EventAlert per alert whose filters all pass; within this class the queue is
        /// only ever added to, never read.
        /// </summary>
        private readonly ConcurrentQueue<EventAlert> _eventAlertWaitQueue;
        private readonly ILdapConnectionCreator _ldapConnectionCreator;

        /// <summary>
        /// Each dependency is required, and a null one fails construction with an
        /// ArgumentNullException naming that parameter.
        /// </summary>
        [System.CLSCompliant(false)]
        public EventLogScanning(IScanConfig scanConfig, IDB db, IActiveDirectory activeDirectory, IScanningBase scanningCore, IScanProgressManager scanProgressManager, IDateTimeService dateTimeService, IAssetFactory assetFactory, ConcurrentQueue<EventAlert> eventAlertWaitQueue, ILdapConnectionCreator ldapConnectionCreator)
        {
            _scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            _db = db ?? throw new ArgumentNullException(nameof(db));
            _activeDirectory = activeDirectory ?? throw new ArgumentNullException(nameof(activeDirectory));
            _scanningCore = scanningCore ?? throw new ArgumentNullException(nameof(scanningCore));
            _scanProgressManager = scanProgressManager ?? throw new ArgumentNullException(nameof(scanProgressManager));
            _dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
            _assetFactory = assetFactory ?? throw new ArgumentNullException(nameof(assetFactory));
            _eventAlertWaitQueue = eventAlertWaitQueue ?? throw new ArgumentNullException(nameof(eventAlertWaitQueue));
            _ldapConnectionCreator = ldapConnectionCreator ?? throw new ArgumentNullException(nameof(ldapConnectionCreator));
        }

        /// <summary>
        /// Runs one pass over all schedule rows on a single connection, which is closed in finally.
        /// A failure on one row is logged and the loop moves on, so one bad target does not stop
        /// the others. myAsset is passed by ref so that an error raised while a single-computer
        /// asset is being built is logged against that asset.
        /// </summary>
        public void EventLogSchedule()
        {
            // Fixes the culture on the calling thread so that numbers and dates turned to and from
            // text here do not follow the host's regional settings.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            ScanningAsset myAsset = null;
            using (var sqlcon = _db.NewDbConnection(_scanConfig.ConnectionString))
            {
                try
                {
                    Logger.LogSection(LogSection.Main, LogLevel.Info, "Starting eventlog scan");
                    // Each cached row is one target: either a computer name or a directory path.
                    var dataCache = _scanConfig.TsysLogSchedule.GetData();
                    foreach (var dataRow in dataCache)
                    {
                        try
                        {
                            UpdateEventLog(dataRow, ref myAsset, sqlcon);
                        }
                        catch (Exception ex)
                        {
                            // myAsset is non-null only when UpdateEventLog failed between creating
                            // a single-computer asset and clearing it again.
                            if (myAsset == null)
                            {
                                Logger.Info(ex, "Error updating tsyslogschedule during event log schedule");
                            }
                            else
                            {
                                Logger.Info(myAsset, ex, "Error updating tsyslogschedule during event log schedule");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (myAsset == null)
                    {
                        Logger.Info(ex);
                    }
                    else
                    {
                        Logger.Info(myAsset, ex, "Error during event log schedule");
                    }
                }
                finally
                {
                    _db.CloseConn(sqlcon);
                }
            }
        }

        /// <summary>
        /// Decides whether a schedule row is due, queues its target, then stamps the row. A row is
        /// due when ScanNow is set, when it was never scanned, or when LastScanned plus Interval is
        /// not later than the database clock.
        /// </summary>
        private void UpdateEventLog(PrineMex.BL.DatabaseCache.TsysLogScheduleCachedRow dr, ref ScanningAsset myScanningAsset, IDbConnection sqlcon)
        {
            DateTime scanLimit;
            if (!dr.ScanNow)
            {
                if (dr.LastScanned.HasValue)
                {
                    // The addition binds before ??, so a null sum becomes MaxValue and the row
                    // waits until ScanNow is set. Example: a last scan at 10:00 with a one-hour
                    // interval gives 11:00, so a run at 10:30 returns here and one at 11:05 goes
                    // on.
                    scanLimit = dr.LastScanned + dr.Interval ?? DateTime.MaxValue;
                    if (scanLimit > _dateTimeService.GetDatabaseDateTime())
                    {
                        return;
                    }
                }
            }
            // Whatever validation or the LDAP steps put here is written to ErrorText, so an empty
            // value clears an earlier error on the row.
            var errmsg = string.Empty;
            Logger.LogSection(LogSection.Main, LogLevel.Info, "Scanning " + dr.ScanTarget + " in domain " + dr.NetbiosDomain + ", type:" + dr.ScanType + ", last scan: " + dr.LastScanned + ", interval: " + dr.Interval + ", scan now: " + dr.ScanNow);
            // Type 1 is a single computer name and type 2 a directory path whose computers are all
            // queued; any other type queues nothing but still stamps the row below.
            if (dr.ScanType == 1)
            {
                myScanningAsset = _assetFactory.Create();
                // Names are cut to 15 characters, so ACCOUNTINGSERVER01 becomes ACCOUNTINGSERVE,
                // and the key below uses this cut name.
                myScanningAsset.AssetName = dr.ScanTarget.Left(15);
                myScanningAsset.Domain = dr.NetbiosDomain;
                // The key joins domain, name and site id with backslashes, for example CORP\PC01\
                // followed by the site id.
                myScanningAsset.AssetUnique = $"{myScanningAsset.Domain}\\{myScanningAsset.AssetName}\\{_scanConfig.SiteId}";
                myScanningAsset.LoggedOn = _dateTimeService.GetDatabaseDateTime();
                myScanningAsset.ScanMethod = ScanMethod.EventLogSchedule;
                myScanningAsset.ScanMethodDescription = myScanningAsset.Domain + "\\" + myScanningAsset.AssetName;
                // The asset is queued only when the name is not empty and
                // ValidateNetbiosForDomainByAssetName returns true; whatever that call puts in
                // errmsg is stored with the row below.
                if (myScanningAsset.AssetName != string.Empty && _activeDirectory.ValidateNetbiosForDomainByAssetName(myScanningAsset, ref errmsg, logSection: LogSection.Main))
                    _scanProgressManager.AddComputerToQueue(myScanningAsset, true);
                // Cleared so that a failure in the database updates below is not logged against an
                // asset that was already handed off.
                myScanningAsset = null;
            }
            else if (dr.ScanType == 2)
            {
                EnqueueEventLogAdsiPath(dr.ScanTarget, dr.NetbiosDomain, ref errmsg);
            }
            // Runs only if nothing above threw, so a row whose queueing failed keeps ScanNow and
            // its old LastScanned and is tried again on the next pass. The error text is cut to
            // 250 characters.
            _db.ExecuteNonQuery(sqlcon, "UPDATE tsyslogschedule SET LastScanned = @LastScanned, ScanNow = 0, ErrorText = @ErrorText where ScheduleID = @ScheduleId", _db.NewDBParameter("@LastScanned", _dateTimeService.GetDatabaseDateTime()), _db.NewDBParameter("@ScheduleId", dr.Id), _db.NewDBParameter("@ErrorText", errmsg.Left(250)));
            // The current-date expression comes from the SQL repository as text and is spliced
            // into the statement, so it has to be valid SQL for the configured database.
            _db.ExecuteNonQuery(sqlcon, "UPDATE tsysupdate SET LogSchedule=" + _scanConfig.SqlRepository.GetCurrentDateSql);
        }

        /// <summary>
        /// Queues every computer object under an LDAP path for event log scanning. The host comes
        /// from the cached controller table when one is defined for the NetBIOS domain, and
        /// otherwise from the DNS domain read out of the path. Connection and search errors are
        /// caught and logged here, while error text for the schedule row goes back through error.
        /// </summary>
        public void EnqueueEventLogAdsiPath(string adsiPath, string domainNetbiosname, ref string error)
        {
            var myScanningAsset = default(ScanningAsset);
            var searchResultEntryCollection = new List<SearchResultEntry>();
            // Only the common name and DNS host name are fetched; the entry's distinguished name
            // is used later for the OU.
            var attributesToLoad = new[] { "cn", "DNShostname" };
            var myDom = new Utilities.BaseClasses.Domain();
            try
            {
                // A missing controller row is not an error; the path's own DNS domain is used as
                // the host instead.
                var cachedRow = _scanConfig.TsysDomainControllers.GetData(domainNetbiosname.Trim());
                var isControllerDefined = cachedRow is not null;
                var dnsNameFromAdsiPath = StringHelpers.GetDnsDomainFromAdsiPath(adsiPath).Trim() + "";
                var controllerDnsName = isControllerDefined ? cachedRow.DomainControllerDns : dnsNameFromAdsiPath;
                myDom.DnsName = controllerDnsName;
                List<ICredential> credentialList;
                var activeDir = default(LsLdapConnection);
                var myDomain = StringHelpers.GetDnsDomainFromAdsiPath(adsiPath);
                myDom.NetbiosName = domainNetbiosname.Trim();
                // The ADSI form of the domain is lower-cased and handed to the paged search
                // together with the path.
                myDom.ADSIName = StringHelpers.ConvertDnsToAdsi(myDomain.Trim()).ToLower();
                credentialList = _scanConfig.CredentialManager.GetAllCredentialsForDomain(myDom.NetbiosName).Get(CredentialFamily.Ldap);
                var msg = string.Empty;
                var myCers = new List<ICredential>();
                var myCred = new NetworkCredential();
                // The connection is built with the domain's LDAP credentials. myCred is passed by
                // ref, and its user name and password are what the validation call below sends.
                activeDir = new LsLdapConnection(_ldapConnectionCreator, myDom, myDom.NetbiosName, myDom.DnsName, credentialList, myCers, _scanConfig, LogSection.Main, ScanningErrorType.UnableToConnectToLDAP, ref error, ref myCred, ref msg);
                try
                {
                    if (_activeDirectory.ValidateNetbiosForDomainByDns(controllerDnsName, dnsNameFromAdsiPath, myDom.NetbiosName, CredentialUtils.GetUsernameWithDomain(myCred), myCred.Password, ref error, logSection: LogSection.Main))
                    {
                        // The filter matches computer objects and leaves out those whose
                        // userAccountControl has flag 2 set. The search runs only when the NetBIOS
                        // name validates for the DNS domain, so a failed validation leaves the
                        // list empty.
                        searchResultEntryCollection = _activeDirectory.PerformPagedSearch(activeDir.Connection, adsiPath, "(&(objectCategory=computer)(!userAccountControl:1.2.840.113556.1.4.803:=2))", attributesToLoad, myDom.ADSIName, true);
                    }
                }
                finally
                {
                    // The connection is disposed before the results are processed, whether the
                    // search succeeded or threw; an exception still reaches the outer catch.
                    activeDir.Dispose();
                }
                // A null or empty result, whether from no matches or a failed validation, is
                // reported through LdapScanConclusion instead of queueing anything.
                if (searchResultEntryCollection?.Count > 0)
                {
                    foreach (var sre in searchResultEntryCollection)
                    {
                        try
                        {
                            string dnsName;
                            // A computer without a DNS host name is still queued, with an empty
                            // FQDN.
                            try
                            {
                                dnsName = sre.Attributes["DNShostname"][0].ToString().LCase();
                            }
                            catch
                            {
                                dnsName = string.Empty;
                            }
                            myScanningAsset = _assetFactory.Create();
                            // A missing cn throws here and is caught below, which skips only this
                            // entry.
                            myScanningAsset.AssetName = sre.Attributes["cn"][0].ToString().Left(15);
                            myScanningAsset.Domain = domainNetbiosname;
                            myScanningAsset.AssetUnique = $"{myScanningAsset.Domain}\\{myScanningAsset.AssetName}\\{_scanConfig.SiteId}";
                            myScanningAsset.LoggedOn = _dateTimeService.GetDatabaseDateTime();
                            myScanningAsset.FQDN = dnsName;
                            // Replaces any existing credentials, so the asset carries the same
                            // LDAP credential list that was used for the directory search.
                            myScanningAsset.Credentials.ClearAll();
                            myScanningAsset.Credentials.Add(credentialList);
                            myScanningAsset.ScanMethod = ScanMethod.EventLogSchedule;
                            myScanningAsset.ScanMethodDescription = adsiPath;
                            // Everything after the first comma of the distinguished name is the
                            // OU: for CN=PC01,OU=Sales,DC=corp,DC=local that is
                            // OU=Sales,DC=corp,DC=local. With no comma, IndexOf gives -1, idx is 0
                            // and OU is left unset.
                            var idx = sre.DistinguishedName.IndexOf(",", System.StringComparison.Ordinal) + 1;
                            if (idx != 0)
                            {
                                myScanningAsset.OU = sre.DistinguishedName.Substring(idx);
                            }
                            if (myScanningAsset.AssetName != string.Empty)
                                _scanProgressManager.AddComputerToQueue(myScanningAsset, false);
                        }
                        catch (Exception ex)
                        {
                            // An error for one entry is logged with its stack trace, and the loop
                            // continues with the next computer.
                            Logger.Info(ex.Message + "\r\n" + ex.StackTrace);
                        }
                    }
                }
                else
                {
                    AdMethods.LdapScanConclusion(myDom, myCers, ScanningErrorType.UnableToConnectToLDAP, _scanConfig, ref error);
                }
            }
            catch (Exception ex)
            {
                HandleVerboseLdapLogging(myDom, ex);
            }
        }

        /// <summary>
        /// Logs an LDAP failure together with the domain's DNS name. A message containing "is not
        /// operational" is logged without a stack trace; any other message gets the full trace.
        /// </summary>
        private static void HandleVerboseLdapLogging(Utilities.BaseClasses.Domain myDom, Exception ex)
        {
            var domainDnsName = myDom.DnsName;
            if (ex.Message != null)
            {
                // IndexOf returns -1 when the phrase is absent, so adding 1 and comparing to 0
                // means the phrase was not found.
                if (ex.Message.ToLower().IndexOf("is not operational", StringComparison.OrdinalIgnoreCase) + 1 == 0)
                {
                    Logger.Info($"Error during enqueue event log adsi path {domainDnsName} {ex.Message}\r\n{ex.StackTrace}");
                }
                else
                {
                    Logger.Info("Error during enqueue event log adsi path " + domainDnsName + " " + ex.Message);
                }
            }
            else
            {
                Logger.Info("Error during enqueue event log adsi path " + domainDnsName);
            }
        }

        /// <summary>
        /// Parses the leading yyyyMMddHHmmss digits of a WMI time string into a DateTime, reading
        /// the fixed positions 0-3, 4-5, 6-7, 8-9, 10-11 and 12-13 and ignoring the rest. It is the
        /// reverse of EventlogToDmtfDateTime: for Vista or later the bias minutes are added here
        /// and subtracted there.
        /// </summary>
        public DateTime EventLogToDateTime(string s, bool vistaOrLater, string bias)
        {
            var year = 0;
            var month = 0;
            var day = 0;
            var hour = 0;
            var minute = 0;
            var second = 0;
            // Asterisks become zeros first, so fields marked with * parse as 0.
            s = s.Replace('*', '0');
            try
            {
                year = int.Parse(s.Left(4));
                month = int.Parse(s.Substring(4, 2));
                day = int.Parse(s.Substring(6, 2));
                hour = int.Parse(s.Substring(8, 2));
                minute = int.Parse(s.Substring(10, 2));
                second = int.Parse(s.Substring(12, 2));
            }
            catch (Exception ex)
            {
                // A parse failure is only logged at debug level; fields not yet parsed when it
                // happened keep 0.
                Logger.DBG(ex, "Error converting event log to datetime");
            }
            DateTime myDateTime = new DateTime(year, month, day, hour, minute, second);
            if (vistaOrLater)
            {
                // The bias is added in minutes only for Vista or later. int.Parse accepts the +
                // sign that GetBias writes, so +60 moves 08:00 to 09:00, and an empty bias adds
                // nothing. Older systems keep the time as read.
                myDateTime = DateTime.Parse(Convert.ToString(myDateTime.AddMinutes(string.IsNullOrWhiteSpace(bias) ? 0 : int.Parse(bias))));
            }
            return myDateTime;
        }

        /// <summary>
        /// Builds the time literal for the TimeGenerated filter, and MinValue yields an empty
        /// string. For Vista or later the bias is subtracted and the suffix is fixed at -000;
        /// otherwise the time is left unshifted and the bias text itself is the suffix.
        /// </summary>
        public static string EventlogToDmtfDateTime(DateTime dtmDate, bool vistaOrLater, string strbias)
        {
            if (dtmDate == DateTime.MinValue)
                return string.Empty;
            var myTime = string.Empty;
            try
            {
                if (vistaOrLater && int.TryParse(strbias, out var bias))
                {
                    // Example: 09:00:00 with bias +60 becomes 08:00:00, so the time part reads
                    // 080000.999999-000. A bias that does not parse skips the shift but still gets
                    // -000.
                    dtmDate = dtmDate.AddMinutes(-bias);
                }
                myTime = $"{dtmDate:yyyyMMddHHmmss}.999999{(vistaOrLater ? "-000" : strbias)}";
            }
            catch (Exception ex)
            {
                Logger.DBG(ex, "Error converting eventlog to dmtf datetime");
            }
            return myTime;
        }

        /// <summary>
        /// Reads new events for one asset. It refreshes the bias, then returns early when the asset
        /// is neither scheduled nor allowed to scan this section, or when it is Windows 2000. The
        /// query asks for events newer than the last stored event time, and GetEventLog does the
        /// reading and storing.
        /// </summary>
        public void LsEventLog(ScanningAsset myScanningAsset, string section, IDbConnection sqlcon)
        {
            // The bias is read before the early returns, so it is refreshed even when no events
            // are read.
            GetBias(myScanningAsset);
            if (myScanningAsset.ScanMethod != ScanMethod.EventLogSchedule && !myScanningAsset.OkToScan(section))
            {
                return;
            }
            if (myScanningAsset.IsWin2000)
            {
                return;
            }
            // Type 0 is always excluded, and types 2 to 5 are dropped when this server's warning,
            // information, success or failure switch is off. With only warning and failure on, the
            // clause is " eventtype <> 0 and eventtype <> 3 and eventtype <> 4 ".
            var logTypes = " eventtype <> 0";
            if (!_scanConfig.TsysAsServersCache.ThisServer.EVwarning)
            {
                logTypes += " and eventtype <> 2";
            }
            if (!_scanConfig.TsysAsServersCache.ThisServer.EVinfo)
            {
                logTypes += " and eventtype <> 3";
            }
            if (!_scanConfig.TsysAsServersCache.ThisServer.EVsuccess)
            {
                logTypes += " and eventtype <> 4";
            }
            if (!_scanConfig.TsysAsServersCache.ThisServer.EVfailure)
            {
                logTypes += " and eventtype <> 5";
            }
            // The trailing space separates the clause from the "and TimeGenerated" text that the
            // query below appends directly.
            logTypes += " ";

            DateTime lastScannedEvent;
            var myBias = string.Empty;

            // Key 64 holds this section's last scan on the asset. When it is present, the stored
            // newest event time is preferred and the section's last scan time is only the
            // fallback.
            if (myScanningAsset.SectionLastScannedTimes.ContainsKey(64))
            {
                lastScannedEvent = _scanConfig.GetLastScannedEvent(int.Parse(myScanningAsset.AssetID), sqlcon, _db) ?? myScanningAsset.SectionLastScannedTimes[64].LastScan;
                myBias = myScanningAsset.Bias;
                Logger.LogSection(LogSection.Main, LogLevel.Info, myScanningAsset, "Last scanned event was " + lastScannedEvent.ToString("s"));
            }
            else
            {
                // An asset without that entry looks back one day from the database clock.
                lastScannedEvent = _dateTimeService.GetDatabaseDateTime().AddDays(-1);
                myBias = myScanningAsset.Bias;
            }
            // Times are compared as DMTF text, so the start time goes through
            // EventlogToDmtfDateTime with the same bias that GetEventLog later uses to read times
            // back.
            GetEventLog("select Eventcode,Eventtype,Logfile,Message,Sourcename,TimeGenerated,user from Win32_NTLogEvent where" + logTypes + "and TimeGenerated > '" + EventlogToDmtfDateTime(lastScannedEvent, myScanningAsset.IsVistaOrLater, myBias) + "'", myScanningAsset, section, sqlcon);
        }

        /// <summary>
        /// Reads CurrentTimeZone from Win32_OperatingSystem over the asset's WMI connection and
        /// stores it as text on the asset. Positive values get a leading +, so 60 becomes +60,
        /// while -300 stays -300 and 0 stays 0; an empty value also becomes 0. If the query returns
        /// nothing or throws, the asset keeps its previous bias and the error is logged.
        /// </summary>
        public void GetBias(ScanningAsset myScanningAsset)
        {
            try
            {
                using var objMgmtDisposer = new ManagementObjectDisposer();
                var mgmtOptions = ManagementObjectDisposer.DefaultEnumerationSettings;
                const string currentTimeZoneQuery = "Select CurrentTimeZone From Win32_OperatingSystem";
                var currentTimeZoneResult = objMgmtDisposer.Get(currentTimeZoneQuery, myScanningAsset.WmiInfo.OmsWMI, mgmtOptions).OfType<ManagementObject>().FirstOrDefault();

                if (currentTimeZoneResult != null)
                {
                    if (currentTimeZoneResult["CurrentTimeZone"].ToString() != string.Empty)
                    {
                        if (Convert.ToInt32(currentTimeZoneResult.Properties["CurrentTimeZone"].Value) > 0)
                        {
                            myScanningAsset.Bias = "+" + currentTimeZoneResult.Properties["CurrentTimeZone"].Value;
                        }
                        else
                        {
                            myScanningAsset.Bias = currentTimeZoneResult.Properties["CurrentTimeZone"].Value.ToString();
                        }
                    }
                    else
                    {
                        myScanningAsset.Bias = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Info(ex, "Bias " + myScanningAsset.AssetUnique);
            }
        }

        /// <summary>
        /// Runs the WQL query against the asset and stores the results in tblntlog through a data
        /// adapter. Each event that is not ignored becomes one row whose log file, user, source and
        /// message are replaced by ids from shared lookup tables, and it is then checked against
        /// the alert rules. After the rows are saved, the newest event time is recorded for the
        /// next query, and the section's last scan is always updated.
        /// </summary>
        public void GetEventLog(string queryString, ScanningAsset scanningAsset, string section, IDbConnection sqlcon)
        {
            // Captured before the query runs; this is the time written as the section's last scan
            // at the end, whatever the outcome.
            var lastScannedEvent = _dateTimeService.GetDatabaseDateTime();
            DateTime? maxDt = null;
            var evAlert = default(EvAlert);
            var intTopRecords = 0;
            var message = string.Empty;
            var logFileId = 0;
            var logFile = string.Empty;
            var user = string.Empty;
            var logUserId = 0;
            var sourcename = string.Empty;
            var sourcenameid = 0;

            var dtblDest = new DataTable();
            var da = _db.NewDbDataAdapter();
            try
            {
                // Loads the tblntlog layout into dtblDest and prepares da, so new rows have the
                // table's columns and UpdateTable can insert them.
                ScanDataLoader.ask("tblntlog", "tblntlog", ref da, ref dtblDest, sqlcon, false);
                intTopRecords = 0;

                try
                {
                    using var objMgmtDisposer = new ManagementObjectDisposer();
                    // Results come forward-only and as soon as they start arriving, with a
                    // 30-minute timeout on the enumeration.
                    var mgmtOptions = new EnumerationOptions
                    {
                        Rewindable = false,
                        ReturnImmediately = true,
                        Timeout = new TimeSpan(0, 30, 0)
                    };
                    var results = objMgmtDisposer.Get(queryString, scanningAsset.WmiInfo.OmsWMI, mgmtOptions);
                    foreach (ManagementObject objMgmt in results.OfType<ManagementObject>())
                    {
                        intTopRecords++;
                        // The counter rises before this test, so 1000 events are handled and the
                        // 1001st stops the loop. Ignored events count toward the limit too.
                        if (intTopRecords > 1000)
                        {
                            break;
                        }
                        evAlert = new EvAlert();
                        // A row is made for every event, but it is added to the table only when
                        // the event is not ignored.
                        var newRow = dtblDest.NewRow();
                        newRow["AssetID"] = scanningAsset.AssetID;
                        if (!IgnoreEvent(objMgmt))
                        {
                            foreach (PropertyData prop in objMgmt.Properties)
                            {
                                switch (prop.Name.ToLower())
                                {
                                    case "timegenerated":
                                        try
                                        {
                                            if (objMgmt[prop.Name] != null)
                                            {
                                                // Converted with the asset's bias; the latest value
                                                // seen is kept in maxDt as the next run's starting
                                                // point.
                                                var logDate = EventLogToDateTime(objMgmt[prop.Name].ToString(), scanningAsset.IsVistaOrLater, scanningAsset.Bias);
                                                newRow[prop.Name] = logDate;
                                                if (maxDt == null || logDate > maxDt)
                                                    maxDt = logDate;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.DBG(ex, "Error setting last event during get event log");
                                        }
                                        break;
                                    case "message":
                                        try
                                        {
                                            // Messages are trimmed and cut to 3900 characters
                                            // before they are hashed and stored.
                                            message = objMgmt[prop.Name] == null ? string.Empty : objMgmt[prop.Name].ToString().Trim().Left(3900);
                                        }
                                        catch (Exception)
                                        {
                                            message = string.Empty;
                                        }
                                        evAlert.Message = message;
                                        break;
                                    case "sourcename":
                                        try
                                        {
                                            sourcename = objMgmt[prop.Name] == null ? string.Empty : objMgmt[prop.Name].ToString().Trim();
                                        }
                                        catch
                                        {
                                            sourcename = string.Empty;
                                        }
                                        evAlert.Sourcename = sourcename;
                                        break;
                                    case "user":
                                        try
                                        {
                                            user = objMgmt[prop.Name] == null ? string.Empty : objMgmt[prop.Name].ToString().Trim();
                                        }
                                        catch
                                        {
                                            user = string.Empty;
                                        }
                                        evAlert.User = user;
                                        break;
                                    case "logfile":
                                        try
                                        {
                                            logFile = objMgmt[prop.Name] == null ? string.Empty : objMgmt[prop.Name].ToString().Trim();
                                        }
                                        catch
                                        {
                                            logFile = string.Empty;
                                        }
                                        evAlert.Logfile = logFile;
                                        break;
                                    // Maps the text type to eventtype: error becomes 1, warning 2
                                    // and security audit failure 5; any other text leaves the
                                    // column as it was.
                                    case "type":
                                        switch (objMgmt[prop.Name].ToString().Trim().LCase())
                                        {
                                            case "error":
                                                newRow["eventtype"] = 1;
                                                break;
                                            case "warning":
                                                newRow["eventtype"] = 2;
                                                break;
                                            case "security audit failure":
                                                newRow["eventtype"] = 5;
                                                break;
                                        }
                                        evAlert.Eventtype = newRow["eventtype"].ToString();
                                        break;
                                    // Other selected properties, such as Eventcode and Eventtype,
                                    // go straight into columns of the same name; strings are
                                    // trimmed and null becomes DBNull.
                                    default:
                                        try
                                        {
                                            if (objMgmt[prop.Name] is string)
                                            {
                                                try
                                                {
                                                    newRow[prop.Name] = objMgmt[prop.Name].ToString().Trim();
                                                }
                                                catch
                                                {
                                                    newRow[prop.Name] = objMgmt[prop.Name];
                                                }
                                            }
                                            else
                                            {
                                                newRow[prop.Name] = objMgmt[prop.Name] ?? DBNull.Value;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.DBG(ex, "Error setting myrow field during get event log");
                                        }
                                        break;
                                }
                            }

                            // Each lookup is checked in a shared cache under its own lock, and
                            // only a miss goes to the database. The lock spans both the database
                            // call and the Add, so two scans running this code cannot both miss
                            // the same key and add it twice. A cached id of 0 counts as a miss,
                            // and keys are lower-case, so log names that differ only in case share
                            // one id.
                            lock (_scanConfig.LockNTLogFileTable)
                            {
                                logFileId = Convert.ToInt32(_scanConfig.NTLogFileTable[logFile.LCase()]);
                                if (logFileId == 0)
                                {
                                    logFileId = _db.GetUniqueKey(sqlcon, "SELECT logfileid FROM tblntlogfile WHERE logfile = @logfile", "INSERT INTO tblntlogfile(logfile) VALUES (@logfile)", _db.NewDBParameter("@logfile", logFile));
                                    _scanConfig.NTLogFileTable.Add(logFile.LCase(), logFileId);
                                }
                            }
                            newRow["logfileid"] = logFileId;

                            lock (_scanConfig.LockNTLogUserTable)
                            {
                                logUserId = Convert.ToInt32(_scanConfig.NTLogUserTable[user.LCase()]);
                                if (logUserId == 0)
                                {
                                    logUserId = _db.GetUniqueKey(sqlcon, "SELECT loguserid FROM tblntloguser WHERE loguser = @loguser", "INSERT INTO tblntloguser(loguser) VALUES (@loguser)", _db.NewDBParameter("@loguser", user));
                                    _scanConfig.NTLogUserTable.Add(user.LCase(), logUserId);
                                }
                            }
                            newRow["loguserid"] = logUserId;

                            lock (_scanConfig.LockNTLogSourceTable)
                            {
                                sourcenameid = Convert.ToInt32(_scanConfig.NTLogSourceTable[sourcename.LCase()]);
                                if (sourcenameid == 0)
                                {
                                    sourcenameid = _db.GetUniqueKey(sqlcon, "SELECT sourcenameid FROM tblntlogsource WHERE sourcename = @sourcename", "INSERT INTO tblntlogsource(sourcename) VALUES (@sourcename)", _db.NewDBParameter("@sourcename", sourcename));
                                    _scanConfig.NTLogSourceTable.Add(sourcename.LCase(), sourcenameid);
                                }
                            }
                            newRow["sourcenameid"] = sourcenameid;

                            // Messages are keyed by the SHA-1 of their lower-case text, so two
                            // messages that differ only in case share one message id.
                            var messagesHash = Sha1Hasher.GetSHA1(message.LCase());
                            lock (_scanConfig.LockNTLogMessageTable)
                            {
                                var messageId = Convert.ToInt32(_scanConfig.NTLogMessageTable[messagesHash]);
                                if (messageId == 0)
                                {
                                    messageId = _db.GetUniqueKey(sqlcon, "SELECT messageid FROM tblntlogmessage WHERE [hash] = @hash", "INSERT INTO tblntlogmessage([hash],[message]) VALUES (@hash,@message)", _db.NewDBParameter("@hash", messagesHash), _db.NewDBParameter("@message", message));
                                    _scanConfig.NTLogMessageTable.Add(messagesHash, messageId);
                                }
                                newRow["messageid"] = messageId;
                            }

                            // Alert values are read back from the row, so the event code and type
                            // match what is stored. A missing TimeGenerated makes
                            // Convert.ToDateTime throw, which ends the loop through the catch
                            // below.
                            evAlert.Eventcode = newRow["eventcode"].ToString();
                            evAlert.Eventtype = newRow["Eventtype"].ToString();
                            evAlert.Timegenerated = Convert.ToDateTime(newRow["Timegenerated"]);
                            dtblDest.Rows.Add(newRow);

                            // Alerts are checked only while at least one mail configuration has
                            // event alerts switched on.
                            if (_scanConfig.TsysMailConfig.GetData().Any(e => e.SendEventAlerts == true))
                            {
                                CheckAlertEvent(scanningAsset, evAlert);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any error while reading events ends the enumeration, but rows already
                    // collected are still written below.
                    Logger.DBG(scanningAsset, ex);
                }

                DataTableUpdater.UpdateTable(da, "RstEvents", dtblDest, sqlcon, false, null);

                if (maxDt != null)
                {
                    // When at least one event had a time, the newest one is recorded for the
                    // asset; with none, SetLastScannedEvent is not called.
                    _scanConfig.SetLastScannedEvent(int.Parse(scanningAsset.AssetID), maxDt.Value);
                }
            }
            catch (Exception ex)
            {
                // Errors from loading the table or saving the rows go to the shared connection
                // error handling; the last-scan update below still runs.
                _scanningCore.HandleConnectionError(ex, scanningAsset, section, sqlcon);
            }
            scanningAsset.UpdateLastScan(section, lastScannedEvent, sqlcon, _db);
            da?.Dispose();
        }

        /// <summary>
        /// Tests one stored event against every configured alert. Within an alert the filters are
        /// combined with AND, and checking stops at the first one that fails; an alert with no
        /// filters matches every event. Each matching alert puts its own EventAlert on the wait
        /// queue, so one event can produce several alerts.
        /// </summary>
        public void CheckAlertEvent(ScanningAsset myScanningAsset, EvAlert alertRow)
        {
            try
            {
                foreach (var alert in _scanConfig.EventAlerts)
                {
                    var passed = true;
                    foreach (var alertFilter in alert.Filters)
                    {
                        // Compare selects the field: 1 asset name, 2 event code, 3 event type, 4
                        // log file, 5 source, 6 user, 7 domain, 8 message. An unknown code fails
                        // the filter.
                        switch (alertFilter.Compare)
                        {
                            case 1:
                                passed = CheckOperator(alertFilter.TheOperator, alertFilter.Comparevalue, myScanningAsset.AssetName);
                                break;
                            case 2:
                                passed = CheckOperator(alertFilter.TheOperator, alertFilter.Comparevalue, alertRow.Eventcode);
                                break;
                            case 3:
                                passed = CheckOperator(alertFilter.TheOperator, alertFilter.Comparevalue, alertRow.Eventtype);
                                break;
                            case 4:
                                passed = CheckOperator(alertFilter.TheOperator, alertFilter.Comparevalue, alertRow.Logfile);
                                break;
                            case 5:
                                passed = CheckOperator(alertFilter.TheOperator, alertFilter.Comparevalue, alertRow.Sourcename);
                                break;
                            case 6:
                                passed = CheckOperator(alertFilter.TheOperator, alertFilter.Comparevalue, alertRow.User);
                                break;
                            case 7:
                                passed = CheckOperator(alertFilter.TheOperator, alertFilter.Comparevalue, myScanningAsset.Domain);
                                break;
                            case 8:
                                passed = CheckOperator(alertFilter.TheOperator, alertFilter.Comparevalue, alertRow.Message);
                                break;
                            default:
                                passed = false;
                                break;
                        }
                        if (!passed)
                        {
                            break;
                        }
                    }
                    if (passed)
                    {
                        var eventAlert = new EventAlert();
                        eventAlert.Alertname = alert.Alertname;
                        // Here the key is domain and name only, without the site id used in the
                        // asset's own AssetUnique.
                        eventAlert.AssetUnique = myScanningAsset.Domain + "\\" + myScanningAsset.AssetName;
                        eventAlert.Eventcode = alertRow.Eventcode;
                        eventAlert.Eventtype = alertRow.Eventtype;
                        eventAlert.Logfile = alertRow.Logfile;
                        eventAlert.MailRecipients = alert.MailRecipients;
                        eventAlert.Message = alertRow.Message;
                        eventAlert.Sourcename = alertRow.Sourcename;
                        eventAlert.Timegenerated = alertRow.Timegenerated;
                        eventAlert.Timegenerated = alertRow.Timegenerated;
                        eventAlert.User = alertRow.User;
                        _eventAlertWaitQueue.Enqueue(eventAlert);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops checking the remaining alerts for this event; alerts already
                // queued stay queued.
                Logger.Info(myScanningAsset, ex, "Error checking alert event during event log scanning");
            }
        }

        /// <summary>
        /// Operator 1 is equals and 2 is not equals, both ignoring case under the current culture;
        /// 3 is contains and 4 does not contain, both ordinal and therefore case-sensitive. Any
        /// other operator fails. Example: contains with value disk against the message Disk full
        /// fails because of the capital D.
        /// </summary>
        public bool CheckOperator(int theOperator, string compareValue, string compareTo)
        {
            var returnVal = true;
            switch (theOperator)
            {
                case 1:
                    if (!string.Equals(compareValue, compareTo, StringComparison.CurrentCultureIgnoreCase))
                    {
                        returnVal = false;
                    }
                    break;
                case 2:
                    if (string.Equals(compareValue, compareTo, StringComparison.CurrentCultureIgnoreCase))
                    {
                        returnVal = false;
                    }
                    break;
                case 3:
                    // IndexOf gives -1 when the value is absent, so +1 <= 0 means not found; an
                    // empty compareValue is found at 0, so it always passes contains.
                    if (compareTo.IndexOf(compareValue, StringComparison.Ordinal) + 1 <= 0)
                    {
                        returnVal = false;
                    }
                    break;
                case 4:
                    if (compareTo.IndexOf(compareValue, StringComparison.Ordinal) + 1 > 0)
                    {
                        returnVal = false;
                    }
                    break;
                default:
                    returnVal = false;
                    break;
            }
            return returnVal;
        }

        /// <summary>
        /// Reads the event code as an unsigned 16-bit number and the source name from the WMI
        /// object before checking the ignore list.
        /// </summary>
        public bool IgnoreEvent(ManagementObject objMgmt)
        {
            return IgnoreEvent(objMgmt["eventcode"].FixDbNull<ushort>(), objMgmt["sourcename"].FixDbNull<string>());
        }

        /// <summary>
        /// An event is ignored when some ignore rule has the same source name, compared without
        /// case, and either event code 0 or the event's own code. A rule for source Disk with code
        /// 0 ignores every Disk event; with code 7 it ignores only code 7.
        /// </summary>
        public bool IgnoreEvent(int eventCode, string sourceName)
        {
            return _scanConfig.TsysEventIgnore.GetData().Where(e => string.Equals(e.SourceName, sourceName, StringComparison.InvariantCultureIgnoreCase)).Any(e => e.EventCode == 0 || e.EventCode == eventCode);
        }

        /// <summary>
        /// Carries the fields of one event from GetEventLog to CheckAlertEvent, which copies them
        /// into the EventAlert that is queued.
        /// </summary>
        public class EvAlert
        {
            private string _eventcode;
            private string _eventtype;
            private string _logfile;
            private string _sourcename;
            private string _user;
            private string _message;
            private DateTime _timegenerated;

            public string Eventcode
            {
                get => _eventcode;
                set => _eventcode = value;
            }
            public string Eventtype
            {
                get => _eventtype;
                set => _eventtype = value;
            }
            public string Logfile
            {
                get => _logfile;
                set => _logfile = value;
            }
            public string Sourcename
            {
                get => _sourcename;
                set => _sourcename = value;
            }
            public string User
            {
                get => _user;
                set => _user = value;
            }
            public string Message
            {
                get => _message;
                set => _message = value;
            }
            public DateTime Timegenerated
            {
                get => _timegenerated;
                set => _timegenerated = value;
            }
        }
    }
}
