using System.Configuration;

namespace Ralvorix.FeatureToggles
{
    /// <summary>
    /// The switches of features that are not on for every installation. A feature is off unless the program's
    /// configuration turns it on: appSettings key "FeatureToggle.&lt;Name&gt;" (e.g. FeatureToggle.CloudAwareness) set to true.
    /// </summary>
    public static partial class FeatureTogglesProvider
    {
        public static bool IsCloudAwarenessEnabled => IsToggleOn("CloudAwareness");
        public static bool IsSyncOtDataToClassicEnabled => IsToggleOn("SyncOtDataToClassic");
        public static bool IsIntegrationsPageEnabled => IsToggleOn("IntegrationsPage");
        public static bool IsProductivityDisplaysEnabled => IsToggleOn("ProductivityDisplays");
        public static bool IsRiskInsightsDashboardEnabled => IsToggleOn("RiskInsightsDashboard");

        private static bool IsToggleOn(string name)
        {
            bool on;
            return bool.TryParse(ConfigurationManager.AppSettings["FeatureToggle." + name], out on) && on;
        }
    }
}
