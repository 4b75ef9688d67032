namespace LS.Controllers.VMwareWorkspaceOneUem
{
    /// <summary>The VMware Workspace One UEM devices of the assets.</summary>
    public class VMwareWorkspaceOneUemController
    {
        private readonly LS.DAL.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemRepository _repository;

        public VMwareWorkspaceOneUemController(LS.DAL.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemRepository repository)
        {
            _repository = repository;
        }
    }
}
