using System;
using PrineMex.Domain.Mac;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL.Mac
{
    /// <summary>
    /// The MacOsInfo rows of assets; a null context reads on a connection of its own.
    /// </summary>
    public interface IMacOsInfoRepository
    {
        bool Any(Func<MacOsInfo, bool> predicate, IDbContext context);
        MacOsInfo FirstOrDefault(Func<MacOsInfo, bool> predicate, IDbContext context);
        void AddOrUpdateAndSave(MacOsInfo item, IDbContext context);
        void DeleteByAssetId(int assetId, IDbContext context);
    }
}
