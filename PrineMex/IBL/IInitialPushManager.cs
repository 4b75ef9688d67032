namespace PrineMex.IBL
{
    public interface IInitialPushManager
    {
    }
}
