/*
 * Declares loading every stored directory group and removing one, both through the caller's
 * database context.
 */
using System.Collections.Generic;
using PrineMex.Domain.ActiveDirectory;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.ActiveDirectory
{
    /// <summary>
    /// The stored directory groups (tblADGroups).
    /// </summary>
    public interface IAdGroupManager
    {
        List<AdGroup> GetAllIncludingAdObjects(IDbContext context);
        void Remove(AdGroup group, IDbContext context);
    }
}
