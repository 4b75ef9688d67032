/*
 * The database clock: Reset reads the database's time once and keeps its distance from this
 * machine's clock; the times handed out are this machine's clock plus that distance.
 */
using System;
using System.Data;
using PrineMex.DL.Infrastructure;

namespace PrineMex.Utilities.DateSources
{
    public class DateTimeService : IDateTimeService
    {
        private TimeSpan databaseOffset = TimeSpan.Zero;

        public void Reset()
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                DateTime before = DateTime.Now;
                DateTime databaseTime = Convert.ToDateTime(DB.Instance.ExecuteScalar(connection, "SELECT GETDATE()"));
                databaseOffset = databaseTime - before;
            }
        }

        public DateTime GetDatabaseDateTime()
        {
            return DateTime.Now + databaseOffset;
        }

        public DateTime GetUtcDateTime()
        {
            return DateTime.UtcNow;
        }

        /// <summary>
        /// Hours between this machine's local time and UTC.
        /// </summary>
        public double GetCurrentServiceAndUtcTimeDifference()
        {
            return Math.Round((DateTime.Now - DateTime.UtcNow).TotalHours, 2);
        }

        /// <summary>
        /// Hours between the database's time and UTC.
        /// </summary>
        public double GetDatabaseAndUtcTimeDifference()
        {
            return Math.Round((GetDatabaseDateTime() - DateTime.UtcNow).TotalHours, 2);
        }
    }
}
