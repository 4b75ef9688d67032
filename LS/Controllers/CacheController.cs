/*
 * Stores and reads whole application-wide values in HttpRuntime.Cache, using the CacheItem's enum
 * name as the key.
 */
using System.Web;
using System.Web.Caching;
using LS.Enums;

namespace LS.Controllers
{
    /// <summary>
    /// The application-wide cache of the web console, keyed by <see cref="CacheItem"/>.
    /// </summary>
    public static partial class CacheController
    {
        public static void SetCacheItem(CacheItem item, object value)
        {
            // The old entry is removed before the insert. The entry has no expiry and NotRemovable
            // priority, so memory pressure does not evict it and it stays until it is replaced or
            // removed.
            HttpRuntime.Cache.Remove(item.ToString());
            HttpRuntime.Cache.Insert(item.ToString(), value, null, Cache.NoAbsoluteExpiration, Cache.NoSlidingExpiration, CacheItemPriority.NotRemovable, null);
        }

        public static object GetFromCache(CacheItem item)
        {
            return HttpRuntime.Cache[item.ToString()];
        }

        public static T GetItemFromCache<T>(CacheItem item)
        {
            object value = GetFromCache(item);
            // A missing entry, or one of another type, gives default(T). For an int that is 0, and
            // for a class it is null.
            return value is T ? (T)value : default(T);
        }
    }
}
