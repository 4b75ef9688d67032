/*
 * Gathers the top bar's alert menu data in one GetViewModel call: the licence, the user's helpdesk
 * cache, the asset count and the cloud configurations.
 */
using System;
using System.Collections.Generic;
using LS.Controllers;
using LS.DAL;
using LS.Models.Cloud;
using LS.WS.Exclude;

namespace LS.Models
{
    /// <summary>What the alert menus of the top bar (MainMaster/MenuNotifications.aspx) show.</summary>
    public class MenuNotificationsViewModel
    {
        public JsHelpdeskCache HdCache { get; set; }
        public License License { get; set; }
        public int AssetCount { get; set; }
        /// <summary>
        /// Empty when the licence grants feature access; otherwise "status=" followed by the
        /// licence status as an integer, for the warning link.
        /// </summary>
        public string FeatureWarningQuerystring { get; set; }
        public List<CloudConfiguration> DsCloudConfig { get; set; }
        /// <summary>
        /// As GetViewModel builds it, this is always the single status NotFullyConfigured.
        /// </summary>
        public List<CloudConfigurationStatus> CloudConfigurationErrorStatuses { get; set; }

        public static MenuNotificationsViewModel GetViewModel()
        {
            License license = License.Current();
            User user = User.Current();
            // Only agents get their cache's menu notifications refreshed before it becomes
            // HdCache; other users' cache is passed on unchanged.
            if (user.IsAgent()) user.Cache.RefreshMenuNotifications(user);
            return new MenuNotificationsViewModel
            {
                HdCache = user.Cache,
                License = license,
                AssetCount = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblAssets")),
                FeatureWarningQuerystring = license.HasAccessToFeatures() ? "" : "status=" + (int)license.Status,
                DsCloudConfig = new CloudConfigurationController(new CloudConfigurationRepository()).GetConfigurations(),
                CloudConfigurationErrorStatuses = new List<CloudConfigurationStatus> { CloudConfigurationStatus.NotFullyConfigured }
            };
        }
    }
}
