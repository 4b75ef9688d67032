namespace PrineMex.Domain.Echo
{
    public class EchoRelayConfig
    {
    }
}
