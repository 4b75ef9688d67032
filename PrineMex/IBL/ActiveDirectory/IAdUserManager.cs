using System.Collections.Generic;
using PrineMex.Domain.ActiveDirectory;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.ActiveDirectory
{
    /// <summary>
    /// The stored directory users (tblADusers).
    /// </summary>
    public interface IAdUserManager
    {
        IEnumerable<string> GetAllUserDomains(IDbContext context);
        /// <summary>The users of every domain but the given ones (lower case).</summary>
        List<AdUser> GetAll(IDbContext context, List<string> excludedDomains);
        void RemoveBy(string username, string domain, IDbContext context);
    }
}
