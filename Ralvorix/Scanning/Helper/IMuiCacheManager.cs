/*
 * Looks up a string by key, returning a found flag and an out value.
 */
namespace Ralvorix.Scanning.Helper
{
    public interface IMuiCacheManager
    {
        bool TryGetValue(string key, out string value);
    }
}
