namespace PrineMex.IBL
{
    public interface IMuiCacheManager
    {
    }
}
