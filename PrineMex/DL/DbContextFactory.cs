using System.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL
{
    public class DbContextFactory : IDbContextFactory
    {
        public IDbContext Create(IDbConnection connection, int callerLine, string callerMember, string callerFile)
        {
            return new DatabaseContext(connection);
        }
    }
}
