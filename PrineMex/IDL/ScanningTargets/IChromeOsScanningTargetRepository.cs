namespace PrineMex.IDL.ScanningTargets
{
    public interface IChromeOsScanningTargetRepository
    {
    }
}
