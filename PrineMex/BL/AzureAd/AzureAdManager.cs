/*
 * Cleans up stored Microsoft Entra ID data: it deletes the devices of the given assets, users that
 * are disabled, and users or groups that the last scan of their target did not see. The two
 * refresh methods only write a log line. Every query runs on the db's own connection.
 */
using System;
using System.Collections.Generic;
using PrineMex.IBL.AzureAd;
using PrineMex.Logging;
using PrineMex.Utilities.Data;

namespace PrineMex.BL.AzureAd
{
    public class AzureAdManager : IAzureAdManager
    {
        /// <summary>
        /// {0} is the table name. A row counts as not found when its LastSeen is earlier than its
        /// target's LastScanned. A target whose LastScanned is NULL makes the comparison unknown,
        /// so its rows stay.
        /// </summary>
        private const string NotFoundInLastScan = " WHERE LastSeen < (SELECT LastScanned FROM tsysAzureAdScanningTargets t WHERE t.Id = {0}.AzureAdScanningTargetId)";
        private readonly IDB db;

        public AzureAdManager(IDB db)
        {
            this.db = db ?? throw new ArgumentNullException(nameof(db));
        }

        public void DeleteAzureAdDevices(List<int> assetIds)
        {
            // An empty list is skipped because IN () is not valid SQL. The ids are ints, so the
            // joined text holds only digits and commas, for example 3,8,15.
            if (assetIds.Count > 0)
            {
                db.ExecuteNonQuery($"DELETE FROM tblAzureAdDevice WHERE AssetId IN ({string.Join(",", assetIds)})");
            }
        }

        /// <summary>
        /// The details come from Microsoft Graph, which no client of this build reaches: they stay
        /// as the last scan stored them.
        /// </summary>
        public void RefreshAzureAdDeviceDetails()
        {
            Logger.LogSection(LogSection.CleanUp, LogLevel.Info, "Microsoft Entra ID device details are not refreshed: Microsoft Graph can't be reached");
        }

        public void RefreshAzureAdUserDetails()
        {
            Logger.LogSection(LogSection.CleanUp, LogLevel.Info, "Microsoft Entra ID user details are not refreshed: Microsoft Graph can't be reached");
        }

        public void RemoveDisabledAzureAdUsers()
        {
            db.ExecuteNonQuery("DELETE FROM tblAzureAdUser WHERE AccountEnabled = 0");
        }

        public void RemoveNotFoundAzureAdUsers()
        {
            db.ExecuteNonQuery("DELETE FROM tblAzureAdUser" + string.Format(NotFoundInLastScan, "tblAzureAdUser"));
        }

        public void RemoveNotFoundAzureAdGroups()
        {
            db.ExecuteNonQuery("DELETE FROM tblAzureAdGroup" + string.Format(NotFoundInLastScan, "tblAzureAdGroup"));
        }
    }
}
