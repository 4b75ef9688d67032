/*
 * Removes stored directory users that the directory reports as missing or disabled, then refreshes
 * the users that remain. RemoveAdUsers queries statuses for one available domain at a time and
 * deletes accounts according to the server row's flags. It returns the users still active together
 * with the statuses it fetched. RefreshAdUsers then looks up each returned user again and reuses
 * those statuses, so removal must run first. The shared AdUser status moves from Starting to
 * Complete, or to Error when an exception reaches Cleanup.
 */
using PrineMex.Domain;
using PrineMex.Domain.ActiveDirectory;
using PrineMex.Domain.Enums;
using PrineMex.IBL.ActiveDirectory;
using PrineMex.IBL.DatabaseCache;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using PrineMex.DL;
using PrineMex.Utilities.Data;
using System.Linq;
using PrineMex.IBL;
using PrineMex.Interfaces;
using PrineMex.Logging;
using PrineMex.BL;

namespace PrineMex.AdCleanup
{
    public class AdUserCleanup
    {
        private readonly ITsysASServersCachedRow server;
        private readonly IActiveDirectory activeDirectory;
        private readonly IAdUserManager adUserManager;

        private readonly IAssetUserRelationManager assetUserRelationManager;
        private readonly IDB db;
        /// <summary>
        /// Keyed by lowercase domain name; users in a listed domain are neither removed nor
        /// refreshed.
        /// </summary>
        private readonly Hashtable domainsNotAvailableList;
        private readonly IScanConfig scanConfig;
        /// <summary>
        /// Milliseconds slept after each disabled-user removal and after each refresh lookup, also
        /// passed to the status query.
        /// </summary>
        private readonly int throttleTime;

        public AdUserCleanup(IDB db, ITsysASServersCachedRow server, IActiveDirectory activeDirectory, IAdUserManager adUserManager, IAssetUserRelationManager assetUserRelationManager, Hashtable domainsNotAvailableList, IScanConfig scanConfig, int throttleTime = 0)
        {
            this.db = db ?? throw new ArgumentNullException(nameof(db));
            this.server = server ?? throw new ArgumentNullException(nameof(server));
            this.activeDirectory = activeDirectory ?? throw new ArgumentNullException(nameof(activeDirectory));
            this.adUserManager = adUserManager ?? throw new ArgumentNullException(nameof(adUserManager));
            this.assetUserRelationManager = assetUserRelationManager ?? throw new ArgumentNullException(nameof(assetUserRelationManager));
            this.domainsNotAvailableList = domainsNotAvailableList ?? throw new ArgumentNullException(nameof(domainsNotAvailableList));
            this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this.throttleTime = throttleTime;
        }

        public void Cleanup()
        {
            try
            {
                using (IDbConnection edb = db.NewDbConnection())
                {
                    using (var e = new DatabaseContext(edb))
                    {
                        Logger.LogSection(LogSection.Cleanup, LogLevel.Debug3, "Cleanup AD users");
                        scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.AdUser = CleanupStatus.Starting;
                        var users = adUserManager.GetAll(e, domainsNotAvailableList.Keys.Cast<string>().ToList());
                        // The list is replaced by the users that removal kept, so the refresh
                        // below sees only those. disabledUserList carries each domain's fetched
                        // statuses into the refresh.
                        users = RemoveAdUsers(e, users, out var disabledUserList);
                        if (server.REFRADUSERS)
                            RefreshAdUsers(users, edb, disabledUserList);
                        scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.AdUser = CleanupStatus.Complete;
                    }
                }
            }
            catch (Exception e)
            {
                if (scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration != null)
                {
                    scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.AdUser = CleanupStatus.Error;
                }

                throw;
            }
        }

        /// <summary>
        /// When both removal flags are off, the input comes back unchanged with an empty status
        /// map. Otherwise the result holds only users reported as existing and enabled, leaving out
        /// users in unavailable domains and users absent from the status result. If an exception
        /// escapes, the partial list built so far is returned, so later domains are neither cleaned
        /// nor refreshed.
        /// </summary>
        private List<AdUser> RemoveAdUsers(DatabaseContext e, List<AdUser> users, out Dictionary<string, Dictionary<string, AdObjectStatusInfo>> disabledUserList)
        {
            var tmpUsers = users;
            disabledUserList = new Dictionary<string, Dictionary<string, AdObjectStatusInfo>>();
            if (!server.RMADUSER && !server.RMDIUSER)
                return tmpUsers;
            List<AdUser> brandingForkedAdUsers = new List<AdUser>();
            try
            {
                if (server.RMADUSER)
                    Logger.LogSection(LogSection.Cleanup, LogLevel.Debug3, $"Cleanup RMADUSER ({tmpUsers.Count})");
                if (server.RMDIUSER)
                    Logger.LogSection(LogSection.Cleanup, LogLevel.Debug3, $"Cleanup RMDIUSER ({tmpUsers.Count})");
                // Domains are grouped by their stored spelling but checked for availability in
                // lowercase, so CORP and corp form separate batches tested against the same key.
                var userDomainMapping = tmpUsers.GroupBy(e => e.Userdomain).ToDictionary(db => db.Key, id => id.ToList());
                foreach (string domain in userDomainMapping.Keys)
                {
                    if (domainsNotAvailableList.ContainsKey(domain.ToLower()))
                        Logger.LogSection(LogSection.Cleanup, LogLevel.Debug3, $"Cleanup RMADUSER/RMDIUSER - Users in {domain} skipped due to domain unavailable");
                    else
                    {
                        Dictionary<string, AdObjectStatusInfo> statuses = activeDirectory.GetADObjectsStatuses(userDomainMapping[domain].Select(m => m.Username).ToList(), domain, domainsNotAvailableList, LogSection.Cleanup, throttleTime);
                        // Saved per domain so RefreshAdUsers can pass each user's already-fetched
                        // status to the lookup.
                        disabledUserList[domain] = statuses;
                        if (server.RMADUSER) RMADUSER(e, statuses, domain);
                        if (server.RMDIUSER) RMDIUSER(e, statuses, domain);
                        // Each status key is mapped back to a user by exact username match over
                        // the whole loaded list, taking the first match.
                        brandingForkedAdUsers.AddRange(statuses.Where(m => !m.Value.IsDisabled && m.Value.StillExists).Select(m => tmpUsers.FirstOrDefault(t => t.Username.Equals(m.Key))).ToList());
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Info(exc, "Error during remove users not in AD: CLEANUP RMADUSER ");
            }
            return brandingForkedAdUsers;
        }

        /// <summary>
        /// Removes both the user record and its asset-user relations for each account reported
        /// disabled. A failure on one account is logged, and the loop moves on after pausing.
        /// </summary>
        private void RMDIUSER(DatabaseContext e, Dictionary<string, AdObjectStatusInfo> statuses, string domainName)
        {
            foreach (var disabledUser in statuses.Where(m => m.Value.IsDisabled))
            {
                try
                {
                    adUserManager.RemoveBy(disabledUser.Key, domainName, e);
                    assetUserRelationManager.RemoveBy(disabledUser.Key, domainName, e);
                    Logger.DBG("Cleanup RMDIUSER - " + $"{domainName}\\{disabledUser.Key}" + " removed by AD disabled user cleanup (disabled in AD)");
                }
                catch (Exception exc)
                {
                    Logger.DBG(exc, "RMDIUSER");
                }
                Thread.Sleep(throttleTime);
            }
        }
        /// <summary>
        /// Removes the user record of each account reported as no longer existing. Unlike RMDIUSER,
        /// it makes no asset-user relation call and does not pause between removals.
        /// </summary>
        private void RMADUSER(DatabaseContext e, Dictionary<string, AdObjectStatusInfo> statuses, string domainName)
        {
            foreach (var usersNotInAD in statuses.Where(e => !e.Value.StillExists))
            {
            try
            {
                adUserManager.RemoveBy(usersNotInAD.Key, domainName, e);
                Logger.DBG("Cleanup RMADUSER - " + $"{domainName}\\{usersNotInAD.Key}" + " removed by AD user cleanup (does not exist in AD)");
            }
            catch (Exception exc)
            {
                Logger.DBG(exc, "Error during remove users not in AD: RMADUSER");
            }
        }
        }

        /// <summary>
        /// A fresh dnsList is created for each domain and passed by reference into every lookup for
        /// that domain, so anything stored in it is shared only within one domain. The try spans
        /// the whole loop, so one failing lookup stops the refresh of every remaining user.
        /// </summary>
        private void RefreshAdUsers(List<AdUser> users, IDbConnection connection, Dictionary<string, Dictionary<string, AdObjectStatusInfo>> disabledUserList)
        {
            try
            {
                Logger.LogSection(LogSection.Cleanup, LogLevel.Debug3, "Cleanup REFRADUSERS");
                foreach (var userDomainMapping in users.Where(db => !domainsNotAvailableList.ContainsKey(db.Userdomain.ToLower())).GroupBy(ex => ex.Userdomain).ToDictionary(ex => ex.Key, id => id.ToList()))
                {
                    Dictionary<string, dynamic> dnsList = new Dictionary<string, dynamic>();
                    Logger.LogSection(LogSection.Cleanup, LogLevel.Debug3, $"Cleanup REFRADUSERS - domain: {userDomainMapping.Value.First().Userdomain} ({userDomainMapping.Value.Count})");
                    foreach (AdUser user in userDomainMapping.Value)
                    {
                        AdObjectStatusInfo disabledUser = null;
                        // Users without a fetched status get null, as every user does when removal
                        // was switched off.
                        if (disabledUserList != null &&
                            disabledUserList.ContainsKey(user.Userdomain) &&
                            disabledUserList[user.Userdomain].ContainsKey(user.Username))
                        {
                            disabledUser = disabledUserList[user.Userdomain][user.Username];
                        }
                        activeDirectory.UserLookup(user.Username, user.Userdomain, domainsNotAvailableList, connection, ref dnsList, true, disabledUser);
                        // With 300 users and throttleTime 100, the refresh sleeps about 30 seconds
                        // in total.
                        Thread.Sleep(throttleTime);
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Info(exc, "CLEANUP REFRADUSERS ");
            }
        }
    }
}
