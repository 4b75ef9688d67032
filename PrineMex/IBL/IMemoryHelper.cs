namespace PrineMex.IBL
{
    public interface IMemoryHelper
    {
    }
}
