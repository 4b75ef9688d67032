namespace PrineMex.Utilities.Monitoring
{
    public static class MonitoringSettings
    {
    }
}
