/*
 * Builds what the installation status menu shows in one call to GetViewModel. It reads the current
 * license and user, keeps each notification that is not hidden and whose permission the user
 * holds, and then loads each feature that is not hidden, also copying the gated ones into
 * GatedFeatures. ShowNewFeatures and TotalCount are worked out from these lists each time they are
 * read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LS.Enums;
using LS.Enums.Notification;

namespace LS.Models
{
    /// <summary>What the installation status menu (MainMaster/WarningsFeaturesInfo.aspx) shows: the alerts of the installation
    /// the user's role may see, the new features, and the features the license doesn't give.</summary>
    public class WarningsFeaturesInfoViewModel
    {
        public License License { get; set; }
        /// <summary>
        /// Empty when the license gives access to features; otherwise "status=" plus the status as
        /// a number, so a status whose value is 3 gives "status=3".
        /// </summary>
        public string FeatureWarningQuerystring { get; set; }
        public List<LocalInstallationNotification> LocalInstallationNotifications { get; set; } = new List<LocalInstallationNotification>();
        public List<NewFeature> NewFeatures { get; set; } = new List<NewFeature>();

        /// <summary>Icon, name and page of each feature that needs a license.</summary>
        public List<string[]> GatedFeatures { get; set; } = new List<string[]>();

        public bool ShowNewFeatures
        {
            get { return NewFeatures.Count > 0; }
        }

        public int TotalCount
        {
            // Gated features count only when the license lacks feature access. For example, 2
            // notifications and 3 features with 1 of them gated give 2+3+1 = 6 without access, and
            // 5 with it.
            get { return LocalInstallationNotifications.Count + NewFeatures.Count + (License.HasAccessToFeatures() ? 0 : GatedFeatures.Count); }
        }

        public static WarningsFeaturesInfoViewModel GetViewModel()
        {
            // The license is read once and feeds both License and the query string.
            License license = License.Current();
            var model = new WarningsFeaturesInfoViewModel { License = license, FeatureWarningQuerystring = license.HasAccessToFeatures() ? "" : "status=" + (int)license.Status };
            User user = User.Current();
            // The subquery on the hidden table drops dismissed notifications, and the list keeps
            // the title order the query returns.
            foreach (DataRow row in DB.ExecuteDataset(@"SELECT NotificationId, Title, Icon, Description, MenuUrl, CustomMenuUrlTitle, KbUrl, CustomKbUrlTitle, Criticality, Category, PermissionId, IsDismissable, EventDateToShow
                FROM tsysLocalInstallationNotifications WHERE NotificationId NOT IN (SELECT NotificationId FROM tsysLocalInstallationNotificationsHidden)
                ORDER BY Title").Rows)
            {
                // A notification is kept only for users in the role its PermissionId names. The
                // stored number is cast straight to Permission, so it must match the enum's
                // values.
                if (!user.IsInRole((Permission)Convert.ToInt32(row["PermissionId"]))) continue;
                // Text passes through General.MakeTextok except the two custom titles. Their
                // as-string casts turn DBNull into null, and EventDateToShow becomes null the same
                // way.
                model.LocalInstallationNotifications.Add(new LocalInstallationNotification
                {
                    Id = Convert.ToInt32(row["NotificationId"]),
                    Title = General.MakeTextok(row["Title"]),
                    Icon = General.MakeTextok(row["Icon"]),
                    Description = General.MakeTextok(row["Description"]),
                    MenuUrl = General.MakeTextok(row["MenuUrl"]),
                    CustomMenuUrlTitle = row["CustomMenuUrlTitle"] as string,
                    KbUrl = General.MakeTextok(row["KbUrl"]),
                    CustomKbUrlTitle = row["CustomKbUrlTitle"] as string,
                    Criticality = (Criticality)Convert.ToInt32(row["Criticality"]),
                    Category = (Category)Convert.ToInt32(row["Category"]),
                    IsDismissable = Convert.ToBoolean(row["IsDismissable"]),
                    EventDateToShow = row["EventDateToShow"] as DateTime?
                });
            }
            // Features in the hidden table are left out; the rest are ordered by Version
            // descending, then by FeatureId.
            foreach (DataRow row in DB.ExecuteDataset(@"SELECT FeatureId, Version, Name, Description, Icon, Link, MenuLink, IsGated, GatedPage FROM tsysNewFeatures
                WHERE FeatureId NOT IN (SELECT FeatureId FROM tsysNewFeaturesHidden) ORDER BY Version DESC, FeatureId").Rows)
            {
                var feature = new NewFeature
                {
                    FeatureId = Convert.ToInt32(row["FeatureId"]),
                    Version = General.MakeTextok(row["Version"]),
                    Name = General.MakeTextok(row["Name"]),
                    Description = General.MakeTextok(row["Description"]),
                    Icon = General.MakeTextok(row["Icon"]),
                    Link = General.MakeTextok(row["Link"]),
                    MenuLink = General.MakeTextok(row["MenuLink"]),
                    IsGated = Convert.ToBoolean(row["IsGated"])
                };
                model.NewFeatures.Add(feature);
                // A gated feature stays in NewFeatures too. GatedFeatures gets its icon and name
                // plus GatedPage, a column read only for gated rows.
                if (feature.IsGated) model.GatedFeatures.Add(new[] { feature.Icon, feature.Name, General.MakeTextok(row["GatedPage"]) });
            }
            return model;
        }
    }
}
