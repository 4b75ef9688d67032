namespace LS.Controllers.WindowsCluster
{
    /// <summary>The Windows cluster nodes of the assets.</summary>
    public class WindowsClusterNodeController
    {
        private readonly LS.DAL.Windows.WindowsClusterNodeRepository _repository;

        public WindowsClusterNodeController(LS.DAL.Windows.WindowsClusterNodeRepository repository)
        {
            _repository = repository;
        }
    }
}
