using System.Data;
using System.Runtime.CompilerServices;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.Toolkit
{
    /// <summary>
    /// A database context on the caller's connection, made where the caller names the class.
    /// </summary>
    public class DbContextFactory : IDbContextFactory
    {
        public IDbContext Create(IDbConnection connection, [CallerLineNumber] int callerLine = 0, [CallerMemberName] string callerMember = "", [CallerFilePath] string callerFile = "")
        {
            return new DatabaseContext(connection);
        }

        public IDbContext Create(int callerLine, string callerMember, string callerFile)
        {
            return new DatabaseContext(callerLine, callerMember, callerFile);
        }

        public IDbContext Create(string name)
        {
            return new DatabaseContext();
        }
    }
}
