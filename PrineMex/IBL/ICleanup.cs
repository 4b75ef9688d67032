namespace PrineMex.IBL
{
    public interface ICleanup
    {
    }
}
