/*
 * Returns the database server's current time (GETDATE) as a DateTime, independent of the web
 * server's clock.
 */
using System;

namespace LS
{
    public static partial class DB
    {
        /// <summary>The database server's clock.</summary>
        public static DateTime GetDBDate()
        {
            return Convert.ToDateTime(ExecuteScalar("SELECT GETDATE()"));
        }
    }
}
