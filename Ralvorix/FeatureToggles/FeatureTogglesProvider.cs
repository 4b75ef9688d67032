/*
 * The feature toggles of the product: each is off unless the config file's appSettings turn it on
 * ("FeatureToggle:<name>" = "true"); a toggle that the user set either way is "set by the user".
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Ralvorix.FeatureToggles
{
    /// <summary>
    /// Each toggle is read from appSettings again on every access; this class keeps no copy of the
    /// values.
    /// </summary>
    public static class FeatureTogglesProvider
    {
        /// <summary>
        /// Each toggle property must be listed here by nameof. A property left out still answers
        /// through Get, but it is missing from the user log, the JSON and the enabled list.
        /// </summary>
        private static readonly string[] Names =
        {
            nameof(IsMonitoringEnabled), nameof(IsProductivityDisplaysEnabled), nameof(IsResourceApiEnabled),
            nameof(IsMsGraphAzureAdScanningEnabled), nameof(IsCloudScanningCredentialEncryptionEnabled),
            nameof(IsScanQueueStuckLogThreadsEnabled), nameof(IsScanQueueStuckRestartEnabled), nameof(IsScanQueueStuckAbortThreadsEnabled),
            nameof(IsFingV3Enabled), nameof(IsCatalogSoftwareEnabled), nameof(IsRiskInsightsDashboardEnabled),
            nameof(IsCredentialfullFingerprintingEnabled), nameof(IsLapsEnabled), nameof(IsViewLapsEnabled), nameof(IsAdGroupsCleanupEnabled),
            nameof(IsLsAgentGroupUpdateEnabled), nameof(IsAutoUpdateEnabled), nameof(IsSyncOtDataToClassicEnabled),
            nameof(IsCloudAwarenessEnabled), nameof(IsLinkToCloudNoKeyEnabled), nameof(IsIntegrationsPageEnabled)
        };

        /// <summary>
        /// No argument is passed, so CallerMemberName gives Get the property's own name; for
        /// example, IsLapsEnabled reads the appSetting "FeatureToggle:IsLapsEnabled".
        /// </summary>
        public static bool IsMonitoringEnabled => Get();
        public static bool IsProductivityDisplaysEnabled => Get();
        public static bool IsResourceApiEnabled => Get();
        public static bool IsMsGraphAzureAdScanningEnabled => Get();
        public static bool IsCloudScanningCredentialEncryptionEnabled => Get();
        public static bool IsScanQueueStuckLogThreadsEnabled => Get();
        public static bool IsScanQueueStuckRestartEnabled => Get();
        public static bool IsScanQueueStuckAbortThreadsEnabled => Get();
        public static bool IsFingV3Enabled => Get();
        public static bool IsCatalogSoftwareEnabled => Get();
        public static bool IsRiskInsightsDashboardEnabled => Get();
        public static bool IsCredentialfullFingerprintingEnabled => Get();
        public static bool IsLapsEnabled => Get();
        public static bool IsViewLapsEnabled => Get();
        public static bool IsAdGroupsCleanupEnabled => Get();
        public static bool IsLsAgentGroupUpdateEnabled => Get();
        public static bool IsAutoUpdateEnabled => Get();
        public static bool IsSyncOtDataToClassicEnabled => Get();
        public static bool IsCloudAwarenessEnabled => Get();
        public static bool IsLinkToCloudNoKeyEnabled => Get();
        public static bool IsIntegrationsPageEnabled => Get();

        /// <summary>
        /// Logs each toggle that the config file sets, with its value.
        /// </summary>
        public static void LogFeatureTogglesEnabledOrDisabledByUser(Action<string> log)
        {
            // A key that is present counts as set by the user even when its value is not a
            // boolean. Such a toggle is then logged as disabled.
            foreach (string name in Names.Where(n => Setting(n) != null))
            {
                log($"Feature toggle {name} is {(Get(name) ? "enabled" : "disabled")} by the user");
            }
        }

        /// <summary>
        /// Every toggle with its value, as JSON.
        /// </summary>
        public static string GetAsJson()
        {
            // The JSON keeps the order of Names. ToDictionary throws if a name is listed twice.
            return JsonConvert.SerializeObject(Names.ToDictionary(n => n, n => Get(n)), Formatting.Indented);
        }

        public static List<FeatureToggle> GetAllEnabledFeatureToggles()
        {
            // Only toggles whose setting parses as true are listed. Each new FeatureToggle's
            // IsEnabled reads the setting again rather than holding this value.
            return Names.Where(n => Get(n)).Select(n => new FeatureToggle { Key = n }).ToList();
        }

        private static string Setting(string name)
        {
            // The AppSettings indexer gives null when the key is absent, which makes the toggle
            // off.
            return ConfigurationManager.AppSettings["FeatureToggle:" + name];
        }

        /// <summary>
        /// bool.TryParse ignores case and surrounding spaces, so "True" or " true " turn the toggle
        /// on. A null, "1" or "yes" fails to parse, and the toggle is off.
        /// </summary>
        internal static bool Get([CallerMemberName] string name = null)
        {
            return bool.TryParse(Setting(name), out bool value) && value;
        }
    }
}
