using System.Data;

namespace Ralvorix.EF.Toolkit
{
    public interface IDbContextFactory
    {
        /// <summary>
        /// A context on the given connection; the line, member and file name the caller.
        /// </summary>
        IDbContext Create(IDbConnection connection, int callerLine, string callerMember, string callerFile);
    }
}
