namespace PrineMex.Domain.ScanningTargets
{
    /// <summary>
    /// A VMware Workspace One UEM (AirWatch) environment to scan
    /// (tsysVMwareWorkspaceOneUemScanningTargets).
    /// </summary>
    public class VMwareWorkspaceOneUemScanningTarget : ScanningTarget
    {
    }
}
