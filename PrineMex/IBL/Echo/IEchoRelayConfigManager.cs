namespace PrineMex.IBL.Echo
{
    public interface IEchoRelayConfigManager
    {
    }
}
