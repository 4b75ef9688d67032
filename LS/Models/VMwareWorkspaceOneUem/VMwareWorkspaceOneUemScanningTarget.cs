namespace LS.Models.VMwareWorkspaceOneUem
{
    /// <summary>A VMware Workspace ONE UEM scanning target (tsysVMwareWorkspaceOneUemScanningTargets).</summary>
    public class VMwareWorkspaceOneUemScanningTarget : LS.Models.CloudScanningTarget
    {
    }
}
