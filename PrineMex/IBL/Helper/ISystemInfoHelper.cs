namespace PrineMex.IBL.Helper
{
    public interface ISystemInfoHelper
    {
    }
}
