/*
 * Holds a Windows cluster log repository given at construction and exposes nothing else.
 */
namespace LS.Controllers.WindowsCluster
{
    /// <summary>The logs of the Windows clusters.</summary>
    public class WindowsClusterLogController
    {
        private readonly LS.DAL.Windows.WindowsClusterLogRepository _repository;

        public WindowsClusterLogController(LS.DAL.Windows.WindowsClusterLogRepository repository)
        {
            _repository = repository;
        }
    }
}
