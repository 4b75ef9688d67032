using System;
using PrineMex.Domain.Linux;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL.Linux
{
    /// <summary>
    /// The LinuxSystem rows of assets; a null context reads on a connection of its own.
    /// </summary>
    public interface ILinuxSystemRepository
    {
        bool Any(Func<LinuxSystem, bool> predicate, IDbContext context);
        LinuxSystem FirstOrDefault(Func<LinuxSystem, bool> predicate, IDbContext context);
        void AddOrUpdateAndSave(LinuxSystem item, IDbContext context);
        void DeleteByAssetId(int assetId, IDbContext context);
    }
}
