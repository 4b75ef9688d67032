namespace PrineMex.Domain.VMwareWorkspaceOneUem
{
    /// <summary>
    /// An organization group of a VMware Workspace One UEM environment.
    /// </summary>
    public class VMwareWorkspaceOneUemOrganizationGroup
    {
    }
}
