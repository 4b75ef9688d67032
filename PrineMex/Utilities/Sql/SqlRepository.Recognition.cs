/*
 * Empties the device recognition table and the recognition queue; neither DELETE has a WHERE
 * clause, so every row goes, and the two calls do not depend on each other.
 */
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Utilities.Data;

namespace PrineMex.Utilities.Sql
{
    public partial class SqlRepository : ISqlRepository
    {
        public void TruncateDeviceRecognition(IDB db, IDbConnection connection)
        {
            db.ExecuteNonQuery(connection, "DELETE FROM tblDeviceRecognition");
        }

        public void TruncateRecognitionQueue(IDB db, IDbConnection connection)
        {
            db.ExecuteNonQuery(connection, "DELETE FROM tsysRecognitionQueue");
        }
    }
}
