using System;
using System.Collections.Generic;
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.IBL;
using Ralvorix.Scanning.Helper;

namespace PrineMex.BL
{
    /// <summary>
    /// The cache of Windows resource strings (tsysMuiCache), read from the database on the first
    /// use after the database is set up (the start's warm-up may come before).
    /// </summary>
    public class MuiCacheManager : IMuiCacheManager
    {
        private readonly Lazy<Dictionary<string, string>> cache = new Lazy<Dictionary<string, string>>(Load);

        public bool TryGetValue(string key, out string value)
        {
            value = null;
            return DB.Instance.ConnectionString != null && cache.Value.TryGetValue(key, out value);
        }

        private static Dictionary<string, string> Load()
        {
            var values = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (DataTable table = DB.Instance.ExecuteDataset(connection, "SELECT MuiKey, MuiValue FROM tsysMuiCache"))
            {
                foreach (DataRow row in table.Rows)
                {
                    values[(string)row["MuiKey"]] = row["MuiValue"] as string;
                }
            }

            return values;
        }
    }
}
