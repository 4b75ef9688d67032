using System.Configuration;

namespace PrineMex.Utilities.Monitoring
{
    /// <summary>
    /// Where the telemetry goes (appSettings MonitoringCollectorHost, -Port, -SourceName); the host
    /// is this machine unless set.
    /// </summary>
    public static class MonitoringSettings
    {
        public static string CollectorHost => ConfigurationManager.AppSettings["MonitoringCollectorHost"] ?? "127.0.0.1";
        public static int CollectorPort => ConfigurationReader.GetIntSetting("MonitoringCollectorPort", 4317);
        public static string CollectorSourceName => ConfigurationManager.AppSettings["MonitoringCollectorSourceName"] ?? "PrineMex";
    }
}
