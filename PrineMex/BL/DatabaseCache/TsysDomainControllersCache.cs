using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Utilities;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The preferred domain controllers of this server, read from tsysDomainControllers.
    /// </summary>
    public class TsysDomainControllersCache
    {
        private readonly IScanConfig scanConfig;

        public TsysDomainControllersCache(IScanConfig scanConfig)
        {
            this.scanConfig = scanConfig;
        }

        /// <summary>
        /// The row of the NetBIOS domain, or null when none is set for it.
        /// </summary>
        public TsysDomainControllersCachedRow GetData(string domainNetbios)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (DataTable table = DB.Instance.ExecuteDataset(connection, "SELECT DomainNetbios, DomainControllerDns FROM tsysDomainControllers WHERE Servername = @servername AND DomainNetbios = @domain",
                       DB.Instance.NewDBParameter("@servername", scanConfig.ThisServer), DB.Instance.NewDBParameter("@domain", domainNetbios)))
            {
                return table.Rows.Count == 0 ? null : new TsysDomainControllersCachedRow
                {
                    DomainNetbios = Utils.FixDbNull<string>(table.Rows[0]["DomainNetbios"]),
                    DomainControllerDns = Utils.FixDbNull<string>(table.Rows[0]["DomainControllerDns"])
                };
            }
        }
    }
}
