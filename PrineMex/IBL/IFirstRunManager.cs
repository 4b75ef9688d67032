namespace PrineMex.IBL
{
    public interface IFirstRunManager
    {
    }
}
