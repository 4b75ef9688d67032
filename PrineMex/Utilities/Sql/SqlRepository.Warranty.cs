using System.Data;
using PrineMex.Utilities.Data;

namespace PrineMex.Utilities.Sql
{
    public partial class SqlRepository
    {
        /// <summary>
        /// The queued asset with the lowest id, null when the queue is empty.
        /// </summary>
        public object GetFirstTsysWarranty(IDB db, IDbConnection connection)
        {
            return db.ExecuteScalar(connection, "SELECT TOP 1 AssetID FROM tsysWarrantyQueue ORDER BY AssetID");
        }
    }
}
