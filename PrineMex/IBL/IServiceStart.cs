namespace PrineMex.IBL
{
    public interface IServiceStart
    {
    }
}
