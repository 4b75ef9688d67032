namespace LS.DAL.VMwareWorkspaceOneUem
{
    /// <summary>The VMware Workspace One UEM devices of the assets.</summary>
    public class VMwareWorkspaceOneUemRepository
    {
    }
}
