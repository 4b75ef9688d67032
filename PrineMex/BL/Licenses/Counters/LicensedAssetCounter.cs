using System;
using System.Data;
using PrineMex.DL.Infrastructure;

namespace PrineMex.BL.Licenses.Counters
{
    /// <summary>
    /// The assets that count against the license: the active assets (tblAssets).
    /// </summary>
    public class LicensedAssetCounter
    {
        public int Count(IDbConnection connection)
        {
            return Convert.ToInt32(DB.Instance.ExecuteScalar(connection, "SELECT COUNT(*) FROM tblAssets"));
        }
    }
}
