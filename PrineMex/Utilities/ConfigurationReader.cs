using System.Configuration;

namespace PrineMex.Utilities
{
    /// <summary>
    /// The config file's appSettings, with a default for a setting that is missing or unreadable.
    /// </summary>
    public static class ConfigurationReader
    {
        /// <summary>
        /// A setting below the minimum (when one is given) takes the minimum.
        /// </summary>
        public static int GetIntSetting(string name, int defaultValue = 0, int? minimumValue = null)
        {
            int value = int.TryParse(ConfigurationManager.AppSettings[name], out int setting) ? setting : defaultValue;
            return minimumValue.HasValue && value < minimumValue.Value ? minimumValue.Value : value;
        }

        public static string GetStringSetting(string name, string defaultValue)
        {
            return ConfigurationManager.AppSettings[name] ?? defaultValue;
        }
    }
}
