/*
 * Removes stored directory groups that the directory reports as no longer existing, as one step of
 * a server's cleanup run. Cleanup opens its own connection and context and loads every group with
 * its directory object. Only when the server row enables it does Cleanup pass them to
 * RemoveNotFoundAdGroups, which queries statuses one domain at a time and deletes missing groups
 * one by one. The shared AdGroup status moves from Starting to Complete, or to Error when an
 * exception reaches Cleanup.
 */
using PrineMex.Domain.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using PrineMex.DL;
using PrineMex.IBL.ActiveDirectory;
using PrineMex.IBL.DatabaseCache;
using PrineMex.Interfaces;
using PrineMex.Logging;
using PrineMex.Utilities.Data;
using PrineMex.BL;

namespace PrineMex.AdCleanup
{
    public class AdGroupCleanup
    {
        private readonly ITsysASServersCachedRow server;
        private readonly IActiveDirectory activeDirectory;
        private readonly IAdGroupManager adGroupManager;
        private readonly IDB db;
        /// <summary>
        /// Keyed by lowercase domain name; groups in a domain whose key is present are never
        /// checked. The same table is handed to the status query.
        /// </summary>
        private readonly Hashtable domainsNotAvailableList;
        private readonly IScanConfig scanConfig;
        /// <summary>
        /// Milliseconds slept after each removal attempt, also passed to the status query; the
        /// default 0 makes Thread.Sleep only yield.
        /// </summary>
        private readonly int throttleTime;

        public AdGroupCleanup(IDB db, ITsysASServersCachedRow server, IActiveDirectory activeDirectory, IAdGroupManager adGroupManager, Hashtable domainsNotAvailableList, IScanConfig scanConfig, int throttleTime = 0)
        {
            this.db = db ?? throw new ArgumentNullException(nameof(db));
            this.server = server ?? throw new ArgumentNullException(nameof(server));
            this.activeDirectory = activeDirectory ?? throw new ArgumentNullException(nameof(activeDirectory));
            this.adGroupManager = adGroupManager ?? throw new ArgumentNullException(nameof(adGroupManager));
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
                        Logger.LogSection(LogSection.Cleanup, LogLevel.Debug3, "Cleanup AD groups");
                        scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.AdGroup = CleanupStatus.Starting;
                        var allgroups = adGroupManager.GetAllIncludingAdObjects(e);
                        if (server.RemoveNotFoundAdGroups)
                            RemoveNotFoundAdGroups(e, allgroups);
                        // Also reached when removal is switched off or when RemoveNotFoundAdGroups
                        // logged and swallowed its own errors, so Complete does not mean every
                        // group was checked.
                        scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.AdGroup = CleanupStatus.Complete;
                    }
                }
            }
            catch (Exception e)
            {
                // The null check keeps a missing cached configuration from raising a second
                // exception that would replace the one rethrown below.
                if (scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration != null)
                {
                    scanConfig.CleanupConfigurationCache.ThisServerCachedConfiguration.AdGroup = CleanupStatus.Error;
                }

                throw;
            }
        }

        private void RemoveNotFoundAdGroups(DatabaseContext e, List<PrineMex.Domain.ActiveDirectory.AdGroup> groups)
        {
            try
            {
                Logger.LogSection(LogSection.Cleanup, LogLevel.Debug3, $"Cleanup RemoveNotFoundAdGroups ({groups.Count})");
                // Groups without a directory object or domain are skipped. The availability test
                // lowercases the domain, so Corp.Local looks up corp.local. Grouping uses the
                // domain exactly as stored, so differently cased spellings form separate batches.
                var userDomainMapping = groups.Where(e => e.AdObject != null && e.AdObject.Domain != null
                                    && !domainsNotAvailableList.ContainsKey(e.AdObject.Domain.ToLowerInvariant()))
                                    .GroupBy(e => e.AdObject.Domain).ToDictionary(e => e.Key, e => e.ToList());
                foreach (var domain in userDomainMapping.Keys)
                {
                    Dictionary<string, AdObjectStatusInfo> statuses = activeDirectory.GetADObjectsStatuses(userDomainMapping[domain].Select(e => e.AdObject.SamAccountName).ToList(), domain, domainsNotAvailableList, LogSection.Cleanup, throttleTime);
                    foreach (var groupsNotInAD in statuses.Where(e => !e.Value.StillExists))
                    {
                        try
                        {
                            // The group is found by a case-sensitive match of its account name
                            // against the status key, taking the first match in this domain's
                            // batch.
                            adGroupManager.Remove(userDomainMapping[domain].FirstOrDefault(e => e.AdObject.SamAccountName.Equals(groupsNotInAD.Key)), e);
                            Logger.DBG("Cleanup RemoveNotFoundAdGroups - " + groupsNotInAD.Key + " removed by AD group cleanup (does not exist in AD)");
                        }
                        catch (Exception exc)
                        {
                            Logger.DBG(exc, "Error during remove groups not in AD: RemoveNotFoundAdGroups");
                        }
                        // Runs after failed removals as well as successful ones; 50 missing groups
                        // at throttleTime 200 spend about ten seconds sleeping.
                        Thread.Sleep(throttleTime);
                    }
                }
            }
            catch (Exception exc)
            {
                // A failure outside a single removal, such as the status query, ends the pass for
                // all remaining domains. It is only logged, so Cleanup still marks the run
                // Complete.
                Logger.Info(exc, "Error during remove groups not in AD: CLEANUP RemoveNotFoundAdGroups ");
            }
        }
    }
}
