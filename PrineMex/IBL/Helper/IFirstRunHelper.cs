namespace PrineMex.IBL.Helper
{
    public interface IFirstRunHelper
    {
        bool IsSystemInFirstRunMode();
    }
}
