namespace PrineMex.IBL
{
    public interface ISsdpDiscovery
    {
    }
}
