namespace PrineMex.IBL
{
    public interface IChromeOsManager
    {
    }
}
