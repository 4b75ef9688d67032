/*
 * Looks up computers and users in the directory and saves them to the database through ADObject,
 * either one name at a time or for every group and user under an OU path. Computer lookups can be
 * queued: ComputerLookupAsync fills a static queue that one background thread drains, resolving
 * each asset's FQDN, then its computer object, then its logged-on user. Static timestamp tables
 * let each name through at most once per 20 hours. Directory work goes through
 * ldapConnectionCreator and tries the stored Windows credentials in order, reporting the first
 * that works to the credential manager. Static caches, shared by all instances, keep resolved DNS
 * names and verified NetBIOS names per domain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.Protocols;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using PrineMex.AD;
using PrineMex.BaseClasses;
using PrineMex.Win32;
using PrineMex.BL;
using PrineMex.BL.ActiveDirectory;
using PrineMex.BL.DatabaseCache;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.ActiveDirectory;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.IBL.ActiveDirectory;
using PrineMex.IBL.DatabaseCache;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.DateSources;
using PrineMex.Utilities.ELinq;
using PrineMex.Utilities.Strings;
using LdapSearchScope = System.DirectoryServices.Protocols.SearchScope;
using SearchScope = System.DirectoryServices.SearchScope;

namespace PrineMex
{
    /// <summary>
    /// Only the worker thread reference is per instance; caches, throttling tables and the lookup
    /// queue are static, so every instance shares them.
    /// </summary>
    public class ActiveDirectory : PrineMex.Interfaces.IActiveDirectory
    {
        private readonly IScanConfig scanConfig;
        private readonly IDB db;
        private readonly IDateTimeService dateTimeService;
        /// <summary>
        /// All DirectoryEntry roots and PrincipalContext objects in this class come from this
        /// creator, together with the credential chosen for the call.
        /// </summary>
        private readonly ILdapConnectionCreator ldapConnectionCreator;
        /// <summary>
        /// Worker that drains AdAsyncLookups; null until the first queued lookup, then started once
        /// per instance by EnsureThreadIsStarted and never stopped or replaced.
        /// </summary>
        private Thread lookupAdAsync;

        /// <summary>
        /// Each dependency is checked here, so a missing service fails at construction with
        /// ArgumentNullException and not later inside the lookups' catch-all blocks, which only
        /// log.
        /// </summary>
        public ActiveDirectory(IScanConfig scanConfig, IDB db, IDateTimeService dateTimeService, ILdapConnectionCreator ldapConnectionCreator)
        {
            this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this.db = db ?? throw new ArgumentNullException(nameof(db));
            this.dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
            this.ldapConnectionCreator = ldapConnectionCreator ?? throw new ArgumentNullException(nameof(ldapConnectionCreator));
        }

        private static readonly Hashtable UserGroupLookups = new Hashtable();
        /// <summary>
        /// Each SyncRoot object guards the collection beside it; the collections themselves are
        /// never used as locks.
        /// </summary>
        private static readonly object UserGroupLookupsSyncRoot = new object();
        /// <summary>
        /// Same scheme as UserGroupLookups, but for "domain\computer" keys written by
        /// AsyncComputerLookup.
        /// </summary>
        private static readonly Hashtable ComputerLookups = new Hashtable();
        private static readonly object ComputerLookupsSyncRoot = new object();
        /// <summary>
        /// CorrectNetbiosListRoot guards CorrectNetbiosList and DomainCorrectUserNamesSyncRoot
        /// guards DomainCorrectUserNames.
        /// </summary>
        private static readonly object CorrectNetbiosListRoot = new object();
        private static readonly object DomainCorrectUserNamesSyncRoot = new object();
        /// <summary>
        /// Verified NetBIOS name per lowercase DNS domain without a port, filled by
        /// GetAndCacheNetbios after a crossRef match. Entries are never removed, and the comparer
        /// makes lookups case-insensitive as well.
        /// </summary>
        private static readonly Dictionary<string, string> CorrectNetbiosList = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Maps a NetBIOS domain to the lowercased DNS name a PrincipalContext reported for it in
        /// ResolveDomainNames. The first writer wins, and entries live as long as the process.
        /// </summary>
        private static readonly Dictionary<string, string> DomainCorrectUserNames = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Assets waiting for the background worker. ComputerLookupAsync enqueues at most one entry
        /// per AssetUnique and AdLookupRun dequeues them, both while holding AdAsyncLook.
        /// </summary>
        private static readonly Queue<IScanningAsset> AdAsyncLookups = new Queue<IScanningAsset>();
        private static readonly object AdAsyncLook = new object();
        /// <summary>
        /// Utilities.BaseClasses.Domain name mapped to the time until which queued lookups for that domain are skipped.
        /// LookupComputerFqdn sets it five minutes ahead, and CleanupRecentDomainLookupsList prunes
        /// it.
        /// </summary>
        private static readonly Dictionary<string, DateTime> RecentDomainLookups = new Dictionary<string, DateTime>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Finds the computer account "name$" through GetLdapPath, which also picks the credential.
        /// It then builds an AD computer object from the found entry with that same credential and
        /// saves the object and its relations. A missing path or a null object just returns. Any
        /// failure, database errors included, is logged at Info and swallowed, so callers get no
        /// signal. AsyncComputerLookup passes null for domainsNotAvailableList, so the domain is
        /// resolved per credential through ResolveDomainNames.
        /// </summary>
        public void ComputerLookup(string assetName, string assetDomain, string assetId, Hashtable domainsNotAvailableList, IDbConnection sqlConnection)
        {
            try
            {
                PrineMex.Logging.Logger.LogSection(LogSection.AdLookup, LogLevel.Debug, "Getting LdapPath for computer " + assetName);

                // Check AD for a computer object with that name
                var adResult = GetLdapPath(assetName + "$", assetDomain, domainsNotAvailableList, LogSection.AdLookup);
                var ldapPath = adResult.Path;

                // An empty path means either no credential found the account or the domain could
                // not be resolved; nothing is written in either case.
                if (string.IsNullOrWhiteSpace(ldapPath))
                {
                    PrineMex.Logging.Logger.LogSection(LogSection.AdLookup, LogLevel.Debug, "LdapPath not found for " + assetName);
                    return;
                }

                // These are the credential that found the object, already passed through
                // FixUsernamePass, so an empty username arrives here as null together with its
                // password.
                var username = adResult.Username;
                var password = adResult.Password;

                // Get settings
                var thisServer = scanConfig.TsysAsServersCache.ThisServer;

                PrineMex.Logging.Logger.LogSection(LogSection.AdLookup, LogLevel.Debug, "LdapPath found for " + assetName + ": " + ldapPath);

                // Get directory entry
                using (var adsiEntry = ldapConnectionCreator.GetDirectoryEntry(LogSection.AdLookup, ldapPath, assetDomain, username, password))
                {
                    // Create new ADComputer object with adsiEntry on domain assetDomain
                    PrineMex.Logging.Logger.LogSection(LogSection.AdLookup, LogLevel.Debug, "Creating AD Computer: " + ldapPath);
                    // CreateAdComputer can return null; the check below stops before any database
                    // write.
                    var adComputer = ADObject.CreateAdComputer(adsiEntry, assetDomain, assetId);

                    // Check if computer != null
                    if (adComputer == null)
                    {
                        PrineMex.Logging.Logger.LogSection(LogSection.AdLookup, LogLevel.Debug, "Computer null!");
                        return;
                    }

                    // Write computer to db
                    bool groupAlreadyExists = false;
                    // The object row is written first and its relations second, both on the
                    // caller's connection; the ref flag set by WriteToDb is not read afterwards.
                    adComputer.WriteToDb(sqlConnection, dateTimeService.GetDatabaseDateTime(), ref groupAlreadyExists);

                    // Write relations to db
                    adComputer.WriteRelationsToDb(ldapConnectionCreator, username, password, thisServer, sqlConnection, LogSection.AdLookup);
                }
            }
            catch (Exception ex)
            {
                // Logged with its stack trace and dropped; the name shown includes the $ suffix
                // that was searched for.
                PrineMex.Logging.Logger.Info("Active directory computer lookup for " + assetDomain + "\\" + assetName + "$ : " + ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Tries each stored Windows credential for the asset in order, until one can bind and find
        /// an object whose sAMAccountName is assetId or assetId$. That credential is recorded as
        /// correct for the domain and returned with the object's path. The returned object always
        /// holds the last credential tried and the last resolved DNS names, so after a failure Path
        /// is unset but DnsDomain may still be filled; ValidateNetbiosForDomainByAssetName uses
        /// that. An empty credential list returns an object with every field unset.
        /// </summary>
        internal GetLdapPathReturnObject GetLdapPath(string assetId, string ldapDomain, Hashtable domainsNotAvailableList, LogSection logSection)
        {
            var getLdapPathReturnObject = new GetLdapPathReturnObject();

            var credCounter = 0;
            var cachedDomainCredentials = scanConfig.CredentialManager.GetAllCredentialsForAsset(
                assetId, $"{ldapDomain}\\{assetId}\\{scanConfig.SiteId}", ldapDomain, string.Empty, string.Empty, false, logSection).Get(CredentialFamily.Windows);

            // Every way out of an iteration advances the counter (no DNS, no match, exception), so
            // each credential is tried exactly once before the loop ends.
            while (credCounter != cachedDomainCredentials.Count)
            {
                try
                {
                    // These fields are overwritten for each credential before anything can fail,
                    // so whatever is returned describes the credential tried last.
                    getLdapPathReturnObject.Username = cachedDomainCredentials[credCounter].Username;
                    getLdapPathReturnObject.Password = cachedDomainCredentials[credCounter].Password.SecureStringToString();
                    getLdapPathReturnObject.CredentialDisplayName = cachedDomainCredentials[credCounter].DisplayName;

                    // Get DNS domain and DC DNS
                    if (domainsNotAvailableList == null)
                    {
                        (getLdapPathReturnObject.DnsDomain, getLdapPathReturnObject.ConnectionDns) = ResolveDomainNames(ldapDomain, getLdapPathReturnObject.Username, getLdapPathReturnObject.Password, logSection);
                    }
                    else
                    {
                        // With an unavailability table, resolution goes through ResolveDomainDns.
                        // That call can mark the domain unreachable in the table, and when a DC is
                        // configured it returns the DC's DNS name. The same value then serves as
                        // both the domain and the connection host.
                        getLdapPathReturnObject.DnsDomain = ResolveDomainDns(ldapDomain, domainsNotAvailableList, logSection);
                        getLdapPathReturnObject.ConnectionDns = getLdapPathReturnObject.DnsDomain;
                    }

                    // Skip if DNS domain cannot be determined
                    if (string.IsNullOrEmpty(getLdapPathReturnObject.DnsDomain))
                    {
                        // A domain that cannot be resolved with this credential moves on to the
                        // next one; the finally block still runs before continue takes effect.
                        credCounter++;
                        continue;
                    }

                    (getLdapPathReturnObject.Username, getLdapPathReturnObject.Password) = FixUsernamePass(getLdapPathReturnObject.Username, getLdapPathReturnObject.Password);

                    // Validate username and password
                    using (var adsiEntry = ldapConnectionCreator.GetDirectoryEntry(
                        logSection, getLdapPathReturnObject.ConnectionDns, ldapDomain, getLdapPathReturnObject.Username, getLdapPathReturnObject.Password))
                    {
                        // The searcher is rooted at the connection host, bound with the current
                        // credential, and searches the whole subtree.
                        using (var directorySearch = new DirectorySearcher(adsiEntry))
                        {
                            // Matches both the plain name and the name with a trailing $, so one
                            // filter finds user and computer accounts; ComputerLookup already
                            // passes name$, which makes the second branch name$$.
                            const string fmt = "(| (sAMAccountName={0})(sAMAccountName={0}$))";
                            // The backslash is escaped first so the backslashes added by the later
                            // replacements are not escaped again; for example a(b)* becomes
                            // A\28B\29\2a after UCase.
                            var name = assetId.UCase().Replace("\\", "\\5c").Replace("(", "\\28").Replace(")", "\\29").Replace("*", "\\2a");
                            directorySearch.Filter = string.Format(CultureInfo.InvariantCulture, fmt, name);
                            directorySearch.SearchScope = SearchScope.Subtree;
                            var ldapObject = directorySearch.FindOne();
                            // FindOne returns null when nothing matches; only a non-empty path
                            // counts as success and ends the search.
                            if (!string.IsNullOrEmpty(ldapObject?.Path))
                            {
                                // Stores the winning credential id with the credential manager for
                                // this domain, the same call every successful lookup in this class
                                // makes.
                                scanConfig.CredentialManager.SetCorrectCredentialForDomain(ldapDomain, CredentialFamily.Windows, cachedDomainCredentials[credCounter].Id);
                                getLdapPathReturnObject.Path = ldapObject?.Path;
                                return getLdapPathReturnObject;
                            }

                            // A working bind that finds no match also just moves on to the next
                            // credential; that credential is not marked wrong.
                            credCounter++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    credCounter++;

                    // Only the failure of the final credential is logged, and only when its
                    // message contains neither of the two hex codes checked here; earlier
                    // credentials fail without a log entry.
                    if ((credCounter == cachedDomainCredentials.Count) && !ex.Message.ToLowerInvariant().Contains("0x80072116") && !ex.Message.ToLowerInvariant().Contains("0x80005000"))
                    {
                        PrineMex.Logging.Logger.Info("Get LDAP Path '" + ldapDomain + "\\" + assetId + "': " + ex.Message);
                    }
                }
                finally
                {
                    // Runs after each attempt, whether it continues, loops or throws. A blank or
                    // whitespace username is cleared to null together with the password, so the
                    // returned object never carries an empty login.
                    if (string.IsNullOrWhiteSpace(getLdapPathReturnObject.Username))
                    {
                        getLdapPathReturnObject.Username = null;
                        getLdapPathReturnObject.Password = null;
                    }
                }
            }

            // Reached only when no credential found the object; Path stays unset and the other
            // fields reflect the last attempt.
            return getLdapPathReturnObject;
        }

        /// <summary>
        /// An exactly empty username becomes a null username and password, the same null pair used
        /// elsewhere in this class for a stored credential with no username. A null or whitespace
        /// username passes through unchanged.
        /// </summary>
        private static (string NewUsername, string NewPassword) FixUsernamePass(string username, string password)
        {
            if (username != string.Empty)
            {
                return (username, password);
            }

            return (null, null);
        }

        /// <summary>
        /// Queues a domain-joined asset for the background worker and returns at once; assets not
        /// in a domain are dropped. The worker is started lazily under the queue lock. An asset
        /// already waiting with the same AssetUnique is not queued twice, but it can be queued
        /// again once it has been dequeued.
        /// </summary>
        public void ComputerLookupAsync(IScanningAsset scanningAsset)
        {
            if (!scanningAsset.PartOfDomain)
                return;

            lock (AdAsyncLook)
            {
                EnsureThreadIsStarted();

                // The check and the enqueue hold the same lock as the worker's dequeue, so a
                // duplicate cannot slip in between them.
                if (AdAsyncLookups.All(x => x.AssetUnique != scanningAsset.AssetUnique))
                    AdAsyncLookups.Enqueue(scanningAsset);
            }
        }

        /// <summary>
        /// Only ever called while AdAsyncLook is held, so two callers cannot both see null and
        /// start two workers for this instance. IsBackground keeps the thread from holding the
        /// process open at shutdown.
        /// </summary>
        private void EnsureThreadIsStarted()
        {
            if (lookupAdAsync != null) return;
            lookupAdAsync = new Thread(AdLookupRun) { IsBackground = true, Name = "Lookup AD async" };
            lookupAdAsync.Start();
        }

        private void AdLookupRun()
        {
            // Invariant culture on this thread keeps date and number formatting in logs and
            // conversions independent of the machine's regional settings.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            // The loop never ends. It handles one asset per pass and sleeps one second when the
            // queue is empty. Every exception is logged and swallowed, so one bad asset cannot
            // stop the worker.
            while (true)
            {
                try
                {
                    IScanningAsset asset = null;

                    // Only the dequeue holds the lock; the slow directory and database work below
                    // runs outside it, so producers are not blocked.
                    lock (AdAsyncLook)
                    {
                        if (AdAsyncLookups.Count > 0)
                            asset = AdAsyncLookups.Dequeue();
                    }

                    if (asset == null)
                    {
                        Thread.Sleep(1000);
                        continue;
                    }

                    // Prunes expired back-offs, and any domain whose name occurs in this asset's
                    // FQDN, before the skip check below. With an empty FQDN no key matches by
                    // name, so only expiry clears entries.
                    CleanupRecentDomainLookupsList(asset.FQDN);
                    PrineMex.Logging.Logger.LogSection(LogSection.AdLookup, LogLevel.Debug, asset, "Asset is part of domain " + asset.Domain + ": " + asset.PartOfDomain);

                    // quick solution: ignore recent domain lookups
                    if (!asset.PartOfDomain || RecentDomainLookups.ContainsKey(asset.Domain))
                        continue;

                    // One database connection per asset, disposed after both the computer and the
                    // user lookup.
                    using (var connection = db.NewDbConnection(scanConfig.ConnectionString))
                    {
                        // The FQDN lookup runs before OpenConn. It can set a five-minute back-off
                        // for the domain, but the skip check has already passed, so this asset's
                        // computer and user lookups still run.
                        LookupComputerFqdn(asset, connection);

                        db.OpenConn(connection);

                        PrineMex.Logging.Logger.LogSection(LogSection.AdLookup, LogLevel.Debug, asset, "Starting Computer Lookup: " + asset.AssetName);
                        // AsyncComputerLookup throttles per domain\name. The user lookup that
                        // follows runs whether or not the computer lookup ran or found anything.
                        AsyncComputerLookup(asset.AssetName, asset.Domain, asset.AssetID, connection);
                        LookupComputerUser(asset, connection);
                    }
                }
                catch (Exception ex)
                {
                    PrineMex.Logging.Logger.Info("Error in async AD lookup: " + ex.Message + "\r\n" + ex.StackTrace);
                }
            }

            // ReSharper disable once FunctionNeverReturns
        }

        /// <summary>
        /// Fills a missing FQDN from the directory and stores it on the asset row; an asset that
        /// already has one is left alone. When no FQDN can be found, the asset's domain gets a
        /// five-minute back-off in database time, which AdLookupRun checks before later queued
        /// assets of that domain.
        /// </summary>
        private void LookupComputerFqdn(IScanningAsset asset, IDbConnection connection)
        {
            if (!string.IsNullOrEmpty(asset.FQDN))
                return;

            asset.FQDN = GetComputerFqdn(asset, LogSection.AdLookup);

            if (string.IsNullOrEmpty(asset.FQDN))
            {
                // Example: database time 10:00 stores 10:05, and CleanupRecentDomainLookupsList
                // removes the entry once database time passes 10:05.
                RecentDomainLookups[asset.Domain] = dateTimeService.GetDatabaseDateTime().AddMinutes(5);
                return;
            }

            db.ExecuteNonQuery(connection, "UPDATE tblAssets SET FQDN=@fqdn WHERE AssetID=@AssetID",
                db.NewDBParameter("@fqdn", asset.FQDN),
                db.NewDBParameter("@AssetID", asset.AssetID));
        }

        /// <summary>
        /// Skips only an exactly empty user name; null or whitespace names reach the three-argument
        /// UserLookup, which returns on them itself.
        /// </summary>
        private void LookupComputerUser(IScanningAsset asset, IDbConnection connection)
        {
            if (asset.UserName == String.Empty)
                return;

            PrineMex.Logging.Logger.LogSection(LogSection.UserLookup, LogLevel.Debug, asset, "Starting User Lookup: " + asset.UserName);
            UserLookup(asset.UserName, asset.UserDomain, connection);
        }

        /// <summary>
        /// Applies the 20-hour per-computer throttle before calling ComputerLookup. Domains named
        /// workgroup or mshome, in any case, are skipped without a lookup.
        /// </summary>
        private void AsyncComputerLookup(string assetName, string assetDomain, string assetId, IDbConnection sqlConnection)
        {
            if (string.Equals(assetDomain, "workgroup", StringComparison.InvariantCultureIgnoreCase)
                || string.Equals(assetDomain, "mshome", StringComparison.InvariantCultureIgnoreCase))
            {
                PrineMex.Logging.Logger.LogSection(LogSection.AdLookup, LogLevel.Debug, "Domain = " + assetDomain + ", workgroup and mshome domains are skipped");
                return;
            }

            // Example: domain CORP and name PC1 give the key corp\pc1, so differences in case do
            // not get around the throttle.
            var key = (assetDomain + "\\" + assetName).LCase();

            // Run computer lookup
            lock (ComputerLookupsSyncRoot)
            {
                // Example: last attempt at 08:00, now 20:00. The cutoff is 00:00 and 08:00 is
                // later, so the lookup is skipped. At 04:01 the next day the cutoff is 08:01 and
                // the lookup runs again.
                if (ComputerLookups.ContainsKey(key) && Convert.ToDateTime(ComputerLookups[key]) > dateTimeService.GetDatabaseDateTime().AddHours(-20)) // Once every 20 hours per asset
                {
                    PrineMex.Logging.Logger.LogSection(LogSection.AdLookup, LogLevel.Debug, $"{key} skipped, last AD scan was {Convert.ToDateTime(ComputerLookups[key])}");
                    return;
                }

                // The timestamp is stored before the lookup runs, so a failed or empty lookup also
                // waits the full 20 hours, and other threads asking for the same key see it at
                // once.
                ComputerLookups[key] = dateTimeService.GetDatabaseDateTime();
            }

            ComputerLookup(assetName, assetDomain, assetId, null, sqlConnection);
        }

        /// <summary>
        /// The keys are copied to an array first, because removing from a Dictionary while
        /// enumerating its Keys would throw. A domain is dropped when its lowercased name is a
        /// substring of the lowercased FQDN, such as corp in pc1.corp.local, or when its expiry is
        /// earlier than the current database time.
        /// </summary>
        private static void CleanupRecentDomainLookupsList(string computerFQDN)
        {
            var recDargs = new string[RecentDomainLookups.Keys.Count];
            RecentDomainLookups.Keys.CopyTo(recDargs, 0);

            foreach (var d in recDargs)
            {
                if (computerFQDN.ToLowerInvariant().Contains(d.ToLowerInvariant()) || RecentDomainLookups[d] < DateTimeServiceHelper.GetDatabaseDateTime())
                {
                    RecentDomainLookups.Remove(d);
                }
            }
        }

        // Methods for Asset lookups

        public void UserLookup(string adUserName, string adUserDomain, Hashtable domainsNotAvailableList, IDbConnection sqlConnection, ref Dictionary<string, object> extraParameters, bool multipleUsers = false, AdObjectStatusInfo adObjectInfo = null)
        {
            // Gets the user's directory path and credential, either from adObjectInfo or from
            // GetLdapPath. It then gathers domain-wide extras once per batch, adds last-logon data
            // and saves the user and its relations. extraParameters is passed by ref, so a caller
            // scanning many users reuses the dictionary filled on the first call; multipleUsers
            // switches last-logon collection to the whole domain. Errors are logged unless their
            // message carries the hex code checked in the catch, and they are never rethrown.
            try
            {
                var thisServer = scanConfig.TsysAsServersCache.ThisServer;

                string ldapPath;
                string username;
                string password;
                string credentialDisplayName;

                // 1. Find ADSI path to the ADUser
                if (adObjectInfo != null)
                {
                    // An AdObjectStatusInfo, as built by GetObjectExistsInAD, already holds the
                    // path and the credential used, so no credential walk runs and the path is not
                    // checked for emptiness here.
                    PrineMex.Logging.Logger.LogSection(LogSection.UserLookup, LogLevel.Debug, "LdapPath was already found for user: " + adUserName + ", from adObjectInfo");
                    ldapPath = adObjectInfo.LdapPath;
                    username = adObjectInfo.Username;
                    password = adObjectInfo.Password;
                    credentialDisplayName = adObjectInfo.CredentialDisplayName;
                }
                else
                {
                    PrineMex.Logging.Logger.LogSection(LogSection.UserLookup, LogLevel.Debug, "Getting LdapPath for user: " + adUserName);

                    var ldapPathResult = GetLdapPath(adUserName, adUserDomain, domainsNotAvailableList, LogSection.UserLookup);
                    username = ldapPathResult.Username;
                    password = ldapPathResult.Password;
                    credentialDisplayName = ldapPathResult.CredentialDisplayName;
                    ldapPath = ldapPathResult.Path;

                    if (string.IsNullOrEmpty(ldapPath))
                    {
                        PrineMex.Logging.Logger.LogSection(LogSection.UserLookup, LogLevel.Debug, "LdapPath not found for " + adUserName);
                        return;
                    }

                    PrineMex.Logging.Logger.LogSection(LogSection.UserLookup, LogLevel.Debug, "LdapPath found for " + adUserName + ": " + ldapPath);
                }

                var dcIndex = ldapPath.IndexOf("dc=", StringComparison.InvariantCultureIgnoreCase);
                if (dcIndex > -1)
                {
                    var adPath = ldapPath.Substring(dcIndex);
                    // A DC configured for the user's domain is preferred as connection host;
                    // otherwise the DNS name derived from the path is used.
                    var ldapConnectionDomain = scanConfig.TsysDomainControllers.GetData(adUserDomain.Trim());
                    var preferredDcOrDomainDns = ldapConnectionDomain != null ? ldapConnectionDomain.DomainControllerDns : StringHelpers.GetDnsDomainFromAdsiPath(adPath).Trim();

                    // The SecureString is disposed when this block ends, and the Utilities.BaseClasses.Domain and
                    // NetworkCredential built from it are only used inside the block.
                    using (var securePassword = MyStrings.StringToSecureString(password ?? ""))
                    {
                        // NetbiosName is trimmed and lowercased. Username keeps only the part
                        // after the last backslash, so CORP\bob becomes bob and a null username
                        // becomes empty.
                        var userDomain = new Utilities.BaseClasses.Domain
                        {
                            DnsName = preferredDcOrDomainDns,
                            NetbiosName = adUserDomain.Trim().ToLowerInvariant(),
                            ADSIName = StringHelpers.ConvertDnsToAdsi(StringHelpers.GetDnsDomainFromAdsiPath(adPath).Trim()).ToLower(),
                            Username = (username ?? "").Split('\\').LastOrDefault(),
                            Password = securePassword
                        };

                        var credential = new NetworkCredential(userDomain.Username, userDomain.Password);
                        // Domain-wide data (DC list and password ages) is fetched only when the
                        // dictionary is empty. A caller looping over users passes the same
                        // dictionary, so the fetch happens once per batch. DC= is lowercased to
                        // dc= before the fetch.
                        extraParameters = extraParameters.Count == 0
                            ? FetchDomainRelatedAdData(adPath.Replace("DC=", "dc="), preferredDcOrDomainDns, userDomain, credential, credentialDisplayName, AuthType.Anonymous)
                            : extraParameters;
                        // Runs even when the caller supplied the dictionary. It adds last-logon
                        // values when the server setting asks for them and they are not cached
                        // yet.
                        SetLastLogins(extraParameters, multipleUsers, thisServer, adPath, userDomain, ldapPath);
                    }
                }

                // Create new AD object
                using (var adsiEntry = ldapConnectionCreator.GetDirectoryEntry(LogSection.UserLookup, ldapPath, adUserDomain, username, password))
                {
                    PrineMex.Logging.Logger.LogSection(LogSection.UserLookup, LogLevel.Debug, "Creating ADUser for " + username);
                    // The collected extras and the server settings are handed to CreateAdObject
                    // together with the bound entry.
                    var adUser = ADObject.CreateAdObject(adsiEntry, adUserDomain, thisServer, extraParameters);

                    if (adUser == null)
                    {
                        PrineMex.Logging.Logger.LogSection(LogSection.UserLookup, LogLevel.Debug, "User is null!");
                        return;
                    }

                    // With the server setting SADDUSER off, disabled accounts are neither saved
                    // nor related.
                    if (!thisServer.SADDUSER && !adUser.IsEnabled)
                    {
                        PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, adUser.DistinguishedName + " is disabled in Active Directory, but setting prevents scanning of disabled users.");
                        return;
                    }

                    // Write user to db
                    bool userAlreadyExists = false;
                    adUser.WriteToDb(sqlConnection, dateTimeService.GetDatabaseDateTime(), ref userAlreadyExists);

                    // Write relations to db
                    adUser.WriteRelationsToDb(ldapConnectionCreator, username, password, thisServer, sqlConnection, LogSection.UserLookup);
                }
            }
            catch (Exception ex)
            {
                // A failure whose message contains this hex code is dropped without a log entry;
                // all other failures are logged as errors under the scheduled-import section.
                if (!ex.Message.ToLower().Contains("0x80072116"))
                    PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Error, ex, "User lookup " + adUserDomain + "\\" + adUserName);
            }
        }

        public void UserLookup(string adUsername, string adUserDomain, IDbConnection sqlConnection)
        {
            if (string.IsNullOrWhiteSpace(adUsername) || string.IsNullOrWhiteSpace(adUserDomain))
                return;

            var key = (adUserDomain + "\\" + adUsername).LCase();
            lock (UserGroupLookupsSyncRoot)
            {
                if (UserGroupLookups.ContainsKey(key) && Convert.ToDateTime(UserGroupLookups[key]) > dateTimeService.GetDatabaseDateTime().AddHours(-20)) // Once every 20 hours per asset
                    return;
                UserGroupLookups[key] = dateTimeService.GetDatabaseDateTime();
            }

            Dictionary<string, object> extraParameters = new Dictionary<string, object>();
            UserLookup(adUsername, adUserDomain, null, sqlConnection, ref extraParameters);
        }

        /// <summary>
        /// Checks whether we should scan last logon by AD user
        /// </summary>
        /// <param name="extraParameters">A dictionary of extra AD user parameters</param>
        /// <param name="multipleUsers">Set to true if multiple users are being scanned</param>
        /// <param name="thisServer">The settings of the current server</param>
        /// <param name="adPath">AD path</param>
        /// <param name="domain">Domain of the AD object</param>
        /// <param name="userLdapPath">LDAP path of the AD user</param>
        private void SetLastLogins(Dictionary<string, object> extraParameters, bool multipleUsers, ITsysASServersCachedRow thisServer, string adPath, Utilities.BaseClasses.Domain domain, string userLdapPath)
        {
            // Nothing happens unless the server setting enables last-logon scanning.
            if (!thisServer.ScanLastLogon)
                return;

            // A cached AllLastLogons that holds one user or none is discarded so it gets rebuilt;
            // one with two or more users is kept and makes the method return just below.
            if (extraParameters.ContainsKey(ExtraAdUserParameter.AllLastLogons.GetDescription()) && ((Dictionary<string, List<long>>)extraParameters[ExtraAdUserParameter.AllLastLogons.GetDescription()]).Count <= 1)
                extraParameters.Remove(ExtraAdUserParameter.AllLastLogons.GetDescription());

            // Without a DomainControllers list from FetchDomainRelatedAdData there is nothing to
            // query.
            if (extraParameters.ContainsKey(ExtraAdUserParameter.AllLastLogons.GetDescription()) || !extraParameters.ContainsKey(ExtraAdUserParameter.DomainControllers.GetDescription()))
                return;

            var allDomainControllers = (List<Tuple<string, bool>>)extraParameters[ExtraAdUserParameter.DomainControllers.GetDescription()];
            if (allDomainControllers.Count <= 0)
                return;

            Dictionary<string, List<long>> lastlogons;
            // Batch mode queries the whole domain root once, so every later user in the batch
            // finds AllLastLogons already present and returns early.
            if (multipleUsers) // Get lastlogons for all users
            {
                lastlogons = GetAllLastLogonForOU(adPath.Replace("DC=", "dc="), allDomainControllers, domain.NetbiosName, string.Empty);
                extraParameters.Add(ExtraAdUserParameter.AllLastLogons.GetDescription(), lastlogons);
            }
            else // Only last logon for this user
            {
                var index = userLdapPath.LastIndexOf("/", StringComparison.InvariantCultureIgnoreCase) + 1;

                if (index <= 0)
                    return;

                var userPath = userLdapPath.Substring(index);
                // The empty prefix skips no DC whose name is not empty, so every listed DC is
                // queried for this one DN.
                var dct = GetAllLastLogonForOU(userPath, allDomainControllers, domain.NetbiosName, string.Empty);
                extraParameters.Add(ExtraAdUserParameter.AllLastLogons.GetDescription(), dct);
            }
        }

        /// <summary>
        /// Imports every group and user under an OU path. It binds with the first working
        /// credential for the NetBIOS domain, checks that this NetBIOS name matches the directory,
        /// runs paged searches for groups and users, saves them, and then saves their memberships.
        /// Problems are reported in error rather than thrown, and sqlConnection is closed on every
        /// path. When validation fails or nothing is saved, LdapScanConclusion is called with the
        /// rejected credentials and may update error.
        /// </summary>
        public void EnqueueScheduleUserAdsiPath(string adsiPath, string domainNetbiosName, IDbConnection sqlConnection, out string error)
        {
            error = string.Empty;

            PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, "Scanning scheduled user adsi " + adsiPath + " on domain " + domainNetbiosName);

            // Only a few attributes are loaded here; each result is read in full later through its
            // own directory entry.
            var ouGroupAttributes = new[] { "cn", "sAMAccountName" };
            var ouUserAttributes = new[] { "cn", "sAMAccountName", "lastLogon" };

            var noData = true;
            var invalidCredentials = new List<ICredential>();
            var extraParameters = new Dictionary<string, object>();

            // adsiDomainName is the path from the first dc= on, so ou=staff,dc=corp,dc=local gives
            // dc=corp,dc=local. A path without dc= leaves it empty, which later skips the
            // domain-wide fetch.
            var adsiPathIndexOfDc = adsiPath.IndexOf("dc=", StringComparison.InvariantCultureIgnoreCase);
            var adsiDomainName = adsiPathIndexOfDc > -1 ? adsiPath.Substring(adsiPathIndexOfDc) : "";

            // Init credential
            var adsiCredential = new NetworkCredential();
            // The credential and its display name go by ref into LsLdapConnection below and are
            // read afterwards. adsiAuthenticationType stays Anonymous and is only passed along.
            var adsiCredentialDisplayName = string.Empty;
            var adsiAuthenticationType = AuthType.Anonymous;
            var allLastLogons = new Dictionary<string, List<long>>();

            // User WriteToDb calls set this through ref; when it is true, a read-access hint
            // naming the credential is appended to error at the end.
            var hadAdObjectErrorAccessAllStatusInfo = false;

            try
            {
                var thisServer = scanConfig.TsysAsServersCache.ThisServer;

                // check for preferred dc on domain
                var ldapConnectionDomains = scanConfig.TsysDomainControllers.GetData(domainNetbiosName.Trim());

                // Get DCDNS or Utilities.BaseClasses.Domain DNS
                var dnsDomain = StringHelpers.GetDnsDomainFromAdsiPath(adsiPath);
                // A configured DC for the domain wins over the DNS domain taken from the path.
                var preferredDcOrDomainDns = GetPreferredDcOrDomainDns(ldapConnectionDomains != null, ldapConnectionDomains, dnsDomain);

                // DnsName here is the domain from the path, not the preferred host. ADSIName is
                // its dc= form, used to keep search results to this domain.
                var lsDomain = new Utilities.BaseClasses.Domain
                {
                    DnsName = dnsDomain,
                    NetbiosName = domainNetbiosName.Trim(),
                    ADSIName = StringHelpers.ConvertDnsToAdsi(StringHelpers.GetDnsDomainFromAdsiPath(adsiPath).Trim()).ToLower()
                };

                var ouContents = new List<ADObject>();

                // All Windows credentials for the domain; LsLdapConnection receives them together
                // with the list that collects rejected ones.
                var cachedDomainCredentials = scanConfig.CredentialManager
                    .GetAllCredentialsForDomain(lsDomain.NetbiosName, LogSection.ImportScheduledAssets)
                    .Get(CredentialFamily.Windows);

                bool netbiosValidated;
                using (var connection = new LsLdapConnection(ldapConnectionCreator, lsDomain, domainNetbiosName, preferredDcOrDomainDns, cachedDomainCredentials, invalidCredentials, scanConfig, LogSection.ImportScheduledAssets, ScanningErrorType.AdEnumActive, ref error, ref adsiCredential, ref adsiCredentialDisplayName, false, AuthType.Anonymous))
                {
                    // Validation uses the credential that bound. A NetBIOS mismatch writes its
                    // reason to error and skips the import, and the conclusion step below still
                    // runs.
                    netbiosValidated = ValidateNetbiosForDomainByDns(preferredDcOrDomainDns, dnsDomain, domainNetbiosName, CredentialUtils.GetUsernameWithDomain(adsiCredential), adsiCredential.Password, ref error, LogSection.ImportScheduledAssets);

                    if (netbiosValidated)
                    {
                        PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, "Looking for groups in adsi " + adsiPath + " on domain " + domainNetbiosName);
                        // With checkDomain true, results whose DN ends in a different domain are
                        // dropped, such as objects of a child domain under the same path.
                        var groupEntries = PerformPagedSearch(connection.Connection, adsiPath, "(objectCategory=group)", ouGroupAttributes, lsDomain.ADSIName, true);
                        PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, $"Found {groupEntries.Count} groups in adsi {adsiPath} on domain {domainNetbiosName}");

                        PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, "Looking for users in adsi " + adsiPath + " on domain " + domainNetbiosName);
                        // Persons that have a SID, minus the entries matched by the samAccountType
                        // bit rule in the filter.
                        var userEntries = PerformPagedSearch(connection.Connection, adsiPath, "(&(objectCategory=person)(objectSid=*)(!samAccountType:1.2.840.113556.1.4.804:=3))", ouUserAttributes, lsDomain.ADSIName, true);
                        PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, $"Found {userEntries.Count} users in adsi {adsiPath} on domain {domainNetbiosName}");

                        // PerformPagedSearch returns an empty list when a search fails, so a
                        // search error here looks the same as an empty OU.
                        noData = groupEntries.IsNullOrEmpty() && userEntries.IsNullOrEmpty();

                        if (!noData)
                        {
                            // Fetch additional data
                            extraParameters = FetchAdditionalUserData(adsiDomainName, adsiCredential, extraParameters, preferredDcOrDomainDns, lsDomain, adsiCredentialDisplayName, adsiAuthenticationType);
                            // Must run after the domain-wide fetch, because it reads the DC list
                            // stored by that fetch.
                            SetLastLogonsForOu(adsiPath, thisServer, extraParameters, preferredDcOrDomainDns, userEntries, allLastLogons, lsDomain);
                            // The database connection is opened only now, after all directory
                            // searches. It is closed at the end of this branch and again after the
                            // try.
                            db.OpenConn(sqlConnection);

                            var groupExceptions = new List<Tuple<string, Exception>>();
                            var adsiAndResultsModelGroups = new AdsiSearchAndResultModel
                            {
                                AdsiPath = adsiPath,
                                AdsiEntriesFound = groupEntries,
                                DomainNetBiosName = domainNetbiosName,
                                ExtraParameters = extraParameters,
                                LsDomain = lsDomain,
                                OuContents = ouContents,
                                PreferredDcOrDomainDnsName = preferredDcOrDomainDns,
                                ServerSettings = thisServer,
                                SqlConnection = sqlConnection,
                                Exceptions = groupExceptions
                            };
                            // Groups are saved before users. Both end up in ouContents, whose
                            // relations are written only after every object of the OU has been
                            // saved.
                            ParseGroups(adsiAndResultsModelGroups);
                            // Failures per entry were collected rather than thrown, so one bad
                            // group does not stop the rest.
                            LogGenericException("group", groupExceptions, adsiPath, lsDomain.ToString());

                            var userExceptions = new List<Tuple<string, Exception>>();
                            var adsiAndResultsModelUsers = new AdsiSearchAndResultModel
                            {
                                AdsiPath = adsiPath,
                                AdsiEntriesFound = userEntries,
                                DomainNetBiosName = domainNetbiosName,
                                ExtraParameters = extraParameters,
                                LsDomain = lsDomain,
                                OuContents = ouContents,
                                PreferredDcOrDomainDnsName = preferredDcOrDomainDns,
                                ServerSettings = thisServer,
                                SqlConnection = sqlConnection,
                                Exceptions = userExceptions
                            };
                            // Users also receive the domain extras; the ref flag records a
                            // status-read problem in any user.
                            ParseUsers(adsiAndResultsModelUsers, ref hadAdObjectErrorAccessAllStatusInfo);
                            LogGenericException("user", userExceptions, adsiPath, lsDomain.ToString());
                            PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, $"Parsed {ouContents.Count} users and groups from adsi {adsiPath} on domain {domainNetbiosName}");

                            // Write relations to db (Member Of)
                            ADObject.WriteRelationsToDb(ouContents, ldapConnectionCreator,
                                lsDomain.Username, lsDomain.Password.SecureStringToString(),
                                thisServer, sqlConnection, LogSection.ImportScheduledAssets);

                            PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, "Saved relations from adsi " + adsiPath + " on domain " + domainNetbiosName);
                        }
                        else
                        {
                            PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, "No data to save.");
                        }

                        db.CloseConn(sqlConnection);
                    }
                }

                // Runs when nothing useful was saved: a failed NetBIOS check, an empty OU, or
                // every entry failing or being filtered out.
                if (!netbiosValidated || noData || ouContents.Count == 0)
                {
                    AdMethods.LdapScanConclusion(lsDomain, invalidCredentials, ScanningErrorType.AdEnumActive, scanConfig, ref error);
                }
            }
            catch (Exception ex)
            {
                PrineMex.Logging.Logger.Info("Enqueue schedule user adsi path " + adsiPath + " : " + ex.Message + "\r\n" + ex.StackTrace);
                error = ex.Message;
            }

            // Closed again outside the try, so an exception after OpenConn does not leave the
            // connection open.
            db.CloseConn(sqlConnection);

            if (hadAdObjectErrorAccessAllStatusInfo)
            {
                // string.Join with a space keeps any existing error and adds the hint after it;
                // with an empty error the result starts with a space.
                error = string.Join(" ", error, "Could not retrieve all AD user status information. Please ensure " + adsiCredentialDisplayName + " has proper read access.");
            }

            PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, "Done scanning scheduled user adsi " + adsiPath + " on domain " + domainNetbiosName);
        }

        /// <summary>
        /// Fetches additional AD data when a domain part and a credential are available.
        /// </summary>
        /// <returns>Additional data, or the given extra parameters when nothing was fetched</returns>
        private Dictionary<string, object> FetchAdditionalUserData(string adsiDomainName, NetworkCredential credential, Dictionary<string, object> extraParameters, string preferredDcOrDomainDns, Utilities.BaseClasses.Domain lsDomain, string credentialDisplayName, AuthType authenticationType)
        {
            // Both a domain part and a credential are needed. Otherwise the given dictionary comes
            // back unchanged, and later steps find no DomainControllers key.
            if (!string.IsNullOrEmpty(adsiDomainName) && credential != null)
            {
                extraParameters = FetchDomainRelatedAdData(adsiDomainName, preferredDcOrDomainDns, lsDomain, credential, credentialDisplayName, authenticationType);
            }

            return extraParameters;
        }

        /// <summary>
        /// When last-logon scanning is on, stores AllLastLogons for ParseUsers. The value is empty
        /// when no DC list is present; otherwise it holds per-DN values from the other DCs when
        /// those are needed. The key must not exist yet, since Dictionary.Add throws on a
        /// duplicate.
        /// </summary>
        private void SetLastLogonsForOu(string adsiPath, ITsysASServersCachedRow thisServer, Dictionary<string, object> extraParameters, string preferredDcOrDomainDns, List<SearchResultEntry> userEntries, Dictionary<string, List<long>> allLastLogons, Utilities.BaseClasses.Domain lsDomain)
        {
            if (!thisServer.ScanLastLogon)
                return;

            if (extraParameters.ContainsKey("domainControllers"))
            {
                var domainControllers = (List<Tuple<string, bool>>)extraParameters["domainControllers"];
                // True when the connection host is not listed as a writable DC; that includes the
                // case where the host is the domain name rather than a DC.
                var serverIsNotWritableDc = IsNotWritableDomainController(domainControllers, preferredDcOrDomainDns);
                var hasLastLogons = HasLastLogonValues(userEntries);
                allLastLogons = GetLastLogonsForOu(adsiPath, serverIsNotWritableDc, hasLastLogons, domainControllers, lsDomain, preferredDcOrDomainDns);
            }

            extraParameters.Add(ExtraAdUserParameter.AllLastLogons.GetDescription(), allLastLogons);
        }

        /// <summary>
        /// Queries every DC except the connection host when that host is not a writable DC or when
        /// no user returned a non-zero lastLogon. Otherwise it returns an empty dictionary without
        /// querying anything.
        /// </summary>
        private Dictionary<string, List<long>> GetLastLogonsForOu(string adsiPath, bool serverIsNotWritableDc, bool hasLastLogons, List<Tuple<string, bool>> domainControllers, Utilities.BaseClasses.Domain lsDomain, string preferredDcOrDomainDns)
        {
            if (serverIsNotWritableDc || !hasLastLogons)
                return GetAllLastLogonForOU(adsiPath, domainControllers, lsDomain.NetbiosName, preferredDcOrDomainDns);

            return new Dictionary<string, List<long>>();
        }

        /// <summary>
        /// True if some entry has a lastLogon whose first value is neither empty nor "0"; an empty
        /// list gives false.
        /// </summary>
        private static bool HasLastLogonValues(List<SearchResultEntry> userEntries)
        {
            return userEntries.Exists(entry => entry.Attributes.Contains("lastLogon")
                && !string.IsNullOrEmpty(entry.Attributes["lastLogon"][0].ToString())
                && entry.Attributes["lastLogon"][0].ToString() != "0");
        }

        /// <summary>
        /// False only when an entry has exactly this name (case-sensitive) and is writable. With
        /// [(dc1, writable), (dc2, read-only)], dc1 gives false, while dc2 and corp.local give
        /// true. An empty list gives true.
        /// </summary>
        private static bool IsNotWritableDomainController(List<Tuple<string, bool>> domainControllers, string serverName)
        {
            return domainControllers.TrueForAll(dc => dc.Item1 != serverName || dc.Item1 == serverName && !dc.Item2);
        }

        /// <summary>
        /// Turns each group result into an ADObject through a new directory entry bound with the
        /// domain's credential, saves it and collects it for the relation pass. No extras are
        /// passed for groups. Any exception for an entry is recorded with its DN, and the loop goes
        /// on.
        /// </summary>
        private void ParseGroups(AdsiSearchAndResultModel adsiAndResultsModel)
        {
            foreach (SearchResultEntry searchResultEntry in adsiAndResultsModel.AdsiEntriesFound)
            {
                try
                {
                    var current = CreateDirectoryEntry(searchResultEntry, adsiAndResultsModel.PreferredDcOrDomainDnsName, adsiAndResultsModel.LsDomain, LogSection.ImportScheduledAssets);
                    var tmpOUContent = ADObject.CreateAdObject(current, adsiAndResultsModel.LsDomain.NetbiosName, adsiAndResultsModel.ServerSettings, null);

                    if (tmpOUContent == null)
                        continue;

                    PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, $"Saving group {tmpOUContent.DistinguishedName} from adsi {adsiAndResultsModel.AdsiPath} on domain {adsiAndResultsModel.DomainNetBiosName}");
                    bool groupAlreadyExists = false;
                    tmpOUContent.WriteToDb(adsiAndResultsModel.SqlConnection, dateTimeService.GetDatabaseDateTime(), ref groupAlreadyExists);
                    adsiAndResultsModel.OuContents.Add(tmpOUContent);
                }
                catch (Exception e)
                {
                    adsiAndResultsModel.Exceptions.Add(new Tuple<string, Exception>(searchResultEntry.DistinguishedName, e));
                }
            }
        }

        /// <summary>
        /// Works like ParseGroups, but passes the domain extras and skips disabled accounts when
        /// SADDUSER is off. Skipped users are not added to OuContents, so their memberships are not
        /// written either.
        /// </summary>
        private void ParseUsers(AdsiSearchAndResultModel adsiAndResultsModel, ref bool hadAdObjectErrorAccessStatusInfo)
        {
            foreach (SearchResultEntry searchResultEntry in adsiAndResultsModel.AdsiEntriesFound)
            {
                try
                {
                    var current = CreateDirectoryEntry(searchResultEntry, adsiAndResultsModel.PreferredDcOrDomainDnsName, adsiAndResultsModel.LsDomain, LogSection.ImportScheduledAssets);
                    var tmpOUContent = ADObject.CreateAdObject(current, adsiAndResultsModel.LsDomain.NetbiosName, adsiAndResultsModel.ServerSettings, adsiAndResultsModel.ExtraParameters);

                    if (tmpOUContent == null)
                        continue;

                    if (!adsiAndResultsModel.ServerSettings.SADDUSER && !tmpOUContent.IsEnabled)
                    {
                        PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, searchResultEntry.DistinguishedName + " is disabled in Active Directory, but setting prevents scanning of disabled users.");
                        continue;
                    }

                    PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, $"Saving user {tmpOUContent.DistinguishedName} from adsi {adsiAndResultsModel.AdsiPath} on domain {adsiAndResultsModel.DomainNetBiosName}");
                    tmpOUContent.WriteToDb(adsiAndResultsModel.SqlConnection, dateTimeService.GetDatabaseDateTime(), ref hadAdObjectErrorAccessStatusInfo);
                    adsiAndResultsModel.OuContents.Add(tmpOUContent);
                }
                catch (Exception e)
                {
                    adsiAndResultsModel.Exceptions.Add(new Tuple<string, Exception>(searchResultEntry.DistinguishedName, e));
                }
            }
        }

        /// <summary>
        /// Returns the configured DC's DNS name when one was found, otherwise the domain DNS name.
        /// </summary>
        private static string GetPreferredDcOrDomainDns(bool adDomainControllerInfoFound, TsysDomainControllersCachedRow ldapConnectionDomains, string dnsDomain)
        {
            if (!adDomainControllerInfoFound)
                return dnsDomain;

            return ldapConnectionDomains.DomainControllerDns;
        }

        /// <summary>
        /// Logs the collected exceptions, merging consecutive ones with the same message into one
        /// error entry named after the first DN of the run. The inner loop advances the shared
        /// index, so messages A, A, B, A give three entries: the first with 2 occurrences, then B,
        /// then A alone. Only adjacent repeats are merged.
        /// </summary>
        private static void LogGenericException(string adentry, List<Tuple<string, Exception>> hasAdObjectException, string adsiPath, string lsDomain)
        {
            for (int i = 0; i < hasAdObjectException.Count; i++)
            {
                var adEntry = $"Could not scan {adentry} {hasAdObjectException[i].Item1} in OU {adsiPath} on domain {lsDomain}.";
                var currentException = hasAdObjectException[i].Item2;
                var exceptionCount = 1;
                for (; i < hasAdObjectException.Count - 1 && hasAdObjectException[i + 1].Item2.Message == currentException.Message; i++) ++exceptionCount; // aggregate amount
                PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets,
                    LogLevel.Error, currentException, adEntry + (exceptionCount == 1 ? "" : $"{Environment.NewLine}{exceptionCount} occurrences.{Environment.NewLine}"));
            }
        }

        /// <summary>
        /// Create directory entry
        /// </summary>
        /// <param name="searchResultEntry"></param>
        /// <param name="dnsDomain"></param>
        /// <param name="adsiDomain"></param>
        /// <param name="logSection"></param>
        /// <returns></returns>
        internal DirectoryEntry CreateDirectoryEntry(SearchResultEntry searchResultEntry, string dnsDomain, Utilities.BaseClasses.Domain adsiDomain, LogSection logSection)
        {
            // Create directory entry.
            DirectoryEntry tmpADsiEntry = null;
            // Binds the result's DN through the domain's DNS name and credential. Slashes in the
            // DN are escaped as \/ because a bare slash separates parts of an ADSI path. The entry
            // is returned undisposed and belongs to the caller; on failure it is disposed here and
            // the exception is rethrown.
            try
            {
                tmpADsiEntry = ldapConnectionCreator.GetDirectoryEntry(
                    logSection, adsiDomain.DnsName,
                    adsiDomain.NetbiosName, adsiDomain.Username,
                    adsiDomain.Password.SecureStringToString(), searchResultEntry.DistinguishedName.Replace("/", "\\/"));
                return tmpADsiEntry;
            }
            catch
            {
                tmpADsiEntry?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Validates the NetBIOS name of a domain by testing if the ASSET's name can be resolved on this domain by any of its AD credentials.
        /// </summary>
        /// <param name="scanningAsset">Target IP of device being scanned</param>
        /// <param name="error">Error string</param>
        /// <param name="logSection">LogSection</param>
        /// <returns></returns>
        [CLSCompliant(false)]
        public bool ValidateNetbiosForDomainByAssetName(ScanningAsset scanningAsset, ref string error, LogSection logSection)
        {
            // The cheapest check runs first: a workgroup or local-domain asset whose name resolves
            // passes without touching the directory. Otherwise the path lookup supplies a
            // credential and DNS names for a crossRef NetBIOS check, then DNS resolution of
            // name.dnsDomain, and last name.<domain>.local. The first success ends the chain. The
            // DNS host checks only write error when it is still empty.
            if (ValidateNetbiosByAssetName(scanningAsset.AssetName, scanningAsset.Domain, ref error))
            {
                return true;
            }

            var netBiosValidated = false;

            // Runs even when the object is not found. DnsDomain is set whenever some credential
            // resolved the domain, and that is all the following checks need.
            var getLdapPathReturnObject = GetLdapPath(scanningAsset.AssetName, scanningAsset.Domain, null, logSection);
            if (!string.IsNullOrEmpty(getLdapPathReturnObject.DnsDomain))
            {
                netBiosValidated = ValidateNetbiosForDomainByDns(getLdapPathReturnObject.ConnectionDns, getLdapPathReturnObject.DnsDomain, scanningAsset.Domain, getLdapPathReturnObject.Username, getLdapPathReturnObject.Password, ref error, logSection);
                if (!netBiosValidated)
                {
                    netBiosValidated = ValidateDomainByDnsHostName(scanningAsset, getLdapPathReturnObject.DnsDomain, ref error, logSection);
                }
            }

            if (!netBiosValidated)
            {
                // Example: asset PC1 in domain CORP tries PC1.CORP.local.
                netBiosValidated = ValidateDomainByDnsHostName(scanningAsset, scanningAsset.Domain + ".local", ref error, logSection);
            }

            if (!netBiosValidated && string.IsNullOrEmpty(error))
            {
                error = "No potentially correct credentials";
            }

            return netBiosValidated;
        }

        /// <summary>
        /// Passes when name.domain resolves, and stores the first address on the asset as its IP. A
        /// port suffix on the domain is cut off, so PC1 with corp.local:389 looks up
        /// PC1.corp.local. An empty address list or a DNS failure ends in the catch, which logs an
        /// error and fills error only if it is empty.
        /// </summary>
        private bool ValidateDomainByDnsHostName(ScanningAsset scanningAsset, string dnsDomain, ref string error, LogSection logSection)
        {
            var dnsHostNameWithDomain = scanningAsset.AssetName + "." + dnsDomain.Split(':')[0];
            PrineMex.Logging.Logger.LogSection(logSection, LogLevel.Debug, "Validation hostname: " + dnsHostNameWithDomain);
            try
            {
                var ipAddress = Dns.GetHostEntry(dnsHostNameWithDomain).AddressList[0].ToString();
                if (!string.IsNullOrEmpty(ipAddress))
                {
                    scanningAsset.IpAddress = ipAddress;
                    return true;
                }
            }
            catch (Exception e)
            {
                if (string.IsNullOrEmpty(error))
                {
                    error = e.Message + " (" + dnsHostNameWithDomain + ")";
                }
                PrineMex.Logging.Logger.LogSection(logSection, LogLevel.Error, e, "ValidateNetbiosByAssetName (" + dnsHostNameWithDomain + ")");
            }

            return false;
        }

        /// <summary>
        /// Overload that uses the same name as both the connection host and the domain.
        /// </summary>
        [CLSCompliant(false)]
        public bool ValidateNetbiosForDomainByDns(string dns, string netbios, string username, string password, ref string error, LogSection logSection)
        {
            return ValidateNetbiosForDomainByDns(dns, dns, netbios, username, password, ref error, logSection);
        }

        /// <summary>
        /// Validates the NetBIOS name of a domain by connecting to its dns
        /// </summary>
        /// <param name="connectionDns">DC DNS or Utilities.BaseClasses.Domain DNS</param>
        /// <param name="dns">Domain DNS</param>
        /// <param name="netbios"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="error">Error string</param>
        /// <param name="logSection">LogSection</param>
        /// <returns></returns>
        [CLSCompliant(false)]
        public bool ValidateNetbiosForDomainByDns(string connectionDns, string dns, string netbios, string username, string password, ref string error, LogSection logSection)
        {
            // Returns valid for the workgroup name, and for the machine's own domain name when the
            // machine is not domain-joined; neither case touches the directory.
            if (string.Equals(netbios, "workgroup", StringComparison.InvariantCultureIgnoreCase)
                || (!scanConfig.IsDomain && string.Equals(scanConfig.CurrentDomain, netbios, StringComparison.InvariantCultureIgnoreCase)))
                return true;

            PrineMex.Logging.Logger.LogSection(logSection, LogLevel.Debug, "Validation netbios by DNS: " + dns);

            // Blank credentials are passed on as null.
            if (string.IsNullOrWhiteSpace(username))
                username = null;

            if (string.IsNullOrWhiteSpace(password))
                password = null;

            // Results are cached per DNS domain, so once a domain has been validated, later
            // validations make no directory calls.
            var domainNetbiosByDns = GetNetbiosNameFromDns(connectionDns, dns, logSection, username, password);
            if (string.IsNullOrEmpty(domainNetbiosByDns))
            {
                error = "Could not retrieve NetBIOS domain from DNS " + dns;
                PrineMex.Logging.Logger.LogSection(logSection, LogLevel.Debug, error);
                return false;
            }

            // Case-insensitive: target CORP and directory corp match, while target CORP against
            // directory CORPHQ fails with the mismatch message.
            if (!domainNetbiosByDns.CaseInsensitiveEquals(netbios))
            {
                error = $"NetBIOS domain {netbios} defined in the scanning target does not match NetBIOS domain {domainNetbiosByDns} detected during scanning.";
                PrineMex.Logging.Logger.LogSection(logSection, LogLevel.Error, error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the NetBIOS name of a DNS domain from the directory. It strips any port, checks
        /// the cache, then reads the configuration naming context from the connection host's
        /// RootDSE and hands it to GetAndCacheNetbios. Any exception is logged and gives an empty
        /// result. Only successful answers are cached, so a failure is retried on every call.
        /// </summary>
        internal string GetNetbiosNameFromDns(string connectionDns, string domainDns, LogSection logSection, string username, string password)
        {
            var domainNetbios = string.Empty;

            var funcName = nameof(GetNetbiosNameFromDns);

            PrineMex.Logging.Logger.LogSection(logSection, LogLevel.Trace, $"({funcName}): Connecting to {connectionDns}; Getting entry (dnsRoot={domainDns})");

            if (string.IsNullOrWhiteSpace(domainDns))
            {
                PrineMex.Logging.Logger.LogSection(logSection, LogLevel.Error, "(GetNetbiosNameFromDns): domainDns has no value");
                return domainNetbios;
            }

            // Example: corp.local:636 becomes corp.local, which in lowercase is also the cache
            // key.
            var portIndex = domainDns.IndexOf(":", StringComparison.InvariantCulture);

            if (portIndex != -1)
            {
                domainDns = domainDns.Substring(0, portIndex);
            }

            // Only the cache read holds the lock. The directory query below runs outside it, so
            // two threads can query the same domain at once; the first to cache wins.
            lock (CorrectNetbiosListRoot)
            {
                if (CorrectNetbiosList.ContainsKey(domainDns.ToLowerInvariant()))
                {
                    domainNetbios = CorrectNetbiosList[domainDns.ToLowerInvariant()];
                }
            }

            if (!string.IsNullOrWhiteSpace(domainNetbios))
            {
                PrineMex.Logging.Logger.LogSection(logSection, LogLevel.Trace, $"({funcName}): Returning netbios {domainNetbios} from cache (key: {domainDns})");
                return domainNetbios;
            }

            try
            {
                var configurationNamingContext = string.Empty;
                using (var configurationPath =
                    ldapConnectionCreator.GetDirectoryEntry(
                        logSection, connectionDns, null, username,
                        password, "RootDse"))
                {
                    // Indexing the first value throws when the attribute is missing; the catch
                    // below turns that into an empty result.
                    configurationNamingContext = configurationPath.Properties["configurationNamingContext"][0].ToString();
                }

                if (string.IsNullOrWhiteSpace(configurationNamingContext))
                {
                    PrineMex.Logging.Logger.LogSection(logSection, LogLevel.Error, "(GetNetbiosNameFromDns): Could not get ConfigurationNamingContext from container RootDse");
                }
                else
                {
                    domainNetbios = GetAndCacheNetbios(connectionDns, domainDns, logSection, username, password, configurationNamingContext);
                }
            }
            catch (Exception ex)
            {
                PrineMex.Logging.Logger.LogSection(logSection, LogLevel.Error, ex, $"({funcName}): Exception occurred");
                domainNetbios = string.Empty;
            }

            return domainNetbios;
        }

        /// <summary>
        /// Applies only to the workgroup name or, on a machine that is not domain-joined, to its
        /// own domain name. For any other name it returns false without setting error and leaves
        /// the directory checks to decide. In the two handled cases the asset passes when its name
        /// resolves; an empty address list throws on [0] and counts as unresolved.
        /// </summary>
        private bool ValidateNetbiosByAssetName(string assetName, string netbios, ref string error)
        {
            if (!string.Equals(netbios, "workgroup", StringComparison.InvariantCultureIgnoreCase)
                && (scanConfig.IsDomain || !string.Equals(scanConfig.CurrentDomain, netbios, StringComparison.InvariantCultureIgnoreCase)))
                return false;

            try
            {
                // ReSharper disable once UnusedVariable
                var adUserAddresslist = Dns.GetHostAddresses(assetName)[0];
            }
            catch
            {
                error = "Cannot resolve IP address";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Searches one level below cn=Partitions of the configuration naming context for the
        /// crossRef whose dnsRoot is the domain and that has a netBIOSName, then caches that name
        /// under the lowercase DNS domain. No match, a blank value, or the type-name text that
        /// ToString gives for a byte[] all return empty and cache nothing. If two threads race, the
        /// first cached value stays.
        /// </summary>
        private string GetAndCacheNetbios(string connectionDns, string domainDns, LogSection logSection, string username, string password, string cfgNamingContext)
        {
            var domainNetbios = string.Empty;

            SearchResult result;
            using (var configurationPath =
                    ldapConnectionCreator.GetDirectoryEntry(
                        logSection, connectionDns, null, username,
                        password, "cn=Partitions," + cfgNamingContext))
            using (var directorySearch = new DirectorySearcher(configurationPath))
            {
                directorySearch.Filter = "(&(objectclass=crossRef)(dnsRoot=" + domainDns + ")(netBIOSName=*))";
                directorySearch.SearchScope = SearchScope.OneLevel;
                directorySearch.PropertiesToLoad.Add("netBIOSName");
                result = directorySearch.FindOne();
            }

            if (result == null)
            {
                PrineMex.Logging.Logger.LogSection(logSection, LogLevel.Error, "(GetAndCacheNetbios): No result found with dnsRoot=" + domainDns);
                return domainNetbios;
            }

            domainNetbios = result.Properties["netBIOSName"][0].ToString();
            if (string.IsNullOrWhiteSpace(domainNetbios) || String.Equals(domainNetbios, "system.byte[]", StringComparison.InvariantCultureIgnoreCase))
            {
                domainNetbios = string.Empty;
                return domainNetbios;
            }

            lock (CorrectNetbiosListRoot)
            {
                if (!CorrectNetbiosList.ContainsKey(domainDns.ToLowerInvariant()))
                {
                    CorrectNetbiosList.Add(domainDns.ToLowerInvariant(), domainNetbios);
                }
            }

            return domainNetbios;
        }

        /// <summary>
        /// Returns the domain DNS name and the connection host for a NetBIOS domain. A configured
        /// DC whose name has a dot wins: dc1.corp.local gives (corp.local, dc1.corp.local). Next
        /// comes the static cache, which returns the same name twice. Otherwise a PrincipalContext
        /// is opened with the given credential, or with none for an exactly empty username, and its
        /// Name is returned and cached in lowercase. Any failure returns two empty strings and
        /// caches nothing.
        /// </summary>
        internal (string domainDns, string preferredDcOrDomainDns) ResolveDomainNames(string domain, string username, string password, LogSection logSection)
        {
            // 1. return domain name from cache
            var ldapConnectionDomain = scanConfig.TsysDomainControllers.GetData(domain);
            if (ldapConnectionDomain != null && ldapConnectionDomain.DomainControllerDns.Contains('.'))
            {
                return (ldapConnectionDomain.DomainControllerDns.Substring(ldapConnectionDomain.DomainControllerDns.IndexOf('.') + 1),
                    ldapConnectionDomain.DomainControllerDns);
            }

            lock (DomainCorrectUserNamesSyncRoot)
            {
                if (DomainCorrectUserNames.ContainsKey(domain))
                    return (DomainCorrectUserNames[domain], DomainCorrectUserNames[domain]);
            }

            // 2. Connect with credentials...
            try
            {
                var dns = (username == string.Empty
                        ? ldapConnectionCreator.GetPrincipalContext(logSection, domain, null, null, null)
                        : ldapConnectionCreator.GetPrincipalContext(logSection, domain, username, password, null)
                    ).Name;

                lock (DomainCorrectUserNamesSyncRoot)
                {
                    if (!DomainCorrectUserNames.ContainsKey(domain))
                        DomainCorrectUserNames.Add(domain, dns.ToLowerInvariant());
                }

                return (dns, dns);
            }
            catch (Exception)
            {
                return (string.Empty, string.Empty);
            }
        }

        // Gets DNS domain from the NetBIOS. Skips username/password combos with exceptions.
        // If no username-password combo is valid, an empty string is returned
        internal string ResolveDomainDns(string domain, Hashtable domainsTable, LogSection logSection)
        {
            // 1. return domain name from cache
            var ldapConnectionDomain = scanConfig.TsysDomainControllers.GetData(domain);
            // A configured DC returns its DC DNS name, not the domain name, without any credential
            // check. Otherwise each Windows credential is tried in order until a PrincipalContext
            // opens, and that credential is recorded as correct for the domain.
            if (ldapConnectionDomain != null)
            {
                return ldapConnectionDomain.DomainControllerDns;
            }

            var cachedDomainCredentials = scanConfig.CredentialManager.GetAllCredentialsForDomain(domain, logSection).Get(CredentialFamily.Windows);

            // 2. Try all windows credentials
            for (var count = 0; count < cachedDomainCredentials.Count; count++)
            {
                try
                {
                    var username = cachedDomainCredentials[count].Username;
                    var password = cachedDomainCredentials[count].Password.SecureStringToString();

                    // 3. Connect with credentials...
                    var dns = (string.IsNullOrEmpty(username)
                            ? ldapConnectionCreator.GetPrincipalContext(logSection, domain, null, null, null)
                            : ldapConnectionCreator.GetPrincipalContext(logSection, domain, username, password, null)
                        ).Name;

                    scanConfig.CredentialManager.SetCorrectCredentialForDomain(domain, CredentialFamily.Windows, cachedDomainCredentials[count].Id);

                    return dns;
                }
                catch (Exception ex)
                {
                    // if all credentials are validated, add the domain to the unavailable domains
                    if (count == cachedDomainCredentials.Count - 1)
                    {
                        PrineMex.Logging.Logger.DBG(ex, "AD cleanup " + domain);
                        // Only a failure of the last credential adds the lowercase domain, with an
                        // empty value. An empty credential list adds nothing and just returns
                        // empty.
                        if (domainsTable != null && !domainsTable.ContainsKey(domain.ToLowerInvariant()))
                            domainsTable.Add(domain.ToLowerInvariant(), string.Empty);
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the first Windows credential for which opening a PrincipalContext does not
        /// throw, and records it as correct for the domain. A credential with an empty username is
        /// tried with null username and password. Failures are logged only at Trace.
        /// </summary>
        public ICredential GetCorrectCredentialForDomain(string netbiosDomain, LogSection logSection)
        {
            foreach (var credential in scanConfig.CredentialManager.GetAllCredentialsForDomain(netbiosDomain, logSection).Get(CredentialFamily.Windows))
            {
                try
                {
                    var username = credential.Username;
                    var password = credential.Password.SecureStringToString();
                    if (!string.IsNullOrEmpty(username))
                    {
                        ldapConnectionCreator.GetPrincipalContext(logSection, netbiosDomain, username, password, null);
                    }
                    else
                    {
                        ldapConnectionCreator.GetPrincipalContext(logSection, netbiosDomain, null, null, null);
                    }

                    scanConfig.CredentialManager.SetCorrectCredentialForDomain(netbiosDomain, CredentialFamily.Windows, credential.Id);
                    return credential;
                }
                catch (Exception e)
                {
                    PrineMex.Logging.Logger.LogSection(logSection, LogLevel.Trace, $"Login failed for {credential.DisplayName} for netbios domain: {netbiosDomain} ({e.Message})");
                }
            }

            // Null means no credential worked; GetObjectExistsInAD then binds with a null username
            // and password.
            return null;
        }

        /// <summary>
        /// True when ResolveDomainDns yields a name. A configured DC counts without any connection
        /// attempt, and a total failure also records the domain in domainsTable.
        /// </summary>
        [CLSCompliant(false)]
        public bool GetDomainCanBeContacted(string netbiosDomain, Hashtable domainsTable, LogSection logSection)
        {
            var dns = ResolveDomainDns(netbiosDomain, domainsTable, logSection);
            return !string.IsNullOrEmpty(dns);
        }

        /// <summary>
        /// corp.local becomes dc=corp,dc=local; blank input gives an empty string.
        /// </summary>
        public static string ConvertDnsToAdsi(string dnsName)
        {
            return !string.IsNullOrWhiteSpace(dnsName) ? "dc=" + dnsName.Replace(".", ",dc=") : string.Empty;
        }

        /// <summary>
        /// Reverses ConvertDnsToAdsi after FixAdsiPath: it takes the text from the first dc= on and
        /// turns the separators into dots, so cn=x,dc=corp,dc=local gives corp.local. The first dc=
        /// is found ignoring case, but string.Replace is ordinal and only replaces the lowercase
        /// ,dc= form. A path without dc= is returned as FixAdsiPath left it.
        /// </summary>
        public static string GetDnsDomainFromAdsiPath(string adsiPath)
        {
            adsiPath = adsiPath.FixAdsiPath();
            var index = adsiPath.IndexOf("dc=", StringComparison.OrdinalIgnoreCase);

            if (index < 0)
                return adsiPath;

            adsiPath = adsiPath.Substring(index + 3).Trim();
            return adsiPath.Replace(",dc=", ".");
        }

        /// <summary>
        /// Lists the domain's DCs by reading nTDSDSA objects under CN=Sites of the configuration
        /// partition, then maps each one to its computer account through GetData. The first stored
        /// credential that can read configurationNamingContext from rootDSE is used for everything
        /// after it and recorded as correct. An unreachable server stops the run at once; rejected
        /// passwords are collected and reported when no credential works. Failures return an empty
        /// list, with the reason in error.
        /// </summary>
        [CLSCompliant(false)]
        public List<ActiveScanWindowsInfo> EnumerateDomainControllers(Utilities.BaseClasses.Domain myDomain, out string error, LogSection logSection)
        {
            var result = new List<ActiveScanWindowsInfo>();
            error = string.Empty;
            var configNamingContext = string.Empty;
            var ouUserAttributes = new[] { "ADsPath" };
            var invalidCredentials = new List<ICredential>();
            Exception connectionException = null;

            try
            {
                var ldapConnectionDomain = scanConfig.TsysDomainControllers.GetData(myDomain.NetbiosName.Trim());
                var preferredDcOrDomainDns = ldapConnectionDomain != null ? ldapConnectionDomain.DomainControllerDns : StringHelpers.GetDnsDomainFromAdsiPath(myDomain.DnsName).Trim();

                // find cache credentials for this domain
                var cachedDomainCredentials = myDomain.credentials.Get(CredentialFamily.Windows);

                var isWorking = false;
                int credentialCounter;
                // Check all windows credentials
                for (credentialCounter = 0; credentialCounter != cachedDomainCredentials.Count; credentialCounter++)
                {
                    // An exactly empty username clears both fields on myDomain, so the bind and
                    // every later call in GetData use null credentials.
                    if (cachedDomainCredentials[credentialCounter].Username == string.Empty)
                    {
                        myDomain.Username = null;
                        myDomain.Password = null;
                    }
                    else
                    {
                        myDomain.Username = cachedDomainCredentials[credentialCounter].Username;
                        myDomain.Password = cachedDomainCredentials[credentialCounter].Password;
                    }

                    // Read the rootDSE
                    try
                    {
                        using (var adsiEntry = ldapConnectionCreator.GetDirectoryEntry(logSection, preferredDcOrDomainDns, myDomain.NetbiosName, myDomain.Username, myDomain.Password.SecureStringToString(), "rootDSE"))
                        {
                            configNamingContext = adsiEntry.Properties["configurationNamingContext"][0].ToString();
                        }

                        // break leaves credentialCounter pointing at the working credential, which
                        // the code below indexes.
                        isWorking = true;
                        break;
                    }
                    catch (COMException ex)
                    {
                        // The handler returns true only for an unreachable server, which ends
                        // enumeration with an empty list; a bad password is collected and the next
                        // credential is tried.
                        if (COMExceptionHandler(ex, preferredDcOrDomainDns, ref error, cachedDomainCredentials[credentialCounter], invalidCredentials, myDomain))
                            return new List<ActiveScanWindowsInfo>();
                    }
                    catch (Exception ex)
                    {
                        if (ExceptionHandler(ex, ref error, preferredDcOrDomainDns, cachedDomainCredentials[credentialCounter], invalidCredentials))
                            return new List<ActiveScanWindowsInfo>();
                    }
                }

                if (!isWorking)
                {
                    // Rejected credentials are listed by their ToString. When none were rejected,
                    // error keeps its current value.
                    if (invalidCredentials.Count > 0)
                        error = "Invalid credentials, scanned by " + string.Join(", ", invalidCredentials);

                    return new List<ActiveScanWindowsInfo>();
                }

                scanConfig.CredentialManager.SetCorrectCredentialForDomain(myDomain.NetbiosName, CredentialFamily.Windows, cachedDomainCredentials[credentialCounter].Id);

                var result2 = new List<SearchResultEntry>();
                // authenticationType and connectionException are passed by ref into the
                // connection; a non-null exception afterwards skips the search.
                AuthType? authenticationType = AuthType.Anonymous;

                using (var connection = new LsLdapConnection(ldapConnectionCreator, myDomain, preferredDcOrDomainDns, null, cachedDomainCredentials[credentialCounter].DisplayName, LogSection.DomainScan, ref connectionException, ref authenticationType, AuthType.Anonymous))
                {
                    // Searching needs both a clean connection and a matching NetBIOS name. A
                    // mismatch writes its reason to error, which then suppresses the generic
                    // messages below.
                    if (connectionException == null && ValidateNetbiosForDomainByDns(preferredDcOrDomainDns, myDomain.DnsName, myDomain.NetbiosName, myDomain.Username, myDomain.Password.SecureStringToString(), ref error, LogSection.DomainScan))
                    {
                        // checkDomain is false because the Sites container holds forest-wide
                        // configuration data whose DNs do not end in this domain; GetData filters
                        // by domain through ServerReference.
                        result2 = PerformPagedSearch(connection.Connection, "CN=Sites," + configNamingContext, "(objectClass=nTDSDSA)", ouUserAttributes, myDomain.ADSIName, false);
                    }
                }

                if (result2?.Count > 0)
                {
                    // An empty allowed-sites list means no site filter.
                    var allowedSites = scanConfig.GetAllowedSites(myDomain.NetbiosName);

                    foreach (var dcAdsiPath in result2.Select(e => e.DistinguishedName))
                    {
                        GetData(dcAdsiPath, allowedSites, myDomain, logSection, preferredDcOrDomainDns, result, ref error);
                    }
                }
                else if (string.IsNullOrEmpty(error))
                {
                    // With no results and no error yet, the connection exception chooses the
                    // message. Any exception without the two listed phrases reports Access denied,
                    // while those phrases or no exception report that there are no credentials for
                    // the domain.
                    if (connectionException?.Message != null && !connectionException.Message.ToLowerInvariant().Contains("a local error occurred") && !connectionException.Message.ToLowerInvariant().Contains("credential is invalid"))
                    {
                        error = "Access denied";
                    }
                    else
                    {
                        error = "No credentials for this domain";
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception already captured from the connection takes precedence over the one
                // caught here, both for the database log and for error.
                if (connectionException == null)
                    connectionException = ex;
                DbLogging.LogToDB(ScanningErrorType.Support, myDomain.DnsName + " " + connectionException.Message + "\r\n" + connectionException.StackTrace, scanConfig.ThisServer);
                error = connectionException.Message;
            }

            return result;
        }

        /// <summary>
        /// Turns one nTDSDSA DN into an ActiveScanWindowsInfo and adds it to result. Site filtering
        /// and the domain check return early without an error. A failure while reading the server
        /// or computer object is logged at Debug. Failures binding the nTDSDSA entry go to
        /// ADExceptionHandler, which may set error, so a later DC can overwrite an earlier message.
        /// </summary>
        private void GetData(string dcAdsiPath, List<string> allowedSites, Utilities.BaseClasses.Domain myDomain, LogSection logSection, string preferredDcOrDomainDns, List<ActiveScanWindowsInfo> result, ref string error)
        {
            try
            {
                using (var dcEntry = ldapConnectionCreator.GetDirectoryEntry(logSection, preferredDcOrDomainDns, myDomain.NetbiosName, myDomain.Username, myDomain.Password.SecureStringToString(), dcAdsiPath))
                {
                    // Three parents up from NTDS Settings is the site: CN=NTDS
                    // Settings,CN=DC1,CN=Servers,CN=Site1,... leads to CN=Site1, and Substring(3)
                    // drops the CN= to give Site1.
                    var dcSite = dcEntry.Parent.Parent.Parent.Name.Substring(3);
                    PrineMex.Logging.Logger.LogSection(LogSection.DomainScan, LogLevel.Debug, "Found DC " + dcAdsiPath + " in site " + dcSite);

                    // Check if it is whitelisted if there were any selected sites to begin with
                    if (allowedSites.Count > 0 && !allowedSites.Contains(dcSite, StringComparer.OrdinalIgnoreCase))
                    {
                        PrineMex.Logging.Logger.LogSection(LogSection.DomainScan, LogLevel.Debug, "Skipping " + dcAdsiPath + ", site filtered");
                        return;
                    }

                    // Get the server entry of this machine
                    using (var adsiServerEntry =
                        ldapConnectionCreator.GetDirectoryEntry(
                            logSection, dcEntry.Parent.Path, myDomain.NetbiosName,
                            myDomain.Username, myDomain.Password.SecureStringToString()))
                    {
                        try
                        {
                            // ServerReference on the server object points to the DC's computer
                            // account; a server object without it is skipped.
                            if (adsiServerEntry.Properties["ServerReference"].Count == 0)
                            {
                                PrineMex.Logging.Logger.LogSection(LogSection.DomainScan, LogLevel.Debug, dcAdsiPath + " No ServerReference value");
                                return;
                            }

                            // Slashes are escaped as in CreateDirectoryEntry. The domain part from
                            // the first dc= must equal this domain's ADSIName: CN=DC1,OU=Domain
                            // Controllers,DC=corp,DC=local matches dc=corp,dc=local. DCs of other
                            // domains in the forest are skipped this way.
                            var dcMachine = adsiServerEntry.Properties["ServerReference"][0].ToString().Replace("/", "\\/");
                            var serverReferenceDomain = dcMachine.IndexOf("dc=", StringComparison.OrdinalIgnoreCase);
                            if (serverReferenceDomain < 0 ||
                                !string.Equals(dcMachine.Substring(serverReferenceDomain), myDomain.ADSIName,
                                    StringComparison.InvariantCultureIgnoreCase))
                            {
                                PrineMex.Logging.Logger.LogSection(LogSection.DomainScan, LogLevel.Debug, dcAdsiPath + " ServerReference " + dcMachine + " not in domain " + myDomain.ADSIName);
                                return;
                            }

                            var fqdn = string.Empty;

                            using (var dcServerEntry2 = ldapConnectionCreator.GetDirectoryEntry(logSection, preferredDcOrDomainDns, myDomain.NetbiosName, myDomain.Username, myDomain.Password.SecureStringToString(), dcMachine))
                            {
                                var dcFQDNInfo = string.Empty;
                                // OU is everything after the first comma of the entry path, which
                                // is the container of the computer account; with no comma it stays
                                // empty.
                                var fqdnIndex = dcServerEntry2.Path.IndexOf(',');
                                if (fqdnIndex != -1)
                                {
                                    dcFQDNInfo = dcServerEntry2.Path.Substring(fqdnIndex + 1);
                                }

                                // Indexing [0] throws when Dnshostname is absent; the catch below
                                // logs at Debug and adds nothing for this DC.
                                if (dcServerEntry2.Properties["Dnshostname"][0].ToString() != string.Empty)
                                {
                                    fqdn = dcServerEntry2.Properties["Dnshostname"][0].ToString();
                                }

                                var info = new ActiveScanWindowsInfo
                                {
                                    Netbiosname = dcServerEntry2.Properties["CN"][0].ToString(),
                                    Domain = myDomain.NetbiosName,
                                    FQDN = fqdn,
                                    OU = dcFQDNInfo
                                };

                                result.Add(info);
                            }
                        }
                        catch (Exception ex)
                        {
                            PrineMex.Logging.Logger.LogSection(LogSection.DomainScan, LogLevel.Debug, ex, dcAdsiPath + " No ServerReference value");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ADExceptionHandler(dcAdsiPath, myDomain, ex, ref error);
            }
        }

        /// <summary>
        /// An unreachable server is logged to the database and written into error; any other
        /// failure is only logged. If the database log itself fails, error is left unchanged.
        /// </summary>
        private void ADExceptionHandler(string dcAdsiPath, Utilities.BaseClasses.Domain myDomain, Exception ex, ref string error)
        {
            if (ex.Message.Contains("server is not operational", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    DbLogging.LogToDB(ScanningErrorType.Support, myDomain.DnsName + " " + dcAdsiPath.Trim() + " " + ex.Message, scanConfig.ThisServer);
                    error = dcAdsiPath.Trim() + " " + ex.Message;
                }
                catch (Exception ex2)
                {
                    PrineMex.Logging.Logger.DBG(ex2, "Enum domain controller log to db for domain: " + myDomain);
                }
            }
            else
            {
                PrineMex.Logging.Logger.Info(ex, "Enum domain controller domain: " + myDomain);
            }
        }

        /// <summary>
        /// Returns true, which aborts enumeration, when the message says the server is not
        /// operational or unavailable; it first logs to the database and copies the message into
        /// error. A bad-password message adds the credential once to invalidCredentials, and
        /// anything else is logged with its codes and host names. Both false cases move on to the
        /// next credential.
        /// </summary>
        private bool COMExceptionHandler(COMException ex, string preferredDcOrDomainDns, ref string error, ICredential cachedDomain, List<ICredential> invalidCredentials, Utilities.BaseClasses.Domain myDomain)
        {
            // Check server is not operational
            if (ex.Message.CaseInsensitiveContains("is not operational") || ex.Message.CaseInsensitiveContains("server is unavailable"))
            {
                DbLogging.LogToDB(ScanningErrorType.Support, preferredDcOrDomainDns + " " + ex.Message, scanConfig.ThisServer);
                error = ex.Message;
                return true;
            }

            if (ex.Message.ToLowerInvariant().Contains("unknown user name or bad password") || ex.Message.ToLowerInvariant().Contains("the user name or password is incorrect"))
            {
                if (!invalidCredentials.Contains(cachedDomain))
                    invalidCredentials.Add(cachedDomain);
            }
            else
            {
                PrineMex.Logging.Logger.Info(ex, $"Exception during enumerate domain controllers (Error code: {ex.ErrorCode}, HResult: {ex.HResult}, preferredDcOrDomainDns: {preferredDcOrDomainDns}, domainDns: {myDomain?.DnsName}, netBios: {myDomain?.NetbiosName})");
            }

            return false;
        }

        /// <summary>
        /// Applies the same rules as COMExceptionHandler to other exceptions, logging without error
        /// codes or domain details.
        /// </summary>
        private bool ExceptionHandler(Exception ex, ref string error, string preferredDcOrDomainDns, ICredential cachedDomain, List<ICredential> invalidCredentials)
        {
            // Check server is not operational
            if (ex.Message.CaseInsensitiveContains("is not operational") || ex.Message.CaseInsensitiveContains("server is unavailable"))
            {
                DbLogging.LogToDB(ScanningErrorType.Support, preferredDcOrDomainDns + " " + ex.Message, scanConfig.ThisServer);
                error = ex.Message;
                return true;
            }

            if (ex.Message.ToLowerInvariant().Contains("unknown user name or bad password") || ex.Message.ToLowerInvariant().Contains("the user name or password is incorrect"))
            {
                if (!invalidCredentials.Contains(cachedDomain))
                    invalidCredentials.Add(cachedDomain);
            }
            else
            {
                PrineMex.Logging.Logger.Info(ex, "Exception during enumerate domain controllers");
            }

            return false;
        }

        /// <summary>
        /// Gets the servers fqdn based on the computername
        /// </summary>
        /// <param name="myScanningAsset">ScanningAsset</param>
        /// <param name="logSection"></param>
        /// <returns>FQDN of the server</returns>
        [CLSCompliant(false)]
        public string GetComputerFqdn(IScanningAsset myScanningAsset, LogSection logSection)
        {
            // Looks up the computer account name$ with each stored Windows credential in turn,
            // then reads DNSHostname from the entry found. Workgroup assets return empty without
            // any lookup, and any exception returns empty.
            if (String.Equals(myScanningAsset.Domain, "workgroup", StringComparison.InvariantCultureIgnoreCase))
                return string.Empty;

            SearchResult result = null;
            var i = 0;
            try
            {
                var cachedDomain = scanConfig.CredentialManager.GetAllCredentialsForDomain(myScanningAsset.Domain, logSection).Get(CredentialFamily.Windows);
                var username = string.Empty;
                var password = string.Empty;

                // i advances when the domain cannot be resolved or the search throws. A search
                // that runs, even one with no match, ends the loop and marks that credential
                // correct.
                while (i < cachedDomain.Count)
                {
                    // A whitespace username counts as no credential. The username and password
                    // left after the loop are reused for the final bind below.
                    if (string.IsNullOrWhiteSpace(cachedDomain[i].Username))
                    {
                        username = null;
                        password = null;
                    }
                    else
                    {
                        username = cachedDomain[i].Username;
                        password = cachedDomain[i].Password.SecureStringToString();
                    }

                    // The connection host comes from ResolveDomainNames: a configured DC or the
                    // name the PrincipalContext returned.
                    var fqdn = ResolveDomainNames(myScanningAsset.Domain, username, password, logSection).preferredDcOrDomainDns;
                    if (string.IsNullOrEmpty(fqdn))
                    {
                        i++;
                        continue;
                    }

                    // Search in ldap
                    using (var adsiEntry = ldapConnectionCreator.GetDirectoryEntry(logSection, fqdn, myScanningAsset.Domain, username, password))
                    using (var directorySearch = new DirectorySearcher(adsiEntry))
                    {
                        // Uppercased and then escaped as in GetLdapPath, with a $ appended so only
                        // the computer account matches.
                        var escapedAssetName = myScanningAsset.AssetName.ToUpper().Replace("\\", "\\5c").Replace("(", "\\28").Replace(")", "\\29").Replace("*", "\\2a");
                        directorySearch.Filter = (@"(sAMAccountName=" + escapedAssetName + "$)");
                        directorySearch.SearchScope = SearchScope.Subtree;

                        try
                        {
                            // A null result also breaks out of the loop; the empty-path check
                            // below then returns empty.
                            result = directorySearch.FindOne();
                            scanConfig.CredentialManager.SetCorrectCredentialForDomain(myScanningAsset.Domain, CredentialFamily.Windows, cachedDomain[i].Id);
                            break;
                        }
                        catch
                        {
                            // Continue with next credential
                        }

                        i++;
                    }
                }

                string ldapName;
                // Got result? -> get the servers fqdn from DNSHostname value
                try
                {
                    if (result != null)
                        ldapName = result.Path;
                    else
                        ldapName = string.Empty;
                }
                catch (Exception ex)
                {
                    ldapName = string.Empty;
                    PrineMex.Logging.Logger.DBG(ex, "Error getting LDAP name during get computer fqdn");
                }

                if (ldapName == string.Empty)
                    return string.Empty;

                using (DirectoryEntry adsiEntry = ldapConnectionCreator.GetDirectoryEntry(logSection, ldapName, myScanningAsset.Domain, username, password))
                {
                    // The cast gives null when DNSHostname is not set; LookupComputerFqdn treats
                    // null the same as empty.
                    return (String)adsiEntry.Properties[@"DNSHostname"].Value;
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Detects this machine's NetBIOS and DNS domain and stores them in scanConfig, together
        /// with the join state and, off-domain, the console user. The NetBIOS name falls back from
        /// the directory crossRef lookup to the Win32 call, then the Winlogon registry value, then
        /// WMI, and the first non-empty answer wins. The DNS name falls back to the IP stack's
        /// domain name when the directory lookup failed.
        /// </summary>
        [CLSCompliant(false)]
        public void GetCurrentDomainInformation(LogSection logSection)
        {
            String curDomain;
            var domainDns = String.Empty;

            try
            {
                domainDns = System.DirectoryServices.ActiveDirectory.Domain.GetComputerDomain().ToString();
                // The DNS domain serves as both connection host and crossRef key, queried with
                // null credentials.
                curDomain = GetNetbiosNameFromDns(domainDns, domainDns, logSection, null, null);
            }
            catch
            {
                curDomain = string.Empty;
            }

            if (curDomain == String.Empty)
            {
                curDomain = Winapi.GetCurrentNetBiosDomainAPI();
            }

            if (curDomain == String.Empty)
            {
                curDomain = GetCurrentNetBiosDomainRegistry(curDomain);
            }

            if (curDomain == String.Empty)
            {
                curDomain = GetCurrentComputerDomainWQL();
            }

            if (domainDns == string.Empty)
            {
                try
                {
                    domainDns = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                }
                catch
                {
                    // ignored
                }
            }

            var isDomain = Winapi.IsInDomain();

            String currentUsername = String.Empty;
            if (!isDomain)
            {
                currentUsername = GetCurrentComputerUsername();
            }

            // The NetBIOS name is stored in lowercase; the DNS name and the user name keep their
            // case.
            scanConfig.CurrentDomain = curDomain.ToLower();
            scanConfig.CurrentDnsDomain = domainDns;

            scanConfig.IsDomain = isDomain;
            scanConfig.CurrentUser = currentUsername;
        }

        /// <summary>
        /// Reads DefaultDomainName from the Winlogon key of HKLM. A missing key returns the passed
        /// value, which the only caller passes as empty; a missing value or any error returns
        /// empty.
        /// </summary>
        private static string GetCurrentNetBiosDomainRegistry(string curDomain)
        {
            try
            {
                var regLocalMachine = Microsoft.Win32.Registry.LocalMachine;
                var regSubKeySoftware = regLocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon");
                if (regSubKeySoftware != null)
                {
                    try
                    {
                        curDomain = regSubKeySoftware.GetValue("DefaultDomainName")?.ToString() ?? string.Empty;
                    }
                    catch
                    {
                        curDomain = String.Empty;
                    }
                    regSubKeySoftware.Close();
                }
                regLocalMachine.Close();
            }
            catch (Exception ex)
            {
                PrineMex.Logging.Logger.Info(ex, "Error during get current domain information");
                curDomain = String.Empty;
            }

            return curDomain;
        }

        /// <summary>
        /// Reads the domain property of this machine's Win32_ComputerSystem instance. A null value
        /// or any WMI error gives empty, and the object is disposed in every case.
        /// </summary>
        private static string GetCurrentComputerDomainWQL()
        {
            string name;
            ManagementObject mgmtObj = null;
            try
            {
                mgmtObj = new ManagementObject("Win32_ComputerSystem.Name='" + Environment.MachineName + "'");
                mgmtObj.Get();
                name = mgmtObj[@"domain"]?.ToString() ?? string.Empty;
            }
            catch (Exception ex)
            {
                PrineMex.Logging.Logger.Info(ex, "Error during get current domain information by using ManagementObject for machinename=" + Environment.MachineName);
                name = String.Empty;
            }
            finally
            {
                mgmtObj?.Dispose();
            }
            return name;
        }

        /// <summary>
        /// Finds the interactive user through three WMI fallbacks: the UserName of
        /// Win32_ComputerSystem, skipping values that contain the excluded name, then the owner of
        /// an explorer.exe process, then users of interactive logon sessions. The result is
        /// rewritten as a local account, so CORP\bob and bob both become .\bob; when nothing is
        /// found the result is empty.
        /// </summary>
        private static string GetCurrentComputerUsername()
        {
            var username = String.Empty;
            try
            {
                using (var mgmtObservableCollectionDisposer = new ManagementObjectDisposer())
                {
                    var mgmtObj =
                        mgmtObservableCollectionDisposer.Get(@"Select UserName from Win32_ComputerSystem")
                            .OfType<ManagementObject>()
                            .FirstOrDefault();

                    if (mgmtObj != null && mgmtObj[@"Username"] != null && !mgmtObj[@"Username"].ToString().ToLowerInvariant().Contains("__vmware_user__"))
                    {
                        username = mgmtObj[@"UserName"].ToString();
                    }
                }
            }
            catch
            {
                username = String.Empty;
            }

            if (string.IsNullOrWhiteSpace(username))
            {
                try
                {
                    var queryProcessOwner = "Select handle from win32_process where name ='explorer.exe'";
                    using (var mgmtObservableCollectionDisposer = new ManagementObjectDisposer())
                    {
                        username = ComputerUserNameProcessOwner(queryProcessOwner, mgmtObservableCollectionDisposer, username);
                    }
                }
                catch
                {
                    username = String.Empty;
                }
            }

            if (string.IsNullOrWhiteSpace(username))
            {
                try
                {
                    using (var mgmtObservableCollectionDisposer = new ManagementObjectDisposer())
                    {
                        // LogonType 2 and 11 select interactive and cached-interactive sessions.
                        // Each session with an associated user overwrites username, so the last
                        // such session wins.
                        foreach (var result in mgmtObservableCollectionDisposer.Get(
                                     @"Select LogonID from Win32_LogonSession Where LogonType = 2 or LogonType = 11"))
                        {
                            using (var logonUserDisposer = new ManagementObjectDisposer())
                            {
                                var queryOptions = new EnumerationOptions { Rewindable = false, ReturnImmediately = true };

                                username = ComputerUserNameLogonProcess(logonUserDisposer, username, queryOptions, result[@"LogonId"]?.ToString());
                            }
                        }
                    }
                }
                catch
                {
                    username = string.Empty;
                }
            }

            try
            {
                if (String.IsNullOrWhiteSpace(username))
                {
                    username = string.Empty;
                }
                else if (username.Contains('\\'))
                {
                    // The range keeps the backslash: CORP\bob becomes "." + "\bob", which is
                    // .\bob.
                    username = "." + username[username.IndexOf("\\", StringComparison.Ordinal)..];
                }
                else
                {
                    username = @".\" + username;
                }
            }
            catch
            {
                username = String.Empty;
            }

            return username;
        }

        /// <summary>
        /// Lists the Win32_LoggedOnUser associators of one logon session and returns the caption of
        /// the last one; with none, the passed username comes back unchanged. The non-rewindable,
        /// return-immediately options stream the results.
        /// </summary>
        private static string ComputerUserNameLogonProcess(ManagementObjectDisposer queryManagementDisposer, string username, EnumerationOptions queryOptions, string logonId)
        {
            var query = "Associators of " + @"{Win32_LogonSession.LogonId=" + logonId + @"} Where AssocClass=Win32_LoggedOnUser Role=Dependent";
            foreach (var result in queryManagementDisposer.Get(query, null, queryOptions))
            {
                var process = (ManagementObject)result;
                username = process["caption"].ToString();
            }
            return username;
        }

        /// <summary>
        /// Calls GetOwner on each matching process, which fills args with the user and then the
        /// domain; only the user part is kept. The last process wins, and a null owner gives empty.
        /// </summary>
        private static string ComputerUserNameProcessOwner(string queryProcessOwner, ManagementObjectDisposer queryObservableCollectionDisposer, string username)
        {
            var queryCollection = queryObservableCollectionDisposer.Get(queryProcessOwner);

            foreach (var result in queryCollection)
            {
                var args = new string[2];
                ((ManagementObject)result).InvokeMethod(@"GetOwner", args);
                username = args[0] ?? string.Empty;
            }

            return username;
        }

        /// <summary>
        /// Appends the IP stack's DNS suffix unless the host name already contains it, so pc1 with
        /// corp.local gives pc1.corp.local. An empty suffix always counts as contained, so the bare
        /// host name is returned.
        /// </summary>
        public static string GetFqdn()
        {
            var domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            var hostName = Dns.GetHostName();

            return !hostName.Contains(domainName) ? hostName + "." + domainName : hostName;
        }

        /// <summary>
        /// Collects all entries of a subtree search in pages of 500 with a three-minute timeout,
        /// following the server's paging cookie until it comes back empty. The domain-scope option
        /// asks the server not to return referrals to other domains. Any error is logged to the
        /// database and the entries gathered so far are returned, so a failure looks like a short
        /// result.
        /// </summary>
        public List<SearchResultEntry> PerformPagedSearch(LdapConnection connection, string baseDN, string filter, string[] attributes, string adsiDomainName, bool checkDomain)
        {
            // These settings are set on the caller's connection and stay on it after the search.
            connection.SessionOptions.ProtocolVersion = 3;
            connection.Timeout = new TimeSpan(0, 3, 0);

            var foundEntries = new List<SearchResultEntry>();

            var pagedLdapRequest = new SearchRequest(baseDN, filter, LdapSearchScope.Subtree, attributes)
            {
                Scope = LdapSearchScope.Subtree
            };

            var pageResultRequestControl = new PageResultRequestControl(500);
            pagedLdapRequest.Controls.Add(pageResultRequestControl);

            var searchOptionsRequestControl = new SearchOptionsControl(SearchOption.DomainScope);
            pagedLdapRequest.Controls.Add(searchOptionsRequestControl);

            try
            {
                do
                {
                    var searchResponse = connection.SendRequest(pagedLdapRequest) as SearchResponse;

                    // A response of any other type ends paging with what has been gathered so far.
                    if (searchResponse == null)
                        break;

                    var responseControls = searchResponse.Controls.OfType<PageResultResponseControl>().ToList();

                    // The cookie is copied back into the same request control, so the next
                    // SendRequest asks for the following page.
                    if (responseControls.Any())
                        pageResultRequestControl.Cookie = responseControls[0].Cookie;

                    AddSearchResultEntries(searchResponse, foundEntries, checkDomain, adsiDomainName);

                } while (pageResultRequestControl.Cookie.Length != 0);
            }
            catch (Exception ex)
            {
                DbLogging.LogToDB(ScanningErrorType.LdapError, $"Path: {baseDN} Domain: {adsiDomainName} {ex.Message}", scanConfig.ThisServer);
            }

            return foundEntries;
        }

        /// <summary>
        /// With checkDomain, an entry is kept only if its DN from the first dc= equals
        /// adsiDomainName, ignoring case. CN=Bob,OU=Staff,DC=corp,DC=local matches
        /// dc=corp,dc=local, while an entry in DC=sub,DC=corp,DC=local or one with no dc= is
        /// dropped.
        /// </summary>
        private static void AddSearchResultEntries(SearchResponse searchResponse, List<SearchResultEntry> foundEntries, bool checkDomain, string adsiDomainName)
        {
            foreach (SearchResultEntry entry in searchResponse.Entries)
            {
                if (checkDomain)
                {
                    int idxDC = entry.DistinguishedName.IndexOf("dc=", StringComparison.OrdinalIgnoreCase);
                    if (idxDC >= 0)
                    {
                        string dn = entry.DistinguishedName;
                        int idx = idxDC;
                        if (String.Equals(dn.Substring(idx, dn.Length - idx), adsiDomainName,
                                StringComparison.InvariantCultureIgnoreCase))
                        {
                            foundEntries.Add(entry);
                        }
                    }
                }
                else
                {
                    foundEntries.Add(entry);
                }
            }
        }

        /// <summary>
        /// Checks which account names still exist and whether they are disabled. The domain must
        /// resolve first; then all names are searched with the credential
        /// GetCorrectCredentialForDomain picks. Names the failing batch left unanswered are retried
        /// one at a time with every other stored credential, sleeping throttleTime ms after each
        /// attempt, and a later result replaces an earlier one. Errors are logged and whatever was
        /// found is returned; an unresolvable domain gives an empty dictionary.
        /// </summary>
        [CLSCompliant(false)]
        public Dictionary<string, AdObjectStatusInfo> GetADObjectsStatuses(List<string> names, string domain, Hashtable domainsNotAvailableList, LogSection logSection, int throttleTime)
        {
            var statusesResult = new Dictionary<string, AdObjectStatusInfo>();

            try
            {
                var missingUsersOrGroups = new List<string>();

                var fqdn = ResolveDomainDns(domain, domainsNotAvailableList, logSection);

                if (!string.IsNullOrWhiteSpace(fqdn))
                {
                    var currentCredentials = GetCorrectCredentialForDomain(domain, logSection);

                    GetObjectExistsInAD(names, new Tuple<string, string>(domain, fqdn), logSection, currentCredentials, statusesResult, missingUsersOrGroups, throttleTime);

                    if (missingUsersOrGroups.Count == 0)
                    {
                        return statusesResult;
                    }

                    // When no credential worked, currentCredentials is null and Equals against it
                    // is false, so every stored credential is kept for the retries.
                    var debugCredentials = scanConfig.CredentialManager.GetAllCredentialsForDomain(domain, logSection).Get(CredentialFamily.Windows).Where(e => !e.Equals(currentCredentials)).ToList();
                    foreach (var missingObject in missingUsersOrGroups)
                    {
                        foreach (var debugCredential in debugCredentials)
                        {
                            GetObjectExistsInAD(new List<string> { missingObject }, new Tuple<string, string>(domain, fqdn), logSection, debugCredential, statusesResult, null, throttleTime);
                            Thread.Sleep(throttleTime);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                PrineMex.Logging.Logger.Info(e, "Error during check if an object exists in Active Directory for: " + domain);
            }

            return statusesResult;
        }

        /// <summary>
        /// Binds once to the domain's DNS name with the credential, or with nulls for a blank
        /// username, and looks up each name by sAMAccountName. It stores an AdObjectStatusInfo with
        /// the path and the credential used. An exception stops the batch, and names without a
        /// result yet are added to missingUsersOrGroups when a list was given. Example: for a, b, c
        /// with a failure on b, a is recorded while b and c are added.
        /// </summary>
        private void GetObjectExistsInAD(List<string> names, Tuple<string, string> fqdn, LogSection logSection, ICredential cachedDomain, Dictionary<string, AdObjectStatusInfo> statusesResult, List<string> missingUsersOrGroups, int throttleTime)
        {
            SearchResult ldapObject;
            DirectoryEntry adsiEntry;
            var password = string.IsNullOrWhiteSpace(cachedDomain?.Username) ? null : cachedDomain.Password.SecureStringToString();
            var username = string.IsNullOrWhiteSpace(cachedDomain?.Username) ? null : cachedDomain.Username;
            DirectorySearcher directorySearch;

            var filter = string.Empty;
            var path = string.Empty;

            try
            {
                using (adsiEntry = ldapConnectionCreator.GetDirectoryEntry(logSection, fqdn.Item2, fqdn.Item1, username, password))
                using (directorySearch = new DirectorySearcher(adsiEntry))
                {
                    foreach (var name in names)
                    {
                        ldapObject = GetSearchResult(name, adsiEntry, directorySearch, out path, out filter);
                        statusesResult[name] = new AdObjectStatusInfo(username, password, ldapObject?.Path, cachedDomain?.DisplayName, true, false);
                        statusesResult[name].StillExists = ldapObject != null;

                        if (ldapObject is not null && ldapObject.Properties is not null && ldapObject.Properties.Contains("userAccountControl") && ldapObject.Properties["userAccountControl"].Count > 0)
                        {
                            // A set 0x0002 bit in userAccountControl marks the account disabled:
                            // 514 = 512 + 2 is disabled, 512 is not.
                            var userAccountControl = int.Parse(ldapObject.Properties["userAccountControl"][0].ToString() ?? string.Empty);
                            if ((userAccountControl & 0x0002) != 0)
                                statusesResult[name].IsDisabled = true;
                        }

                        PrineMex.Logging.Logger.LogSection(logSection, LogLevel.Trace,
                            $"AD object {name}: exists = {statusesResult[name].StillExists}, disabled = {statusesResult[name].IsDisabled}");

                        Thread.Sleep(throttleTime);
                    }
                }
            }
            catch (Exception e)
            {
                PrineMex.Logging.Logger.DBG(e,
                    $"Error returning AD result during object exists in AD while trying credential: ${cachedDomain?.DisplayName} (path:{path}, filter:{filter})");
                missingUsersOrGroups?.AddRange(names.Where(name => !statusesResult.ContainsKey(name)));
            }
        }

        /// <summary>
        /// Escapes the backslash first, then parentheses and asterisk, then uppercases, so a(b)
        /// becomes A\28B\29. The path and filter are handed back for the caller's error log.
        /// </summary>
        private static SearchResult GetSearchResult(string name, DirectoryEntry adsiEntry, DirectorySearcher directorySearch, out string path, out string filter)
        {
            var escaped = name.Replace("\\", "\\5c").Replace("(", "\\28").Replace(")", "\\29").Replace("*", "\\2a").ToUpper();
            filter = @"(sAMAccountName=" + escaped + ")";
            path = adsiEntry?.Path;
            directorySearch.Filter = filter;
            directorySearch.SearchScope = SearchScope.Subtree;
            return directorySearch.FindOne();
        }

        /// <summary>
        /// Grab the domain controllers and the password age restrictions of a domain
        /// </summary>
        /// <param name="adPath">The ADSI path of the domain</param>
        /// <param name="domainControllerPath">The domain controller to connect to</param>
        /// <param name="domain">The domain</param>
        /// <param name="credential">The credential used for the connection</param>
        /// <param name="credentialDisplayName">The display name of the credential</param>
        /// <param name="credentialType">The type of the credentials</param>
        /// <returns></returns>
        private Dictionary<string, object> FetchDomainRelatedAdData(string adPath, string domainControllerPath, Utilities.BaseClasses.Domain domain, NetworkCredential credential, string credentialDisplayName, AuthType credentialType)
        {
            // Opens one connection to the given host and reads two things into a new dictionary:
            // the computers under ou=Domain Controllers as (name, writable) pairs, and the domain
            // object's minimum and maximum password age. The DC list key is always added, possibly
            // empty; a missing policy attribute leaves its key out.
            PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, "Fetching extra AD data from domain controller " + domainControllerPath + ".");
            var extraInfo = new Dictionary<string, object>();

            string[] ouAttributes = { "cn", "sAMAccountName", "msDS-isRODC", "dNSHostName" };
            string[] pwdAttributes = { "cn", "sAMAccountName", "minPwdAge", "maxPwdAge" };

            Exception exception = null;
            AuthType? authenticationType = credentialType;
            using var connection = new LsLdapConnection(ldapConnectionCreator, null, domainControllerPath, credential, credentialDisplayName, LogSection.ImportScheduledAssets, ref exception, ref authenticationType, credentialType);
            // Get domain controllers from AD
            PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, "Fetching domain controllers.");
            var result = PerformPagedSearch(connection.Connection, "ou=Domain Controllers," + adPath, "(objectCategory=computer)", ouAttributes, domain.ADSIName, true);

            var domainControllers = new List<Tuple<string, bool>>();
            var dclogold = new List<string>();
            foreach (var sr in result)
            {
                // A DC is writable unless msDS-isRODC is present and parses as true: TRUE gives
                // read-only, while a missing or unparseable value gives writable.
                var dcWritable = !sr.Attributes.Contains("msDS-IsRodc") || !bool.TryParse(sr.Attributes["msDS-IsRodc"][0].ToString(), out var rodc) || !rodc;
                // Uses dNSHostName when present, else the value of the first RDN: CN=DC1,OU=Domain
                // Controllers,... gives DC1.
                var name = sr.Attributes.Contains("dNSHostName") ? sr.Attributes["dNSHostName"][0].ToString() : sr.DistinguishedName.Substring(3, sr.DistinguishedName.IndexOf(',') - 3);
                domainControllers.Add(new Tuple<string, bool>(name, dcWritable));
                dclogold.Add(name + ": " + (dcWritable ? "writable" : "read only"));
            }

            extraInfo.Add(ExtraAdUserParameter.DomainControllers.GetDescription(), domainControllers);
            PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, $"Found {domainControllers.Count} domain controllers. " + string.Join(", ", dclogold));

            // Get password age restrictions
            PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, "Fetching password age restrictions.");
            var result2 = PerformPagedSearch(connection.Connection, adPath, "(&(objectCategory=domain)(minPwdAge=*)(maxPwdAge=*))", pwdAttributes, domain.ADSIName, true);

            if (result2.Count <= 0) return extraInfo;
            if (result2[0].Attributes.Contains("minpwdage") && long.TryParse(result2[0].Attributes["minpwdage"][0].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out long minPwdAge))
            {
                // Both stored values are negative in the directory. Dividing by the negative
                // constant makes them positive, and the int cast truncates, so -36288000000000 /
                // -864000000000 gives 42. Zero stays 0.
                extraInfo.Add(ExtraAdUserParameter.MinPwdAge.GetDescription(), minPwdAge == 0 ? 0 : (int)(minPwdAge / -864000000000));
                PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, "Successfully fetched minimum password age.");
            }

            if (!result2[0].Attributes.Contains("maxpwdage") || !long.TryParse(result2[0].Attributes["maxpwdage"][0].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var maxPwdAge)) return extraInfo;
            // Special case, max password value of 0 means forever
            extraInfo.Add(ExtraAdUserParameter.MaxPwdAge.GetDescription(), maxPwdAge == 0 ? 0 : (int)(maxPwdAge / -864000000000));
            PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, "Successfully fetched maximum password age.");
            return extraInfo;
        }

        /// <summary>
        /// Fetch all the last logons for a certain OU for all domain controllers
        /// </summary>
        /// <param name="ouPath">The OU for which to get the last logons</param>
        /// <param name="allDomainControllers">A list of all the domain controllers</param>
        /// <param name="netbiosName">The NetBIOS name of the domain</param>
        /// <param name="prefixPath">Domain controller to skip</param>
        /// <returns>A dictionary of distinguishedname=lastlogons</returns>
        private Dictionary<string, List<long>> GetAllLastLogonForOU(string ouPath, List<Tuple<string, bool>> allDomainControllers, string netbiosName, string prefixPath)
        {
            // Queries every DC whose name differs from prefixPath and gathers, per DN, one
            // lastLogon value from each DC that returned it. Example: Bob at 100 on dc1 and 250 on
            // dc2 gives {Bob's DN: [100, 250]}, and a user seen on only one DC gets a one-element
            // list. Each DC query picks its own working credential.
            PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, "Fetching last logons for users in " + ouPath + ".");

            var lastLogonTimesums = new Dictionary<string, List<long>>();
            //there is no way of way you can query AD for a user's lasttimelogged on, you have to find it for each user and it's deprecated after windows 2000 anyway.
            foreach (var dc in allDomainControllers)
            {
                if (dc.Item1 != prefixPath)
                {
                    PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, $"Fetching last logons for domain controller {dc}.");
                    var lastusers = GetAllLastLogonForOU(ouPath, dc.Item1, netbiosName);
                    PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Debug, $"{lastusers.Count} user logons found.");

                    foreach (var logon in lastusers)
                    {
                        try
                        {
                            if (lastLogonTimesums.ContainsKey(logon.Key))
                            {
                                lastLogonTimesums[logon.Key].Add(logon.Value);
                            }
                            else
                            {
                                lastLogonTimesums.Add(logon.Key, new List<long> { logon.Value });
                            }
                        }
                        catch (Exception ex)
                        {
                            PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Error, ex, $"Error adding logon value {logon.Value} to dictionary.");
                        }
                    }
                }
            }

            return lastLogonTimesums;
        }

        /// <summary>
        /// Connects to one DC with the first working stored credential for the domain and returns
        /// each person's lastLogon keyed by DN. ADSIName comes from the OU path, so
        /// cn=bob,ou=staff,dc=corp,dc=local gives dc=corp,dc=local, which limits results to that
        /// domain.
        /// </summary>
        private Dictionary<string, long> GetAllLastLogonForOU(string ouPath, string domainControllerPath, string netBiosName)
        {
            // Connect to AD
            var result = new Dictionary<string, long>();

            // https://msdn.microsoft.com/en-us/library/windows/desktop/aa746475(v=vs.85).aspx
            string[] attributes = { "cn", "sAMAccountName", "lastLogon" };

            var domain = new Utilities.BaseClasses.Domain
            {
                DnsName = domainControllerPath,
                NetbiosName = netBiosName.Trim(),
                ADSIName = StringHelpers.ConvertDnsToAdsi(StringHelpers.GetDnsDomainFromAdsiPath(ouPath).Trim()).ToLower()
            };

            var cachedDomain = scanConfig.CredentialManager.GetAllCredentialsForDomain(domain.NetbiosName, LogSection.ImportScheduledAssets).Get(CredentialFamily.Windows);
            var invalidCredentials = new List<ICredential>();
            var error = string.Empty;
            var credential = new NetworkCredential();
            var credentialDisplayName = string.Empty;

            using (var connection = new LsLdapConnection(ldapConnectionCreator, domain, netBiosName, domainControllerPath, cachedDomain, invalidCredentials, scanConfig, LogSection.ImportScheduledAssets, ScanningErrorType.AdEnumActive, ref error, ref credential, ref credentialDisplayName, false, AuthType.Anonymous))
            {
                // When no credential binds there is no connection, and an empty dictionary is
                // returned.
                if (connection.Connection != null)
                {
                    var adObjectCountResult = PerformPagedSearch(connection.Connection, ouPath, "(&(objectCategory=person)(objectSid=*)(!samAccountType:1.2.840.113556.1.4.804:=3))", attributes, domain.ADSIName, true);
                    foreach (var sr in adObjectCountResult)
                    {
                        GetDataForAllLastLogon(sr, result);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Entries without lastLogon are ignored. For a DN seen twice the larger value is kept, so
        /// 100 then 250 stores 250. A non-numeric value is logged and skipped.
        /// </summary>
        private static void GetDataForAllLastLogon(SearchResultEntry sr, Dictionary<string, long> tsums)
        {
            var lastLogon = (sr.Attributes.Contains("lastLogon") ? sr.Attributes["lastLogon"][0].ToString() : null);
            if (lastLogon == null)
                return;

            try
            {
                long longLastLogon = long.Parse(lastLogon);

                if (tsums.ContainsKey(sr.DistinguishedName))
                {
                    if (longLastLogon > tsums[sr.DistinguishedName])
                        tsums[sr.DistinguishedName] = longLastLogon;
                }
                else
                {
                    tsums.Add(sr.DistinguishedName, longLastLogon);
                }
            }
            catch (Exception ex)
            {
                PrineMex.Logging.Logger.LogSection(LogSection.ImportScheduledAssets, LogLevel.Error, ex, $"Trying to add logon {lastLogon} with user {sr.DistinguishedName}.");
            }
        }
    }
}
