namespace PrineMex.IBL
{
    public interface IMuiCacheManager
    {
        bool TryGetValue(string key, out string value);
    }
}
