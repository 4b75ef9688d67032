namespace LS.DAL
{
    /// <summary>The reports (tsysreports) on SQL Server: the same rows as on the Compact database.</summary>
    public class ReportRepositorySqlServer : ReportRepositorySqlCe
    {
    }
}
