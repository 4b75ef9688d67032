using System.Threading;
using System.Threading.Tasks;

namespace PrineMex.IBL
{
    /// <summary>
    /// The scanning service: started once at program start and stopped at its end.
    /// </summary>
    public interface IServiceStart
    {
        Task StartSweeper(CancellationToken cancellationToken);
        Task StopSweeper(CancellationToken cancellationToken);
    }
}
