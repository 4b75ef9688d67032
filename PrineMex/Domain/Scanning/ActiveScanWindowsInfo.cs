namespace PrineMex.Domain.Scanning
{
    public class ActiveScanWindowsInfo
    {
    }
}
