/*
 * Holds a Windows cluster repository given at construction and exposes nothing else.
 */
namespace LS.Controllers.WindowsCluster
{
    /// <summary>The Windows clusters.</summary>
    public class WindowsClusterController
    {
        private readonly LS.DAL.Windows.WindowsClusterRepository _repository;

        public WindowsClusterController(LS.DAL.Windows.WindowsClusterRepository repository)
        {
            _repository = repository;
        }
    }
}
