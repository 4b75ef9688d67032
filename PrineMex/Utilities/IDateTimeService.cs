using System;

namespace PrineMex.Utilities
{
    /// <summary>
    /// The clock of the database: times are stored as the database server sees them.
    /// </summary>
    public interface IDateTimeService
    {
        DateTime GetDatabaseDateTime();
        DateTime GetUtcDateTime();
        void Reset();
        double GetCurrentServiceAndUtcTimeDifference();
        double GetDatabaseAndUtcTimeDifference();
    }
}
