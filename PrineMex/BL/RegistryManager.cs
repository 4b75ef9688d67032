/*
 * The installation's asset state, which ServiceStart also reads as its install key from tsysConfig;
 * here it is read from the same row.
 */
using PrineMex.IBL;
using PrineMex.Utilities.Data;

namespace PrineMex.BL
{
    public class RegistryManager : IRegistryManager
    {
        private readonly IDB db;

        public RegistryManager(IDB db)
        {
            this.db = db;
        }

        public string GetAssetStateFromRegistry()
        {
            using (var connection = this.db.NewDbConnection(0))
            {
                this.db.OpenConn(connection);
                return this.db.ExecuteScalar(connection, "SELECT AssetState FROM tsysConfig")?.ToString();
            }
        }
    }
}
