/*
 * Offers a typed cache read that returns just what GetItemFromCache<T> returns.
 */
using LS.Enums;

namespace LS.Controllers
{
    public static partial class CacheController
    {
        public static T GetFromCache<T>(CacheItem item)
        {
            return GetItemFromCache<T>(item);
        }
    }
}
