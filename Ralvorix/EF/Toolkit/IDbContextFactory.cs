using System.Data;
using System.Runtime.CompilerServices;

namespace Ralvorix.EF.Toolkit
{
    public interface IDbContextFactory
    {
        /// <summary>
        /// A context on the given connection; the line, member and file name the caller.
        /// </summary>
        IDbContext Create(IDbConnection connection, [CallerLineNumber] int callerLine = 0, [CallerMemberName] string callerMember = "", [CallerFilePath] string callerFile = "");

        /// <summary>
        /// A context on a new connection of its own.
        /// </summary>
        IDbContext Create([CallerLineNumber] int callerLine = 0, [CallerMemberName] string callerMember = "", [CallerFilePath] string callerFile = "");

        /// <summary>
        /// A context on a new connection of its own; the name tells the caller's work apart.
        /// </summary>
        IDbContext Create(string name);
    }
}
