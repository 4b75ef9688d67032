namespace Ralvorix.Scanning
{
    public class VMwareWorkspaceOneUemScanningTarget
    {
    }
}
