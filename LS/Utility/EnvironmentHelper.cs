using System;
using System.Configuration;
using LS.Enums;

namespace LS.Utility
{
    /// <summary>The environment of the cloud platform that this installation talks to (appSettings "Environment", production where unset).</summary>
    public static class EnvironmentHelper
    {
        public static ConfigurationEnvironment GetCurrentEnvironment()
        {
            ConfigurationEnvironment environment;
            return Enum.TryParse(ConfigurationManager.AppSettings[AppSettings.Environment], true, out environment) ? environment : ConfigurationEnvironment.Production;
        }
    }
}
