using System;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL.ChromeOs
{
    /// <summary>
    /// The ChromeOs rows of assets; a null context reads on a connection of its own.
    /// </summary>
    public interface IChromeOsRepository
    {
        bool Any(Func<Domain.ChromeOs.ChromeOs, bool> predicate, IDbContext context);
        Domain.ChromeOs.ChromeOs FirstOrDefault(Func<Domain.ChromeOs.ChromeOs, bool> predicate, IDbContext context);
        void AddOrUpdateAndSave(Domain.ChromeOs.ChromeOs item, IDbContext context);
    }
}
