using System.Threading.Tasks;

namespace PrineMex.IBL.Helper
{
    /// <summary>
    /// The first run of a new installation, which scanning jobs wait for.
    /// </summary>
    public interface IFirstRunHelper
    {
        bool IsSystemInFirstRunMode();
        Task WaitForFirstRun();
    }
}
