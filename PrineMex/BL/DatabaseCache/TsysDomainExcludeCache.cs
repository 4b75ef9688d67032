using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Utilities;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The domains whose assets this server must not scan (tsysDomainExclude), read on each GetData.
    /// </summary>
    public class TsysDomainExcludeCache
    {
        private readonly IScanConfig scanConfig;

        public TsysDomainExcludeCache(IScanConfig scanConfig)
        {
            this.scanConfig = scanConfig;
        }

        /// <summary>
        /// The exclusion of the domain (in any case), or null when it is not excluded.
        /// </summary>
        public TsysDomainExcludeCachedRow GetData(string domain)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                object name = DB.Instance.ExecuteScalar(connection, "SELECT DomainName FROM tsysDomainExclude WHERE ServerName = @servername AND DomainName = @domain",
                    DB.Instance.NewDBParameter("@servername", scanConfig.ThisServer), DB.Instance.NewDBParameter("@domain", domain ?? string.Empty));
                return name == null ? null : new TsysDomainExcludeCachedRow { Id = Utils.FixDbNull<string>(name) };
            }
        }
    }
}
