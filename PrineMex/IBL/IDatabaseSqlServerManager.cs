using System.Data;

namespace PrineMex.IBL
{
    /// <summary>
    /// The SQL Server change tracking (triggers) that the push to the cloud reads.
    /// </summary>
    public interface IDatabaseSqlServerManager
    {
        void CreateChangeTrackingTriggers(string connectionString);
        void DropChangeTrackingTriggers(IDbConnection connection);
        void ClearChangeTracking(IDbConnection connection);
        void DeleteCloudIds(IDbConnection connection);
    }
}
