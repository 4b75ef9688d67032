namespace Ralvorix.Scanning
{
    public interface IVMwareWorkspaceOneUemScanningTargetRepository
    {
    }
}
