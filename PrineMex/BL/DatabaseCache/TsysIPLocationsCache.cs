using System;
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.ISA;
using PrineMex.Utilities.IpAddresses;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The IP locations (tsysIPLocations: named ranges of addresses as numbers).
    /// </summary>
    public class TsysIPLocationsCache : ITsysIpLocations
    {
        /// <summary>
        /// The LocationID of the narrowest range that holds the address, or DBNull when none does.
        /// </summary>
        public object GetLocationIdForIp(string ipAddress)
        {
            long? number = IpTools.IPtoIPnumeric(ipAddress);
            if (!number.HasValue)
            {
                return DBNull.Value;
            }

            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                object found = DB.Instance.ExecuteScalar(connection, "SELECT TOP 1 LocationID FROM tsysIPLocations WHERE StartIP <= @ip AND EndIP >= @ip ORDER BY EndIP - StartIP",
                    DB.Instance.NewDBParameter("@ip", number.Value));
                return found ?? DBNull.Value;
            }
        }
    }
}
