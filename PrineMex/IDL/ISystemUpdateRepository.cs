/*
 * Updates cached system update items by an offset in days, with the context passed first.
 */
using PrineMex.Domain;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL
{
    public interface ISystemUpdateRepository
    {
        void UpdateCacheItemsWithOffset(IDbContext context, int offsetDays, SystemUpdate item);
    }
}
