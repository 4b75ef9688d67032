namespace PrineMex.IBL
{
    public interface IAsServerManager
    {
    }
}
