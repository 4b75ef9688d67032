/*
 * Binds the shared scanning target repository to ChromeOsScanningTarget and the
 * tsysChromeOsScanningTargets table.
 */
using PrineMex.Domain.ScanningTargets;
using PrineMex.IDL.ScanningTargets;

namespace PrineMex.DL.ScanningTargets
{
    public class ChromeOsScanningTargetRepository : ScanningTargetRepository<ChromeOsScanningTarget>, IChromeOsScanningTargetRepository
    {
        public ChromeOsScanningTargetRepository()
            : base("tsysChromeOsScanningTargets")
        {
        }
    }
}
