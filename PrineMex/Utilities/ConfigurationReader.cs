using System.Configuration;

namespace PrineMex.Utilities
{
    /// <summary>
    /// The config file's appSettings, with a default for a setting that is missing or unreadable.
    /// </summary>
    public static class ConfigurationReader
    {
        public static int GetIntSetting(string name, int defaultValue = 0)
        {
            return int.TryParse(ConfigurationManager.AppSettings[name], out int value) ? value : defaultValue;
        }

        public static string GetStringSetting(string name, string defaultValue)
        {
            return ConfigurationManager.AppSettings[name] ?? defaultValue;
        }
    }
}
