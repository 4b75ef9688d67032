namespace PrineMex.IBL.Echo
{
    public interface IEchoGroupManager
    {
    }
}
