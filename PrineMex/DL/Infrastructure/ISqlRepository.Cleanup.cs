using System.Data;
using PrineMex.Utilities.Data;

namespace PrineMex.DL.Infrastructure
{
    public partial interface ISqlRepository
    {
        /// <summary>How many scanning servers the database has (tsysASServers).</summary>
        int GetNumberOfServers(IDB db, IDbConnection connection);
    }
}
