namespace PrineMex.IBL.Echo
{
    public interface IEchoRelayConfigManagerFactory
    {
    }
}
