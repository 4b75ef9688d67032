using System;
using System.Data;

namespace Ralvorix.EF.Toolkit
{
    /// <summary>
    /// A unit of work on one database connection (DatabaseContext).
    /// </summary>
    public interface IDbContext : IDisposable
    {
        IDbConnection Connection { get; }

        /// <summary>Ends the unit of work: the repositories have written their changes at once.</summary>
        void SaveChanges();
    }
}
